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
	/// Repository for the recorded values of lab test fields.
	/// </summary>
	internal class FieldResultRepository : RepositoryBase<FieldResult>, IFieldResultRepository
	{
		/// <summary>
		/// Id of the last item updated or deleted; the filter lambdas read it from this field.
		/// </summary>
		public int FieldResultid;

		public FieldResultRepository()
			: this(Owner: null)
		{
		}

		/// <summary>
		/// A null owner is allowed and is what the parameterless constructor passes. The connection
		/// string points at AppConstants.NewDbName under the configured root path.
		/// </summary>
		public FieldResultRepository(IUnitOfWork Owner)
			: base(Owner,
                     "Data Source=" + Path.Combine(ConfigurationManager.TheRootPath, AppConstants.NewDbName) + ";",
                     "Microsoft.Data.SQLite")
		{
		}

		public override int PersistNewItem(IEntity item)
		{
			return base.PersistNewItem(item);
		}

		protected override int PersistNewItem(FieldResult item)
		{
			return Convert.ToInt32(this.DataAccessRepository.Insert(item));
		}

		protected async override Task<int> PersistNewItemAsync(FieldResult item)
		{
			return Convert.ToInt32(await this.DataAccessRepository.InsertAsync(item));
		}

		public override int PersistUpdatedItem(IEntity item)
		{
			return base.PersistUpdatedItem(item);
		}

		/// <summary>
		/// An item without a positive FieldResultId has no stored row: nothing is sent and 0 is returned.
		/// </summary>
		protected override int PersistUpdatedItem(FieldResult item)
		{
			FieldResultid = item.FieldResultId;

			int r = 0;
			if (FieldResultid > 0)
			{
				r = this.DataAccessRepository.Update(item,
					i => i.FieldResultId == FieldResultid
				);
			}

			return r;
		}

		public override int PersistDeletedItem(IEntity item)
		{
			return base.PersistDeletedItem(item);
		}

		protected override int PersistDeletedItem(FieldResult item)
		{
			FieldResultid = item.FieldResultId;

			int r = 0;
			if (FieldResultid > 0)
			{
				r = this.DataAccessRepository.Delete<FieldResult>(
					i => i.FieldResultId == FieldResultid
				);
			}

			return r;
		}

		public override IList<FieldResult> FindAll()
		{
			DbCommand c = this.DataAccessRepository.Query<FieldResult>()
				.OrderBy(o => o.FieldResultId)
				.BuildSqlQuery();

			List<FieldResult> res = new List<FieldResult>();
			return res = (List<FieldResult>)this.DataAccessRepository.Query(c.CommandText, res);
		}

		public async override Task<IList<FieldResult>> FindAllAsync()
		{
			DbCommand c = this.DataAccessRepository.Query<FieldResult>()
				.OrderBy(o => o.FieldResultId)
				.BuildSqlQuery();

			List<FieldResult> res = new List<FieldResult>();
			return (await this.DataAccessRepository.QueryAsync(c.CommandText, res)).ToList();
		}

		/// <summary>
		/// Loads every row and filters in memory; the key must be a boxed int. Returns null when
		/// no row has that id.
		/// </summary>
		public override FieldResult FindBy(object key)
		{
			return FindAll()
				.Where(w => w.FieldResultId == (int)key)
				.FirstOrDefault();
		}

		public async override Task<FieldResult> FindByAsync(object key)
		{
			return (await FindAllAsync())
				.Where(w => w.FieldResultId == (int)key)
				.FirstOrDefault();
		}

		protected override async Task<int> PersistUpdatedItemAsync(FieldResult item)
		{
			FieldResultid = item.FieldResultId;

			object r = 0;
			if (FieldResultid > 0)
			{
				r = await this.DataAccessRepository.UpdateAsync(item,
					i => i.FieldResultId == FieldResultid
				);
			}

			return Convert.ToInt32(r);
		}
	}
}
