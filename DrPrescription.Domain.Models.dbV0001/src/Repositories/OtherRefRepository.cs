/*
 * Reads and writes OtherRef rows in the app's SQLite database through the inherited
 * DataAccessRepository. Lists come from builder-generated SQL ordered by OtherRefId, and key
 * lookups read the full list and filter it in memory. Update and delete copy the item's id into
 * the public OtherRefId field that their predicates compare against. They return 0 without
 * touching the database when that id is not positive.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Data.Common;
using System.Threading.Tasks;
using SpeedyData.AutoQueries;
using SpeedyMVP.Infrastructure.Models;
using PCLAppConfig;

namespace DrPrescription.Domain.Models.dbV0001.Repositories
{
/// <summary>
///OtherRefRepository
/// </summary>
		internal class OtherRefRepository : RepositoryBase<OtherRef>, IRepository<OtherRef>, IOtherRefRepositorydbV0001
		{
		
				/// <summary>
				/// Holds the current item's id for the update and delete predicates; each such call
				/// on this instance overwrites it.
				/// </summary>
				public int OtherRefId = default(int);
				
					    
				/// <summary>
				///  Initializes a new instance of the OtherRefRepository class .
				/// </summary>
				public OtherRefRepository() : this(null)
				{
				}
				
				/// <summary>
				///  Initializes a new instance of the OtherRefRepository class .
				/// </summary>
				public OtherRefRepository(IUnitOfWork u) : base(u, "Data Source="+Path.Combine(ConfigurationManager.TheRootPath, AppConstants.DbName) + ";", "Microsoft.Data.SQLite")
				{
					
				}
				
		
				

				public override int PersistNewItem(IEntity item)
				{
				    	return base.PersistNewItem(item);
				}
				
				protected override int PersistNewItem(OtherRef item)
				{
						// Convert.ToInt32 turns Insert's result into the returned int, and would
						// throw OverflowException for a value beyond int range.
						var rtn = DataAccessRepository.Insert<OtherRef>(item);
						return Convert.ToInt32(rtn);
				}
				
				protected override async Task<int> PersistNewItemAsync(OtherRef item)
				{
						var rtn = await DataAccessRepository.InsertAsync<OtherRef>(item);
						return Convert.ToInt32(rtn);
				}
				

				public override int PersistUpdatedItem(IEntity item)
				{
				    	return base.PersistUpdatedItem(item);
				}
				
				protected override int PersistUpdatedItem(OtherRef item)
				{

                       OtherRefId = item. OtherRefId;
                       var rec = 0;
                        // Only positive ids reach Update; otherwise rec stays 0, so OtherRefId 0
                        // returns 0.
                        if (OtherRefId > 0)
                        {
						rec = DataAccessRepository.Update<OtherRef>(item, i =>i. OtherRefId ==OtherRefId );
                        }
                        return rec;
					
				}
				
				

				public override int PersistDeletedItem(IEntity item)
				{
					return base.PersistDeletedItem(item);
				}
				
				

				protected override int PersistDeletedItem(OtherRef item)
				{

                       OtherRefId = item. OtherRefId;
                       var rec = 0;
                        // Same positive-id guard before Delete; an id of 0 deletes nothing and
                        // returns 0.
                        if (OtherRefId > 0)
                        {
                        rec =  DataAccessRepository.Delete<OtherRef >(i =>i. OtherRefId ==OtherRefId);
                        }
                        return rec;

				}
				
			public override IList<OtherRef> FindAll()
				{
					var cmd = DataAccessRepository.Query<OtherRef>()
				          .OrderBy(o => o. OtherRefId)	        
				          .BuildSqlQuery();
				         List<OtherRef> rList = new List<OtherRef>(); 
				         // The cast requires Query to return a List<OtherRef>; another list type
				         // throws InvalidCastException.
				         rList = (List<OtherRef>)DataAccessRepository.Query<OtherRef>(cmd.CommandText,rList );  
				         return rList;
				}
				
				/// <remarks>
				/// Generated from TableViewModelDevBaseMethod.cs.t4
				/// </remarks>
				public override async Task<IList<OtherRef>>  FindAllAsync()
				{
				    var cmd = DataAccessRepository.Query<OtherRef>()
				          .OrderBy(o => o. OtherRefId)	        
				          .BuildSqlQuery();
				    var rList = new List<OtherRef>();  
				    // ToList copies the awaited result into a new list, so this path needs no
				    // cast.
				    return (await DataAccessRepository.QueryAsync<OtherRef>(cmd.CommandText,rList )).ToList ();
				}
				

			   
				/// <remarks>
				/// Generated from TableViewModelDevBaseMethod.cs.t4
				/// </remarks>			   
				public override OtherRef FindBy(object key)
				{
					// Each lookup reads the whole table. The key must be a boxed int, as (int)key
					// throws on null or other types, and null is returned when nothing matches.
					return FindAll().Where(w =>w. OtherRefId ==((int) key)).FirstOrDefault(); 
				}
				
				
				/// <remarks>
				/// Generated from TableViewModelDevBaseMethod.cs.t4
				/// </remarks>
				public override async Task<OtherRef> FindByAsync(object key)
				{
					// Awaited counterpart of FindBy, with the same in-memory filter.
					var entities =await FindAllAsync();
					return entities.Where(w => w. OtherRefId == ((int)key)).FirstOrDefault();
				}
				




				protected override async Task<int> PersistUpdatedItemAsync(OtherRef item)
				{
					OtherRefId = item. OtherRefId;
					object rec = 0;
                        // Ids that are not positive skip UpdateAsync and leave rec as boxed 0,
                        // which converts to 0.
                        if (OtherRefId > 0)
                        {
							rec =await DataAccessRepository.UpdateAsync<OtherRef>(item, i =>i. OtherRefId ==OtherRefId );
                        }
                    return Convert.ToInt32(rec);
                }

		}
}
