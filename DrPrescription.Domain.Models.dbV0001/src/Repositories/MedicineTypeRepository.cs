/*
 * Reads and writes MedicineType rows in the app's SQLite database through the inherited
 * DataAccessRepository. It also lists types joined to their translations for one language. Plain
 * lists come from builder-generated SQL ordered by MedicineTypeId, and key lookups read that whole
 * list and filter it in memory. The predicates in update, delete and the language queries read
 * instance fields (MedicineTypeid, m_langid) rather than locals. Each method therefore assigns the
 * field before building its predicate.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Data.Common;
using System.Threading.Tasks;
using SpeedyData.AutoQueries;
using SpeedyData.AutoQueries.Mappings.Mappers;
using SpeedyMVP.Infrastructure.Models;
using PCLAppConfig;


namespace DrPrescription.Domain.Models.dbV0001.Repositories
{
/// <summary>
///MedicineTypeRepository
/// </summary>
		public class MedicineTypeRepository : RepositoryBase<MedicineType>, IRepository<MedicineType>, IMedicineTypeRepositorydbV0001
		{
		
				/// <summary>
				/// Set from the current item just before update or delete, whose predicates compare
				/// rows against it.
				/// </summary>
				public int MedicineTypeid = default(int);
				
				/// <summary>
				/// Language filter read by the Where predicate of FindAllByLang and
				/// FindAllByLangAsync; each call overwrites it on this instance.
				/// </summary>
				private int m_langid = default(int);
						
				/// <summary>
				///  Initializes a new instance of the MedicineTypeRepository class .
				/// </summary>
				public MedicineTypeRepository() : this(null)
				{
					
				}
				
				/// <summary>
				///  Initializes a new instance of the MedicineTypeRepository class .
				/// </summary>
				public MedicineTypeRepository(IUnitOfWork u) : base(u, "Data Source="+Path.Combine(ConfigurationManager.TheRootPath, AppConstants.DbName) + ";", "Microsoft.Data.SQLite")
				{
					
				}
	
				

				public override int PersistNewItem(IEntity item)
				{
				    	return base.PersistNewItem(item);
				}
				
				protected override int PersistNewItem(MedicineType item)
				{
						// Convert.ToInt32 turns Insert's result into the returned int, and would
						// throw OverflowException for a value beyond int range.
						var rtn = DataAccessRepository.Insert<MedicineType>(item);
						return Convert.ToInt32(rtn);
				}
				
				

				public override int PersistUpdatedItem(IEntity item)
				{
				    	return base.PersistUpdatedItem(item);
				}
				
				protected override int PersistUpdatedItem(MedicineType item)
				{

                        // No id check comes before Update, so it runs even for 0 or negative ids;
                        // the async variant skips those.
                        MedicineTypeid = item. MedicineTypeId;
                        return DataAccessRepository.Update<MedicineType>(item, i =>i. MedicineTypeId ==MedicineTypeid );
					
				}
				
				

				public override int PersistDeletedItem(IEntity item)
				{
					return base.PersistDeletedItem(item);
				}
				
				

				protected override int PersistDeletedItem(MedicineType item)
				{

                       // Delete also runs for any id, with no positive-id guard.
                       MedicineTypeid = item. MedicineTypeId;
					   return DataAccessRepository.Delete<MedicineType >(i =>i. MedicineTypeId ==MedicineTypeid);

				}
				
		public override IList<MedicineType> FindAll()
        {
            var cmd = DataAccessRepository.Query<MedicineType>()
                  .OrderBy(o => o.MedicineTypeId)
                  .BuildSqlQuery();

            List<MedicineType> rList = new List<MedicineType>();

            // The cast requires Query to return a List<MedicineType>; anything else throws
            // InvalidCastException.
            rList = (List<MedicineType>)DataAccessRepository.Query<MedicineType>(cmd.CommandText, rList);
            return rList;
        }
							   
				/// <remarks>
				/// Generated from TableViewModelDevBaseMethod.cs.t4
				/// </remarks>			   
				public override MedicineType FindBy(object key)
				{
                    // Each lookup reads the full table. The key must be a boxed int, since
                    // (int)key throws for null or other types, and null is returned when no id
                    // matches.
                    foreach(var item in FindAll())
                    {
                       if(item.MedicineTypeId ==((int) key))
                          return item;
                    }
                    return null;					
				}
				
				/// <remarks>
				/// Generated from 4.cs.t4
				/// </remarks>		
		        public MedicineType GetByName(string name)
                {
                    return null;
                }
               
				/// <remarks>
				/// Generated from TableViewModelDevBaseMethod.cs.t4
				/// </remarks>
				public override async Task<MedicineType> FindByAsync(object key)
				{
					// Awaited form of the same whole-list lookup; FirstOrDefault gives null on no
					// match.
					var entities =await FindAllAsync();
					return entities.Where(w => w. MedicineTypeId == ((int)key)).FirstOrDefault();
				}
				
				
	
				/// <remarks>
				/// Generated from TableViewModelDevBaseMethod.cs.t4
				/// </remarks>
				public override async Task<IList<MedicineType>>  FindAllAsync()
				{
				    var cmd = DataAccessRepository.Query<MedicineType>()
				          .OrderBy(o => o. MedicineTypeId)	        
				          .BuildSqlQuery();
				    var rList = new List<MedicineType>();  
				    return (await DataAccessRepository.QueryAsync<MedicineType>(cmd.CommandText,rList )).ToList ();
				}
				
        public IList<MedicineType> FindAllByLang(int langid)
        {
            m_langid = langid;
            // The inner join on MedicineTypeId keeps only types that have a
            // MedicineTypeTranslation row whose LanguageId equals m_langid. For example, with
            // langid 2, a type translated only into language 1 is left out. Results stay ordered
            // by MedicineTypeId.
            var cmd = DataAccessRepository.Query<MedicineType>()
            .Join<MedicineType, MedicineTypeTranslation>(JoinType.Inner, i => i.MedicineTypeTranslation, (i, u) => i.MedicineTypeId == u.MedicineTypeId)
            .Where<MedicineTypeTranslation>(oi => oi.LanguageId == m_langid)
            .OrderBy(o => o.MedicineTypeId)
              .BuildSqlQuery();

            List<MedicineType> rList = new List<MedicineType>();

            // Uses the relationship query rather than the plain Query of FindAll, since this SQL
            // joins the translation table. The cast again requires a List<MedicineType> result.
            rList = (List<MedicineType>)DataAccessRepository.QueryToEntitiesRelationship<MedicineType>(cmd.CommandText, rList);
            return rList;

        }

        public async Task <IList<MedicineType>> FindAllByLangAsync(int langid)
        {
            m_langid = langid;
            var cmd = DataAccessRepository.Query<MedicineType>()
            .Join<MedicineType, MedicineTypeTranslation>(JoinType.Inner, i => i.MedicineTypeTranslation, (i, u) => i.MedicineTypeId == u.MedicineTypeId)
            .Where<MedicineTypeTranslation>(oi => oi.LanguageId == m_langid)
            .OrderBy(o => o.MedicineTypeId)
              .BuildSqlQuery();

            IList<MedicineType> rList = new List<MedicineType>();

            // Same join and filter as FindAllByLang; ToList copies the awaited result, so no cast
            // is needed.
            return (await DataAccessRepository.QueryToEntitiesRelationshipAsync<MedicineType>(cmd.CommandText, rList)).ToList();
        }



        protected override async Task<int> PersistNewItemAsync(MedicineType item)
				{
						var rtn = (await DataAccessRepository.InsertAsync<MedicineType>(item));
						return Convert.ToInt32(rtn);
				}
				
				

				protected override async Task<int> PersistUpdatedItemAsync(MedicineType item)
				{
					MedicineTypeid = item. MedicineTypeId;
					object rtn = 0;
                        // Ids of 0 or below skip UpdateAsync and return 0; for example,
                        // MedicineTypeId 0 leaves rtn as boxed 0.
                        if (MedicineTypeid > 0)
                        {
							rtn =await DataAccessRepository.UpdateAsync<MedicineType>(item, i =>i. MedicineTypeId ==MedicineTypeid );
                        }
					return Convert.ToInt32(rtn);
				}

		}
}
