using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Data.Common;
using System.Threading.Tasks;
using SpeedyMVP.Infrastructure.Models;
using PCLAppConfig;

namespace DrPrescription.Domain.Models.Repositories
{
	/// <summary>
	/// Repository for lab test types.
	/// </summary>
	internal class LabTestTypeRepository : RepositoryBase<LabTestType>, ILabTestTypeRepository
	{
		/// <summary>
		/// Id of the last item updated or deleted; the filter lambdas read it from this field.
		/// </summary>
		public int LabTestTypeid;

		public LabTestTypeRepository()
			: this(Owner: null)
		{
		}

		/// <summary>
		/// A null owner is allowed and is what the parameterless constructor passes. The connection
		/// string points at AppConstants.NewDbName under the configured root path.
		/// </summary>
		public LabTestTypeRepository(IUnitOfWork Owner)
			: base(Owner,
                     "Data Source=" + Path.Combine(ConfigurationManager.TheRootPath, AppConstants.NewDbName) + ";",
                     "Microsoft.Data.SQLite")
		{
		}

		public override int PersistNewItem(IEntity item)
		{
			return base.PersistNewItem(item);
		}

		protected override int PersistNewItem(LabTestType item)
		{
			return Convert.ToInt32(this.DataAccessRepository.Insert(item));
		}

		protected async override Task<int> PersistNewItemAsync(LabTestType item)
		{
			return Convert.ToInt32(await this.DataAccessRepository.InsertAsync(item));
		}

		public override int PersistUpdatedItem(IEntity item)
		{
			return base.PersistUpdatedItem(item);
		}

		/// <summary>
		/// An item without a positive LabTestTypeId has no stored row: nothing is sent and 0 is returned.
		/// </summary>
		protected override int PersistUpdatedItem(LabTestType item)
		{
			LabTestTypeid = item.LabTestTypeId;

			int r = 0;
			if (LabTestTypeid > 0)
			{
				r = this.DataAccessRepository.Update(item,
					i => i.LabTestTypeId == LabTestTypeid
				);
			}

			return r;
		}

		public override int PersistDeletedItem(IEntity item)
		{
			return base.PersistDeletedItem(item);
		}

		protected override int PersistDeletedItem(LabTestType item)
		{
			LabTestTypeid = item.LabTestTypeId;

			int r = 0;
			if (LabTestTypeid > 0)
			{
				r = this.DataAccessRepository.Delete<LabTestType>(
					i => i.LabTestTypeId == LabTestTypeid
				);
			}

			return r;
		}

		public override IList<LabTestType> FindAll()
		{
			DbCommand c = this.DataAccessRepository.Query<LabTestType>()
				.OrderBy(o => o.LabTestTypeId)
				.BuildSqlQuery();

			List<LabTestType> res = new List<LabTestType>();
			return res = (List<LabTestType>)this.DataAccessRepository.Query(c.CommandText, res);
		}

		public async override Task<IList<LabTestType>> FindAllAsync()
		{
			DbCommand c = this.DataAccessRepository.Query<LabTestType>()
				.OrderBy(o => o.LabTestTypeId)
				.BuildSqlQuery();

			List<LabTestType> res = new List<LabTestType>();
			return (await this.DataAccessRepository.QueryAsync(c.CommandText, res)).ToList();
		}

		/// <summary>
		/// Loads every row and filters in memory; the key must be a boxed int. Returns null when
		/// no row has that id.
		/// </summary>
		public override LabTestType FindBy(object key)
		{
			return FindAll()
				.Where(w => w.LabTestTypeId == (int)key)
				.FirstOrDefault();
		}

		public async override Task<LabTestType> FindByAsync(object key)
		{
			return (await FindAllAsync())
				.Where(w => w.LabTestTypeId == (int)key)
				.FirstOrDefault();
		}

		protected override async Task<int> PersistUpdatedItemAsync(LabTestType item)
		{
			LabTestTypeid = item.LabTestTypeId;

			object r = 0;
			if (LabTestTypeid > 0)
			{
				r = await this.DataAccessRepository.UpdateAsync(item,
					i => i.LabTestTypeId == LabTestTypeid
				);
			}

			return Convert.ToInt32(r);
		}
	}
}
