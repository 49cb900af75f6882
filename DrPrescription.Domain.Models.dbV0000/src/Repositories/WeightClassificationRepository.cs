/*
 * Reads and writes WeightClassification rows in the MyHealth0000.db SQLite file through the
 * DataAccessRepository from RepositoryBase, matching rows on WeightClassificationId. Besides the
 * standard persistence overrides, it offers a query that joins weight classifications to height
 * classifications through HeightAndWeight. The Mappers alias brings in the join type enum used by
 * that query builder.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Linq.Expressions;
using Mappers = SpeedyData.AutoQueries.Mappings.Mappers;
using SpeedyMVP.Infrastructure.Models;

namespace DrPrescription.Domain.Models.dbV0000.Repositories
{
    public class WeightClassificationRepository : RepositoryBase<WeightClassification>, IWeightClassificationRepository
    {
        /// <summary>
        /// Holds the last id sent to update or delete. The predicate lambdas read this field.
        /// </summary>
        public int WeightClassificationid;
        public WeightClassificationRepository()
            : this(null)
        {
        }

        public WeightClassificationRepository(IUnitOfWork u)
            : base(u, String.Concat("Data Source=", Path.Combine(PCLAppConfig.ConfigurationManager.TheRootPath, "MyHealth0000.db"), ";"), "Microsoft.Data.SQLite")
        {
        }

        public override int PersistNewItem(IEntity item)
        {
            return base.PersistNewItem(item);
        }
        protected override int PersistNewItem(WeightClassification item)
        {
            return Convert.ToInt32(DataAccessRepository.Insert<WeightClassification>(item));
        }

        public override int PersistUpdatedItem(IEntity item)
        {
            return base.PersistUpdatedItem(item);
        }
        protected override int PersistUpdatedItem(WeightClassification item)
        {
            WeightClassificationid = item.WeightClassificationId;
            // No id check runs before the update, so the item's id is used as the match as it
            // stands.
            return DataAccessRepository.Update<WeightClassification>(item, i => i.WeightClassificationId == WeightClassificationid);
        }

        public override int PersistDeletedItem(IEntity item)
        {
            return base.PersistDeletedItem(item);
        }
        protected override int PersistDeletedItem(WeightClassification item)
        {
            WeightClassificationid = item.WeightClassificationId;
            return DataAccessRepository.Delete<WeightClassification>(i => i.WeightClassificationId == WeightClassificationid);
        }

        public override IList<WeightClassification> FindAll()
        {
            // No OrderBy is applied here, so rows come back in whatever order the database returns
            // them.
            var cmd = DataAccessRepository.Query<WeightClassification>().BuildSqlQuery();
            List<WeightClassification> rows = new List<WeightClassification>();
            rows = (List<WeightClassification>)DataAccessRepository.Query<WeightClassification>(cmd.CommandText, rows);
            return rows;
        }

        public override WeightClassification FindBy(object key)
        {
            IList<WeightClassification> rows = FindAll();
            foreach (var row in rows)
            {
                // The key must unbox to int. Returns null when nothing matches.
                if (row.WeightClassificationId == ((int)key))
                    return row;
            }
            return null;
        }
        public WeightClassification GetByName(string name)
        {
            return null;
        }
        public IList<WeightClassification> GetAllWeightAndHeightClassifications()
        {
            // Two inner joins: WeightClassification to HeightAndWeight on WeightClassificationId,
            // then HeightClassification to HeightAndWeight on HeightClassificationId, both through
            // TheHeightAndWeight. A weight class without a matching HeightAndWeight and
            // HeightClassification row is left out.
            var cmd = DataAccessRepository.Query<WeightClassification>().Join<WeightClassification, HeightAndWeight>(Mappers.JoinType.Inner,i => i.TheHeightAndWeight,( i,u) => i.WeightClassificationId == u.WeightClassificationId).Join<HeightClassification, HeightAndWeight>(Mappers.JoinType.Inner, i => i.TheHeightAndWeight, (i, u) => i.HeightClassificationId == u.HeightClassificationId).BuildSqlQuery();
            List<WeightClassification> rows = new List<WeightClassification>();
            // Runs the joined SQL text through Query<WeightClassification>, and as in FindAll the
            // result is cast to List<WeightClassification>.
            rows = (List<WeightClassification>)DataAccessRepository.Query<WeightClassification>(cmd.CommandText, rows);
            return rows;
        }
    }
}
