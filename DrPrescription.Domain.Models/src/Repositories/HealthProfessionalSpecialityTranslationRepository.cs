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
	/// Repository for the names of the specialities per language.
	/// </summary>
	internal class HealthProfessionalSpecialityTranslationRepository : RepositoryBase<HealthProfessionalSpecialityTranslation>, IHealthProfessionalSpecialityTrRepository
	{
		/// <summary>
		/// Id of the last item updated or deleted; the filter lambdas read it from this field.
		/// </summary>
		public int HealthProfessionalSpecialityTranslationid;

		public HealthProfessionalSpecialityTranslationRepository()
			: this(Owner: null)
		{
		}

		/// <summary>
		/// A null owner is allowed and is what the parameterless constructor passes. The connection
		/// string points at AppConstants.NewDbName under the configured root path.
		/// </summary>
		public HealthProfessionalSpecialityTranslationRepository(IUnitOfWork Owner)
			: base(Owner,
                     "Data Source=" + Path.Combine(ConfigurationManager.TheRootPath, AppConstants.NewDbName) + ";",
                     "Microsoft.Data.SQLite")
		{
		}

		public override int PersistNewItem(IEntity item)
		{
			return base.PersistNewItem(item);
		}

		protected override int PersistNewItem(HealthProfessionalSpecialityTranslation item)
		{
			return Convert.ToInt32(this.DataAccessRepository.Insert(item));
		}

		protected async override Task<int> PersistNewItemAsync(HealthProfessionalSpecialityTranslation item)
		{
			return Convert.ToInt32(await this.DataAccessRepository.InsertAsync(item));
		}

		public override int PersistUpdatedItem(IEntity item)
		{
			return base.PersistUpdatedItem(item);
		}

		/// <summary>
		/// An item without a positive HealthProfessionalSpecialityTrId has no stored row: nothing is sent and 0 is returned.
		/// </summary>
		protected override int PersistUpdatedItem(HealthProfessionalSpecialityTranslation item)
		{
			HealthProfessionalSpecialityTranslationid = item.HealthProfessionalSpecialityTrId;

			int r = 0;
			if (HealthProfessionalSpecialityTranslationid > 0)
			{
				r = this.DataAccessRepository.Update(item,
					i => i.HealthProfessionalSpecialityTrId == HealthProfessionalSpecialityTranslationid
				);
			}

			return r;
		}

		public override int PersistDeletedItem(IEntity item)
		{
			return base.PersistDeletedItem(item);
		}

		protected override int PersistDeletedItem(HealthProfessionalSpecialityTranslation item)
		{
			HealthProfessionalSpecialityTranslationid = item.HealthProfessionalSpecialityTrId;

			int r = 0;
			if (HealthProfessionalSpecialityTranslationid > 0)
			{
				r = this.DataAccessRepository.Delete<HealthProfessionalSpecialityTranslation>(
					i => i.HealthProfessionalSpecialityTrId == HealthProfessionalSpecialityTranslationid
				);
			}

			return r;
		}

		public override IList<HealthProfessionalSpecialityTranslation> FindAll()
		{
			DbCommand c = this.DataAccessRepository.Query<HealthProfessionalSpecialityTranslation>()
				.OrderBy(o => o.HealthProfessionalSpecialityTrId)
				.BuildSqlQuery();

			List<HealthProfessionalSpecialityTranslation> res = new List<HealthProfessionalSpecialityTranslation>();
			return res = (List<HealthProfessionalSpecialityTranslation>)this.DataAccessRepository.Query(c.CommandText, res);
		}

		public async override Task<IList<HealthProfessionalSpecialityTranslation>> FindAllAsync()
		{
			DbCommand c = this.DataAccessRepository.Query<HealthProfessionalSpecialityTranslation>()
				.OrderBy(o => o.HealthProfessionalSpecialityTrId)
				.BuildSqlQuery();

			List<HealthProfessionalSpecialityTranslation> res = new List<HealthProfessionalSpecialityTranslation>();
			return (await this.DataAccessRepository.QueryAsync(c.CommandText, res)).ToList();
		}

		/// <summary>
		/// Loads every row and filters in memory; the key must be a boxed int. Returns null when
		/// no row has that id.
		/// </summary>
		public override HealthProfessionalSpecialityTranslation FindBy(object key)
		{
			return FindAll()
				.Where(w => w.HealthProfessionalSpecialityTrId == (int)key)
				.FirstOrDefault();
		}

		public async override Task<HealthProfessionalSpecialityTranslation> FindByAsync(object key)
		{
			return (await FindAllAsync())
				.Where(w => w.HealthProfessionalSpecialityTrId == (int)key)
				.FirstOrDefault();
		}

		protected override async Task<int> PersistUpdatedItemAsync(HealthProfessionalSpecialityTranslation item)
		{
			HealthProfessionalSpecialityTranslationid = item.HealthProfessionalSpecialityTrId;

			object r = 0;
			if (HealthProfessionalSpecialityTranslationid > 0)
			{
				r = await this.DataAccessRepository.UpdateAsync(item,
					i => i.HealthProfessionalSpecialityTrId == HealthProfessionalSpecialityTranslationid
				);
			}

			return Convert.ToInt32(r);
		}
	}
}
