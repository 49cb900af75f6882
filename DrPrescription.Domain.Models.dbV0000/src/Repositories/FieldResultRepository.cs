#region Using Directives

using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Collections.Generic;

using SpeedyMVP.Infrastructure.Models;
using SpeedyData.AutoQueries;
using PCLAppConfig;

#endregion

namespace DrPrescription.Domain.Models.dbV0000.Repositories
{
    /// <summary>Strongly-typed Repository for FieldResult entity.</summary>
    public  class FieldResultRepository : RepositoryBase<FieldResult>,  IFieldResultRepositorydbV0000
    {
            /// <summary>Context component id.</summary>
            public int FieldResultid;

            /// <summary>
            /// m_FieldResultId is never used in this class.
            /// </summary>
            private int m_FieldResultId;
        #region Constructors

		/// <summary>Creates new FieldResultRepository without any UnitOfWork.</summary>
		public FieldResultRepository() : this((IUnitOfWork)null)
		{
		}

		/// <summary>Creates new FieldResultRepository for specified UnitOfWork.</summary>
		public FieldResultRepository(IUnitOfWork u) : base(u, "Data Source=" + Path.Combine(ConfigurationManager.TheRootPath, "MyHealth0000.db") + ";", "Microsoft.Data.SQLite")
		{
		}

	    #endregion

                #region PersistNewItem

        /// <summary>Saves new FieldResult entity into the database.</summary>
        public override Int32 PersistNewItem(IEntity item)
		{
		    // The base class is expected to route this to the typed FieldResult overload.
		    return base.PersistNewItem(item);
		}

        /// <summary>Saves new FieldResult entity into the database.</summary>
        protected override Int32 PersistNewItem(FieldResult item)
        {
            // The inserted key is narrowed to Int32; out-of-range values throw OverflowException.
            return Convert.ToInt32(DataAccessRepository.Insert(item));
        }

        #endregion
        #region PersistNewItemAsync

        /// <summary>Asynchronously saves new FieldResult entity into the database.</summary>
        protected override async Task<Int32> PersistNewItemAsync(FieldResult item)
        {
            return Convert.ToInt32( await DataAccessRepository.InsertAsync(item));
        }

        #endregion

                #region PersistUpdatedItem

        /// <summary>Saves changes of FieldResult entity into the database.</summary>
        public override Int32 PersistUpdatedItem(IEntity item)
		{
		    return base.PersistUpdatedItem(item);
		}

        /// <summary>Saves changes of FieldResult entity into the database.</summary>
        protected override Int32 PersistUpdatedItem(FieldResult item)
        {
            // The id is held in the public FieldResultid field that the predicate reads, so it
            // reflects the last call.
            FieldResultid = item.FieldResultId;
            int recordsAffected = 0;
            // Only positive ids reach the database; otherwise 0 is returned.
            if(FieldResultid > 0)
            {
                recordsAffected = DataAccessRepository.Update(item, i => i.FieldResultId == FieldResultid);
            }
            return recordsAffected;
        }

        #endregion

                #region PersistDeletedItem

        /// <summary>Saves deleted FieldResult entity into the database.</summary>
        public override Int32 PersistDeletedItem(IEntity item)
		{
		    return base.PersistDeletedItem(item);
		}

        /// <summary>Saves deleted FieldResult entity into the database.</summary>
        protected override Int32 PersistDeletedItem(FieldResult item)
        {
            // FieldResultid is reassigned here, replacing any id set by an earlier update.
            FieldResultid = item.FieldResultId;
            int recordsAffected = 0;
            // A zero or negative id skips the delete and yields 0 affected rows.
            if(FieldResultid > 0)
            {
                recordsAffected = DataAccessRepository.Delete<FieldResult>(i => i.FieldResultId == FieldResultid);
            }
            return recordsAffected;
        }

        #endregion
                #region FindAll

        /// <summary>Returns all FieldResult entities from the database.</summary>
        public override IList<FieldResult> FindAll()
        {
            var cmd = DataAccessRepository.Query<FieldResult>()
                                      .OrderBy(o=>o.FieldResultId)
                                      .BuildSqlQuery();
            var query = new List<FieldResult>();
            // Query must return a List<FieldResult> for this cast to succeed.
            return query = (List<FieldResult>) this.DataAccessRepository.Query(cmd.CommandText, query);
        }

        #endregion
                #region FindAllAsync

        /// <summary>Returns all FieldResult entities from the database.</summary>
        public async override Task<IList<FieldResult>> FindAllAsync()
        {
            var cmd = DataAccessRepository.Query<FieldResult>()
                                      .OrderBy(o=>o.FieldResultId)
                                      .BuildSqlQuery();
            var query = new List<FieldResult>();
            // The rows are copied into a new list sorted by FieldResultId.
            return (await this.DataAccessRepository.QueryAsync(cmd.CommandText, query)).ToList();;
        }

        #endregion
        #region FindBy

        /// <summary>Finds FieldResult entity for specified id.</summary> 
		public override FieldResult FindBy(object key)
		{
			// Linear scan over all rows; the first match is returned, or null if none matches.
			foreach(FieldResult item in this.FindAll())
			{
                            // Unboxing requires the key to be exactly an Int32.
                            if(item.FieldResultId == (Int32)key)
                            {
                                return item;
                            }
			}

			return null;
		}

        /// <summary>Finds FieldResult entity for specified id.</summary> 
        public async override Task<FieldResult> FindByAsync(object key)
        {
            // FirstOrDefault yields null for an unknown key after all rows have been loaded.
            return (await FindAllAsync())
                .Where( w => w.FieldResultId == (Int32)key)
                .FirstOrDefault();
        }
        #endregion
                #region PersistUpdatedItemAsync

        /// <summary>Asynchronously saves changes of FieldResult entity into the database.</summary>
       protected override async Task<Int32> PersistUpdatedItemAsync(FieldResult item)
        {
            // Writes the shared FieldResultid field, so overlapping calls on one instance can
            // alter the predicate's id.
            FieldResultid = item.FieldResultId;
            object recordsAffected = 0;
            if(FieldResultid > 0)
            {
                recordsAffected = await DataAccessRepository.UpdateAsync(item, i => i.FieldResultId == FieldResultid);
            }
            // Reports 0 when the id was not positive and no update ran.
            return Convert.ToInt32( recordsAffected);
        }

        #endregion

    }
}
