/*
 * Saves and reads Prescription rows in the SQLite database through the base class's
 * DataAccessRepository. The class is internal, so code outside this assembly can't name it
 * directly. Update and delete first copy PrescriptionId into the shared Prescriptionid field, and
 * their filter expressions read it from there. Lookups by key load every row ordered by
 * PrescriptionId and then match in memory.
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
	/// Repository for prescriptions in the version 1 database, keyed on PrescriptionId, following the same
	/// insert, update, delete and lookup rules as the others.
	/// </summary>
	internal class PrescriptionRepository : RepositoryBase<Prescription>, IPrescriptionRepositorydbV0001 
	{
		/// <summary>
		/// Update, async update and delete all write this field, so it holds the id of whichever
		/// item one of them handled most recently.
		/// </summary>
		public int Prescriptionid;

		/// <summary>
		/// Chains to the main constructor with a null owner, so no IUnitOfWork is supplied.
		/// </summary>
		public PrescriptionRepository()
			: this(Owner: null)
		{
		}

		/// <summary>
		/// The data source is Path.Combine of the configured root path and the database name,
		/// ending with a semicolon. The provider name selects Microsoft.Data.SQLite.
		/// </summary>
		public PrescriptionRepository(IUnitOfWork Owner)
			: base(Owner, 
                     "Data Source=" +  Path.Combine(PCLAppConfig.ConfigurationManager.TheRootPath , AppConstants.DbName) + ";",
                     "Microsoft.Data.SQLite")
		{
		}

		public override int PersistNewItem(IEntity item)
		{
			return base.PersistNewItem(item);
		}

		protected override int PersistNewItem(Prescription item)
		{
			// Convert.ToInt32 turns the insert result into an int, and a null result comes back as
			// 0.
			return Convert.ToInt32(this.DataAccessRepository.Insert(item));
		}

		protected async override Task<int> PersistNewItemAsync(Prescription item)
		{
			return Convert.ToInt32(await this.DataAccessRepository.InsertAsync(item));
		}

		public override int PersistUpdatedItem(IEntity item)
		{
			return base.PersistUpdatedItem(item);
		}

		/// <summary>
		/// A non-positive PrescriptionId sends nothing and returns 0.
		/// </summary>
		protected override int PersistUpdatedItem(Prescription item)
		{
			// This is assigned before the filter is built because the predicate compares rows
			// against the field, not against item.
			Prescriptionid = item.PrescriptionId;

			int r = 0;
			if (Prescriptionid > 0)
			{
				r = this.DataAccessRepository.Update(item,
					i => i.PrescriptionId == Prescriptionid 
				);
			}

			return r;
		}

		public override int PersistDeletedItem(IEntity item)
		{
			return base.PersistDeletedItem(item);
		}

		protected override int PersistDeletedItem(Prescription item)
		{
			Prescriptionid = item.PrescriptionId;

			int r = 0;
			if (Prescriptionid > 0)
			{
				// Delete gets only the predicate and never the item, so PrescriptionId alone
				// decides which rows are removed.
				r = this.DataAccessRepository.Delete(
					i => i.PrescriptionId == Prescriptionid 
				);
			}

			return r;
		}

		public override IList<Prescription> FindAll()
		{
			DbCommand c = this.DataAccessRepository.Query<Prescription>()
				.OrderBy(o => o.PrescriptionId)
				.BuildSqlQuery();
			
			List<Prescription> res = new List<Prescription>();
			// Only CommandText from the built command is passed on. The cast needs Query to return
			// a concrete List<Prescription>.
			return res = (List<Prescription>)this.DataAccessRepository.Query(c.CommandText, res);
		}

		public async override Task<IList<Prescription>> FindAllAsync()
		{
			DbCommand c = this.DataAccessRepository.Query<Prescription>()
				.OrderBy(o => o.PrescriptionId)
				.BuildSqlQuery();
			
			List<Prescription> res = new List<Prescription>();
			return (await this.DataAccessRepository.QueryAsync(c.CommandText, res)).ToList();
		}

		/// <summary>
		/// Reads all rows and filters in memory; the key must be a boxed int, and null is returned
		/// when nothing matches.
		/// </summary>
		public override Prescription FindBy (object key)
		{
			// On an empty table the predicate never runs, so a null or non-int key returns null
			// instead of throwing. Once any row exists, the unboxing throws for such a key.
			return FindAll()
				.Where (w => w.PrescriptionId == (int)key)
				.FirstOrDefault ();
		}

		public async override Task<Prescription> FindByAsync (object key)
		{
			return (await FindAllAsync())
				.Where (w => w.PrescriptionId == (int)key)
				.FirstOrDefault ();
		}

		protected override async Task<int> PersistUpdatedItemAsync (Prescription item)
		{
			Prescriptionid = item.PrescriptionId;

			object r = 0;
			if (Prescriptionid > 0)
			{
				// The awaited result is stored as an object, and Convert.ToInt32 below turns it
				// into the returned count.
				r = await this.DataAccessRepository.UpdateAsync(item,
					i => i.PrescriptionId == Prescriptionid 
				);
			}

			return Convert.ToInt32(r);
		}
	}
}
