/*
 * Persists TestResult rows to the MyHealth0000.db SQLite file and reads them back. It has
 * synchronous and async versions of insert, update, full read and lookup by key. Writes go through
 * DataAccessRepository and match rows on TestResultId. Update and delete skip ids of zero or
 * below. Lookups load all rows ordered by TestResultId and filter them in memory.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq.Expressions;
using System.Threading.Tasks;
using SpeedyMVP.Infrastructure.Models;
using System.Linq;

namespace DrPrescription.Domain.Models.dbV0000.Repositories
{
    public class TestResultRepository : RepositoryBase<TestResult>, ITestResultRepository
    {
        /// <summary>
        /// Shared by update, async update and delete. The predicates read this field, so it holds
        /// the last id handled.
        /// </summary>
        public int TestResultid;

        private int m_TestResultId;
        public TestResultRepository()
            : this(null)
        {
        }

        public TestResultRepository(IUnitOfWork u)
            : base(u, String.Concat("Data Source=", Path.Combine(PCLAppConfig.ConfigurationManager.TheRootPath, "MyHealth0000.db"), ";"), "Microsoft.Data.SQLite")
        {
        }

        public override int PersistNewItem(IEntity item)
        {
            return base.PersistNewItem(item);
        }
        protected override int PersistNewItem(TestResult item)
        {
            return Convert.ToInt32(DataAccessRepository.Insert<TestResult>(item));
        }

        protected async override Task<int> PersistNewItemAsync(TestResult item)
        {
            // Awaits the insert and converts its object result to int.
            return Convert.ToInt32(await DataAccessRepository.InsertAsync<TestResult>(item));
        }
        public override int PersistUpdatedItem(IEntity item)
        {
            return base.PersistUpdatedItem(item);
        }
        protected override int PersistUpdatedItem(TestResult item)
        {
            int result = 0;
            TestResultid = item.TestResultId ;
            // Non-positive ids return 0 without a database call.
            if (TestResultid > 0)
            {
                result = DataAccessRepository.Update<TestResult>(item, i => i.TestResultId == TestResultid);
            }
            return result;
        }

        public override int PersistDeletedItem(IEntity item)
        {
            return base.PersistDeletedItem(item);
        }
        protected override int PersistDeletedItem(TestResult item)
        {
            int result = 0;
            TestResultid = item.TestResultId;
            // Delete uses the same guard, so ids of zero or less remove nothing and return 0.
            if (TestResultid > 0)
            {
                result = DataAccessRepository.Delete<TestResult>(i => i.TestResultId == TestResultid);
            }
            return result;
        }

        public override IList<TestResult> FindAll()
        {
            var cmd = DataAccessRepository.Query<TestResult>().OrderBy(o => o.TestResultId).BuildSqlQuery();
            List<TestResult> rows = new List<TestResult>();
            // The cast requires the query result to be a List<TestResult>, or it throws
            // InvalidCastException.
            rows = (List<TestResult>)DataAccessRepository.Query<TestResult>(cmd.CommandText, rows);
            return rows;
        }
        public override async Task<IList<TestResult>> FindAllAsync()
        {
            var cmd = DataAccessRepository.Query<TestResult>().OrderBy(o => o.TestResultId).BuildSqlQuery();
            List<TestResult> rows = new List<TestResult>();
            // ToList builds a new list from whatever enumerable the async query returns, so no
            // cast is needed here.
            return (await DataAccessRepository.QueryAsync<TestResult>(cmd.CommandText, rows)).ToList();
        }

        public override TestResult FindBy(object key)
        {
            // The key must unbox to int. Returns null when no row has that id.
            return FindAll().Where(w => w.TestResultId == ((int)key)).FirstOrDefault()  ;
        }

        public async override Task<TestResult> FindByAsync(object key)
        {
            var rows = await FindAllAsync();
            return rows.Where(w => w.TestResultId == ((int)key)).FirstOrDefault();
        }

        protected async override Task<int> PersistUpdatedItemAsync(TestResult item)
        {
            // Starts at 0 so that a skipped update converts to 0.
            object result = 0;
            TestResultid = item.TestResultId;
            if (TestResultid > 0)
            {
                result = await DataAccessRepository.UpdateAsync<TestResult>(item, i => i.TestResultId == TestResultid);
            }
            return Convert.ToInt32(result);
        }
    }
}
