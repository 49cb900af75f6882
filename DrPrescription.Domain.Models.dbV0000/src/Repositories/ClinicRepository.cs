/*
 * Stores and reads Clinic rows in the SQLite file "MyHealth0000.db" under the configured root
 * path. Public IEntity overloads pass to RepositoryBase, while the typed sync and async overrides
 * call DataAccessRepository. Before an update or delete, the item's ClinicId is copied into the
 * public Clinicid field that the filter lambda reads; keys of zero or less skip the call and
 * return 0. All reads pull the full table ordered by ClinicId, and FindBy and FindByAsync filter
 * that list in memory.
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
    internal class ClinicRepository : RepositoryBase<Clinic>, IClinicRepositorydbV0000
    {
        #region Fields

        /// <summary>
        /// Last key handed to an update or delete. It is read by the captured filter lambda, not
        /// taken from the item.
        /// </summary>
        public int Clinicid = 0;

        #endregion
        #region Constructors and Destructor

        public ClinicRepository() : this(null)
        {
        }

        /// <summary>
        /// Connection string "Data Source=&lt;root&gt;/MyHealth0000.db;" built with Path.Combine,
        /// plus the SQLite provider name for the base constructor.
        /// </summary>
        public ClinicRepository(IUnitOfWork u) : base(u, string.Concat("Data Source=", Path.Combine(PCLAppConfig.ConfigurationManager.TheRootPath, "MyHealth0000.db"), ";"), "Microsoft.Data.SQLite")
        {
        }

        #endregion

        #region Public Methods and Operators

        public override int PersistNewItem(IEntity item)
        {
            return base.PersistNewItem(item);
        }

        protected override int PersistNewItem(Clinic item)
        {
            // Convert.ToInt32 maps the insert's return value to int and throws OverflowException
            // if it does not fit.
            return Convert.ToInt32(DataAccessRepository.Insert<Clinic>(item));
        }

        protected override async Task<int> PersistNewItemAsync(Clinic item)
        {
            // Async twin of the insert above, with the same int conversion applied after the
            // await.
            return Convert.ToInt32(await DataAccessRepository.InsertAsync<Clinic>(item));
        }

        public override int PersistUpdatedItem(IEntity item)
        {
            return base.PersistUpdatedItem(item);
        }

        protected override int PersistUpdatedItem(Clinic item)
        {
            Clinicid = item.ClinicId;
            var result = 0;
            // Only positive keys reach the database. ClinicId 0 returns 0 without an UPDATE.
            if (0 < Clinicid)
            {
                result = DataAccessRepository.Update<Clinic>(item, i => i.ClinicId == Clinicid);
            }
            return result;
        }

        public override int PersistDeletedItem(IEntity item)
        {
            return base.PersistDeletedItem(item);
        }

        protected override int PersistDeletedItem(Clinic item)
        {
            Clinicid = item.ClinicId;
            var result = 0;
            // Same positive-key rule for delete: a key of -3 returns 0 and nothing is removed.
            if (0 < Clinicid)
            {
                result = DataAccessRepository.Delete<Clinic>(i => i.ClinicId == Clinicid);
            }
            return result;
        }

        public override IList<Clinic> FindAll()
        {
            // Only the SQL text of this builder is used, ordered by ClinicId.
            DbCommand sqlQuery = DataAccessRepository.Query<Clinic>().OrderBy(o => o.ClinicId).BuildSqlQuery();
            List<Clinic> lstResults = new List<Clinic>();
            // The cast requires the returned collection to be a List<Clinic>; otherwise it throws
            // InvalidCastException.
            return lstResults = (List<Clinic>)DataAccessRepository.Query<Clinic>(sqlQuery.CommandText, lstResults);
        }

        public override async Task<IList<Clinic>> FindAllAsync()
        {
            DbCommand sqlQuery = DataAccessRepository.Query<Clinic>().OrderBy(o => o.ClinicId).BuildSqlQuery();
            List<Clinic> lstResults = new List<Clinic>();
            // ToList copies the async result, so no cast on the returned type is needed here.
            return (await DataAccessRepository.QueryAsync<Clinic>(sqlQuery.CommandText, lstResults)).ToList();
        }

        public override Clinic FindBy(object key)
        {
            // Loads every clinic, then returns the first with a matching ClinicId, or null. The
            // key must be a boxed int.
            return this.FindAll().Where(w => w.ClinicId == (int)key).FirstOrDefault();
        }

        public override async Task<Clinic> FindByAsync(object key)
        {
            // Same in-memory filter as FindBy, applied after the full async load.
            return ((await FindAllAsync()).Where(w => w.ClinicId == (int)key)).FirstOrDefault();
        }

        protected override async Task<int> PersistUpdatedItemAsync(Clinic item)
        {
            Clinicid = item.ClinicId;
            object result = 0;
            // The boxed 0 default lets one Convert.ToInt32 handle both the skipped and executed
            // cases.
            if (0 < Clinicid)
            {
                result = await DataAccessRepository.UpdateAsync<Clinic>(item, i => i.ClinicId == Clinicid);
            }
            return Convert.ToInt32(result);
        }

        #endregion
    }
}
