/*
 * Stores and reads LabTestRef rows in the SQLite file MyHealth0000.db under
 * ConfigurationManager.TheRootPath, using the data access object that RepositoryBase exposes; the
 * parameterless constructor passes a null unit of work. Update and delete first copy the item's
 * key into the public LabTestRefId field, and their filter lambdas read that field, so one
 * instance carries the key from call to call. Reads load every row ordered by key, and lookup by
 * key filters that list in memory. The graph methods left-join test results and their field
 * results onto one LabTestRef and map the rows into related objects.
 */
namespace DrPrescription.Domain.Models.dbV0000.Repositories
{
	using System;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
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
	/// A class which represents the LabTestRef repository.
	/// </summary>
	internal class LabTestRefRepository : RepositoryBase<LabTestRef>, ILabTestRefRepository
	{
		/// <summary>
		/// Key of the last item passed to update or delete. The filter lambdas read this field, not
		/// a local, so it has to be assigned before the data access call builds its condition.
		/// </summary>
		public int LabTestRefId;

/// <summary>
/// Key of the last graph lookup. Both graph methods set it, and their Where filter reads it.
/// </summary>
private int labTestRefId;

		/// <summary>
		/// Initializes a new instance of the <see cref="LabTestRefRepository"/> class.
		/// </summary>
		public LabTestRefRepository() : this(null)
		{
		}


		/// <summary>
		/// Initializes a new instance of the <see cref="LabTestRefRepository"/> class.
		/// </summary>
		public LabTestRefRepository(IUnitOfWork u): base(u,"Data Source=" + Path.Combine(ConfigurationManager.TheRootPath, "MyHealth0000.db") + ";","Microsoft.Data.SQLite")
		{
		}

		public override int PersistNewItem(IEntity item)
		{
			return base.PersistNewItem(item);
		}

		// INSERT METHODS
		protected override int PersistNewItem(LabTestRef item)
		{
			// The insert result is converted with Convert.ToInt32, so a null result becomes 0.
			return Convert.ToInt32(this.DataAccessRepository.Insert<LabTestRef>(item));
		}

		protected override async Task<int> PersistNewItemAsync(LabTestRef item)
		{
			return Convert.ToInt32(await this.DataAccessRepository.InsertAsync<LabTestRef>(item));
		}

		public override int PersistUpdatedItem(IEntity item)
		{
			return base.PersistUpdatedItem(item);
		}

		// UPDATE METHODS
		protected override int PersistUpdatedItem(LabTestRef item)
		{
			LabTestRefId = item.LabTestRefId;
			int rows=0;
			// A key of zero or below skips the update and reports 0 rows, so an item still holding
			// the default key 0 changes nothing.
			if (LabTestRefId > 0)
			{
				rows=this.DataAccessRepository.Update<LabTestRef>(item, i => i.LabTestRefId == LabTestRefId);
			}
			
			return rows;
		}

		public override int PersistDeletedItem(IEntity item)
		{
			return base.PersistDeletedItem(item);
		}
		// DELETE METHODS
		protected override int PersistDeletedItem(LabTestRef item)
		{
			LabTestRefId = item.LabTestRefId;int rows=0;
			// The same positive-key guard as update applies: an item with key 0 deletes nothing
			// and returns 0.
			if (LabTestRefId > 0)
			{
				rows=this.DataAccessRepository.Delete<LabTestRef>(i => i.LabTestRefId == LabTestRefId);
			}
						return rows;
		}

		// GET ALL DATA METHOD
		
		
		public override IList<LabTestRef> FindAll()
		{					
			// Only the command's SQL text is used below. It selects every LabTestRef ordered by
			// LabTestRefId.
			DbCommand cmd = this.DataAccessRepository.Query<LabTestRef>().OrderBy(o => o.LabTestRefId).BuildSqlQuery();
			List<LabTestRef> list = new List<LabTestRef>();
			// The result is cast to List<LabTestRef>, which throws InvalidCastException if the
			// query returns any other IList type.
			return list = (List<LabTestRef>)this.DataAccessRepository.Query<LabTestRef>(cmd.CommandText, list);
		}

