/*
 * Saves and loads HealthProfessional rows in the SQLite file MyHealth0000.db under the configured
 * root path, using the data-access object inherited from RepositoryBase. Update and delete first
 * copy the entity's id into the public HealthProfessionalid field and touch the database only when
 * that id is positive. Lookups by id load every row through FindAll or FindAllAsync and search the
 * result in memory.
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
    /// <summary>Strongly-typed Repository for HealthProfessional entity.</summary>
    internal  class HealthProfessionalRepository : RepositoryBase<HealthProfessional>,  IHealthProfessionalRepositorydbV0000
    {
        /// <summary>Context component id.</summary>
        public int HealthProfessionalid;

        #region Constructors

		/// <summary>Creates new HealthProfessionalRepository without any UnitOfWork.</summary>
		public HealthProfessionalRepository() : this((IUnitOfWork)null)
		{
		}

		/// <summary>Creates new HealthProfessionalRepository for specified UnitOfWork.</summary>
		public HealthProfessionalRepository(IUnitOfWork u) : base(u, "Data Source=" + Path.Combine(ConfigurationManager.TheRootPath, "MyHealth0000.db") + ";", "Microsoft.Data.SQLite")
		{
		}

	    #endregion

                #region PersistNewItem

        /// <summary>Saves new HealthProfessional entity into the database.</summary>
        public override Int32 PersistNewItem(IEntity item)
		{
		    // Adds nothing of its own; the base class decides how the untyped entity is handled.
		    return base.PersistNewItem(item);
		}

        /// <summary>Saves new HealthProfessional entity into the database.</summary>
        protected override Int32 PersistNewItem(HealthProfessional item)
        {
            // Convert.ToInt32 turns whatever Insert returns into an int: null becomes 0, and a
            // value beyond the int range throws OverflowException.
            return Convert.ToInt32(DataAccessRepository.Insert(item));
        }

        #endregion
        #region PersistNewItemAsync

        /// <summary>Asynchronously saves new HealthProfessional entity into the database.</summary>
        protected override async Task<Int32> PersistNewItemAsync(HealthProfessional item)
        {
            return Convert.ToInt32( await DataAccessRepository.InsertAsync(item));
        }

        #endregion

                #region PersistUpdatedItem

        /// <summary>Saves changes of HealthProfessional entity into the database.</summary>
        public override Int32 PersistUpdatedItem(IEntity item)
		{
		    return base.PersistUpdatedItem(item);
		}

        /// <summary>Saves changes of HealthProfessional entity into the database.</summary>
        protected override Int32 PersistUpdatedItem(HealthProfessional item)
        {
            // The predicate below captures this public field, not a local, so it reads whatever
            // value the field holds when the predicate is evaluated.
            HealthProfessionalid = item.HealthProfessionalId;
            int recordsAffected = 0;
            // Example: HealthProfessionalId 7 updates the rows matching 7 and returns their count,
            // while an id of 0 or below returns 0 with no database call.
            if(HealthProfessionalid > 0)
            {
                recordsAffected = DataAccessRepository.Update(item, i => i.HealthProfessionalId == HealthProfessionalid);
            }
            return recordsAffected;
        }

        #endregion

                #region PersistDeletedItem

        /// <summary>Saves deleted HealthProfessional entity into the database.</summary>
        public override Int32 PersistDeletedItem(IEntity item)
		{
		    return base.PersistDeletedItem(item);
		}

        /// <summary>Saves deleted HealthProfessional entity into the database.</summary>
        protected override Int32 PersistDeletedItem(HealthProfessional item)
        {
            HealthProfessionalid = item.HealthProfessionalId;
            int recordsAffected = 0;
            // Same guard as the update: a non-positive id deletes nothing and returns 0.
            if(HealthProfessionalid > 0)
            {
                recordsAffected = DataAccessRepository.Delete<HealthProfessional>(i => i.HealthProfessionalId == HealthProfessionalid);
            }
            return recordsAffected;
        }

        #endregion
                #region FindAll

        /// <summary>Returns all HealthProfessional entities from the database.</summary>
        public override IList<HealthProfessional> FindAll()
        {
            // Sorting by HealthProfessionalId gives callers, FindBy included, rows in ascending id
            // order.
            var cmd = DataAccessRepository.Query<HealthProfessional>()
                                      .OrderBy(o=>o.HealthProfessionalId)
                                      .BuildSqlQuery();
            var query = new List<HealthProfessional>();
            // The cast needs Query to return a List of HealthProfessional; any other collection
            // type throws InvalidCastException.
            return query = (List<HealthProfessional>) this.DataAccessRepository.Query(cmd.CommandText, query);
        }

        #endregion
                #region FindAllAsync

        /// <summary>Returns all HealthProfessional entities from the database.</summary>
        public async override Task<IList<HealthProfessional>> FindAllAsync()
        {
            var cmd = DataAccessRepository.Query<HealthProfessional>()
                                      .OrderBy(o=>o.HealthProfessionalId)
                                      .BuildSqlQuery();
            var query = new List<HealthProfessional>();
            // ToList copies the awaited sequence into a new list, so unlike FindAll no cast is
            // involved.
            return (await this.DataAccessRepository.QueryAsync(cmd.CommandText, query)).ToList();;
        }

        #endregion
        #region FindBy

        /// <summary>Finds HealthProfessional entity for specified id.</summary> 
		public override HealthProfessional FindBy(object key)
		{
			// Each call reloads the whole table, so one lookup costs a full query plus a linear
			// scan.
			foreach(HealthProfessional item in this.FindAll())
			{
                            // The key must be a boxed Int32: a boxed long or null throws on
                            // unboxing, though an empty table returns null before any cast runs.
                            if(item.HealthProfessionalId == (Int32)key)
                            {
                                return item;
                            }
			}

			return null;
		}

        /// <summary>Finds HealthProfessional entity for specified id.</summary> 
        public async override Task<HealthProfessional> FindByAsync(object key)
        {
            // FirstOrDefault yields null when no row carries the id.
            return (await FindAllAsync())
                .Where( w => w.HealthProfessionalId == (Int32)key)
                .FirstOrDefault();
        }
        #endregion
                #region PersistUpdatedItemAsync

        /// <summary>Asynchronously saves changes of HealthProfessional entity into the database.</summary>
       protected override async Task<Int32> PersistUpdatedItemAsync(HealthProfessional item)
        {
            HealthProfessionalid = item.HealthProfessionalId;
            object recordsAffected = 0;
            if(HealthProfessionalid > 0)
            {
                recordsAffected = await DataAccessRepository.UpdateAsync(item, i => i.HealthProfessionalId == HealthProfessionalid);
            }
            // recordsAffected is an object so it can hold either UpdateAsync's result or the boxed
            // 0 set above; Convert.ToInt32 turns both into an int.
            return Convert.ToInt32( recordsAffected);
        }

        #endregion

    }
}
