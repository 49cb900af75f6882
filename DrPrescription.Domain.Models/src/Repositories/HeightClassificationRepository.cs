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
	/// Repository for height readings.
	/// </summary>
	internal class HeightClassificationRepository : RepositoryBase<HeightClassification>, IHeightClassificationRepository
	{
		/// <summary>
		/// Id of the last item updated or deleted; the filter lambdas read it from this field.
		/// </summary>
		public int HeightClassificationid;

		public HeightClassificationRepository()
			: this(Owner: null)
		{
		}

		/// <summary>
		/// A null owner is allowed and is what the parameterless constructor passes. The connection
		/// string points at AppConstants.NewDbName under the configured root path.
		/// </summary>
		public HeightClassificationRepository(IUnitOfWork Owner)
			: base(Owner,
                     "Data Source=" + Path.Combine(ConfigurationManager.TheRootPath, AppConstants.NewDbName) + ";",
                     "Microsoft.Data.SQLite")
		{
		}

		public override int PersistNewItem(IEntity item)
		{
			return base.PersistNewItem(item);
		}

		protected override int PersistNewItem(HeightClassification item)
		{
			return Convert.ToInt32(this.DataAccessRepository.Insert(item));
		}

		protected async override Task<int> PersistNewItemAsync(HeightClassification item)
		{
			return Convert.ToInt32(await this.DataAccessRepository.InsertAsync(item));
		}

		public override int PersistUpdatedItem(IEntity item)
		{
			return base.PersistUpdatedItem(item);
		}

		/// <summary>
		/// An item without a positive HeightClassificationId has no stored row: nothing is sent and 0 is returned.
		/// </summary>
		protected override int PersistUpdatedItem(HeightClassification item)
		{
			HeightClassificationid = item.HeightClassificationId;

			int r = 0;
			if (HeightClassificationid > 0)
			{
				r = this.DataAccessRepository.Update(item,
					i => i.HeightClassificationId == HeightClassificationid
				);
			}

			return r;
		}

		public override int PersistDeletedItem(IEntity item)
		{
			return base.PersistDeletedItem(item);
		}

		protected override int PersistDeletedItem(HeightClassification item)
		{
			HeightClassificationid = item.HeightClassificationId;

			int r = 0;
			if (HeightClassificationid > 0)
			{
				r = this.DataAccessRepository.Delete<HeightClassification>(
					i => i.HeightClassificationId == HeightClassificationid
				);
			}

			return r;
		}

		public override IList<HeightClassification> FindAll()
		{
			DbCommand c = this.DataAccessRepository.Query<HeightClassification>()
				.OrderBy(o => o.HeightClassificationId)
				.BuildSqlQuery();

			List<HeightClassification> res = new List<HeightClassification>();
			return res = (List<HeightClassification>)this.DataAccessRepository.Query(c.CommandText, res);
		}

		public async override Task<IList<HeightClassification>> FindAllAsync()
		{
			DbCommand c = this.DataAccessRepository.Query<HeightClassification>()
				.OrderBy(o => o.HeightClassificationId)
				.BuildSqlQuery();

			List<HeightClassification> res = new List<HeightClassification>();
			return (await this.DataAccessRepository.QueryAsync(c.CommandText, res)).ToList();
		}

		/// <summary>
		/// Loads every row and filters in memory; the key must be a boxed int. Returns null when
		/// no row has that id.
		/// </summary>
		public override HeightClassification FindBy(object key)
		{
			return FindAll()
				.Where(w => w.HeightClassificationId == (int)key)
				.FirstOrDefault();
		}

		public async override Task<HeightClassification> FindByAsync(object key)
		{
			return (await FindAllAsync())
				.Where(w => w.HeightClassificationId == (int)key)
				.FirstOrDefault();
		}

		protected override async Task<int> PersistUpdatedItemAsync(HeightClassification item)
		{
			HeightClassificationid = item.HeightClassificationId;

			object r = 0;
			if (HeightClassificationid > 0)
			{
				r = await this.DataAccessRepository.UpdateAsync(item,
					i => i.HeightClassificationId == HeightClassificationid
				);
			}

			return Convert.ToInt32(r);
		}
	}
}