		public override async Task<IList<LabTestRef>> FindAllAsync()
		{
			DbCommand cmd = this.DataAccessRepository.Query<LabTestRef>().OrderBy(o => o.LabTestRefId).BuildSqlQuery();
			
			List<LabTestRef> list = new List<LabTestRef>();
		
			var query = await DataAccessRepository.QueryAsync<LabTestRef>(cmd.CommandText, list);
			return query.ToList(); 
		}


		// GET BY ID/CODE METHOD
		public override LabTestRef FindBy(object key)
		{
			// Loads all rows, then returns the first with a matching key, or null. The key must be
			// a boxed int, because unboxing a long or a string throws InvalidCastException.
			return this.FindAll().Where(w => w.LabTestRefId == (int)key).FirstOrDefault();
		}

		// GET BY ID/CODE METHOD-ASYN
		public override async Task<LabTestRef> FindByAsync(object key)
		{
			return (await FindAllAsync()).Where(w => w.LabTestRefId == (int)key).FirstOrDefault();
		}

		// UPDATE METHODS - ASYNC
		protected override async Task<int> PersistUpdatedItemAsync(LabTestRef item)
		{
			LabTestRefId = item.LabTestRefId;
			// rows is an object so that the awaited result, of whatever type, goes through
			// Convert.ToInt32. The skipped case returns 0.
			object rows=0;
			if (LabTestRefId > 0)
			{
				rows=await this.DataAccessRepository.UpdateAsync<LabTestRef>(item, i => i.LabTestRefId == LabTestRefId);
			}
			
			return Convert.ToInt32(rows);
		}

		// Model Repostiory Methods
		
		
		
		/// <summary>
        /// Gets the LabTestRef related graph by master key.
        /// </summary>
        /// <param name="labtestrefid">The labtestref id.</param>
        /// <returns>An object of relationship type LabTestRef.</returns>
        				public  LabTestRef GetLabTestRefsGraph(int labtestrefid)
		{
			this.labTestRefId = labtestrefid; 
			 ICollection<LabTestRef> resultSetLabTestRef=new Collection<LabTestRef>();
			
			
			// With left joins, a LabTestRef that has no test results, or a test result that has no
			// field results, is still returned.
			DbCommand cmd1 = this.DataAccessRepository.Query<LabTestRef>()
			.Join(JoinType.LeftJoin, i => i.TestResults, (i, u) => i.LabTestRefId == u.LabTestRefId )
			.Join(JoinType.LeftJoin, e => e.FieldResults, (e, c) => e.TestResultId == c.TestResultId )
			.Where(g => g.LabTestRefId == labTestRefId)
			.BuildSqlQuery();
			
			resultSetLabTestRef = this.DataAccessRepository.QueryToEntitiesRelationship(cmd1.CommandText, resultSetLabTestRef);
			// Null is returned when no LabTestRef has the requested key.
			return resultSetLabTestRef.FirstOrDefault();
		}

		
		
		
		/// <summary>
        /// Gets the LabTestRef related graph by master key.
        /// </summary>
        /// <param name="labtestrefid">The labtestref id.</param>
        /// <returns>An object of relationship type LabTestRef.</returns>
        		public async Task<LabTestRef> GetLabTestRefsGraphAsync(int labtestrefid)
		{
			// Builds the same query as GetLabTestRefsGraph but awaits the mapping.
			this.labTestRefId = labtestrefid; 
			 ICollection<LabTestRef> resultSetLabTestRef=new Collection<LabTestRef>();
			
			
			DbCommand cmd1 = this.DataAccessRepository.Query<LabTestRef>()
			.Join(JoinType.LeftJoin, i => i.TestResults, (i, u) => i.LabTestRefId == u.LabTestRefId )
			.Join(JoinType.LeftJoin, e => e.FieldResults, (e, c) => e.TestResultId == c.TestResultId )
			.Where(g => g.LabTestRefId == labTestRefId)
			.BuildSqlQuery();
			
			resultSetLabTestRef =  await this.DataAccessRepository.QueryToEntitiesRelationshipAsync(cmd1.CommandText, resultSetLabTestRef);
			return resultSetLabTestRef.FirstOrDefault();
		}
	}
}
