/*
 * Reads and writes MedicineData rows in the app's SQLite database through the DataAccessRepository
 * inherited from RepositoryBase. List queries are built as SQL by the fluent query builder and
 * ordered by MedicineDataId. Key lookups load that whole list and filter it in memory. Update and
 * delete first copy the item's id into the public MedicineDataid field, which their match
 * predicates then read.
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
///MedicineDataRepository
/// </summary>
		public class MedicineDataRepository : RepositoryBase<MedicineData>, IRepository<MedicineData>, IMedicineDataRepositorydbV0001
		{
		
				/// <summary>
				/// Holds the id of the item most recently passed to update or delete. The
				/// predicates compare rows against this field rather than a local, so each such
				/// call sets it first, and every call on this instance overwrites it.
				/// </summary>
				public int MedicineDataid = default(int);
				
				/// <summary>
				///  Initializes a new instance of the MedicineDataRepository class .
				/// </summary>
				public MedicineDataRepository() : this(null)
				{
				}
				
				/// <summary>
				///  Initializes a new instance of the MedicineDataRepository class .
				/// </summary>
				public MedicineDataRepository(IUnitOfWork u) : base(u, "Data Source="+Path.Combine(ConfigurationManager.TheRootPath, AppConstants.DbName) + ";", "Microsoft.Data.SQLite")
				{
					
				}
	
				

				/// <summary>
				/// Forwards the untyped entity to RepositoryBase unchanged; the typed overload
				/// below holds this entity's insert.
				/// </summary>
				public override int PersistNewItem(IEntity item)
				{
				    	return base.PersistNewItem(item);
				}
				
				protected override int PersistNewItem(MedicineData item)
				{
						// Convert.ToInt32 turns Insert's result into the returned int, and would
						// throw OverflowException for a value beyond int range.
						var rtn = DataAccessRepository.Insert<MedicineData>(item);
						return Convert.ToInt32(rtn);
				}
				
				

				public override int PersistUpdatedItem(IEntity item)
				{
				    	return base.PersistUpdatedItem(item);
				}
				
				protected override int PersistUpdatedItem(MedicineData item)
				{

                        // No id check comes before Update, so it runs even for an id of 0 or
                        // below; the async variant skips those.
                        MedicineDataid = item. MedicineDataId;
                        return DataAccessRepository.Update<MedicineData>(item, i =>i. MedicineDataId ==MedicineDataid );
					
				}
				
				

				public override int PersistDeletedItem(IEntity item)
				{
					return base.PersistDeletedItem(item);
				}
				
				

				protected override int PersistDeletedItem(MedicineData item)
				{

                       // Delete also runs for any id, with no positive-id guard.
                       MedicineDataid = item. MedicineDataId;
					   return DataAccessRepository.Delete<MedicineData >(i =>i. MedicineDataId ==MedicineDataid);

				}
				
			public override IList<MedicineData> FindAll()
				{
					var cmd = DataAccessRepository.Query<MedicineData>()
				          .OrderBy(o => o. MedicineDataId)	        
				          .BuildSqlQuery();
				         List<MedicineData> rList = new List<MedicineData>(); 
				         // The cast requires Query to return a List<MedicineData>; any other list
				         // type throws InvalidCastException.
				         rList = (List<MedicineData>)DataAccessRepository.Query<MedicineData>(cmd.CommandText,rList );  
				         return rList;
				}
								
			   
				/// <remarks>
				/// Generated from TableViewModelDevBaseMethod.cs.t4
				/// </remarks>			   
				public override MedicineData FindBy(object key)
				{
                    // Each lookup reads the full table. The key must be a boxed int: (int)key
                    // throws InvalidCastException for other types and NullReferenceException for
                    // null.
                    foreach(var item in FindAll())
                    {
                       if(item.MedicineDataId ==((int) key))
                          return item;
                    }
                    return null;					
				}
				
				/// <remarks>
				/// Generated from 4.cs.t4
				/// </remarks>		
		        public MedicineData GetByName(string name)
                {
                    return null;
                }

                
				


			   
				/// <remarks>
				/// Generated from TableViewModelDevBaseMethod.cs.t4
				/// </remarks>
				public override async Task<MedicineData> FindByAsync(object key)
				{
					// Awaited form of the same whole-list lookup; FirstOrDefault gives null when
					// no row matches.
					var entities =await FindAllAsync();
					return entities.Where(w => w. MedicineDataId == ((int)key)).FirstOrDefault();
				}
				
				
	
				/// <remarks>
				/// Generated from TableViewModelDevBaseMethod.cs.t4
				/// </remarks>
				public override async Task<IList<MedicineData>>  FindAllAsync()
				{
				    var cmd = DataAccessRepository.Query<MedicineData>()
				          .OrderBy(o => o. MedicineDataId)	        
				          .BuildSqlQuery();
				    var rList = new List<MedicineData>();  
				    // ToList copies the awaited result into a new list, so unlike FindAll no cast
				    // is needed.
				    return (await DataAccessRepository.QueryAsync<MedicineData>(cmd.CommandText,rList )).ToList ();
				}
				
          


				
				protected override async Task<int> PersistNewItemAsync(MedicineData item)
				{
						var rtn = (await DataAccessRepository.InsertAsync<MedicineData>(item));
                        return Convert.ToInt32(rtn);
				}
				

				
				protected override async Task<int> PersistUpdatedItemAsync(MedicineData item)
				{
					MedicineDataid = item. MedicineDataId;
					object rtn = 0;
                        // Ids of 0 or below skip UpdateAsync. For example, MedicineDataId 0 leaves
                        // rtn as boxed 0, and Convert.ToInt32 returns 0.
                        if (MedicineDataid > 0)
                        {
							rtn =await DataAccessRepository.UpdateAsync<MedicineData>(item, i =>i. MedicineDataId ==MedicineDataid );
                        }
                    return Convert.ToInt32(rtn);
                }

		}
}
