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
    /// <summary>Strongly-typed Repository for EventAlbum entity.</summary>
    public  class EventAlbumRepository : RepositoryBase<Album>,  IEventAlbumRepositorydbV0000
    {
            /// <summary>Context component id.</summary>
            public int albumid;

        #region Constructors

		/// <summary>Creates new EventAlbumRepository without any UnitOfWork.</summary>
		public EventAlbumRepository() : this((IUnitOfWork)null)
		{
		}

		/// <summary>Creates new EventAlbumRepository for specified UnitOfWork.</summary>
		public EventAlbumRepository(IUnitOfWork u) : base(u, "Data Source=" + Path.Combine(ConfigurationManager.TheRootPath, "MyHealth0000.db") + ";", "Microsoft.Data.SQLite")
		{
		}

	    #endregion

                #region PersistNewItem

        /// <summary>Saves new EventAlbum entity into the database.</summary>
        public override Int32 PersistNewItem(IEntity item)
		{
		    // The IEntity overload is handed to the base class, which is expected to route it to
		    // the typed Album overload below.
		    return base.PersistNewItem(item);
		}

        /// <summary>Saves new EventAlbum entity into the database.</summary>
        protected override Int32 PersistNewItem(Album item)
        {
            // The value returned by Insert is converted to Int32, so a result larger than Int32
            // range throws OverflowException.
            return Convert.ToInt32(DataAccessRepository.Insert(item));
        }

        #endregion

                #region PersistUpdatedItem

        /// <summary>Saves changes of EventAlbum entity into the database.</summary>
        public override Int32 PersistUpdatedItem(IEntity item)
		{
		    return base.PersistUpdatedItem(item);
		}

        /// <summary>Saves changes of EventAlbum entity into the database.</summary>
        protected override Int32 PersistUpdatedItem(Album item)
        {
            // The id is stored in the public albumid field and read by the lambda below, so a
            // later call on the same instance overwrites it.
            albumid = item.AlbumId;
            int recordsAffected = 0;
            // An id of zero or less is treated as an unsaved album: no update is sent and 0 is
            // returned.
            if(albumid > 0)
            {
                recordsAffected = DataAccessRepository.Update(item, i => i.AlbumId == albumid);
            }
            return recordsAffected;
        }

        #endregion

                #region PersistDeletedItem

        /// <summary>Saves deleted EventAlbum entity into the database.</summary>
        public override Int32 PersistDeletedItem(IEntity item)
		{
		    return base.PersistDeletedItem(item);
		}

        /// <summary>Saves deleted EventAlbum entity into the database.</summary>
        protected override Int32 PersistDeletedItem(Album item)
        {
            // The id goes into the shared albumid field that the delete predicate reads.
            albumid = item.AlbumId;
            int recordsAffected = 0;
            // With an id of zero or less no delete is issued and the method reports 0 rows.
            if(albumid > 0)
            {
                recordsAffected = DataAccessRepository.Delete<Album>(i => i.AlbumId == albumid);
            }
            return recordsAffected;
        }

        #endregion
                #region FindAll

        /// <summary>Returns all EventAlbum entities from the database.</summary>
        public override IList<Album> FindAll()
        {
            // This query is built for EventAlbum, yet the rows are cast to a List of Album, so
            // both types must map to the same table.
            var cmd = DataAccessRepository.Query<EventAlbum>()
                                      .OrderBy(o=>o.AlbumId)
                                      .BuildSqlQuery();
            var query = new List<Album>();
            // The cast requires Query to hand back a List<Album>; any other IList implementation
            // throws InvalidCastException.
            return query = (List<Album>) this.DataAccessRepository.Query(cmd.CommandText, query);
        }

        #endregion
        #region FindBy

        /// <summary>Finds EventAlbum entity for specified id.</summary> 
		public override Album FindBy(object key)
		{
			// Every row is loaded and scanned in memory; the first album with a matching id wins,
			// so cost grows with table size.
			foreach(Album item in this.FindAll())
			{
                            // The key must be a boxed Int32; a long or string key throws
                            // InvalidCastException.
                            if(item.AlbumId == (Int32)key)
                            {
                                return item;
                            }
			}

			return null;
		}

        /// <summary>Finds EventAlbum entity for specified id.</summary> 
        public async override Task<Album> FindByAsync(object key)
        {
            // Loads all albums and then filters; yields null when no id matches. The key must be a
            // boxed Int32.
            return (await FindAllAsync())
                .Where( w => w.AlbumId == (Int32)key)
                .FirstOrDefault();
        }
        #endregion
                #region FindAllAsync

        /// <summary>Returns all EventAlbum entities from the database.</summary>
        public async override Task<IList<Album>> FindAllAsync()
        {
            // Unlike FindAll, this query has no ORDER BY, so row order is whatever SQLite returns.
            var cmd = DataAccessRepository.Query<Album>()
                                      .BuildSqlQuery();
            var query = new List<Album>();
            return (await this.DataAccessRepository.QueryAsync(cmd.CommandText, query)).ToList();;
        }

        #endregion

                #region PersistNewItemAsync

        /// <summary>Asynchronously saves new EventAlbum entity into the database.</summary>
        protected override async Task<Int32> PersistNewItemAsync(Album item)
        {
            return Convert.ToInt32( await DataAccessRepository.InsertAsync(item));
        }

        #endregion

                #region PersistUpdatedItemAsync

        /// <summary>Asynchronously saves changes of EventAlbum entity into the database.</summary>
       protected override async Task<Int32> PersistUpdatedItemAsync(Album item)
        {
            // The shared albumid field is overwritten here as well, so sync and async calls on one
            // instance interfere.
            albumid = item.AlbumId;
            object recordsAffected = 0;
            if(albumid > 0)
            {
                recordsAffected = await DataAccessRepository.UpdateAsync(item, i => i.AlbumId == albumid);
            }
            // recordsAffected stays the boxed 0 when the id is not positive, so the result is 0.
            return Convert.ToInt32( recordsAffected);
        }

        #endregion

    }
}
