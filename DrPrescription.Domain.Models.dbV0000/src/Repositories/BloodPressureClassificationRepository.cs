/*
 * Stores and reads BloodPressureClassification rows in the SQLite file "MyHealth0000.db" under the
 * configured root path. The IEntity overloads defer to RepositoryBase, and the typed overrides
 * call DataAccessRepository directly. Update and delete set the public key field that their filter
 * lambdas read. Unlike the other repositories here, they send the call for any key value, and
 * there are no async overrides. Lookups load the full table ordered by key and scan it in memory.
 */
using SpeedyMVP.Infrastructure.Models;

using System;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Linq.Expressions;

using SpeedyData.AutoQueries;

namespace DrPrescription.Domain.Models.dbV0000.Repositories
{
    public class BloodPressureClassificationRepository : RepositoryBase<BloodPressureClassification>, IBloodPressureClassificationRepository
    {
        #region Fields

        /// <summary>
        /// Key of the item most recently updated or deleted. The filter lambdas read it when the
        /// call runs, so it is set just before each call.
        /// </summary>
        public int BloodPressureClassificationid = 0;

        #endregion
        #region Constructors and Destructor

        public BloodPressureClassificationRepository() : this(null)
        {
        }

        /// <summary>
        /// Builds "Data Source=&lt;root&gt;/MyHealth0000.db;" with Path.Combine and names the
        /// SQLite provider for the base class.
        /// </summary>
        public BloodPressureClassificationRepository(IUnitOfWork u) : base(u, string.Concat("Data Source=", Path.Combine(PCLAppConfig.ConfigurationManager.TheRootPath, "MyHealth0000.db"), ";"), "Microsoft.Data.SQLite")
        {
        }

        #endregion

        #region Public Methods and Operators

        public override int PersistNewItem(IEntity item)
        {
            return base.PersistNewItem(item);
        }

        protected override int PersistNewItem(BloodPressureClassification item)
        {
            // Converts the insert's return value to int. A value beyond the int range throws
            // OverflowException.
            return Convert.ToInt32(DataAccessRepository.Insert<BloodPressureClassification>(item));
        }

        public override int PersistUpdatedItem(IEntity item)
        {
            return base.PersistUpdatedItem(item);
        }

        protected override int PersistUpdatedItem(BloodPressureClassification item)
        {
            BloodPressureClassificationid = item.BloodPressureClassificationId;
            // No key check is made, so an item with key 0 still sends an UPDATE filtered on 0, and
            // the library's result is returned as is.
            return DataAccessRepository.Update<BloodPressureClassification>(item, i => i.BloodPressureClassificationId == BloodPressureClassificationid);
        }

        public override int PersistDeletedItem(IEntity item)
        {
            return base.PersistDeletedItem(item);
        }

        protected override int PersistDeletedItem(BloodPressureClassification item)
        {
            BloodPressureClassificationid = item.BloodPressureClassificationId;
            // Also unguarded: the DELETE is issued for whatever key the item carries, including 0
            // or negatives.
            return DataAccessRepository.Delete<BloodPressureClassification>(i => i.BloodPressureClassificationId == BloodPressureClassificationid);
        }

        public override IList<BloodPressureClassification> FindAll()
        {
            // The query builder is used only to produce SQL text ordered by
            // BloodPressureClassificationId.
            DbCommand sqlQuery = DataAccessRepository.Query<BloodPressureClassification>().OrderBy(o => o.BloodPressureClassificationId).BuildSqlQuery();
            List<BloodPressureClassification> lstResults = new List<BloodPressureClassification>();
            // Query must return a List<BloodPressureClassification>, or the cast throws
            // InvalidCastException.
            return lstResults = (List<BloodPressureClassification>)DataAccessRepository.Query<BloodPressureClassification>(sqlQuery.CommandText, lstResults);
        }

        public override BloodPressureClassification FindBy(object key)
        {
            // Reads the whole table on each call and returns the first row whose key equals the
            // unboxed int; a key of any other type throws on the cast.
            foreach (BloodPressureClassification BloodPressureClassification in this.FindAll())
            {
                if (BloodPressureClassification.BloodPressureClassificationId == (int)key)
                {
                    return BloodPressureClassification;
                }
            }
            // Reached when no row matches, including when the table is empty.
            return null;
        }

        public BloodPressureClassification GetByName(string name)
        {
            return null;
        }

        #endregion
    }
}
