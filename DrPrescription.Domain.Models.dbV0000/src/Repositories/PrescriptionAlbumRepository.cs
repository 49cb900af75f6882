/*
 * Persists and reads Album rows in the same MyHealth0000.db SQLite file. The class is internal and
 * is reached through IPrescriptionAlbumRepositorydbV0000. The typed persistence overrides write
 * through DataAccessRepository and match rows on AlbumId. Reads load every album sorted by
 * AlbumId.
 */
using SpeedyMVP.Infrastructure.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.IO;

namespace DrPrescription.Domain.Models.dbV0000.Repositories
{
    class PrescriptionAlbumRepository : RepositoryBase<Album>, IPrescriptionAlbumRepositorydbV0000
    {
        /// <summary>
        /// Holds the last AlbumId passed to update or delete, which the predicate lambdas read.
        /// </summary>
        public int albumid;
        public PrescriptionAlbumRepository()
            : this(null)
        {
        }

        public PrescriptionAlbumRepository(IUnitOfWork u)
            : base(u, String.Concat("Data Source=", Path.Combine(PCLAppConfig.ConfigurationManager.TheRootPath, "MyHealth0000.db"), ";"), "Microsoft.Data.SQLite")
        {
        }

        public override int PersistNewItem(IEntity item)
        {
            return base.PersistNewItem(item);
        }
        protected override int PersistNewItem(Album item)
        {
            return Convert.ToInt32(DataAccessRepository.Insert<Album>(item));
        }

        public override int PersistUpdatedItem(IEntity item)
        {
            return base.PersistUpdatedItem(item);
        }
        protected override int PersistUpdatedItem(Album item)
        {
            int result = 0;
            albumid = item.AlbumId;
            // Albums with an id of zero or less are never sent to the database, and the method
            // returns 0 for them.
            if (albumid > 0)
            {
                result = DataAccessRepository.Update<Album>(item, i => i.AlbumId == albumid);
            }
            return result;
        }

        public override int PersistDeletedItem(IEntity item)
        {
            return base.PersistDeletedItem(item);
        }
        protected override int PersistDeletedItem(Album item)
        {
            int result = 0;
            albumid = item.AlbumId;
            // Uses the same guard as update: a non-positive id deletes nothing and yields 0.
            if (albumid > 0)
            {
                result = DataAccessRepository.Delete<Album>(i => i.AlbumId == albumid);
            }
            return result;
        }

        public override IList<Album> FindAll()
        {
            var cmd = DataAccessRepository.Query<Album>().OrderBy(o => o.AlbumId).BuildSqlQuery();
            List<Album> rows = new List<Album>();
            // The cast requires the query result to be a List<Album>, or it throws
            // InvalidCastException.
            rows = (List<Album>)DataAccessRepository.Query<Album>(cmd.CommandText, rows);
            return rows;
        }

        public override Album FindBy(object key)
        {
            IList<Album> rows = FindAll();
            foreach (var row in rows)
            {
                // Scans the full list in order. The key must unbox to int, and a missing id yields
                // null.
                if (row.AlbumId == ((int)key))
                    return row;
            }
            return null;
        }
    }
}
