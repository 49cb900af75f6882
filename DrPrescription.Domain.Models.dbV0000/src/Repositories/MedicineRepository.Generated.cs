/*
 * Stores and reads Medicine rows in MyHealth0000.db under the configured root path. The public
 * MedicineId field receives the item's key before update or delete, and the filter lambdas read it
 * from there. Keys of zero or below are skipped and report 0 rows. Reads load the full table
 * ordered by MedicineId, and lookup by key filters it in memory.
 */
namespace DrPrescription.Domain.Models.dbV0000.Repositories
{
	using System;
	using System.Collections.Generic;
	using System.Data.Common;
	using System.IO;
	using System.Linq;
	using System.Linq.Expressions;
	using System.Threading.Tasks;
	using PCLAppConfig;
	using SpeedyData.AutoQueries;
	using SpeedyData.AutoQueries.Mappings.Mappers;
	using SpeedyMVP.Infrastructure.Models;

	/// <summary>
	/// A class which represents the Medicine repository.
	/// </summary>
	internal class MedicineRepository : RepositoryBase<Medicine>, IMedicineRepositorydbV0000
	{
		/// <summary>
		/// Shared between update and delete. Each call assigns it before building the filter that
		/// reads it.
		/// </summary>
		public int MedicineId;

		/// <summary>
		/// Initializes a new instance of the <see cref="MedicineRepository"/> class.
		/// </summary>
		public MedicineRepository() : this(null)
		{
		}


		/// <summary>
		/// Initializes a new instance of the <see cref="MedicineRepository"/> class.
		/// </summary>
		public MedicineRepository(IUnitOfWork u): base(u,"Data Source=" + Path.Combine(ConfigurationManager.TheRootPath, "MyHealth0000.db") + ";","Microsoft.Data.SQLite")
		{
		}

		public override int PersistNewItem(IEntity item)
		{
			return base.PersistNewItem(item);
		}

		// INSERT METHODS
		protected override int PersistNewItem(Medicine item)
		{
			// The insert result goes through Convert.ToInt32, so a null result gives 0.
			return Convert.ToInt32(this.DataAccessRepository.Insert<Medicine>(item));
		}

		protected override async Task<int> PersistNewItemAsync(Medicine item)
		{
			return Convert.ToInt32(await this.DataAccessRepository.InsertAsync<Medicine>(item));
		}

		public override int PersistUpdatedItem(IEntity item)
		{
			return base.PersistUpdatedItem(item);
		}

		// UPDATE METHODS
		protected override int PersistUpdatedItem(Medicine item)
		{
			MedicineId = item.MedicineId;
			int rows=0;
			// For example, a Medicine with MedicineId 0 returns 0 and is never updated, while
			// MedicineId 7 updates the row with key 7.
			if (MedicineId > 0)
			{
				rows=this.DataAccessRepository.Update<Medicine>(item, i => i.MedicineId == MedicineId);
			}
			
			return rows;
		}

		public override int PersistDeletedItem(IEntity item)
		{
			return base.PersistDeletedItem(item);
		}
		// DELETE METHODS
		protected override int PersistDeletedItem(Medicine item)
		{
			MedicineId = item.MedicineId;int rows=0;
			// Keys of zero or below return 0 without issuing a delete.
			if (MedicineId > 0)
			{
				rows=this.DataAccessRepository.Delete<Medicine>(i => i.MedicineId == MedicineId);
			}
						return rows;
		}

		// GET ALL DATA METHOD
		
		
		public override IList<Medicine> FindAll()
		{					
			// Builds a select of all Medicine rows ordered by MedicineId. Only its command text is
			// used.
			DbCommand cmd = this.DataAccessRepository.Query<Medicine>().OrderBy(o => o.MedicineId).BuildSqlQuery();
			List<Medicine> list = new List<Medicine>();
			// The cast throws InvalidCastException if the query result is not a List<Medicine>.
			return list = (List<Medicine>)this.DataAccessRepository.Query<Medicine>(cmd.CommandText, list);
		}

		public override async Task<IList<Medicine>> FindAllAsync()
		{
			DbCommand cmd = this.DataAccessRepository.Query<Medicine>().OrderBy(o => o.MedicineId).BuildSqlQuery();
			
			List<Medicine> list = new List<Medicine>();
		
			var query = await DataAccessRepository.QueryAsync<Medicine>(cmd.CommandText, list);
			return query.ToList(); 
		}


		// GET BY ID/CODE METHOD
		public override Medicine FindBy(object key)
		{
			// The key must be a boxed int, or the unboxing throws. Returns null when no row
			// matches.
			return this.FindAll().Where(w => w.MedicineId == (int)key).FirstOrDefault();
		}

		// GET BY ID/CODE METHOD-ASYN
		public override async Task<Medicine> FindByAsync(object key)
		{
			return (await FindAllAsync()).Where(w => w.MedicineId == (int)key).FirstOrDefault();
		}

		// UPDATE METHODS - ASYNC
		protected override async Task<int> PersistUpdatedItemAsync(Medicine item)
		{
			MedicineId = item.MedicineId;
			// Declared as object so that Convert.ToInt32 can convert whatever UpdateAsync returns.
			// It stays 0 when the update is skipped.
			object rows=0;
			if (MedicineId > 0)
			{
				rows=await this.DataAccessRepository.UpdateAsync<Medicine>(item, i => i.MedicineId == MedicineId);
			}
			
			return Convert.ToInt32(rows);
		}
	}
}
