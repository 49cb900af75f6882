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
	/// Repository for the rows that link a lab test type to its fields.
	/// </summary>
	internal class LabTestTypeFieldRepository : RepositoryBase<LabTestTypeField>, ILabTestTypeFieldRepository
	{
		/// <summary>
		/// Id of the last item updated or deleted; the filter lambdas read it from this field.
		/// </summary>
		public int LabTestTypeFieldid;

		public LabTestTypeFieldRepository()
			: this(Owner: null)
		{
		}

		/// <summary>
		/// A null owner is allowed and is what the parameterless constructor passes. The connection
		/// string points at AppConstants.NewDbName under the configured root path.
		/// </summary>
		public LabTestTypeFieldRepository(IUnitOfWork Owner)
			: base(Owner,
                     "Data Source=" + Path.Combine(ConfigurationManager.TheRootPath, AppConstants.NewDbName) + ";",
                     "Microsoft.Data.SQLite")
		{
		}

		public override int PersistNewItem(IEntity item)
		{
			return base.PersistNewItem(item);
		}

		protected override int PersistNewItem(LabTestTypeField item)
		{
			return Convert.ToInt32(this.DataAccessRepository.Insert(item));
		}

		protected async override Task<int> PersistNewItemAsync(LabTestTypeField item)
		{
			return Convert.ToInt32(await this.DataAccessRepository.InsertAsync(item));
		}

		public override int PersistUpdatedItem(IEntity item)
		{
			return base.PersistUpdatedItem(item);
		}

		/// <summary>
		/// An item without a positive LabTestTypeFieldId has no stored row: nothing is sent and 0 is returned.
		/// </summary>
		protected override int PersistUpdatedItem(LabTestTypeField item)
		{
			LabTestTypeFieldid = item.LabTestTypeFieldId;

			int r = 0;
			if (LabTestTypeFieldid > 0)
			{
				r = this.DataAccessRepository.Update(item,
					i => i.LabTestTypeFieldId == LabTestTypeFieldid
				);
			}

			return r;
		}

		public override int PersistDeletedItem(IEntity item)
		{
			return base.PersistDeletedItem(item);
		}

		protected override int PersistDeletedItem(LabTestTypeField item)
		{
			LabTestTypeFieldid = item.LabTestTypeFieldId;

			int r = 0;
			if (LabTestTypeFieldid > 0)
			{
				r = this.DataAccessRepository.Delete<LabTestTypeField>(
					i => i.LabTestTypeFieldId == LabTestTypeFieldid
				);
			}

			return r;
		}

		public override IList<LabTestTypeField> FindAll()
		{
			DbCommand c = this.DataAccessRepository.Query<LabTestTypeField>()
				.OrderBy(o => o.LabTestTypeFieldId)
				.BuildSqlQuery();

			List<LabTestTypeField> res = new List<LabTestTypeField>();
			return res = (List<LabTestTypeField>)this.DataAccessRepository.Query(c.CommandText, res);
		}

		public async override Task<IList<LabTestTypeField>> FindAllAsync()
		{
			DbCommand c = this.DataAccessRepository.Query<LabTestTypeField>()
				.OrderBy(o => o.LabTestTypeFieldId)
				.BuildSqlQuery();

			List<LabTestTypeField> res = new List<LabTestTypeField>();
			return (await this.DataAccessRepository.QueryAsync(c.CommandText, res)).ToList();
		}

		/// <summary>
		/// Loads every row and filters in memory; the key must be a boxed int. Returns null when
		/// no row has that id.
		/// </summary>
		public override LabTestTypeField FindBy(object key)
		{
			return FindAll()
				.Where(w => w.LabTestTypeFieldId == (int)key)
				.FirstOrDefault();
		}

		public async override Task<LabTestTypeField> FindByAsync(object key)
		{
			return (await FindAllAsync())
				.Where(w => w.LabTestTypeFieldId == (int)key)
				.FirstOrDefault();
		}

		protected override async Task<int> PersistUpdatedItemAsync(LabTestTypeField item)
		{
			LabTestTypeFieldid = item.LabTestTypeFieldId;

			object r = 0;
			if (LabTestTypeFieldid > 0)
			{
				r = await this.DataAccessRepository.UpdateAsync(item,
					i => i.LabTestTypeFieldId == LabTestTypeFieldid
				);
			}

			return Convert.ToInt32(r);
		}
	}
}
