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
	/// Repository for add-ons: one row per store product, with its purchase state.
	/// </summary>
	internal class AddOnRepository : RepositoryBase<AddOn>, IAddOnRepository
	{
		/// <summary>
		/// Id of the last item updated or deleted; the filter lambdas read it from this field.
		/// </summary>
		public int AddOnid;

		public AddOnRepository()
			: this(Owner: null)
		{
		}

		/// <summary>
		/// A null owner is allowed and is what the parameterless constructor passes. The connection
		/// string points at AppConstants.NewDbName under the configured root path.
		/// </summary>
		public AddOnRepository(IUnitOfWork Owner)
			: base(Owner,
                     "Data Source=" + Path.Combine(ConfigurationManager.TheRootPath, AppConstants.NewDbName) + ";",
                     "Microsoft.Data.SQLite")
		{
		}

		public override int PersistNewItem(IEntity item)
		{
			return base.PersistNewItem(item);
		}

		protected override int PersistNewItem(AddOn item)
		{
			return Convert.ToInt32(this.DataAccessRepository.Insert(item));
		}

		protected async override Task<int> PersistNewItemAsync(AddOn item)
		{
			return Convert.ToInt32(await this.DataAccessRepository.InsertAsync(item));
		}

		public override int PersistUpdatedItem(IEntity item)
		{
			return base.PersistUpdatedItem(item);
		}

		/// <summary>
		/// An item without a positive AddOnId has no stored row: nothing is sent and 0 is returned.
		/// </summary>
		protected override int PersistUpdatedItem(AddOn item)
		{
			AddOnid = item.AddOnId;

			int r = 0;
			if (AddOnid > 0)
			{
				r = this.DataAccessRepository.Update(item,
					i => i.AddOnId == AddOnid
				);
			}

			return r;
		}

		public override int PersistDeletedItem(IEntity item)
		{
			return base.PersistDeletedItem(item);
		}

		protected override int PersistDeletedItem(AddOn item)
		{
			AddOnid = item.AddOnId;

			int r = 0;
			if (AddOnid > 0)
			{
				r = this.DataAccessRepository.Delete<AddOn>(
					i => i.AddOnId == AddOnid
				);
			}

			return r;
		}

		public override IList<AddOn> FindAll()
		{
			DbCommand c = this.DataAccessRepository.Query<AddOn>()
				.OrderBy(o => o.AddOnId)
				.BuildSqlQuery();

			List<AddOn> res = new List<AddOn>();
			return res = (List<AddOn>)this.DataAccessRepository.Query(c.CommandText, res);
		}

		public async override Task<IList<AddOn>> FindAllAsync()
		{
			DbCommand c = this.DataAccessRepository.Query<AddOn>()
				.OrderBy(o => o.AddOnId)
				.BuildSqlQuery();

			List<AddOn> res = new List<AddOn>();
			return (await this.DataAccessRepository.QueryAsync(c.CommandText, res)).ToList();
		}

		/// <summary>
		/// Loads every row and filters in memory; the key must be a boxed int. Returns null when
		/// no row has that id.
		/// </summary>
		public override AddOn FindBy(object key)
		{
			return FindAll()
				.Where(w => w.AddOnId == (int)key)
				.FirstOrDefault();
		}

		public async override Task<AddOn> FindByAsync(object key)
		{
			return (await FindAllAsync())
				.Where(w => w.AddOnId == (int)key)
				.FirstOrDefault();
		}

		protected override async Task<int> PersistUpdatedItemAsync(AddOn item)
		{
			AddOnid = item.AddOnId;

			object r = 0;
			if (AddOnid > 0)
			{
				r = await this.DataAccessRepository.UpdateAsync(item,
					i => i.AddOnId == AddOnid
				);
			}

			return Convert.ToInt32(r);
		}
	}
}
