/*
 * Reads and writes MedReport rows in the version 1 SQLite database and runs joined queries for
 * albums and reports. Updates and deletes store the key in the public MedReportid field and act
 * only when it is above 0. Lookups load all rows ordered by MedReportId and filter in memory. The
 * custom methods append the id to raw SQL text, map the joined rows through
 * QueryToEntitiesRelationship and return the first result or null.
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
///MedReportRepository
/// </summary>
		internal class MedReportRepository : RepositoryBase<MedReport>, IRepository<MedReport>, IMedReportRepositorydbV0001
		{
		
				/// <summary>
				/// Key of the last report updated or deleted, read by the filter lambdas and shared
				/// by every call on this instance.
				/// </summary>
				public int MedReportid = default(int);
				
  			    /// <summary>
  			    /// Hold the id last passed to the custom queries; m_eventId is also set by the
  			    /// report-album lookup.
  			    /// </summary>
  			    private int m_eventId = default(int);
			    private int medReportId= default(int);
		
				/// <summary>
				///  Initializes a new instance of the MedReportRepository class .
				/// </summary>
				public MedReportRepository() : this(null)
				{
				}
				
				/// <summary>
				///  Initializes a new instance of the MedReportRepository class .
				/// </summary>
				public MedReportRepository(IUnitOfWork u) : base(u, "Data Source="+Path.Combine(ConfigurationManager.TheRootPath, AppConstants.DbName) + ";", "Microsoft.Data.SQLite")
				{
					
				}

		
				

				public override int PersistNewItem(IEntity item)
				{
				    	return base.PersistNewItem(item);
				}
				
				protected override int PersistNewItem(MedReport item)
				{
						// A null result from Insert becomes 0 through Convert.ToInt32.
						var rtn = DataAccessRepository.Insert<MedReport>(item);
						return Convert.ToInt32(rtn);
				}
				
				
				protected override async Task<int> PersistNewItemAsync(MedReport item)
				{
						var rtn = await DataAccessRepository.InsertAsync<MedReport>(item);
						return Convert.ToInt32(rtn);
				}
				
				
				public override int PersistUpdatedItem(IEntity item)
				{
				    	return base.PersistUpdatedItem(item);
				}
				
				protected override int PersistUpdatedItem(MedReport item)
				{

                       MedReportid = item. MedReportId;
                       var rec = 0;
                        // An id of 0 or below skips the update and returns 0; for id 7 the filter
                        // matches MedReportId == 7.
                        if (MedReportid > 0)
                        {
						rec = DataAccessRepository.Update<MedReport>(item, i =>i. MedReportId ==MedReportid );
                        }
                        return rec;
					
				}
				
				

				public override int PersistDeletedItem(IEntity item)
				{
					return base.PersistDeletedItem(item);
				}
				
				

				protected override int PersistDeletedItem(MedReport item)
				{

                       MedReportid = item. MedReportId;
                       var rec = 0;
                        if (MedReportid > 0)
                        {
                        rec =  DataAccessRepository.Delete<MedReport >(i =>i. MedReportId ==MedReportid);
                        }
                        return rec;

				}
				
			public override IList<MedReport> FindAll()
				{
					var cmd = DataAccessRepository.Query<MedReport>()
				          .OrderBy(o => o. MedReportId)	        
				          .BuildSqlQuery();
				         List<MedReport> rList = new List<MedReport>(); 
				         rList = (List<MedReport>)DataAccessRepository.Query<MedReport>(cmd.CommandText,rList );  
				         return rList;
				}
								
			   



				/// <remarks>
				/// Generated from TableViewModelDevBaseMethod.cs.t4
				/// </remarks>
				public override async Task<IList<MedReport>>  FindAllAsync()
				{
				    var cmd = DataAccessRepository.Query<MedReport>()
				          .OrderBy(o => o. MedReportId)	        
				          .BuildSqlQuery();
				    var rList = new List<MedReport>();  
				    return (await DataAccessRepository.QueryAsync<MedReport>(cmd.CommandText,rList )).ToList ();
				}
				
          
				/// <remarks>
				/// Generated from TableViewModelDevBaseMethod.cs.t4
				/// </remarks>			   
				public override MedReport FindBy(object key)
				{
					// FindBy(3) returns report 3 or null; a key that is not a boxed int throws
					// InvalidCastException.
					return FindAll().Where(w =>w. MedReportId ==((int) key)).FirstOrDefault(); 
				}
				
				
				/// <remarks>
				/// Generated from TableViewModelDevBaseMethod.cs.t4
				/// </remarks>
				public override async Task<MedReport> FindByAsync(object key)
				{
					var entities =await FindAllAsync();
					return entities.Where(w => w. MedReportId == ((int)key)).FirstOrDefault();
				}
				

				

				protected override async Task<int> PersistUpdatedItemAsync(MedReport item)
				{
					MedReportid = item. MedReportId;
					object rec = 0;
                        // rec stays 0 for an id of 0 or below, so no update is sent.
                        if (MedReportid > 0)
                        {
							rec =await DataAccessRepository.UpdateAsync<MedReport>(item, i =>i. MedReportId ==MedReportid );
                        }
                    return Convert.ToInt32(rec);
                }

        #region customCL with  repository

        public Album GetAlbumAssociatedToEventId(int eventId)
        {
            m_eventId = eventId;

            // The id is appended as digits: eventId 12 gives WHERE [t0].[EventId]=12.
            var Query = "SELECT * ";
            Query = Query + " FROM (Album t0  ";
            // INNER JOIN keeps only albums with at least one photo, so an event's album without
            // photos yields null.
            Query = Query + "INNER JOIN Photo t1 ON ([t0].[AlbumId] = [t1].[AlbumId]))";
            Query = Query + "WHERE [t0].[EventId]=" + m_eventId;
            List<Album> ReturnList = new List<Album>();
            // Types are passed in join order, Album for t0 and Photo for t1; only the first album
            // is returned.
            ReturnList = (List<Album>)DataAccessRepository.QueryToEntitiesRelationship<Album>(Query, new Type[] { new Album().GetType(), new Photo().GetType() }, ReturnList);
            return ReturnList.FirstOrDefault();
        }

        public Album GetAlbumAssociatedToMedReportId(int MedReportId)
        {
            m_eventId = MedReportId;

            var Query = "SELECT * ";
            Query = Query + " FROM (Album t0  ";
            // LEFT JOIN keeps albums with no photos, so a report's album is found even when it is
            // empty.
            Query = Query + "Left JOIN Photo t1 ON ([t0].[AlbumId] = [t1].[AlbumId]))";
            Query = Query + "WHERE [t0].[MedReportId]=" + m_eventId;
            List<Album> ReturnList = new List<Album>();
            ReturnList = (List<Album>)DataAccessRepository.QueryToEntitiesRelationship<Album>(Query, new Type[] { new Album().GetType(), new Photo().GetType() }, ReturnList);
            return ReturnList.FirstOrDefault();
        }


        #endregion

        #region  customCLwith no repository

        public MedReport GetMedReportAssociatedAlbum(int medReportId)
        {
            this.medReportId =medReportId;
            string Query = "SELECT * ";
            Query = Query + " FROM (MedReport t0 ";
            // INNER JOIN returns the report only if an album links to it through MedReportId.
            Query = Query + "INNER JOIN Album t1 ON ([t0].[MedReportId] = [t1].[MedReportId])) ";
            Query = Query + "WHERE ([t0].[MedReportId] = " + this.medReportId + ")";
            List<MedReport> ReturnList = new List<MedReport>();
            ReturnList = (List<MedReport>)DataAccessRepository.QueryToEntitiesRelationship<MedReport>(Query, new Type[] { new MedReport().GetType(), new Album().GetType() }, ReturnList);
            // A null or empty list gives null.
            if (ReturnList != null && ReturnList.Count > 0)
                return ReturnList.FirstOrDefault();
            else
                return null;
        }

        #endregion

    }
}
