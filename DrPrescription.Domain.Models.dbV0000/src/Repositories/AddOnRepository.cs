/*
 * Stores and reads AddOn rows in a SQLite file that sits under the configured root path and is
 * named by AppConstants.DbName. The public IEntity overloads hand off to RepositoryBase, and the
 * typed overrides make the actual insert, update and delete calls through DataAccessRepository.
 * Update and delete first copy the item's key into the public AddOnid field, which the filter
 * lambda reads, and they skip the database when that key is not positive. Reads fetch the whole
 * table ordered by AddOnId, and key lookups filter that list in memory.
 */
using SpeedyMVP.Infrastructure.Models;

using System;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Linq.Expressions;

using System.Threading.Tasks;
using SpeedyData.AutoQueries;

namespace DrPrescription.Domain.Models.dbV0000.Repositories
{
    internal class AddOnRepository : RepositoryBase<AddOn>, IAddOnRepositorydbV0000
    {
        #region Fields

        /// <summary>
        /// Holds the key of the last item passed to an update or delete. The filter lambdas capture
        /// this field rather than the item, so it is assigned before each call is built.
        /// </summary>
        public int AddOnid = 0;

        #endregion
        #region Constructors and Destructor

        public AddOnRepository() : this(null)
        {
        }

        /// <summary>
        /// Path.Combine joins the root path and file name, adding a separator if needed, and the
        /// result is wrapped as "Data Source=&lt;path&gt;;". The provider name is passed to the
        /// base class beside it.
        /// </summary>
        public AddOnRepository(IUnitOfWork u) : base(u, string.Concat("Data Source=", Path.Combine(PCLAppConfig.ConfigurationManager.TheRootPath, AppConstants.DbName), ";"), "Microsoft.Data.SQLite")
        {
        }

        #endregion

        #region Public Methods and Operators

        public override int PersistNewItem(IEntity item)
        {
            return base.PersistNewItem(item);
        }

        protected override int PersistNewItem(AddOn item)
        {
            // Convert.ToInt32 turns the value returned by Insert into the int that the override
            // returns. It throws OverflowException if that value is outside the int range.
            return Convert.ToInt32(DataAccessRepository.Insert<AddOn>(item));
        }

        protected override async Task<int> PersistNewItemAsync(AddOn item)
        {
            return Convert.ToInt32(await DataAccessRepository.InsertAsync<AddOn>(item));
        }

        public override int PersistUpdatedItem(IEntity item)
        {
            return base.PersistUpdatedItem(item);
        }

        protected override int PersistUpdatedItem(AddOn item)
        {
            AddOnid = item.AddOnId;
            var result = 0;
            // A key of zero or less sends no UPDATE, so the method returns 0. For example, AddOnId
            // 0 gives result 0.
            if (0 < AddOnid)
            {
                result = DataAccessRepository.Update<AddOn>(item, i => i.AddOnId == AddOnid);
            }
            return result;
        }

        public override int PersistDeletedItem(IEntity item)
        {
            return base.PersistDeletedItem(item);
        }

        protected override int PersistDeletedItem(AddOn item)
        {
            AddOnid = item.AddOnId;
            var result = 0;
            // Same guard as update: a key of 0 or -1 deletes nothing and returns 0.
            if (0 < AddOnid)
            {
                result = DataAccessRepository.Delete<AddOn>(i => i.AddOnId == AddOnid);
            }
            return result;
        }

        public override IList<AddOn> FindAll()
        {
            // Only the generated SQL text is used from this builder; the DbCommand itself is not
            // executed.
            DbCommand sqlQuery = DataAccessRepository.Query<AddOn>().OrderBy(o => o.AddOnId).BuildSqlQuery();
            List<AddOn> lstResults = new List<AddOn>();
            // The cast requires Query to return a List<AddOn>; any other IList type throws
            // InvalidCastException.
            return lstResults = (List<AddOn>)DataAccessRepository.Query<AddOn>(sqlQuery.CommandText, lstResults);
        }

        public override async Task<IList<AddOn>> FindAllAsync()
        {
            DbCommand sqlQuery = DataAccessRepository.Query<AddOn>().OrderBy(o => o.AddOnId).BuildSqlQuery();
            List<AddOn> lstResults = new List<AddOn>();
            // ToList copies the result into a new list, so this path accepts whatever enumerable
            // QueryAsync returns.
            return (await DataAccessRepository.QueryAsync<AddOn>(sqlQuery.CommandText, lstResults)).ToList();
        }

        public override AddOn FindBy(object key)
        {
            // Loads every row and takes the first with a matching key, or null when none matches.
            // The key must be a boxed int, or the cast throws.
            return this.FindAll().Where(w => w.AddOnId == (int)key).FirstOrDefault();
        }

        public override async Task<AddOn> FindByAsync(object key)
        {
            return ((await FindAllAsync()).Where(w => w.AddOnId == (int)key)).FirstOrDefault();
        }

        protected override async Task<int> PersistUpdatedItemAsync(AddOn item)
        {
            AddOnid = item.AddOnId;
            object result = 0;
            // result starts as a boxed 0, so Convert.ToInt32 covers both the skipped case and the
            // awaited update count.
            if (0 < AddOnid)
            {
                result = await DataAccessRepository.UpdateAsync<AddOn>(item, i => i.AddOnId == AddOnid);
            }
            return Convert.ToInt32(result);
        }

        #endregion
    }
}
