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
	/// Repository for medicine types. Besides the usual keyed operations it lists the types joined
	/// to their translations for one language.
	/// </summary>
	internal class MedicineTypeRepository : RepositoryBase<MedicineType>, IMedicineTypeRepository
	{
		/// <summary>
		/// Id of the last item updated or deleted; the filter lambdas read it from this field.
		/// </summary>
		public int MedicineTypeid;
		private int m_langid;

		public MedicineTypeRepository()
			: this(Owner: null)
		{
		}

		/// <summary>
		/// A null owner is allowed and is what the parameterless constructor passes. The connection
		/// string points at AppConstants.NewDbName under the configured root path.
		/// </summary>
		public MedicineTypeRepository(IUnitOfWork Owner)
			: base(Owner,
                     "Data Source=" + Path.Combine(ConfigurationManager.TheRootPath, AppConstants.NewDbName) + ";",
                     "Microsoft.Data.SQLite")
		{
		}

		public override int PersistNewItem(IEntity item)
		{
			return base.PersistNewItem(item);
		}

		protected override int PersistNewItem(MedicineType item)
		{
			return Convert.ToInt32(this.DataAccessRepository.Insert(item));
		}

		protected async override Task<int> PersistNewItemAsync(MedicineType item)
		{
			return Convert.ToInt32(await this.DataAccessRepository.InsertAsync(item));
		}

		public override int PersistUpdatedItem(IEntity item)
		{
			return base.PersistUpdatedItem(item);
		}

		/// <summary>
		/// An item without a positive MedicineTypeId has no stored row: nothing is sent and 0 is returned.
		/// </summary>
		protected override int PersistUpdatedItem(MedicineType item)
		{
			MedicineTypeid = item.MedicineTypeId;

			int r = 0;
			if (MedicineTypeid > 0)
			{
				r = this.DataAccessRepository.Update(item,
					i => i.MedicineTypeId == MedicineTypeid
				);
			}

			return r;
		}

		public override int PersistDeletedItem(IEntity item)
		{
			return base.PersistDeletedItem(item);
		}

		protected override int PersistDeletedItem(MedicineType item)
		{
			MedicineTypeid = item.MedicineTypeId;

			int r = 0;
			if (MedicineTypeid > 0)
			{
				r = this.DataAccessRepository.Delete<MedicineType>(
					i => i.MedicineTypeId == MedicineTypeid
				);
			}

			return r;
		}

		public override IList<MedicineType> FindAll()
		{
			DbCommand c = this.DataAccessRepository.Query<MedicineType>()
				.OrderBy(o => o.MedicineTypeId)
				.BuildSqlQuery();

			List<MedicineType> res = new List<MedicineType>();
			return res = (List<MedicineType>)this.DataAccessRepository.Query(c.CommandText, res);
		}

		public async override Task<IList<MedicineType>> FindAllAsync()
		{
			DbCommand c = this.DataAccessRepository.Query<MedicineType>()
				.OrderBy(o => o.MedicineTypeId)
				.BuildSqlQuery();

			List<MedicineType> res = new List<MedicineType>();
			return (await this.DataAccessRepository.QueryAsync(c.CommandText, res)).ToList();
		}

		/// <summary>
		/// Loads every row and filters in memory; the key must be a boxed int. Returns null when
		/// no row has that id.
		/// </summary>
		public override MedicineType FindBy(object key)
		{
			return FindAll()
				.Where(w => w.MedicineTypeId == (int)key)
				.FirstOrDefault();
		}

		public async override Task<MedicineType> FindByAsync(object key)
		{
			return (await FindAllAsync())
				.Where(w => w.MedicineTypeId == (int)key)
				.FirstOrDefault();
		}

		protected override async Task<int> PersistUpdatedItemAsync(MedicineType item)
		{
			MedicineTypeid = item.MedicineTypeId;

			object r = 0;
			if (MedicineTypeid > 0)
			{
				r = await this.DataAccessRepository.UpdateAsync(item,
					i => i.MedicineTypeId == MedicineTypeid
				);
			}

			return Convert.ToInt32(r);
		}

		/// <summary>
		/// Returns the types that have a translation in the given language, ordered by id, each
		/// with its translation filled in.
		/// </summary>
		public IList<MedicineType> FindAllByLang(int langid)
		{
			m_langid = langid;
			var cmd = DataAccessRepository.Query<MedicineType>()
				.Join<MedicineType, MedicineTypeTranslation>(JoinType.Inner, i => i.MedicineTypeTranslation, (i, u) => i.MedicineTypeId == u.MedicineTypeId)
				.Where<MedicineTypeTranslation>(oi => oi.LanguageId == m_langid)
				.OrderBy(o => o.MedicineTypeId)
				.BuildSqlQuery();

			List<MedicineType> rList = new List<MedicineType>();
			return rList = (List<MedicineType>)DataAccessRepository.QueryToEntitiesRelationship<MedicineType>(cmd.CommandText, rList);
		}

		public async Task<IList<MedicineType>> FindAllByLangAsync(int langid)
		{
			m_langid = langid;
			var cmd = DataAccessRepository.Query<MedicineType>()
				.Join<MedicineType, MedicineTypeTranslation>(JoinType.Inner, i => i.MedicineTypeTranslation, (i, u) => i.MedicineTypeId == u.MedicineTypeId)
				.Where<MedicineTypeTranslation>(oi => oi.LanguageId == m_langid)
				.OrderBy(o => o.MedicineTypeId)
				.BuildSqlQuery();

			IList<MedicineType> rList = new List<MedicineType>();
			return (await DataAccessRepository.QueryToEntitiesRelationshipAsync<MedicineType>(cmd.CommandText, rList)).ToList();
		}
	}
}
