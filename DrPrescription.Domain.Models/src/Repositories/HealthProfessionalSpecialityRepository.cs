/*
 * Reads and writes HealthProfessionalSpeciality rows in the SQLite file under the configured root
 * path, through the base class's DataAccessRepository. The public IEntity overloads only forward
 * to the base class, and the protected typed overrides do the insert, update and delete. Update
 * and delete first copy the item's id into a public field, and their filter lambdas read that
 * field. Every list query orders by HealthProfessionalSpecialityId, and FindBy filters that full
 * list in memory. The language queries store the language id in a field the same way before
 * building their join.
 */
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
	/// Adds the language-filtered queries of IHealthProfessionalSpecialityRepository to the usual
	/// RepositoryBase storage.
	/// </summary>
	internal class HealthProfessionalSpecialityRepository : RepositoryBase<HealthProfessionalSpeciality>, IHealthProfessionalSpecialityRepository
	{
		/// <summary>
		/// Id of the last item updated or deleted; the filter lambdas read it from this field.
		/// </summary>
		public int HealthProfessionalSpecialityid;
		/// <summary>
		/// Language id read by the Where lambda of FindAllByLang and FindAllByLangAsync; each of
		/// them sets it before building its query.
		/// </summary>
		private int m_langid;

		public HealthProfessionalSpecialityRepository()
			: this(Owner: null)
		{
		}

		/// <summary>
		/// A null owner is allowed and is what the parameterless constructor passes. The connection
		/// string points at AppConstants.NewDbName under the configured root path.
		/// </summary>
		public HealthProfessionalSpecialityRepository(IUnitOfWork Owner)
			: base(Owner,
                     "Data Source=" + Path.Combine(ConfigurationManager.TheRootPath, AppConstants.NewDbName) + ";",
                     "Microsoft.Data.SQLite")
		{
		}

		public override int PersistNewItem(IEntity item)
		{
			return base.PersistNewItem(item);
		}

		protected override int PersistNewItem(HealthProfessionalSpeciality item)
		{
			// Whatever boxed number Insert returns is converted to int by Convert.ToInt32.
			return Convert.ToInt32(this.DataAccessRepository.Insert(item));
		}

		protected async override Task<int> PersistNewItemAsync(HealthProfessionalSpeciality item)
		{
			return Convert.ToInt32(await this.DataAccessRepository.InsertAsync(item));
		}

		public override int PersistUpdatedItem(IEntity item)
		{
			return base.PersistUpdatedItem(item);
		}

		/// <summary>
		/// An item without a positive HealthProfessionalSpecialityId has no stored row: nothing is sent and 0 is returned.
		/// </summary>
		protected override int PersistUpdatedItem(HealthProfessionalSpeciality item)
		{
			// The filter lambda below reads the field rather than the item, so the id must be
			// stored here before the call.
			HealthProfessionalSpecialityid = item.HealthProfessionalSpecialityId;

			int r = 0;
			// For example, a new item whose id is still 0 returns 0 without calling Update.
			if (HealthProfessionalSpecialityid > 0)
			{
				r = this.DataAccessRepository.Update(item,
					i => i.HealthProfessionalSpecialityId == HealthProfessionalSpecialityid
				);
			}

			return r;
		}

		public override int PersistDeletedItem(IEntity item)
		{
			return base.PersistDeletedItem(item);
		}

		protected override int PersistDeletedItem(HealthProfessionalSpeciality item)
		{
			HealthProfessionalSpecialityid = item.HealthProfessionalSpecialityId;

			int r = 0;
			if (HealthProfessionalSpecialityid > 0)
			{
				r = this.DataAccessRepository.Delete<HealthProfessionalSpeciality>(
					i => i.HealthProfessionalSpecialityId == HealthProfessionalSpecialityid
				);
			}

			return r;
		}

		public override IList<HealthProfessionalSpeciality> FindAll()
		{
			DbCommand c = this.DataAccessRepository.Query<HealthProfessionalSpeciality>()
				.OrderBy(o => o.HealthProfessionalSpecialityId)
				.BuildSqlQuery();

			List<HealthProfessionalSpeciality> res = new List<HealthProfessionalSpeciality>();
			// Query's result is cast back to List, so it must come back as that type.
			return res = (List<HealthProfessionalSpeciality>)this.DataAccessRepository.Query(c.CommandText, res);
		}

		public async override Task<IList<HealthProfessionalSpeciality>> FindAllAsync()
		{
			DbCommand c = this.DataAccessRepository.Query<HealthProfessionalSpeciality>()
				.OrderBy(o => o.HealthProfessionalSpecialityId)
				.BuildSqlQuery();

			List<HealthProfessionalSpeciality> res = new List<HealthProfessionalSpeciality>();
			// ToList copies the awaited result into a new list before it is returned.
			return (await this.DataAccessRepository.QueryAsync(c.CommandText, res)).ToList();
		}

		/// <summary>
		/// Loads every row and filters in memory; the key must be a boxed int. Returns null when
		/// no row has that id.
		/// </summary>
		public override HealthProfessionalSpeciality FindBy(object key)
		{
			// The key is unboxed once per row compared, so an empty table returns null even for a
			// key that is not an int.
			return FindAll()
				.Where(w => w.HealthProfessionalSpecialityId == (int)key)
				.FirstOrDefault();
		}

		public async override Task<HealthProfessionalSpeciality> FindByAsync(object key)
		{
			return (await FindAllAsync())
				.Where(w => w.HealthProfessionalSpecialityId == (int)key)
				.FirstOrDefault();
		}

		protected override async Task<int> PersistUpdatedItemAsync(HealthProfessionalSpeciality item)
		{
			HealthProfessionalSpecialityid = item.HealthProfessionalSpecialityId;

			// Held as object so the boxed value from UpdateAsync and the default 0 both go through
			// Convert.ToInt32.
			object r = 0;
			if (HealthProfessionalSpecialityid > 0)
			{
				r = await this.DataAccessRepository.UpdateAsync(item,
					i => i.HealthProfessionalSpecialityId == HealthProfessionalSpecialityid
				);
			}

			return Convert.ToInt32(r);
		}

		public IList<HealthProfessionalSpeciality> FindAllByLang(int langid)
		{
			m_langid = langid;

			// The Where on LanguageId keeps only specialities that have a translation in that
			// language, as the interface describes. For example, with translations in languages 1
			// and 2 and langid 2, only the language-2 row is kept for each speciality.
			DbCommand c = this.DataAccessRepository.Query<HealthProfessionalSpeciality>()
				.Join<HealthProfessionalSpeciality, HealthProfessionalSpecialityTranslation>(
					JoinType: SpeedyData.AutoQueries.Mappings.Mappers.JoinType.LeftJoin,
					j1 => j1.HealthProfessionalSpecialityTranslation,
					(j1, o) => j1.HealthProfessionalSpecialityId == o.HealthProfessionalSpecialityId)
					.Where<HealthProfessionalSpecialityTranslation>(oi => oi.LanguageId == m_langid)
				.OrderBy(o => o.HealthProfessionalSpecialityId)
				.BuildSqlQuery();

			List<HealthProfessionalSpeciality> res = new List<HealthProfessionalSpeciality>();
			// QueryToEntitiesRelationship fills each speciality's
			// HealthProfessionalSpecialityTranslation from the joined columns.
			return res = (List<HealthProfessionalSpeciality>)this.DataAccessRepository.QueryToEntitiesRelationship<HealthProfessionalSpeciality>(c.CommandText, res);
		}

		public async Task<IList<HealthProfessionalSpeciality>> FindAllByLangAsync(int langid)
		{
			// Set before the query is built, because the lambda below reads m_langid.
			m_langid = langid;

			DbCommand c = this.DataAccessRepository.Query<HealthProfessionalSpeciality>()
				.Join<HealthProfessionalSpeciality, HealthProfessionalSpecialityTranslation>(
					JoinType: SpeedyData.AutoQueries.Mappings.Mappers.JoinType.LeftJoin,
					j1 => j1.HealthProfessionalSpecialityTranslation,
					(j1, o) => j1.HealthProfessionalSpecialityId == o.HealthProfessionalSpecialityId)
					.Where<HealthProfessionalSpecialityTranslation>(oi => oi.LanguageId == m_langid)
				.OrderBy(o => o.HealthProfessionalSpecialityId)
				.BuildSqlQuery();

			IList<HealthProfessionalSpeciality> res = new List<HealthProfessionalSpeciality>();
			// The awaited collection is copied into a new list by ToList.
			return (await this.DataAccessRepository.QueryToEntitiesRelationshipAsync<HealthProfessionalSpeciality>(c.CommandText, res)).ToList();
		}
	}
}
