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
	/// Repository for health professionals.
	/// </summary>
	internal class HealthProfessionalRepository : RepositoryBase<HealthProfessional>, IHealthProfessionalRepository
	{
		/// <summary>
		/// Id of the last item updated or deleted; the filter lambdas read it from this field.
		/// </summary>
		public int HealthProfessionalid;

		public HealthProfessionalRepository()
			: this(Owner: null)
		{
		}

		/// <summary>
		/// A null owner is allowed and is what the parameterless constructor passes. The connection
		/// string points at AppConstants.NewDbName under the configured root path.
		/// </summary>
		public HealthProfessionalRepository(IUnitOfWork Owner)
			: base(Owner,
                     "Data Source=" + Path.Combine(ConfigurationManager.TheRootPath, AppConstants.NewDbName) + ";",
                     "Microsoft.Data.SQLite")
		{
		}

		public override int PersistNewItem(IEntity item)
		{
			return base.PersistNewItem(item);
		}

		protected override int PersistNewItem(HealthProfessional item)
		{
			return Convert.ToInt32(this.DataAccessRepository.Insert(item));
		}

		protected async override Task<int> PersistNewItemAsync(HealthProfessional item)
		{
			return Convert.ToInt32(await this.DataAccessRepository.InsertAsync(item));
		}

		public override int PersistUpdatedItem(IEntity item)
		{
			return base.PersistUpdatedItem(item);
		}

		/// <summary>
		/// An item without a positive HealthProfessionalId has no stored row: nothing is sent and 0 is returned.
		/// </summary>
		protected override int PersistUpdatedItem(HealthProfessional item)
		{
			HealthProfessionalid = item.HealthProfessionalId;

			int r = 0;
			if (HealthProfessionalid > 0)
			{
				r = this.DataAccessRepository.Update(item,
					i => i.HealthProfessionalId == HealthProfessionalid
				);
			}

			return r;
		}

		public override int PersistDeletedItem(IEntity item)
		{
			return base.PersistDeletedItem(item);
		}

		protected override int PersistDeletedItem(HealthProfessional item)
		{
			HealthProfessionalid = item.HealthProfessionalId;

			int r = 0;
			if (HealthProfessionalid > 0)
			{
				r = this.DataAccessRepository.Delete<HealthProfessional>(
					i => i.HealthProfessionalId == HealthProfessionalid
				);
			}

			return r;
		}

		public override IList<HealthProfessional> FindAll()
		{
			DbCommand c = this.DataAccessRepository.Query<HealthProfessional>()
				.OrderBy(o => o.HealthProfessionalId)
				.BuildSqlQuery();

			List<HealthProfessional> res = new List<HealthProfessional>();
			return res = (List<HealthProfessional>)this.DataAccessRepository.Query(c.CommandText, res);
		}

		public async override Task<IList<HealthProfessional>> FindAllAsync()
		{
			DbCommand c = this.DataAccessRepository.Query<HealthProfessional>()
				.OrderBy(o => o.HealthProfessionalId)
				.BuildSqlQuery();

			List<HealthProfessional> res = new List<HealthProfessional>();
			return (await this.DataAccessRepository.QueryAsync(c.CommandText, res)).ToList();
		}

		/// <summary>
		/// Loads every row and filters in memory; the key must be a boxed int. Returns null when
		/// no row has that id.
		/// </summary>
		public override HealthProfessional FindBy(object key)
		{
			return FindAll()
				.Where(w => w.HealthProfessionalId == (int)key)
				.FirstOrDefault();
		}

		public async override Task<HealthProfessional> FindByAsync(object key)
		{
			return (await FindAllAsync())
				.Where(w => w.HealthProfessionalId == (int)key)
				.FirstOrDefault();
		}

		protected override async Task<int> PersistUpdatedItemAsync(HealthProfessional item)
		{
			HealthProfessionalid = item.HealthProfessionalId;

			object r = 0;
			if (HealthProfessionalid > 0)
			{
				r = await this.DataAccessRepository.UpdateAsync(item,
					i => i.HealthProfessionalId == HealthProfessionalid
				);
			}

			return Convert.ToInt32(r);
		}
	}
}
