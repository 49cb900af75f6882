/*
 * Stores and reads MedicineData rows in MyHealth0000.db under the configured root path.
 * Synchronous update and delete filter on the item's key through the public MedicineDataid field
 * without checking its sign, while the async update skips keys of zero or below. FindAll and
 * FindAllAsync return every row ordered by MedicineDataId. FindBy walks that list in a loop, and
 * FindByAsync filters it with LINQ.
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
	/// A class which represents the MedicineData repository.
	/// </summary>
	public class MedicineDataRepository : RepositoryBase<MedicineData>, IMedicineDataRepositorydbV0000
	{
		/// <summary>
		/// Set from the item just before each update or delete, and read by their filter lambdas.
		/// </summary>
		public int MedicineDataid;

		/// <summary>
		/// Initializes a new instance of the <see cref="MedicineDataRepository"/> class.
		/// </summary>
		public MedicineDataRepository() : this(null)
		{
		}


		/// <summary>
		/// Initializes a new instance of the <see cref="MedicineDataRepository"/> class.
		/// </summary>
		public MedicineDataRepository(IUnitOfWork u): base(u,"Data Source=" + Path.Combine(ConfigurationManager.TheRootPath, "MyHealth0000.db") + ";","Microsoft.Data.SQLite")
		{
		}

		public override int PersistNewItem(IEntity item)
		{
			return base.PersistNewItem(item);
		}

		// INSERT METHODS
		protected override int PersistNewItem(MedicineData item)
		{
			// The insert result is converted to int, and a null result becomes 0.
			return Convert.ToInt32(this.DataAccessRepository.Insert<MedicineData>(item));
		}

		public override int PersistUpdatedItem(IEntity item)
		{
			return base.PersistUpdatedItem(item);
		}

		// UPDATE METHODS
		protected override int PersistUpdatedItem(MedicineData item)
		{
			MedicineDataid = item.MedicineDataId;
						// The update runs for any key the item holds, including 0 or negative
						// values. The data layer's count is returned as it is.
						return this.DataAccessRepository.Update<MedicineData>(item, i => i.MedicineDataId == MedicineDataid);
		}

		public override int PersistDeletedItem(IEntity item)
		{
			return base.PersistDeletedItem(item);
		}
		// DELETE METHODS
		protected override int PersistDeletedItem(MedicineData item)
		{
			MedicineDataid = item.MedicineDataId;
						// Delete likewise runs without a key check and returns the data layer's
						// count.
						return this.DataAccessRepository.Delete<MedicineData>(i => i.MedicineDataId == MedicineDataid);
		}

		// GET ALL DATA METHOD
		
		
		public override IList<MedicineData> FindAll()
		{					
			// Only the SQL text is used. It selects all rows ordered by MedicineDataId.
			DbCommand cmd = this.DataAccessRepository.Query<MedicineData>().OrderBy(o => o.MedicineDataId).BuildSqlQuery();
			List<MedicineData> list = new List<MedicineData>();
			// The cast throws InvalidCastException if the query returns a type other than
			// List<MedicineData>.
			return list = (List<MedicineData>)this.DataAccessRepository.Query<MedicineData>(cmd.CommandText, list);
		}


		// GET BY ID/CODE METHOD
		public override MedicineData FindBy(object key)
		{
			// Scans the full table in key order and returns the first row whose key equals the
			// unboxed int key. A non-int key throws InvalidCastException.
			foreach (MedicineData MedicineData in FindAll())
			{
				if (MedicineData.MedicineDataId == (int)key)				
				{
					return MedicineData;
				}
			}
			return null;
		}

		// Model Repostiory Methods
			 

			public  MedicineData GetByName(string name)
			{	
				return null;
			}

		// GET BY ID/CODE METHOD-ASYN
		public override async Task<MedicineData> FindByAsync(object key)
		{
			// Awaits the full list, then returns the first match or null.
			return (await FindAllAsync()).Where(w => w.MedicineDataId == (int)key).FirstOrDefault();
		}

		public override async Task<IList<MedicineData>> FindAllAsync()
		{
			DbCommand cmd = this.DataAccessRepository.Query<MedicineData>().OrderBy(o => o.MedicineDataId).BuildSqlQuery();
			
			List<MedicineData> list = new List<MedicineData>();
		
			var query = await DataAccessRepository.QueryAsync<MedicineData>(cmd.CommandText, list);
			return query.ToList(); 
		}

		// INSERT AND UPDATE METHODS - ASYNC
		protected override async Task<int> PersistNewItemAsync(MedicineData item)
		{
			return Convert.ToInt32(await this.DataAccessRepository.InsertAsync<MedicineData>(item));
		}

		protected override async Task<int> PersistUpdatedItemAsync(MedicineData item)
		{			
			MedicineDataid = item.MedicineDataId;
			object rows=0;
			// Unlike the synchronous update, this path returns 0 without a call when the key is
			// not positive.
			if (MedicineDataid > 0)
			{
				rows=await this.DataAccessRepository.UpdateAsync<MedicineData>(item, i => i.MedicineDataId == MedicineDataid);
			}
			
			return Convert.ToInt32(rows);
		}
	}
}
