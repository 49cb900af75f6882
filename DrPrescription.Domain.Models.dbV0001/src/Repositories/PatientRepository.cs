/*
 * Inserts, updates, deletes and reads Patient rows of the version 1 SQLite database through the
 * DataAccessRepository of RepositoryBase. The public IEntity overloads pass straight to the base
 * class, and the typed overrides do the database work. Update and delete first copy the item's key
 * into the shared Patientid field, and their filter lambdas read that field. Lookups by key read
 * the whole table in PatientId order and then filter it in memory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Data.Common;
using System.Threading.Tasks;
using SpeedyMVP.Infrastructure.Models;

namespace DrPrescription.Domain.Models.dbV0001.Repositories
{
	/// <summary>
	/// Repository for patients in the version 1 database, keyed on PatientId, following the same
	/// insert, update, delete and lookup rules as the others.
	/// </summary>
	public class PatientRepository : RepositoryBase<Patient>, IPatientRepositorydbV0001 
	{
		/// <summary>
		/// Holds the PatientId of the last item passed to an update or delete. The filter lambdas
		/// read this field when they run, not a copy taken when they were built.
		/// </summary>
		public int Patientid;

		/// <summary>
		/// Chains to the owner constructor with a null owner.
		/// </summary>
		public PatientRepository()
			: this(Owner: null)
		{
		}

		/// <summary>
		/// Connection string is "Data Source=" plus the root path combined with
		/// AppConstants.DbName, plus ";", and the provider name is given separately.
		/// </summary>
		public PatientRepository(IUnitOfWork Owner)
			: base(Owner, 
                     "Data Source=" +  Path.Combine(PCLAppConfig.ConfigurationManager.TheRootPath , AppConstants.DbName) + ";",
                     "Microsoft.Data.SQLite")
		{
		}

		public override int PersistNewItem(IEntity item)
		{
			return base.PersistNewItem(item);
		}

		protected override int PersistNewItem(Patient item)
		{
			// Convert.ToInt32 turns whatever Insert returns into the int result.
			return Convert.ToInt32(this.DataAccessRepository.Insert(item));
		}

		protected async override Task<int> PersistNewItemAsync(Patient item)
		{
			return Convert.ToInt32(await this.DataAccessRepository.InsertAsync(item));
		}

		public override int PersistUpdatedItem(IEntity item)
		{
			return base.PersistUpdatedItem(item);
		}

		/// <summary>
		/// A non-positive PatientId sends nothing and returns 0.
		/// </summary>
		protected override int PersistUpdatedItem(Patient item)
		{
			Patientid = item.PatientId;

			int r = 0;
			if (Patientid > 0)
			{
				r = this.DataAccessRepository.Update(item,
					i => i.PatientId == Patientid 
				);
			}

			return r;
		}

		public override int PersistDeletedItem(IEntity item)
		{
			return base.PersistDeletedItem(item);
		}

		protected override int PersistDeletedItem(Patient item)
		{
			Patientid = item.PatientId;

			int r = 0;
			if (Patientid > 0)
			{
				r = this.DataAccessRepository.Delete(
					i => i.PatientId == Patientid 
				);
			}

			return r;
		}

		public override IList<Patient> FindAll()
		{
			// The query builder is used only to get SQL text, ordered by ascending PatientId.
			DbCommand c = this.DataAccessRepository.Query<Patient>()
				.OrderBy(o => o.PatientId)
				.BuildSqlQuery();
			
			List<Patient> res = new List<Patient>();
			// The empty list is passed to Query and the result is cast back to List<Patient>, so
			// Query must return that concrete type or the cast throws.
			return res = (List<Patient>)this.DataAccessRepository.Query(c.CommandText, res);
		}

		public async override Task<IList<Patient>> FindAllAsync()
		{
			DbCommand c = this.DataAccessRepository.Query<Patient>()
				.OrderBy(o => o.PatientId)
				.BuildSqlQuery();
			
			List<Patient> res = new List<Patient>();
			// Unlike the sync path, the async result is copied with ToList instead of cast.
			return (await this.DataAccessRepository.QueryAsync(c.CommandText, res)).ToList();
		}

		/// <summary>
		/// Reads all rows and filters in memory; the key must be a boxed int, and null is returned
		/// when nothing matches.
		/// </summary>
		public override Patient FindBy (object key)
		{
			return FindAll()
				.Where (w => w.PatientId == (int)key)
				.FirstOrDefault ();
		}

		public async override Task<Patient> FindByAsync (object key)
		{
			return (await FindAllAsync())
				.Where (w => w.PatientId == (int)key)
				.FirstOrDefault ();
		}

		protected override async Task<int> PersistUpdatedItemAsync (Patient item)
		{
			Patientid = item.PatientId;

			// r is an object so that both the default 0 and the awaited UpdateAsync result go
			// through one Convert.ToInt32. A non-positive id returns 0.
			object r = 0;
			if (Patientid > 0)
			{
				r = await this.DataAccessRepository.UpdateAsync(item,
					i => i.PatientId == Patientid 
				);
			}

			return Convert.ToInt32(r);
		}
	}
}
