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
	/// Repository for the other references (referrals) of prescriptions.
	/// </summary>
	internal class OtherRefRepository : RepositoryBase<OtherRef>, IOtherRefRepository
	{
		/// <summary>
		/// Id of the last item updated or deleted; the filter lambdas read it from this field.
		/// </summary>
		public int OtherRefid;

		public OtherRefRepository()
			: this(Owner: null)
		{
		}

		/// <summary>
		/// A null owner is allowed and is what the parameterless constructor passes. The connection
		/// string points at AppConstants.NewDbName under the configured root path.
		/// </summary>
		public OtherRefRepository(IUnitOfWork Owner)
			: base(Owner,
                     "Data Source=" + Path.Combine(ConfigurationManager.TheRootPath, AppConstants.NewDbName) + ";",
                     "Microsoft.Data.SQLite")
		{
		}

		public override int PersistNewItem(IEntity item)
		{
			return base.PersistNewItem(item);
		}

		protected override int PersistNewItem(OtherRef item)
		{
			return Convert.ToInt32(this.DataAccessRepository.Insert(item));
		}

		protected async override Task<int> PersistNewItemAsync(OtherRef item)
		{
			return Convert.ToInt32(await this.DataAccessRepository.InsertAsync(item));
		}

		public override int PersistUpdatedItem(IEntity item)
		{
			return base.PersistUpdatedItem(item);
		}

		/// <summary>
		/// An item without a positive OtherRefId has no stored row: nothing is sent and 0 is returned.
		/// </summary>
		protected override int PersistUpdatedItem(OtherRef item)
		{
			OtherRefid = item.OtherRefId;

			int r = 0;
			if (OtherRefid > 0)
			{
				r = this.DataAccessRepository.Update(item,
					i => i.OtherRefId == OtherRefid
				);
			}

			return r;
		}

		public override int PersistDeletedItem(IEntity item)
		{
			return base.PersistDeletedItem(item);
		}

		protected override int PersistDeletedItem(OtherRef item)
		{
			OtherRefid = item.OtherRefId;

			int r = 0;
			if (OtherRefid > 0)
			{
				r = this.DataAccessRepository.Delete<OtherRef>(
					i => i.OtherRefId == OtherRefid
				);
			}

			return r;
		}

		public override IList<OtherRef> FindAll()
		{
			DbCommand c = this.DataAccessRepository.Query<OtherRef>()
				.OrderBy(o => o.OtherRefId)
				.BuildSqlQuery();

			List<OtherRef> res = new List<OtherRef>();
			return res = (List<OtherRef>)this.DataAccessRepository.Query(c.CommandText, res);
		}

		public async override Task<IList<OtherRef>> FindAllAsync()
		{
			DbCommand c = this.DataAccessRepository.Query<OtherRef>()
				.OrderBy(o => o.OtherRefId)
				.BuildSqlQuery();

			List<OtherRef> res = new List<OtherRef>();
			return (await this.DataAccessRepository.QueryAsync(c.CommandText, res)).ToList();
		}

		/// <summary>
		/// Loads every row and filters in memory; the key must be a boxed int. Returns null when
		/// no row has that id.
		/// </summary>
		public override OtherRef FindBy(object key)
		{
			return FindAll()
				.Where(w => w.OtherRefId == (int)key)
				.FirstOrDefault();
		}

		public async override Task<OtherRef> FindByAsync(object key)
		{
			return (await FindAllAsync())
				.Where(w => w.OtherRefId == (int)key)
				.FirstOrDefault();
		}

		protected override async Task<int> PersistUpdatedItemAsync(OtherRef item)
		{
			OtherRefid = item.OtherRefId;

			object r = 0;
			if (OtherRefid > 0)
			{
				r = await this.DataAccessRepository.UpdateAsync(item,
					i => i.OtherRefId == OtherRefid
				);
			}

			return Convert.ToInt32(r);
		}
	}
}
