/*
 * Saves and loads HealthProfessionalSpeciality rows in MyHealth0000.db under the configured root
 * path, through the SQLite data-access object inherited from RepositoryBase. The protected typed
 * overrides issue the insert, update and delete calls, while the public IEntity overrides pass
 * work to the base class. Update and delete share the public HealthProfessionalSpecialityid field
 * as the id their predicates compare against. FindBy and FindByAsync depend on FindAll and
 * FindAllAsync, loading every row before searching.
 */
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
    /// <summary>Strongly-typed Repository for HealthProfessionalSpeciality entity.</summary>
    internal  class HealthProfessionalSpecialityRepository : RepositoryBase<HealthProfessionalSpeciality>,  IHealthProfessionalSpecialityRepositorydbV0000
    {
        /// <summary>Context component id.</summary>
        public int HealthProfessionalSpecialityid;

        #region Constructors

		/// <summary>Creates new HealthProfessionalSpecialityRepository without any UnitOfWork.</summary>
		public HealthProfessionalSpecialityRepository() : this((IUnitOfWork)null)
		{
		}

		/// <summary>Creates new HealthProfessionalSpecialityRepository for specified UnitOfWork.</summary>
		public HealthProfessionalSpecialityRepository(IUnitOfWork u) : base(u, "Data Source=" + Path.Combine(ConfigurationManager.TheRootPath, "MyHealth0000.db") + ";", "Microsoft.Data.SQLite")
		{
		}

	    #endregion

                #region PersistNewItem

        /// <summary>Saves new HealthProfessionalSpeciality entity into the database.</summary>
        public override Int32 PersistNewItem(IEntity item)
		{
		    // No extra behaviour here; handling of the untyped entity is left to the base class.
		    return base.PersistNewItem(item);
		}

        /// <summary>Saves new HealthProfessionalSpeciality entity into the database.</summary>
        protected override Int32 PersistNewItem(HealthProfessionalSpeciality item)
        {
            // The insert result is converted with Convert.ToInt32, so a null result becomes 0 and
            // an out-of-range number throws OverflowException.
            return Convert.ToInt32(DataAccessRepository.Insert(item));
        }

        #endregion
        #region PersistNewItemAsync

        /// <summary>Asynchronously saves new HealthProfessionalSpeciality entity into the database.</summary>
        protected override async Task<Int32> PersistNewItemAsync(HealthProfessionalSpeciality item)
        {
            return Convert.ToInt32( await DataAccessRepository.InsertAsync(item));
        }

        #endregion

                #region PersistUpdatedItem

        /// <summary>Saves changes of HealthProfessionalSpeciality entity into the database.</summary>
        public override Int32 PersistUpdatedItem(IEntity item)
		{
		    return base.PersistUpdatedItem(item);
		}

        /// <summary>Saves changes of HealthProfessionalSpeciality entity into the database.</summary>
        protected override Int32 PersistUpdatedItem(HealthProfessionalSpeciality item)
        {
            // The predicate below captures this field rather than a local copy, so the id it
            // compares against is the field's value when the predicate runs.
            HealthProfessionalSpecialityid = item.HealthProfessionalSpecialityId;
            int recordsAffected = 0;
            // Only positive ids reach the database: id 3 updates the rows whose id is 3 and
            // returns that count, while 0 or a negative id returns 0.
            if(HealthProfessionalSpecialityid > 0)
            {
                recordsAffected = DataAccessRepository.Update(item, i => i.HealthProfessionalSpecialityId == HealthProfessionalSpecialityid);
            }
            return recordsAffected;
        }

        #endregion

                #region PersistDeletedItem

        /// <summary>Saves deleted HealthProfessionalSpeciality entity into the database.</summary>
        public override Int32 PersistDeletedItem(IEntity item)
		{
		    return base.PersistDeletedItem(item);
		}

        /// <summary>Saves deleted HealthProfessionalSpeciality entity into the database.</summary>
        protected override Int32 PersistDeletedItem(HealthProfessionalSpeciality item)
        {
            HealthProfessionalSpecialityid = item.HealthProfessionalSpecialityId;
            int recordsAffected = 0;
            // A non-positive id skips the delete and the method reports 0 rows.
            if(HealthProfessionalSpecialityid > 0)
            {
                recordsAffected = DataAccessRepository.Delete<HealthProfessionalSpeciality>(i => i.HealthProfessionalSpecialityId == HealthProfessionalSpecialityid);
            }
            return recordsAffected;
        }

        #endregion
                #region FindAll

        /// <summary>Returns all HealthProfessionalSpeciality entities from the database.</summary>
        public override IList<HealthProfessionalSpeciality> FindAll()
        {
            // Rows come back ordered by HealthProfessionalSpecialityId, so FindBy returns the
            // first matching row in id order.
            var cmd = DataAccessRepository.Query<HealthProfessionalSpeciality>()
                                      .OrderBy(o=>o.HealthProfessionalSpecialityId)
                                      .BuildSqlQuery();
            var query = new List<HealthProfessionalSpeciality>();
            // The explicit cast works only when Query returns a List of
            // HealthProfessionalSpeciality; otherwise it throws InvalidCastException.
            return query = (List<HealthProfessionalSpeciality>) this.DataAccessRepository.Query(cmd.CommandText, query);
        }

        #endregion
                #region FindAllAsync

        /// <summary>Returns all HealthProfessionalSpeciality entities from the database.</summary>
        public async override Task<IList<HealthProfessionalSpeciality>> FindAllAsync()
        {
            var cmd = DataAccessRepository.Query<HealthProfessionalSpeciality>()
                                      .OrderBy(o=>o.HealthProfessionalSpecialityId)
                                      .BuildSqlQuery();
            var query = new List<HealthProfessionalSpeciality>();
            // ToList builds a fresh list from the awaited result, so no cast is required.
            return (await this.DataAccessRepository.QueryAsync(cmd.CommandText, query)).ToList();;
        }

        #endregion
        #region FindBy

        /// <summary>Finds HealthProfessionalSpeciality entity for specified id.</summary> 
		public override HealthProfessionalSpeciality FindBy(object key)
		{
			// FindAll runs on every call, so each lookup queries the full table and scans it
			// linearly.
			foreach(HealthProfessionalSpeciality item in this.FindAll())
			{
                            // Unboxing requires the key to be a boxed Int32; a boxed long or null
                            // throws, but an empty table returns null since the loop body never
                            // runs.
                            if(item.HealthProfessionalSpecialityId == (Int32)key)
                            {
                                return item;
                            }
			}

			return null;
		}

        /// <summary>Finds HealthProfessionalSpeciality entity for specified id.</summary> 
        public async override Task<HealthProfessionalSpeciality> FindByAsync(object key)
        {
            // Same full load as FindBy, filtered with Where; FirstOrDefault gives null when
            // nothing matches, and the key cast runs only once rows exist.
            return (await FindAllAsync())
                .Where( w => w.HealthProfessionalSpecialityId == (Int32)key)
                .FirstOrDefault();
        }
        #endregion
                #region PersistUpdatedItemAsync

        /// <summary>Asynchronously saves changes of HealthProfessionalSpeciality entity into the database.</summary>
       protected override async Task<Int32> PersistUpdatedItemAsync(HealthProfessionalSpeciality item)
        {
            HealthProfessionalSpecialityid = item.HealthProfessionalSpecialityId;
            object recordsAffected = 0;
            // With a non-positive id the boxed 0 assigned above is what gets converted and
            // returned.
            if(HealthProfessionalSpecialityid > 0)
            {
                recordsAffected = await DataAccessRepository.UpdateAsync(item, i => i.HealthProfessionalSpecialityId == HealthProfessionalSpecialityid);
            }
            // Convert.ToInt32 turns whatever UpdateAsync returned, held as object, into the int
            // count.
            return Convert.ToInt32( recordsAffected);
        }

        #endregion

    }
}
