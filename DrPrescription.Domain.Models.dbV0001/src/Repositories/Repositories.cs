/*
 * Five SQLite-backed repositories, one per entity type, each extending RepositoryBase<T> and
 * pointing at the same database file, AppConstants.DbName under the configured root path. Public
 * IEntity persist overrides pass straight to the base class. The protected typed overloads make
 * the DataAccessRepository calls: insert as given, and update or delete by the entity's integer
 * id, skipping ids of zero or less. Reads build an id-ordered SELECT with the query builder and
 * run its command text, and key lookups filter that full result in memory. The speciality
 * repository also has a language-filtered read that left-joins translation rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using SpeedyData.DataAccess;
using System.IO;
using SpeedyMVP.Infrastructure.Models;
using System.Data.Common;
using System.Linq.Expressions;
using SpeedyData.AutoQueries;
using System.Threading.Tasks; 

namespace DrPrescription.Domain.Models.dbV0001.Repositories
{

#region ClinicRepository

	/// <summary>
	/// Persists Clinic rows keyed by ClinicId; the other repositories in this file repeat its
	/// members with their own entity type and key property.
	/// </summary>
	internal class ClinicRepository : RepositoryBase<Clinic>, IClinicRepositorydbV0001 
	{
		/// <summary>
		/// Holds the id of the item last passed to an update or delete; the filter lambdas read
		/// this field rather than a local, so it is assigned before each data-access call.
		/// </summary>
		public int Clinicid;

		/// <summary>
		/// Chains to the Owner constructor with null, giving a repository with no owning unit of
		/// work.
		/// </summary>
		public ClinicRepository()
			: this(Owner: null)
		{
		}

		/// <summary>
		/// The connection string is built as "Data Source=" plus root path and file name plus ";",
		/// e.g. root /data and name app.db give "Data Source=/data/app.db;", and the provider name
		/// selects the Microsoft.Data.SQLite client.
		/// </summary>
		public ClinicRepository(IUnitOfWork Owner)
			: base(Owner, 
                     "Data Source=" +  Path.Combine(PCLAppConfig.ConfigurationManager.TheRootPath , AppConstants.DbName) + ";",
                     "Microsoft.Data.SQLite")
		{
		}

		/// <summary>
		/// Overrides only to pass straight through to RepositoryBase; the typed overloads below are
		/// the ones that reach DataAccessRepository.
		/// </summary>
		public override int PersistNewItem(IEntity item)
		{
			return base.PersistNewItem(item);
		}

		protected override int PersistNewItem(Clinic item)
		{
			// Insert's result is converted to int; a null result becomes 0, and a value
			// Convert.ToInt32 cannot handle throws.
			return Convert.ToInt32(this.DataAccessRepository.Insert(item));
		}

		protected async override Task<int> PersistNewItemAsync(Clinic item)
		{
			return Convert.ToInt32(await this.DataAccessRepository.InsertAsync(item));
		}

		public override int PersistUpdatedItem(IEntity item)
		{
			return base.PersistUpdatedItem(item);
		}

		protected override int PersistUpdatedItem(Clinic item)
		{
			// Copied into the field first because the Update predicate reads Clinicid, not
			// item.ClinicId.
			Clinicid = item.ClinicId;

			int r = 0;
			// Ids of zero or less, such as an unsaved item still at 0, skip the database call and
			// the method returns 0.
			if (Clinicid > 0)
			{
				r = this.DataAccessRepository.Update(item,
					i => i.ClinicId == Clinicid 
				);
			}

			return r;
		}

		public override int PersistDeletedItem(IEntity item)
		{
			return base.PersistDeletedItem(item);
		}

		protected override int PersistDeletedItem(Clinic item)
		{
			Clinicid = item.ClinicId;

			int r = 0;
			// Same guard as updates: an item with ClinicId 0 yields 0 and Delete is never called;
			// otherwise Delete gets a predicate on the stored id.
			if (Clinicid > 0)
			{
				r = this.DataAccessRepository.Delete(
					i => i.ClinicId == Clinicid 
				);
			}

			return r;
		}

		public override IList<Clinic> FindAll()
		{
			// The builder renders a SELECT over Clinic ordered by ClinicId; only the generated
			// CommandText is handed on to Query.
			DbCommand c = this.DataAccessRepository.Query<Clinic>()
				.OrderBy(o => o.ClinicId)
				.BuildSqlQuery();
			
			List<Clinic> res = new List<Clinic>();
			// The empty list is passed to Query and the returned collection is cast to
			// List<Clinic>, a cast that succeeds only if Query hands back a List<Clinic> at
			// runtime.
			return res = (List<Clinic>)this.DataAccessRepository.Query(c.CommandText, res);
		}

		public async override Task<IList<Clinic>> FindAllAsync()
		{
			DbCommand c = this.DataAccessRepository.Query<Clinic>()
				.OrderBy(o => o.ClinicId)
				.BuildSqlQuery();
			
			List<Clinic> res = new List<Clinic>();
			// ToList builds a new list from the awaited result, so this path needs no cast.
			return (await this.DataAccessRepository.QueryAsync(c.CommandText, res)).ToList();
		}

		/// <summary>
		/// Loads every clinic, then returns the first with a matching ClinicId, or null if none
		/// match. The (int)key unboxing runs per row, so a key that is not a boxed int, such as a
		/// long 3, throws once any row exists.
		/// </summary>
		public override Clinic FindBy (object key)
		{
			return FindAll()
				.Where (w => w.ClinicId == (int)key)
				.FirstOrDefault ();
		}

		public async override Task<Clinic> FindByAsync (object key)
		{
			return (await FindAllAsync())
				.Where (w => w.ClinicId == (int)key)
				.FirstOrDefault ();
		}

		/// <summary>
		/// Mirrors PersistUpdatedItem; r is typed object so both the skipped case's boxed 0 and
		/// UpdateAsync's result go through Convert.ToInt32.
		/// </summary>
		protected override async Task<int> PersistUpdatedItemAsync (Clinic item)
		{
			Clinicid = item.ClinicId;

			object r = 0;
			if (Clinicid > 0)
			{
				r = await this.DataAccessRepository.UpdateAsync(item,
					i => i.ClinicId == Clinicid 
				);
			}

			return Convert.ToInt32(r);
		}
	}

	#endregion


	#region FieldRepository

	/// <summary>
	/// Same members as ClinicRepository for Field, keyed by FieldId; this class is public where
	/// ClinicRepository is internal.
	/// </summary>
	public class FieldRepository : RepositoryBase<Field>, IFieldRepositorydbV0001 
	{
		/// <summary>
		/// Set from item.FieldId before each update or delete so the filter lambdas compare against
		/// the current item's id.
		/// </summary>
		public int Fieldid;
		private int m_FieldId;

		public FieldRepository()
			: this(Owner: null)
		{
		}

		/// <summary>
		/// Uses the same SQLite file and provider as the other repositories here.
		/// </summary>
		public FieldRepository(IUnitOfWork Owner)
			: base(Owner, 
                     "Data Source=" +  Path.Combine(PCLAppConfig.ConfigurationManager.TheRootPath , AppConstants.DbName) + ";",
                     "Microsoft.Data.SQLite")
		{
		}

		public override int PersistNewItem(IEntity item)
		{
			return base.PersistNewItem(item);
		}

		protected override int PersistNewItem(Field item)
		{
			return Convert.ToInt32(this.DataAccessRepository.Insert(item));
		}

		protected async override Task<int> PersistNewItemAsync(Field item)
		{
			return Convert.ToInt32(await this.DataAccessRepository.InsertAsync(item));
		}

		public override int PersistUpdatedItem(IEntity item)
		{
			return base.PersistUpdatedItem(item);
		}

		protected override int PersistUpdatedItem(Field item)
		{
			Fieldid = item.FieldId;

			int r = 0;
			// A Field whose FieldId is 0 returns 0 without calling Update.
			if (Fieldid > 0)
			{
				r = this.DataAccessRepository.Update(item,
					i => i.FieldId == Fieldid 
				);
			}

			return r;
		}

		public override int PersistDeletedItem(IEntity item)
		{
			return base.PersistDeletedItem(item);
		}

		protected override int PersistDeletedItem(Field item)
		{
			Fieldid = item.FieldId;

			int r = 0;
			// Only a positive FieldId reaches Delete, whose predicate reads the Fieldid just
			// assigned.
			if (Fieldid > 0)
			{
				r = this.DataAccessRepository.Delete(
					i => i.FieldId == Fieldid 
				);
			}

			return r;
		}

		public override IList<Field> FindAll()
		{
			DbCommand c = this.DataAccessRepository.Query<Field>()
				.OrderBy(o => o.FieldId)
				.BuildSqlQuery();
			
			List<Field> res = new List<Field>();
			// The cast to List<Field> holds only if Query returns that concrete type.
			return res = (List<Field>)this.DataAccessRepository.Query(c.CommandText, res);
		}

		public async override Task<IList<Field>> FindAllAsync()
		{
			DbCommand c = this.DataAccessRepository.Query<Field>()
				.OrderBy(o => o.FieldId)
				.BuildSqlQuery();
			
			List<Field> res = new List<Field>();
			return (await this.DataAccessRepository.QueryAsync(c.CommandText, res)).ToList();
		}

		public override Field FindBy (object key)
		{
			// With key 5 this returns the Field whose FieldId is 5, or null; the whole table is
			// read first.
			return FindAll()
				.Where (w => w.FieldId == (int)key)
				.FirstOrDefault ();
		}

		public async override Task<Field> FindByAsync (object key)
		{
			return (await FindAllAsync())
				.Where (w => w.FieldId == (int)key)
				.FirstOrDefault ();
		}

		protected override async Task<int> PersistUpdatedItemAsync (Field item)
		{
			Fieldid = item.FieldId;

			object r = 0;
			// Zero or negative ids leave r at boxed 0, which converts to 0.
			if (Fieldid > 0)
			{
				r = await this.DataAccessRepository.UpdateAsync(item,
					i => i.FieldId == Fieldid 
				);
			}

			return Convert.ToInt32(r);
		}
	}

	#endregion


	#region FieldResultRepository

	/// <summary>
	/// FieldResult counterpart of the repositories above, keyed by FieldResultId.
	/// </summary>
	public class FieldResultRepository : RepositoryBase<FieldResult>, IFieldResultRepositorydbV0001 
	{
		/// <summary>
		/// Assigned from the item before each update or delete; the predicates read this field.
		/// </summary>
		public int FieldResultid;
		private int m_FieldResultId;

		public FieldResultRepository()
			: this(Owner: null)
		{
		}

		public FieldResultRepository(IUnitOfWork Owner)
			: base(Owner, 
                     "Data Source=" +  Path.Combine(PCLAppConfig.ConfigurationManager.TheRootPath , AppConstants.DbName) + ";",
                     "Microsoft.Data.SQLite")
		{
		}

		public override int PersistNewItem(IEntity item)
		{
			return base.PersistNewItem(item);
		}

		protected override int PersistNewItem(FieldResult item)
		{
			return Convert.ToInt32(this.DataAccessRepository.Insert(item));
		}

		protected async override Task<int> PersistNewItemAsync(FieldResult item)
		{
			return Convert.ToInt32(await this.DataAccessRepository.InsertAsync(item));
		}

		public override int PersistUpdatedItem(IEntity item)
		{
			return base.PersistUpdatedItem(item);
		}

		protected override int PersistUpdatedItem(FieldResult item)
		{
			FieldResultid = item.FieldResultId;

			int r = 0;
			// Guards against unsaved FieldResults: an id of 0 returns 0 and nothing is updated.
			if (FieldResultid > 0)
			{
				r = this.DataAccessRepository.Update(item,
					i => i.FieldResultId == FieldResultid 
				);
			}

			return r;
		}

		public override int PersistDeletedItem(IEntity item)
		{
			return base.PersistDeletedItem(item);
		}

		protected override int PersistDeletedItem(FieldResult item)
		{
			FieldResultid = item.FieldResultId;

			int r = 0;
			if (FieldResultid > 0)
			{
				// Delete receives a predicate on FieldResultid, so the field must already hold
				// this item's id.
				r = this.DataAccessRepository.Delete(
					i => i.FieldResultId == FieldResultid 
				);
			}

			return r;
		}

		public override IList<FieldResult> FindAll()
		{
			DbCommand c = this.DataAccessRepository.Query<FieldResult>()
				.OrderBy(o => o.FieldResultId)
				.BuildSqlQuery();
			
			List<FieldResult> res = new List<FieldResult>();
			// Rows arrive ordered by FieldResultId, as set by the builder's OrderBy.
			return res = (List<FieldResult>)this.DataAccessRepository.Query(c.CommandText, res);
		}

		public async override Task<IList<FieldResult>> FindAllAsync()
		{
			DbCommand c = this.DataAccessRepository.Query<FieldResult>()
				.OrderBy(o => o.FieldResultId)
				.BuildSqlQuery();
			
			List<FieldResult> res = new List<FieldResult>();
			return (await this.DataAccessRepository.QueryAsync(c.CommandText, res)).ToList();
		}

		public override FieldResult FindBy (object key)
		{
			return FindAll()
				.Where (w => w.FieldResultId == (int)key)
				.FirstOrDefault ();
		}

		public async override Task<FieldResult> FindByAsync (object key)
		{
			// Awaits the full list, then filters in memory; a non-int key throws
			// InvalidCastException once any row exists.
			return (await FindAllAsync())
				.Where (w => w.FieldResultId == (int)key)
				.FirstOrDefault ();
		}

		protected override async Task<int> PersistUpdatedItemAsync (FieldResult item)
		{
			// Stored first because the UpdateAsync predicate captures the field, not the item.
			FieldResultid = item.FieldResultId;

			object r = 0;
			if (FieldResultid > 0)
			{
				r = await this.DataAccessRepository.UpdateAsync(item,
					i => i.FieldResultId == FieldResultid 
				);
			}

			return Convert.ToInt32(r);
		}
	}

	#endregion


	#region HealthProfessionalRepository

	/// <summary>
	/// HealthProfessional repository keyed by HealthProfessionalId, internal like ClinicRepository.
	/// </summary>
	internal class HealthProfessionalRepository : RepositoryBase<HealthProfessional>, IHealthProfessionalRepositorydbV0001 
	{
		/// <summary>
		/// Last id used by an update or delete, read by the filter lambdas at call time.
		/// </summary>
		public int HealthProfessionalid;

		public HealthProfessionalRepository()
			: this(Owner: null)
		{
		}

		public HealthProfessionalRepository(IUnitOfWork Owner)
			: base(Owner, 
                     "Data Source=" +  Path.Combine(PCLAppConfig.ConfigurationManager.TheRootPath , AppConstants.DbName) + ";",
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

		protected override int PersistUpdatedItem(HealthProfessional item)
		{
			HealthProfessionalid = item.HealthProfessionalId;

			int r = 0;
			// Ids of zero or less return 0 and leave the table untouched.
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
			// Same positive-id guard as updates before Delete runs.
			if (HealthProfessionalid > 0)
			{
				r = this.DataAccessRepository.Delete(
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
			// Cast back to List<HealthProfessional>; another returned collection type would make
			// this throw.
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

		public override HealthProfessional FindBy (object key)
		{
			return FindAll()
				.Where (w => w.HealthProfessionalId == (int)key)
				.FirstOrDefault ();
		}

		public async override Task<HealthProfessional> FindByAsync (object key)
		{
			// Returns the first professional whose id equals the unboxed key, or null.
			return (await FindAllAsync())
				.Where (w => w.HealthProfessionalId == (int)key)
				.FirstOrDefault ();
		}

		protected override async Task<int> PersistUpdatedItemAsync (HealthProfessional item)
		{
			// Set before the await so the UpdateAsync predicate sees this item's id.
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

	#endregion


	#region HealthProfessionalSpecialityRepository

	/// <summary>
	/// Speciality repository with the usual members plus reads filtered by translation language.
	/// </summary>
	internal class HealthProfessionalSpecialityRepository : RepositoryBase<HealthProfessionalSpeciality>, IHealthProfessionalSpecialityRepositorydbV0001 
	{
		public int HealthProfessionalSpecialityid;
		/// <summary>
		/// Language id read by the translation filter lambda; FindAllByLang and FindAllByLangAsync
		/// assign it before building their queries.
		/// </summary>
		private int m_langid;

		public HealthProfessionalSpecialityRepository()
			: this(Owner: null)
		{
		}

		public HealthProfessionalSpecialityRepository(IUnitOfWork Owner)
			: base(Owner, 
                     "Data Source=" +  Path.Combine(PCLAppConfig.ConfigurationManager.TheRootPath , AppConstants.DbName) + ";",
                     "Microsoft.Data.SQLite")
		{
		}

		public override int PersistNewItem(IEntity item)
		{
			return base.PersistNewItem(item);
		}

		protected override int PersistNewItem(HealthProfessionalSpeciality item)
		{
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

		protected override int PersistUpdatedItem(HealthProfessionalSpeciality item)
		{
			HealthProfessionalSpecialityid = item.HealthProfessionalSpecialityId;

			int r = 0;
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
			// Positive ids go on to Delete; an id of 0 returns 0.
			HealthProfessionalSpecialityid = item.HealthProfessionalSpecialityId;

			int r = 0;
			if (HealthProfessionalSpecialityid > 0)
			{
				r = this.DataAccessRepository.Delete(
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
			// Plain id-ordered read of specialities with no translation join.
			return res = (List<HealthProfessionalSpeciality>)this.DataAccessRepository.Query(c.CommandText, res);
		}

		public async override Task<IList<HealthProfessionalSpeciality>> FindAllAsync()
		{
			DbCommand c = this.DataAccessRepository.Query<HealthProfessionalSpeciality>()
				.OrderBy(o => o.HealthProfessionalSpecialityId)
				.BuildSqlQuery();
			
			List<HealthProfessionalSpeciality> res = new List<HealthProfessionalSpeciality>();
			return (await this.DataAccessRepository.QueryAsync(c.CommandText, res)).ToList();
		}

		public override HealthProfessionalSpeciality FindBy (object key)
		{
			return FindAll()
				.Where (w => w.HealthProfessionalSpecialityId == (int)key)
				.FirstOrDefault ();
		}

		public async override Task<HealthProfessionalSpeciality> FindByAsync (object key)
		{
			// Key lookup over the full list, as in the other repositories.
			return (await FindAllAsync())
				.Where (w => w.HealthProfessionalSpecialityId == (int)key)
				.FirstOrDefault ();
		}

		/// <summary>
		/// Returns specialities joined with translation rows for the given language id, ordered by
		/// speciality id.
		/// </summary>
		public IList<HealthProfessionalSpeciality> FindAllByLang (int langid)  
		{
			m_langid = langid;

			// Left-joins each speciality to its HealthProfessionalSpecialityTranslation rows on
			// HealthProfessionalSpecialityId, then applies a Where on the translation's
			// LanguageId, which reads m_langid as assigned above.
			DbCommand c = this.DataAccessRepository.Query<HealthProfessionalSpeciality>()
				.Join<HealthProfessionalSpeciality, HealthProfessionalSpecialityTranslation>(
					JoinType: SpeedyData.AutoQueries.Mappings.Mappers.JoinType.LeftJoin,
					j1 => j1.HealthProfessionalSpecialityTranslation,
					(j1, o) => j1.HealthProfessionalSpecialityId == o.HealthProfessionalSpecialityId)
                    .Where<HealthProfessionalSpecialityTranslation>(oi => oi.LanguageId == m_langid)
				.OrderBy(o => o.HealthProfessionalSpecialityId)
				.BuildSqlQuery();
			
			List<HealthProfessionalSpeciality> res = new List<HealthProfessionalSpeciality>();
			// QueryToEntitiesRelationship is used instead of Query, so the joined rows go through
			// that relationship mapping call; the result is cast to
			// List<HealthProfessionalSpeciality>, which holds only if that type comes back.
			return res = (List<HealthProfessionalSpeciality>)this.DataAccessRepository.QueryToEntitiesRelationship<HealthProfessionalSpeciality>(c.CommandText, res);
		}

		/// <summary>
		/// Async form of FindAllByLang with the same join, filter and ordering.
		/// </summary>
		public async Task<IList<HealthProfessionalSpeciality>> FindAllByLangAsync(int langid)  
		{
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
			// ToList builds a new list from the awaited result, so no cast is needed here.
			return (await this.DataAccessRepository.QueryToEntitiesRelationshipAsync<HealthProfessionalSpeciality>(c.CommandText, res)).ToList();
		}

		protected override async Task<int> PersistUpdatedItemAsync (HealthProfessionalSpeciality item)
		{
			HealthProfessionalSpecialityid = item.HealthProfessionalSpecialityId;

			object r = 0;
			if (HealthProfessionalSpecialityid > 0)
			{
				r = await this.DataAccessRepository.UpdateAsync(item,
					i => i.HealthProfessionalSpecialityId == HealthProfessionalSpecialityid 
				);
			}

			// A skipped update returns 0; otherwise UpdateAsync's result is converted to int.
			return Convert.ToInt32(r);
		}
	}

	#endregion
}
