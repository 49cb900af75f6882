/*
 * Stores and reads LabTestType rows in MyHealth0000.db under the configured root path. The public
 * LabTestTypeid field passes the item's key into the filter lambdas of update and delete, and both
 * skip keys of zero or below. Reads fetch every row ordered by LabTestTypeId. Lookup by key
 * filters that list in memory.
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
	/// A class which represents the LabTestType repository.
	/// </summary>
	internal class LabTestTypeRepository : RepositoryBase<LabTestType>, ILabTestTypeRepository
	{
		/// <summary>
		/// Overwritten by every update or delete before it is read in the filter. Calls that
		/// overlap on one instance share this value.
		/// </summary>
		public int LabTestTypeid;

		/// <summary>
		/// Initializes a new instance of the <see cref="LabTestTypeRepository"/> class.
		/// </summary>
		public LabTestTypeRepository() : this(null)
		{
		}


		/// <summary>
		/// Initializes a new instance of the <see cref="LabTestTypeRepository"/> class.
		/// </summary>
		public LabTestTypeRepository(IUnitOfWork u): base(u,"Data Source=" + Path.Combine(ConfigurationManager.TheRootPath, "MyHealth0000.db") + ";","Microsoft.Data.SQLite")
		{
		}

		public override int PersistNewItem(IEntity item)
		{
			return base.PersistNewItem(item);
		}

		// INSERT METHODS
		protected override int PersistNewItem(LabTestType item)
		{
			// Convert.ToInt32 turns the insert result into the returned int, and a null result
			// gives 0.
			return Convert.ToInt32(this.DataAccessRepository.Insert<LabTestType>(item));
		}

		protected override async Task<int> PersistNewItemAsync(LabTestType item)
		{
			return Convert.ToInt32(await this.DataAccessRepository.InsertAsync<LabTestType>(item));
		}

		public override int PersistUpdatedItem(IEntity item)
		{
			return base.PersistUpdatedItem(item);
		}

		// UPDATE METHODS
		protected override int PersistUpdatedItem(LabTestType item)
		{
			LabTestTypeid = item.LabTestTypeId;
			int rows=0;
			// Non-positive keys are not sent to the database. The method returns 0 rows for them.
			if (LabTestTypeid > 0)
			{
				rows=this.DataAccessRepository.Update<LabTestType>(item, i => i.LabTestTypeId == LabTestTypeid);
			}
			
			return rows;
		}

		public override int PersistDeletedItem(IEntity item)
		{
			return base.PersistDeletedItem(item);
		}
		// DELETE METHODS
		protected override int PersistDeletedItem(LabTestType item)
		{
			LabTestTypeid = item.LabTestTypeId;int rows=0;
			// Same guard as update: a key of 0 returns 0 and deletes nothing.
			if (LabTestTypeid > 0)
			{
				rows=this.DataAccessRepository.Delete<LabTestType>(i => i.LabTestTypeId == LabTestTypeid);
			}
						return rows;
		}

		// GET ALL DATA METHOD
		
		
		public override IList<LabTestType> FindAll()
		{					
			// Selects all LabTestType rows ordered by key. Only the command text is passed on.
			DbCommand cmd = this.DataAccessRepository.Query<LabTestType>().OrderBy(o => o.LabTestTypeId).BuildSqlQuery();
			List<LabTestType> list = new List<LabTestType>();
			// Throws InvalidCastException if the query's result is not a List<LabTestType>.
			return list = (List<LabTestType>)this.DataAccessRepository.Query<LabTestType>(cmd.CommandText, list);
		}

		public override async Task<IList<LabTestType>> FindAllAsync()
		{
			DbCommand cmd = this.DataAccessRepository.Query<LabTestType>().OrderBy(o => o.LabTestTypeId).BuildSqlQuery();
			
			List<LabTestType> list = new List<LabTestType>();
		
			var query = await DataAccessRepository.QueryAsync<LabTestType>(cmd.CommandText, list);
			return query.ToList(); 
		}


		// GET BY ID/CODE METHOD
		public override LabTestType FindBy(object key)
		{
			// Reads the whole table, then takes the first matching key, or null. A non-int key
			// throws on the (int) unboxing.
			return this.FindAll().Where(w => w.LabTestTypeId == (int)key).FirstOrDefault();
		}

		// GET BY ID/CODE METHOD-ASYN
		public override async Task<LabTestType> FindByAsync(object key)
		{
			return (await FindAllAsync()).Where(w => w.LabTestTypeId == (int)key).FirstOrDefault();
		}

		// UPDATE METHODS - ASYNC
		protected override async Task<int> PersistUpdatedItemAsync(LabTestType item)
		{
			LabTestTypeid = item.LabTestTypeId;
			// Kept as object so that the awaited update result can go through Convert.ToInt32. It
			// stays 0 when the key is not positive.
			object rows=0;
			if (LabTestTypeid > 0)
			{
				rows=await this.DataAccessRepository.UpdateAsync<LabTestType>(item, i => i.LabTestTypeId == LabTestTypeid);
			}
			
			return Convert.ToInt32(rows);
		}
	}
}
