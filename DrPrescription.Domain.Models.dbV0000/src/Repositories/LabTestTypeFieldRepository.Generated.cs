/*
 * Stores and reads LabTestTypeField rows in the same SQLite file, MyHealth0000.db, under the
 * configured root path. Update and delete copy the item's key into the public LabTestTypeFieldid
 * field and then filter on it, skipping keys of zero or below. FindAll and FindAllAsync return
 * every row ordered by key. FindBy and FindByAsync scan that full list for the key.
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
	/// A class which represents the LabTestTypeField repository.
	/// </summary>
	public class LabTestTypeFieldRepository : RepositoryBase<LabTestTypeField>, ILabTestTypeFieldRepository
	{
		/// <summary>
		/// Shared key for update and delete. Each call overwrites it before the data access call,
		/// and its filter lambda reads it.
		/// </summary>
		public int LabTestTypeFieldid;

private int m_LabTestTypeFieldId;

		/// <summary>
		/// Initializes a new instance of the <see cref="LabTestTypeFieldRepository"/> class.
		/// </summary>
		public LabTestTypeFieldRepository() : this(null)
		{
		}


		/// <summary>
		/// Initializes a new instance of the <see cref="LabTestTypeFieldRepository"/> class.
		/// </summary>
		public LabTestTypeFieldRepository(IUnitOfWork u): base(u,"Data Source=" + Path.Combine(ConfigurationManager.TheRootPath, "MyHealth0000.db") + ";","Microsoft.Data.SQLite")
		{
		}

		public override int PersistNewItem(IEntity item)
		{
			return base.PersistNewItem(item);
		}

		// INSERT METHODS
		protected override int PersistNewItem(LabTestTypeField item)
		{
			// The insert result is converted to int, and a null result gives 0.
			return Convert.ToInt32(this.DataAccessRepository.Insert<LabTestTypeField>(item));
		}

		protected override async Task<int> PersistNewItemAsync(LabTestTypeField item)
		{
			return Convert.ToInt32(await this.DataAccessRepository.InsertAsync<LabTestTypeField>(item));
		}

		public override int PersistUpdatedItem(IEntity item)
		{
			return base.PersistUpdatedItem(item);
		}

		// UPDATE METHODS
		protected override int PersistUpdatedItem(LabTestTypeField item)
		{
			LabTestTypeFieldid = item.LabTestTypeFieldId;
			int rows=0;
			// For example, an item with LabTestTypeFieldId 0 returns 0 without touching the
			// database, while an item with id 12 updates the row whose key is 12.
			if (LabTestTypeFieldid > 0)
			{
				rows=this.DataAccessRepository.Update<LabTestTypeField>(item, i => i.LabTestTypeFieldId == LabTestTypeFieldid);
			}
			
			return rows;
		}

		public override int PersistDeletedItem(IEntity item)
		{
			return base.PersistDeletedItem(item);
		}
		// DELETE METHODS
		protected override int PersistDeletedItem(LabTestTypeField item)
		{
			LabTestTypeFieldid = item.LabTestTypeFieldId;int rows=0;
			// Keys of zero or below delete nothing and return 0.
			if (LabTestTypeFieldid > 0)
			{
				rows=this.DataAccessRepository.Delete<LabTestTypeField>(i => i.LabTestTypeFieldId == LabTestTypeFieldid);
			}
						return rows;
		}

		// GET ALL DATA METHOD
		
		
		public override IList<LabTestTypeField> FindAll()
		{					
			// Only the generated SQL text is used. It selects all rows ordered by
			// LabTestTypeFieldId.
			DbCommand cmd = this.DataAccessRepository.Query<LabTestTypeField>().OrderBy(o => o.LabTestTypeFieldId).BuildSqlQuery();
			List<LabTestTypeField> list = new List<LabTestTypeField>();
			// The cast to List<LabTestTypeField> throws if the query returns another IList
			// implementation.
			return list = (List<LabTestTypeField>)this.DataAccessRepository.Query<LabTestTypeField>(cmd.CommandText, list);
		}

		public override async Task<IList<LabTestTypeField>> FindAllAsync()
		{
			DbCommand cmd = this.DataAccessRepository.Query<LabTestTypeField>().OrderBy(o => o.LabTestTypeFieldId).BuildSqlQuery();
			
			List<LabTestTypeField> list = new List<LabTestTypeField>();
		
			var query = await DataAccessRepository.QueryAsync<LabTestTypeField>(cmd.CommandText, list);
			return query.ToList(); 
		}


		// GET BY ID/CODE METHOD
		public override LabTestTypeField FindBy(object key)
		{
			// The key must be a boxed int, or unboxing throws InvalidCastException. Returns null
			// when no row matches.
			return this.FindAll().Where(w => w.LabTestTypeFieldId == (int)key).FirstOrDefault();
		}

		// GET BY ID/CODE METHOD-ASYN
		public override async Task<LabTestTypeField> FindByAsync(object key)
		{
			return (await FindAllAsync()).Where(w => w.LabTestTypeFieldId == (int)key).FirstOrDefault();
		}

		// UPDATE METHODS - ASYNC
		protected override async Task<int> PersistUpdatedItemAsync(LabTestTypeField item)
		{
			LabTestTypeFieldid = item.LabTestTypeFieldId;
			// Boxed as object so that Convert.ToInt32 can handle whatever UpdateAsync returns. The
			// skipped path yields 0.
			object rows=0;
			if (LabTestTypeFieldid > 0)
			{
				rows=await this.DataAccessRepository.UpdateAsync<LabTestTypeField>(item, i => i.LabTestTypeFieldId == LabTestTypeFieldid);
			}
			
			return Convert.ToInt32(rows);
		}
	}
}
