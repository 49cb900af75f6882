/*
 * Stores and reads Photo rows in the SQLite file MyHealth0000.db under the configured root path,
 * using the DataAccessRepository that RepositoryBase supplies. The public IEntity overloads hand
 * work to the base class. The protected Photo overloads issue the insert, update or delete,
 * matching rows on PhotoId. Reads load every photo ordered by PhotoId, and lookups by key filter
 * that list in memory.
 */
using SpeedyMVP.Infrastructure.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Linq.Expressions;
using System.IO;

namespace DrPrescription.Domain.Models.dbV0000.Repositories
{
    public class PhotoRepository : RepositoryBase<Photo>, IPhotoRepositorydbV0000
    {
        /// <summary>
        /// Holds the id of the last photo updated or deleted. The update and delete predicates read
        /// this field rather than a local, so it changes on each call.
        /// </summary>
        public int photoid;
        public PhotoRepository()
            : this(null)
        {
        }

        /// <summary>
        /// Builds the connection string as Data Source= plus the root path joined with
        /// MyHealth0000.db, and selects the SQLite provider. The parameterless constructor passes a
        /// null unit of work.
        /// </summary>
        public PhotoRepository(IUnitOfWork u)
            : base(u, String.Concat("Data Source=", Path.Combine(PCLAppConfig.ConfigurationManager.TheRootPath, "MyHealth0000.db"), ";"), "Microsoft.Data.SQLite")
        {
        }

        public override int PersistNewItem(IEntity item)
        {
            return base.PersistNewItem(item);
        }
        protected override int PersistNewItem(Photo item)
        {
            // The insert result comes back as object and is converted to int.
            return Convert.ToInt32(DataAccessRepository.Insert<Photo>(item));
        }

        public override int PersistUpdatedItem(IEntity item)
        {
            return base.PersistUpdatedItem(item);
        }
        protected override int PersistUpdatedItem(Photo item)
        {
            photoid = item.PhotoId;
            return DataAccessRepository.Update<Photo>(item, i => i.PhotoId == photoid);
        }

        public override int PersistDeletedItem(IEntity item)
        {
            return base.PersistDeletedItem(item);
        }
        protected override int PersistDeletedItem(Photo item)
        {
            photoid = item.PhotoId;
            return DataAccessRepository.Delete<Photo>(i => i.PhotoId == photoid);
        }

        public override IList<Photo> FindAll()
        {
            var cmd = DataAccessRepository.Query<Photo>().OrderBy(o => o.PhotoId).BuildSqlQuery();
            List<Photo> rows = new List<Photo>();
            // The cast assumes the query hands back a List<Photo>; any other IList implementation
            // makes it throw InvalidCastException.
            rows = (List<Photo>)DataAccessRepository.Query<Photo>(cmd.CommandText, rows);
            return rows;
        }

        public override Photo FindBy(object key)
        {
            IList<Photo> rows = FindAll();
            foreach (var row in rows)
            {
                // The key must be a boxed int, because a boxed long or a string throws on this
                // unboxing cast. When no row matches, the loop ends and null is returned.
                if (row.PhotoId == ((int)key))
                    return row;
            }
            return null;
        }
        public Photo GetByName(string name)
        {
            return null;
        }

        public async override Task<Photo> FindByAsync(object key)
        {
            // Loads all photos and filters them in memory. Returns null when no photo has the id.
            var rows = await FindAllAsync();
            return rows.Where(w => w.PhotoId == ((int)key)).FirstOrDefault();
        }

        public async override Task<IList<Photo>> FindAllAsync()
        {
            var cmd = DataAccessRepository.Query<Photo>().OrderBy(o => o.PhotoId).BuildSqlQuery();
            List<Photo> rows = new List<Photo>();
            return (await DataAccessRepository.QueryAsync<Photo>(cmd.CommandText, rows)).ToList();
        }

        protected async override Task<int> PersistNewItemAsync(Photo item)
        {
            return Convert.ToInt32(await DataAccessRepository.InsertAsync<Photo>(item));
        }

        protected async override Task<int> PersistUpdatedItemAsync(Photo item)
        {
            photoid = item.PhotoId;
            object it = 0;
            // Ids of zero or below skip the database, so the method returns the initial 0 as its
            // result.
            if (photoid > 0)
            {
                it = await DataAccessRepository.UpdateAsync<Photo>(item, i => i.PhotoId == photoid);
            }
            return Convert.ToInt32(it);
        }
    }
}
