/*
 * Reads and writes SugarLevelClassification rows in the MyHealth0000.db SQLite file through the
 * DataAccessRepository from RepositoryBase. Inserts, updates and deletes match rows on
 * SugarLevelClassificationId. Reads load the whole table ordered by that id, and lookups by key
 * scan it in memory. Only synchronous overrides appear here.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq.Expressions;
using SpeedyMVP.Infrastructure.Models;

namespace DrPrescription.Domain.Models.dbV0000.Repositories
{
    public class SugarLevelClassificationRepository : RepositoryBase<SugarLevelClassification>, ISugarLevelClassificationRepository
    {
        /// <summary>
        /// Holds the last id sent to update or delete. The predicate lambdas read this field.
        /// </summary>
        public int SugarLevelClassificationid;
        public SugarLevelClassificationRepository()
            : this(null)
        {
        }

        public SugarLevelClassificationRepository(IUnitOfWork u)
            : base(u, String.Concat("Data Source=", Path.Combine(PCLAppConfig.ConfigurationManager.TheRootPath, "MyHealth0000.db"), ";"), "Microsoft.Data.SQLite")
        {
        }

        public override int PersistNewItem(IEntity item)
        {
            return base.PersistNewItem(item);
        }
        protected override int PersistNewItem(SugarLevelClassification item)
        {
            return Convert.ToInt32(DataAccessRepository.Insert<SugarLevelClassification>(item));
        }

        public override int PersistUpdatedItem(IEntity item)
        {
            return base.PersistUpdatedItem(item);
        }
        protected override int PersistUpdatedItem(SugarLevelClassification item)
        {
            SugarLevelClassificationid = item.SugarLevelClassificationId;
            // No id check precedes the update, so whatever id the item carries is used as the
            // match.
            return DataAccessRepository.Update<SugarLevelClassification>(item, i => i.SugarLevelClassificationId == SugarLevelClassificationid);
        }

        public override int PersistDeletedItem(IEntity item)
        {
            return base.PersistDeletedItem(item);
        }
        protected override int PersistDeletedItem(SugarLevelClassification item)
        {
            SugarLevelClassificationid = item.SugarLevelClassificationId;
            // Deletes whichever row matches the item's id, with no guard on its value.
            return DataAccessRepository.Delete<SugarLevelClassification>(i => i.SugarLevelClassificationId == SugarLevelClassificationid);
        }

        public override IList<SugarLevelClassification> FindAll()
        {
            var cmd = DataAccessRepository.Query<SugarLevelClassification>().OrderBy(o => o.SugarLevelClassificationId).BuildSqlQuery();
            List<SugarLevelClassification> rows = new List<SugarLevelClassification>();
            // The cast requires the query result to be a List<SugarLevelClassification>, or it
            // throws InvalidCastException.
            rows = (List<SugarLevelClassification>)DataAccessRepository.Query<SugarLevelClassification>(cmd.CommandText, rows);
            return rows;
        }

        public override SugarLevelClassification FindBy(object key)
        {
            IList<SugarLevelClassification> rows = FindAll();
            foreach (var row in rows)
            {
                // The key must unbox to int. Returns null when no classification has that id.
                if (row.SugarLevelClassificationId == ((int)key))
                    return row;
            }
            return null;
        }
        public SugarLevelClassification GetByName(string name)
        {
            return null;
        }
    }
}
