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
	/// Repository for sugar level readings.
	/// </summary>
	internal class SugarLevelClassificationRepository : RepositoryBase<SugarLevelClassification>, ISugarLevelClassificationRepository
	{
		/// <summary>
		/// Id of the last item updated or deleted; the filter lambdas read it from this field.
		/// </summary>
		public int SugarLevelClassificationid;

		public SugarLevelClassificationRepository()
			: this(Owner: null)
		{
		}

		/// <summary>
		/// A null owner is allowed and is what the parameterless constructor passes. The connection
		/// string points at AppConstants.NewDbName under the configured root path.
		/// </summary>
		public SugarLevelClassificationRepository(IUnitOfWork Owner)
			: base(Owner,
                     "Data Source=" + Path.Combine(ConfigurationManager.TheRootPath, AppConstants.NewDbName) + ";",
                     "Microsoft.Data.SQLite")
		{
		}

		public override int PersistNewItem(IEntity item)
		{
			return base.PersistNewItem(item);
		}

		protected override int PersistNewItem(SugarLevelClassification item)
		{
			return Convert.ToInt32(this.DataAccessRepository.Insert(item));
		}

		protected async override Task<int> PersistNewItemAsync(SugarLevelClassification item)
		{
			return Convert.ToInt32(await this.DataAccessRepository.InsertAsync(item));
		}

		public override int PersistUpdatedItem(IEntity item)
		{
			return base.PersistUpdatedItem(item);
		}

		/// <summary>
		/// An item without a positive SugarLevelClassificationId has no stored row: nothing is sent and 0 is returned.
		/// </summary>
		protected override int PersistUpdatedItem(SugarLevelClassification item)
		{
			SugarLevelClassificationid = item.SugarLevelClassificationId;

			int r = 0;
			if (SugarLevelClassificationid > 0)
			{
				r = this.DataAccessRepository.Update(item,
					i => i.SugarLevelClassificationId == SugarLevelClassificationid
				);
			}

			return r;
		}

		public override int PersistDeletedItem(IEntity item)
		{
			return base.PersistDeletedItem(item);
		}

		protected override int PersistDeletedItem(SugarLevelClassification item)
		{
			SugarLevelClassificationid = item.SugarLevelClassificationId;

			int r = 0;
			if (SugarLevelClassificationid > 0)
			{
				r = this.DataAccessRepository.Delete<SugarLevelClassification>(
					i => i.SugarLevelClassificationId == SugarLevelClassificationid
				);
			}

			return r;
		}

		public override IList<SugarLevelClassification> FindAll()
		{
			DbCommand c = this.DataAccessRepository.Query<SugarLevelClassification>()
				.OrderBy(o => o.SugarLevelClassificationId)
				.BuildSqlQuery();

			List<SugarLevelClassification> res = new List<SugarLevelClassification>();
			return res = (List<SugarLevelClassification>)this.DataAccessRepository.Query(c.CommandText, res);
		}

		public async override Task<IList<SugarLevelClassification>> FindAllAsync()
		{
			DbCommand c = this.DataAccessRepository.Query<SugarLevelClassification>()
				.OrderBy(o => o.SugarLevelClassificationId)
				.BuildSqlQuery();

			List<SugarLevelClassification> res = new List<SugarLevelClassification>();
			return (await this.DataAccessRepository.QueryAsync(c.CommandText, res)).ToList();
		}

		/// <summary>
		/// Loads every row and filters in memory; the key must be a boxed int. Returns null when
		/// no row has that id.
		/// </summary>
		public override SugarLevelClassification FindBy(object key)
		{
			return FindAll()
				.Where(w => w.SugarLevelClassificationId == (int)key)
				.FirstOrDefault();
		}

		public async override Task<SugarLevelClassification> FindByAsync(object key)
		{
			return (await FindAllAsync())
				.Where(w => w.SugarLevelClassificationId == (int)key)
				.FirstOrDefault();
		}

		protected override async Task<int> PersistUpdatedItemAsync(SugarLevelClassification item)
		{
			SugarLevelClassificationid = item.SugarLevelClassificationId;

			object r = 0;
			if (SugarLevelClassificationid > 0)
			{
				r = await this.DataAccessRepository.UpdateAsync(item,
					i => i.SugarLevelClassificationId == SugarLevelClassificationid
				);
			}

			return Convert.ToInt32(r);
		}
	}
}
