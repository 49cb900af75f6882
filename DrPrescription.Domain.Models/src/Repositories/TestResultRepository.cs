using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Data.Common;
using System.Threading.Tasks;
using SpeedyMVP.Infrastructure.Models;
using PCLAppConfig;

namespace DrPrescription.Domain.Models.Repositories
{
	/// <summary>
	/// Repository for lab test results.
	/// </summary>
	internal class TestResultRepository : RepositoryBase<TestResult>, ITestResultRepository
	{
		/// <summary>
		/// Id of the last item updated or deleted; the filter lambdas read it from this field.
		/// </summary>
		public int TestResultid;

		public TestResultRepository()
			: this(Owner: null)
		{
		}

		/// <summary>
		/// A null owner is allowed and is what the parameterless constructor passes. The connection
		/// string points at AppConstants.NewDbName under the configured root path.
		/// </summary>
		public TestResultRepository(IUnitOfWork Owner)
			: base(Owner,
                     "Data Source=" + Path.Combine(ConfigurationManager.TheRootPath, AppConstants.NewDbName) + ";",
                     "Microsoft.Data.SQLite")
		{
		}

		public override int PersistNewItem(IEntity item)
		{
			return base.PersistNewItem(item);
		}

		protected override int PersistNewItem(TestResult item)
		{
			return Convert.ToInt32(this.DataAccessRepository.Insert(item));
		}

		protected async override Task<int> PersistNewItemAsync(TestResult item)
		{
			return Convert.ToInt32(await this.DataAccessRepository.InsertAsync(item));
		}

		public override int PersistUpdatedItem(IEntity item)
		{
			return base.PersistUpdatedItem(item);
		}

		/// <summary>
		/// An item without a positive TestResultId has no stored row: nothing is sent and 0 is returned.
		/// </summary>
		protected override int PersistUpdatedItem(TestResult item)
		{
			TestResultid = item.TestResultId;

			int r = 0;
			if (TestResultid > 0)
			{
				r = this.DataAccessRepository.Update(item,
					i => i.TestResultId == TestResultid
				);
			}

			return r;
		}

		public override int PersistDeletedItem(IEntity item)
		{
			return base.PersistDeletedItem(item);
		}

		protected override int PersistDeletedItem(TestResult item)
		{
			TestResultid = item.TestResultId;

			int r = 0;
			if (TestResultid > 0)
			{
				r = this.DataAccessRepository.Delete<TestResult>(
					i => i.TestResultId == TestResultid
				);
			}

			return r;
		}

		public override IList<TestResult> FindAll()
		{
			DbCommand c = this.DataAccessRepository.Query<TestResult>()
				.OrderBy(o => o.TestResultId)
				.BuildSqlQuery();

			List<TestResult> res = new List<TestResult>();
			return res = (List<TestResult>)this.DataAccessRepository.Query(c.CommandText, res);
		}

		public async override Task<IList<TestResult>> FindAllAsync()
		{
			DbCommand c = this.DataAccessRepository.Query<TestResult>()
				.OrderBy(o => o.TestResultId)
				.BuildSqlQuery();

			List<TestResult> res = new List<TestResult>();
			return (await this.DataAccessRepository.QueryAsync(c.CommandText, res)).ToList();
		}

		/// <summary>
		/// Loads every row and filters in memory; the key must be a boxed int. Returns null when
		/// no row has that id.
		/// </summary>
		public override TestResult FindBy(object key)
		{
			return FindAll()
				.Where(w => w.TestResultId == (int)key)
				.FirstOrDefault();
		}

		public async override Task<TestResult> FindByAsync(object key)
		{
			return (await FindAllAsync())
				.Where(w => w.TestResultId == (int)key)
				.FirstOrDefault();
		}

		protected override async Task<int> PersistUpdatedItemAsync(TestResult item)
		{
			TestResultid = item.TestResultId;

			object r = 0;
			if (TestResultid > 0)
			{
				r = await this.DataAccessRepository.UpdateAsync(item,
					i => i.TestResultId == TestResultid
				);
			}

			return Convert.ToInt32(r);
		}
	}
}
