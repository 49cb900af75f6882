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
	/// Repository for the medicine lines of prescriptions.
	/// </summary>
	internal class MedicineRepository : RepositoryBase<Medicine>, IMedicineRepository
	{
		/// <summary>
		/// Id of the last item updated or deleted; the filter lambdas read it from this field.
		/// </summary>
		public int Medicineid;

		public MedicineRepository()
			: this(Owner: null)
		{
		}

		/// <summary>
		/// A null owner is allowed and is what the parameterless constructor passes. The connection
		/// string points at AppConstants.NewDbName under the configured root path.
		/// </summary>
		public MedicineRepository(IUnitOfWork Owner)
			: base(Owner,
                     "Data Source=" + Path.Combine(ConfigurationManager.TheRootPath, AppConstants.NewDbName) + ";",
                     "Microsoft.Data.SQLite")
		{
		}

		public override int PersistNewItem(IEntity item)
		{
			return base.PersistNewItem(item);
		}

		protected override int PersistNewItem(Medicine item)
		{
			return Convert.ToInt32(this.DataAccessRepository.Insert(item));
		}

		protected async override Task<int> PersistNewItemAsync(Medicine item)
		{
			return Convert.ToInt32(await this.DataAccessRepository.InsertAsync(item));
		}

		public override int PersistUpdatedItem(IEntity item)
		{
			return base.PersistUpdatedItem(item);
		}

		/// <summary>
		/// An item without a positive MedicineId has no stored row: nothing is sent and 0 is returned.
		/// </summary>
		protected override int PersistUpdatedItem(Medicine item)
		{
			Medicineid = item.MedicineId;

			int r = 0;
			if (Medicineid > 0)
			{
				r = this.DataAccessRepository.Update(item,
					i => i.MedicineId == Medicineid
				);
			}

			return r;
		}

		public override int PersistDeletedItem(IEntity item)
		{
			return base.PersistDeletedItem(item);
		}

		protected override int PersistDeletedItem(Medicine item)
		{
			Medicineid = item.MedicineId;

			int r = 0;
			if (Medicineid > 0)
			{
				r = this.DataAccessRepository.Delete<Medicine>(
					i => i.MedicineId == Medicineid
				);
			}

			return r;
		}

		public override IList<Medicine> FindAll()
		{
			DbCommand c = this.DataAccessRepository.Query<Medicine>()
				.OrderBy(o => o.MedicineId)
				.BuildSqlQuery();

			List<Medicine> res = new List<Medicine>();
			return res = (List<Medicine>)this.DataAccessRepository.Query(c.CommandText, res);
		}

		public async override Task<IList<Medicine>> FindAllAsync()
		{
			DbCommand c = this.DataAccessRepository.Query<Medicine>()
				.OrderBy(o => o.MedicineId)
				.BuildSqlQuery();

			List<Medicine> res = new List<Medicine>();
			return (await this.DataAccessRepository.QueryAsync(c.CommandText, res)).ToList();
		}

		/// <summary>
		/// Loads every row and filters in memory; the key must be a boxed int. Returns null when
		/// no row has that id.
		/// </summary>
		public override Medicine FindBy(object key)
		{
			return FindAll()
				.Where(w => w.MedicineId == (int)key)
				.FirstOrDefault();
		}

		public async override Task<Medicine> FindByAsync(object key)
		{
			return (await FindAllAsync())
				.Where(w => w.MedicineId == (int)key)
				.FirstOrDefault();
		}

		protected override async Task<int> PersistUpdatedItemAsync(Medicine item)
		{
			Medicineid = item.MedicineId;

			object r = 0;
			if (Medicineid > 0)
			{
				r = await this.DataAccessRepository.UpdateAsync(item,
					i => i.MedicineId == Medicineid
				);
			}

			return Convert.ToInt32(r);
		}
	}
}
