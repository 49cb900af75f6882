/*
 * Reads and writes Medicine rows in the app's SQLite database through the inherited
 * DataAccessRepository. Lists come from builder-generated SQL ordered by MedicineId, and key
 * lookups read the whole list and filter it in memory. Update and delete store the item's id in
 * the public MedicineId field that their predicates read. Both skip the database and return 0 when
 * that id is not positive.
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
///MedicineRepository
/// </summary>
		internal class MedicineRepository : RepositoryBase<Medicine>, IRepository<Medicine>, IMedicineRepositorydbV0001
		{
		
				/// <summary>
				/// Shared by update and delete on this instance; it is set to the current item's id
				/// just before the predicate that reads it.
				/// </summary>
				public int MedicineId = default(int);
				
								
				/// <summary>
				///  Initializes a new instance of the MedicineRepository class .
				/// </summary>
				public MedicineRepository() : this(null)
				{
				}
				
				/// <summary>
				///  Initializes a new instance of the MedicineRepository class .
				/// </summary>
				public MedicineRepository(IUnitOfWork u) : base(u, "Data Source="+Path.Combine(ConfigurationManager.TheRootPath, AppConstants.DbName) + ";", "Microsoft.Data.SQLite")
				{
					
				}
		
				

				public override int PersistNewItem(IEntity item)
				{
				    	return base.PersistNewItem(item);
				}
				
				protected override int PersistNewItem(Medicine item)
				{
						// Convert.ToInt32 turns Insert's result into the returned int, and would
						// throw OverflowException for a value beyond int range.
						var rtn = DataAccessRepository.Insert<Medicine>(item);
						return Convert.ToInt32(rtn);
				}

				protected override async Task<int> PersistNewItemAsync(Medicine item)
				{
						var rtn = await DataAccessRepository.InsertAsync<Medicine>(item);
						return Convert.ToInt32(rtn);
				}
				

				public override int PersistUpdatedItem(IEntity item)
				{
				    	return base.PersistUpdatedItem(item);
				}
				
				protected override int PersistUpdatedItem(Medicine item)
				{

                       MedicineId = item. MedicineId;
                       var rec = 0;
                        // Ids that are not positive skip the update, so rec stays 0; for example,
                        // MedicineId -1 returns 0 without touching the table.
                        if (MedicineId > 0)
                        {
					   rec = DataAccessRepository.Update<Medicine>(item, i =>i. MedicineId ==MedicineId );
                        }
                        return rec;
					
				}
				
				

				public override int PersistDeletedItem(IEntity item)
				{
					return base.PersistDeletedItem(item);
				}
				
				

				protected override int PersistDeletedItem(Medicine item)
				{

                       MedicineId = item. MedicineId;
                       var rec = 0;
                        // Same guard as update: only ids above 0 reach Delete, otherwise 0 is
                        // returned.
                        if (MedicineId > 0)
                        {
					    rec= DataAccessRepository.Delete<Medicine >(i =>i. MedicineId ==MedicineId);
                        }
                        return rec;

				}
				
			public override IList<Medicine> FindAll()
				{
					var cmd = DataAccessRepository.Query<Medicine>()
				          .OrderBy(o => o. MedicineId)	        
				          .BuildSqlQuery();
				         List<Medicine> rList = new List<Medicine>(); 
				         // The cast requires Query to return a List<Medicine>; any other list type
				         // throws InvalidCastException.
				         rList = (List<Medicine>)DataAccessRepository.Query<Medicine>(cmd.CommandText,rList );  
				         return rList;
				}

                public override async Task<IList<Medicine>> FindAllAsync()
                {
                    var cmd = DataAccessRepository.Query<Medicine>()
                          .OrderBy(o => o.MedicineId)
                          .BuildSqlQuery();
                    var rList = new List<Medicine>();
                    // ToList copies the awaited result into a fresh list, so unlike FindAll no
                    // cast is needed.
                    return (await DataAccessRepository.QueryAsync<Medicine>(cmd.CommandText, rList)).ToList();
                }
                
			   
				/// <remarks>
				/// Generated from TableViewModelDevBaseMethod.cs.t4
				/// </remarks>			   
				public override Medicine FindBy(object key)
				{
					// Reads all rows, then returns the first with a matching id, or null if none
					// matches. The key must be a boxed int, or the cast throws.
					return FindAll().Where(w =>w. MedicineId ==((int) key)).FirstOrDefault(); 
				}

               
		        
				/// <remarks>
				/// Generated from TableViewModelDevBaseMethod.cs.t4
				/// </remarks>
				public override async Task<Medicine> FindByAsync(object key)
				{
					var entities =await FindAllAsync();
					return entities.Where(w => w. MedicineId == ((int)key)).FirstOrDefault ();
				}

				protected override async Task<int> PersistUpdatedItemAsync(Medicine item)
				{
					MedicineId = item. MedicineId;
					object rec = 0;
                        // Ids of 0 or below leave rec as boxed 0, which Convert.ToInt32 turns into
                        // 0.
                        if (MedicineId > 0)
                        {
							rec = await DataAccessRepository.UpdateAsync<Medicine>(item, i =>i. MedicineId ==MedicineId );
                        }
                    return Convert.ToInt32(rec);
                }

		}
}
