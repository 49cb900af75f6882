/*
 * Stores and reads EventMeasurment rows in the SQLite file MyHealth0000.db under the configured
 * root path, through the inherited DataAccessRepository. The public overloads that take IEntity
 * pass straight to RepositoryBase, while the typed protected overrides build the insert, update,
 * delete and select calls. Update and delete first copy the item's key into the public
 * EventMeasurmentid field, and their filters then read that field, so it is state shared by every
 * call on one instance. Lookups by key read every row ordered by key and filter in memory.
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
    /// <summary>Strongly-typed Repository for EventMeasurment entity.</summary>
    internal class EventMeasurmentRepository : RepositoryBase<EventMeasurment>, IEventMeasurmentRepositorydbV0000
    {
        /// <summary>Context component id.</summary>
        public int EventMeasurmentid;

        #region Constructors

		/// <summary>Creates new EventMeasurmentRepository without any UnitOfWork.</summary>
		public EventMeasurmentRepository() : this((IUnitOfWork)null)
		{
		}

		/// <summary>Creates new EventMeasurmentRepository for specified UnitOfWork.</summary>
		public EventMeasurmentRepository(IUnitOfWork u) : base(u, "Data Source=" + Path.Combine(ConfigurationManager.TheRootPath, "MyHealth0000.db") + ";", "Microsoft.Data.SQLite")
		{
		}

	    #endregion

                #region PersistNewItem

        /// <summary>Saves new EventMeasurment entity into the database.</summary>
        public override Int32 PersistNewItem(IEntity item)
		{
		    return base.PersistNewItem(item);
		}

        /// <summary>Saves new EventMeasurment entity into the database.</summary>
        protected override Int32 PersistNewItem(EventMeasurment item)
        {
            // Insert's return value goes through Convert.ToInt32, so a null result becomes 0 and a
            // non-numeric one throws.
            return Convert.ToInt32(DataAccessRepository.Insert(item));
        }

        protected override async Task<Int32> PersistNewItemAsync(EventMeasurment item)
        {
            // Same conversion as the synchronous insert, applied after the await.
            return Convert.ToInt32(await DataAccessRepository.InsertAsync(item));
        }

        #endregion

                #region PersistUpdatedItem

        /// <summary>Saves changes of EventMeasurment entity into the database.</summary>
        public override Int32 PersistUpdatedItem(IEntity item)
		{
		    return base.PersistUpdatedItem(item);
		}

        /// <summary>Saves changes of EventMeasurment entity into the database.</summary>
        protected override Int32 PersistUpdatedItem(EventMeasurment item)
        {
            // The filter below reads this field, not a local copy, when the update expression is
            // evaluated.
            EventMeasurmentid = item.EventMeasurmentId;
            int recordsAffected = 0;
            // A key of 0 or below marks an unsaved item: no update is sent and 0 comes back.
            if (EventMeasurmentid > 0)
            {
                recordsAffected = DataAccessRepository.Update(item, i => i.EventMeasurmentId == EventMeasurmentid);
            }
            return recordsAffected;
        }

        protected override async Task<Int32> PersistUpdatedItemAsync(EventMeasurment item)
        {
            EventMeasurmentid = item.EventMeasurmentId;
            // Kept as object so both the default 0 and UpdateAsync's result pass through
            // Convert.ToInt32 below.
            object recordsAffected = 0;
            if (EventMeasurmentid > 0)
            {
                recordsAffected = await DataAccessRepository.UpdateAsync(item, i => i.EventMeasurmentId == EventMeasurmentid);
            }
            return Convert.ToInt32(recordsAffected);
        }

        #endregion

                #region PersistDeletedItem

        /// <summary>Saves deleted EventMeasurment entity into the database.</summary>
        public override Int32 PersistDeletedItem(IEntity item)
		{
		    return base.PersistDeletedItem(item);
		}

        /// <summary>Saves deleted EventMeasurment entity into the database.</summary>
        protected override Int32 PersistDeletedItem(EventMeasurment item)
        {
            EventMeasurmentid = item.EventMeasurmentId;
            int recordsAffected = 0;
            if (EventMeasurmentid > 0)
            {
                // Deletes by key only; the item's other property values play no part.
                recordsAffected = DataAccessRepository.Delete<EventMeasurment>(i => i.EventMeasurmentId == EventMeasurmentid);
            }
            return recordsAffected;
        }

        #endregion
                #region FindAll

        /// <summary>Returns all EventMeasurment entities from the database.</summary>
        public override IList<EventMeasurment> FindAll()
        {
            var cmd = DataAccessRepository.Query<EventMeasurment>()
                                      .OrderBy(o=>o.EventMeasurmentId)
                                      .BuildSqlQuery();
            var query = new List<EventMeasurment>();
            // The cast needs Query to hand back a List<EventMeasurment>; any other IList type
            // throws InvalidCastException.
            return query = (List<EventMeasurment>) this.DataAccessRepository.Query(cmd.CommandText, query);
        }

        /// <summary>Returns all EventMeasurment entities from the database.</summary>
        public override async Task<IList<EventMeasurment>> FindAllAsync()
        {
            var cmd = DataAccessRepository.Query<EventMeasurment>()
                                      .OrderBy(o=>o.EventMeasurmentId)
                                      .BuildSqlQuery();
            var query = new List<EventMeasurment>();
            // ToList copies the awaited result into a new list.
            return (await this.DataAccessRepository.QueryAsync(cmd.CommandText, query)).ToList();
        }

        #endregion
        #region FindBy

        /// <summary>Finds EventMeasurment entity for specified id.</summary> 
		public override EventMeasurment FindBy(object key)
		{
			// The key is unboxed to Int32 once per row, so it must be a boxed int: a long or
			// string key throws as soon as a row exists. With an empty table no cast runs and null
			// is returned, as it is when no key matches.
			return this.FindAll().Where(w => w.EventMeasurmentId == (Int32)key).FirstOrDefault();
		}

        /// <summary>Finds EventMeasurment entity for specified id.</summary> 
		public override async Task<EventMeasurment> FindByAsync(object key)
		{
			// Same in-memory filter as FindBy, run over the awaited full list.
			return (await this.FindAllAsync()).Where(w => w.EventMeasurmentId == (Int32)key).FirstOrDefault();
		}

        #endregion
    }
}
