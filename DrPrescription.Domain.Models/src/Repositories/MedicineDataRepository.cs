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
	/// Repository for the named medicines the drug picker offers.
	/// </summary>
	internal class MedicineDataRepository : RepositoryBase<MedicineData>, IMedicineDataRepository
	{
		/// <summary>
		/// Id of the last item updated or deleted; the filter lambdas read it from this field.
		/// </summary>
		public int MedicineDataid;

		public MedicineDataRepository()
			: this(Owner: null)
		{
		}

		/// <summary>
		/// A null owner is allowed and is what the parameterless constructor passes. The connection
		/// string points at AppConstants.NewDbName under the configured root path.
		/// </summary>
		public MedicineDataRepository(IUnitOfWork Owner)
			: base(Owner,
                     "Data Source=" + Path.Combine(ConfigurationManager.TheRootPath, AppConstants.NewDbName) + ";",
                     "Microsoft.Data.SQLite")
		{
		}

		public override int PersistNewItem(IEntity item)
		{
			return base.PersistNewItem(item);
		}

		protected override int PersistNewItem(MedicineData item)
		{
			return Convert.ToInt32(this.DataAccessRepository.Insert(item));
		}

		protected async override Task<int> PersistNewItemAsync(MedicineData item)
		{
			return Convert.ToInt32(await this.DataAccessRepository.InsertAsync(item));
		}

		public override int PersistUpdatedItem(IEntity item)
		{
			return base.PersistUpdatedItem(item);
		}

		/// <summary>
		/// An item without a positive MedicineDataId has no stored row: nothing is sent and 0 is returned.
		/// </summary>
		protected override int PersistUpdatedItem(MedicineData item)
		{
			MedicineDataid = item.MedicineDataId;

			int r = 0;
			if (MedicineDataid > 0)
			{
				r = this.DataAccessRepository.Update(item,
					i => i.MedicineDataId == MedicineDataid
				);
			}

			return r;
		}

		public override int PersistDeletedItem(IEntity item)
		{
			return base.PersistDeletedItem(item);
		}

		protected override int PersistDeletedItem(MedicineData item)
		{
			MedicineDataid = item.MedicineDataId;

			int r = 0;
			if (MedicineDataid > 0)
			{
				r = this.DataAccessRepository.Delete<MedicineData>(
					i => i.MedicineDataId == MedicineDataid
				);
			}

			return r;
		}

		public override IList<MedicineData> FindAll()
		{
			DbCommand c = this.DataAccessRepository.Query<MedicineData>()
				.OrderBy(o => o.MedicineDataId)
				.BuildSqlQuery();

			List<MedicineData> res = new List<MedicineData>();
			return res = (List<MedicineData>)this.DataAccessRepository.Query(c.CommandText, res);
		}

		public async override Task<IList<MedicineData>> FindAllAsync()
		{
			DbCommand c = this.DataAccessRepository.Query<MedicineData>()
				.OrderBy(o => o.MedicineDataId)
				.BuildSqlQuery();

			List<MedicineData> res = new List<MedicineData>();
			return (await this.DataAccessRepository.QueryAsync(c.CommandText, res)).ToList();
		}

		/// <summary>
		/// Loads every row and filters in memory; the key must be a boxed int. Returns null when
		/// no row has that id.
		/// </summary>
		public override MedicineData FindBy(object key)
		{
			return FindAll()
				.Where(w => w.MedicineDataId == (int)key)
				.FirstOrDefault();
		}

		public async override Task<MedicineData> FindByAsync(object key)
		{
			return (await FindAllAsync())
				.Where(w => w.MedicineDataId == (int)key)
				.FirstOrDefault();
		}

		protected override async Task<int> PersistUpdatedItemAsync(MedicineData item)
		{
			MedicineDataid = item.MedicineDataId;

			object r = 0;
			if (MedicineDataid > 0)
			{
				r = await this.DataAccessRepository.UpdateAsync(item,
					i => i.MedicineDataId == MedicineDataid
				);
			}

			return Convert.ToInt32(r);
		}
	}
}
