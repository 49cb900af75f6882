using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Data.Common;
using System.Threading.Tasks;
using SpeedyData.AutoQueries.Mappings.Mappers;
using SpeedyMVP.Infrastructure.Models;
using PCLAppConfig;

namespace DrPrescription.Domain.Models.Repositories
{
	/// <summary>
	/// Repository for weight readings, including the join through HeightAndWeight.
	/// </summary>
	internal class WeightClassificationRepository : RepositoryBase<WeightClassification>, IWeightClassificationRepository
	{
		/// <summary>
		/// Id of the last item updated or deleted; the filter lambdas read it from this field.
		/// </summary>
		public int WeightClassificationid;

		public WeightClassificationRepository()
			: this(Owner: null)
		{
		}

		/// <summary>
		/// A null owner is allowed and is what the parameterless constructor passes. The connection
		/// string points at AppConstants.NewDbName under the configured root path.
		/// </summary>
		public WeightClassificationRepository(IUnitOfWork Owner)
			: base(Owner,
                     "Data Source=" + Path.Combine(ConfigurationManager.TheRootPath, AppConstants.NewDbName) + ";",
                     "Microsoft.Data.SQLite")
		{
		}

		public override int PersistNewItem(IEntity item)
		{
			return base.PersistNewItem(item);
		}

		protected override int PersistNewItem(WeightClassification item)
		{
			return Convert.ToInt32(this.DataAccessRepository.Insert(item));
		}

		protected async override Task<int> PersistNewItemAsync(WeightClassification item)
		{
			return Convert.ToInt32(await this.DataAccessRepository.InsertAsync(item));
		}

		public override int PersistUpdatedItem(IEntity item)
		{
			return base.PersistUpdatedItem(item);
		}

		/// <summary>
		/// An item without a positive WeightClassificationId has no stored row: nothing is sent and 0 is returned.
		/// </summary>
		protected override int PersistUpdatedItem(WeightClassification item)
		{
			WeightClassificationid = item.WeightClassificationId;

			int r = 0;
			if (WeightClassificationid > 0)
			{
				r = this.DataAccessRepository.Update(item,
					i => i.WeightClassificationId == WeightClassificationid
				);
			}

			return r;
		}

		public override int PersistDeletedItem(IEntity item)
		{
			return base.PersistDeletedItem(item);
		}

		protected override int PersistDeletedItem(WeightClassification item)
		{
			WeightClassificationid = item.WeightClassificationId;

			int r = 0;
			if (WeightClassificationid > 0)
			{
				r = this.DataAccessRepository.Delete<WeightClassification>(
					i => i.WeightClassificationId == WeightClassificationid
				);
			}

			return r;
		}

		public override IList<WeightClassification> FindAll()
		{
			DbCommand c = this.DataAccessRepository.Query<WeightClassification>()
				.OrderBy(o => o.WeightClassificationId)
				.BuildSqlQuery();

			List<WeightClassification> res = new List<WeightClassification>();
			return res = (List<WeightClassification>)this.DataAccessRepository.Query(c.CommandText, res);
		}

		public async override Task<IList<WeightClassification>> FindAllAsync()
		{
			DbCommand c = this.DataAccessRepository.Query<WeightClassification>()
				.OrderBy(o => o.WeightClassificationId)
				.BuildSqlQuery();

			List<WeightClassification> res = new List<WeightClassification>();
			return (await this.DataAccessRepository.QueryAsync(c.CommandText, res)).ToList();
		}

		/// <summary>
		/// Loads every row and filters in memory; the key must be a boxed int. Returns null when
		/// no row has that id.
		/// </summary>
		public override WeightClassification FindBy(object key)
		{
			return FindAll()
				.Where(w => w.WeightClassificationId == (int)key)
				.FirstOrDefault();
		}

		public async override Task<WeightClassification> FindByAsync(object key)
		{
			return (await FindAllAsync())
				.Where(w => w.WeightClassificationId == (int)key)
				.FirstOrDefault();
		}

		protected override async Task<int> PersistUpdatedItemAsync(WeightClassification item)
		{
			WeightClassificationid = item.WeightClassificationId;

			object r = 0;
			if (WeightClassificationid > 0)
			{
				r = await this.DataAccessRepository.UpdateAsync(item,
					i => i.WeightClassificationId == WeightClassificationid
				);
			}

			return Convert.ToInt32(r);
		}

		/// <summary>
		/// Inner join, so only weight readings paired with a height reading through HeightAndWeight
		/// are returned.
		/// </summary>
		public IList<WeightClassification> GetAllWeightAndHeightClassifications()
		{
			var cmd = DataAccessRepository.Query<WeightClassification>()
				.Join<WeightClassification, HeightAndWeight>(JoinType.Inner, i => i.TheHeightAndWeight, (i, u) => i.WeightClassificationId == u.WeightClassificationId)
				.BuildSqlQuery();
			List<WeightClassification> rows = new List<WeightClassification>();
			rows = (List<WeightClassification>)DataAccessRepository.QueryToEntitiesRelationship<WeightClassification>(cmd.CommandText, rows);
			return rows;
		}
	}
}
