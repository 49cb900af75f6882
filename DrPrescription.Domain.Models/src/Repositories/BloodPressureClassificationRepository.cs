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
	/// Repository for blood pressure readings.
	/// </summary>
	internal class BloodPressureClassificationRepository : RepositoryBase<BloodPressureClassification>, IBloodPressureClassificationRepository
	{
		/// <summary>
		/// Id of the last item updated or deleted; the filter lambdas read it from this field.
		/// </summary>
		public int BloodPressureClassificationid;

		public BloodPressureClassificationRepository()
			: this(Owner: null)
		{
		}

		/// <summary>
		/// A null owner is allowed and is what the parameterless constructor passes. The connection
		/// string points at AppConstants.NewDbName under the configured root path.
		/// </summary>
		public BloodPressureClassificationRepository(IUnitOfWork Owner)
			: base(Owner,
                     "Data Source=" + Path.Combine(ConfigurationManager.TheRootPath, AppConstants.NewDbName) + ";",
                     "Microsoft.Data.SQLite")
		{
		}

		public override int PersistNewItem(IEntity item)
		{
			return base.PersistNewItem(item);
		}

		protected override int PersistNewItem(BloodPressureClassification item)
		{
			return Convert.ToInt32(this.DataAccessRepository.Insert(item));
		}

		protected async override Task<int> PersistNewItemAsync(BloodPressureClassification item)
		{
			return Convert.ToInt32(await this.DataAccessRepository.InsertAsync(item));
		}

		public override int PersistUpdatedItem(IEntity item)
		{
			return base.PersistUpdatedItem(item);
		}

		/// <summary>
		/// An item without a positive BloodPressureClassificationId has no stored row: nothing is sent and 0 is returned.
		/// </summary>
		protected override int PersistUpdatedItem(BloodPressureClassification item)
		{
			BloodPressureClassificationid = item.BloodPressureClassificationId;

			int r = 0;
			if (BloodPressureClassificationid > 0)
			{
				r = this.DataAccessRepository.Update(item,
					i => i.BloodPressureClassificationId == BloodPressureClassificationid
				);
			}

			return r;
		}

		public override int PersistDeletedItem(IEntity item)
		{
			return base.PersistDeletedItem(item);
		}

		protected override int PersistDeletedItem(BloodPressureClassification item)
		{
			BloodPressureClassificationid = item.BloodPressureClassificationId;

			int r = 0;
			if (BloodPressureClassificationid > 0)
			{
				r = this.DataAccessRepository.Delete<BloodPressureClassification>(
					i => i.BloodPressureClassificationId == BloodPressureClassificationid
				);
			}

			return r;
		}

		public override IList<BloodPressureClassification> FindAll()
		{
			DbCommand c = this.DataAccessRepository.Query<BloodPressureClassification>()
				.OrderBy(o => o.BloodPressureClassificationId)
				.BuildSqlQuery();

			List<BloodPressureClassification> res = new List<BloodPressureClassification>();
			return res = (List<BloodPressureClassification>)this.DataAccessRepository.Query(c.CommandText, res);
		}

		public async override Task<IList<BloodPressureClassification>> FindAllAsync()
		{
			DbCommand c = this.DataAccessRepository.Query<BloodPressureClassification>()
				.OrderBy(o => o.BloodPressureClassificationId)
				.BuildSqlQuery();

			List<BloodPressureClassification> res = new List<BloodPressureClassification>();
			return (await this.DataAccessRepository.QueryAsync(c.CommandText, res)).ToList();
		}

		/// <summary>
		/// Loads every row and filters in memory; the key must be a boxed int. Returns null when
		/// no row has that id.
		/// </summary>
		public override BloodPressureClassification FindBy(object key)
		{
			return FindAll()
				.Where(w => w.BloodPressureClassificationId == (int)key)
				.FirstOrDefault();
		}

		public async override Task<BloodPressureClassification> FindByAsync(object key)
		{
			return (await FindAllAsync())
				.Where(w => w.BloodPressureClassificationId == (int)key)
				.FirstOrDefault();
		}

		protected override async Task<int> PersistUpdatedItemAsync(BloodPressureClassification item)
		{
			BloodPressureClassificationid = item.BloodPressureClassificationId;

			object r = 0;
			if (BloodPressureClassificationid > 0)
			{
				r = await this.DataAccessRepository.UpdateAsync(item,
					i => i.BloodPressureClassificationId == BloodPressureClassificationid
				);
			}

			return Convert.ToInt32(r);
		}
	}
}
