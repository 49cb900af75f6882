/*
 * Reads and writes AddOn rows in the version 1 SQLite database through the DataAccessRepository
 * inherited from RepositoryBase. Inserts return Insert's result as an int. Updates and deletes
 * first copy the item's key into the public AddOnid field, which their filter lambdas then read.
 * Lookups build an ordered SELECT and load every row.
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
	/// Repository for add-ons in the version 1 database, keyed on AddOnId, following the same
	/// insert, update, delete and lookup rules as the others.
	/// </summary>
	internal class AddOnRepository : RepositoryBase<AddOn>, IAddOnRepositorydbV0001 
	{
		/// <summary>
		/// Last key copied in by an update or delete; the filter lambdas read this field, so every
		/// call on one instance shares it.
		/// </summary>
		public int AddOnid;

		public AddOnRepository()
			: this(Owner: null)
		{
		}

		/// <summary>
		/// Connection string from the configured root path and database file name; for a root of
		/// /data it becomes Data Source=/data/MyHealth0001.db;.
		/// </summary>
		public AddOnRepository(IUnitOfWork Owner)
			: base(Owner, 
                     "Data Source=" +  Path.Combine(PCLAppConfig.ConfigurationManager.TheRootPath , AppConstants.DbName) + ";",
                     "Microsoft.Data.SQLite")
		{
		}

		public override int PersistNewItem(IEntity item)
		{
			return base.PersistNewItem(item);
		}

		protected override int PersistNewItem(AddOn item)
		{
			// Convert.ToInt32 turns the object Insert returns into an int; a null result becomes
			// 0.
			return Convert.ToInt32(this.DataAccessRepository.Insert(item));
		}

		protected async override Task<int> PersistNewItemAsync(AddOn item)
		{
			return Convert.ToInt32(await this.DataAccessRepository.InsertAsync(item));
		}

		public override int PersistUpdatedItem(IEntity item)
		{
			return base.PersistUpdatedItem(item);
		}

		/// <summary>
		/// A non-positive AddOnId sends nothing and returns 0.
		/// </summary>
		protected override int PersistUpdatedItem(AddOn item)
		{
			AddOnid = item.AddOnId;

			int r = 0;
			if (AddOnid > 0)
			{
				r = this.DataAccessRepository.Update(item,
					i => i.AddOnId == AddOnid 
				);
			}

			return r;
		}

		public override int PersistDeletedItem(IEntity item)
		{
			return base.PersistDeletedItem(item);
		}

		protected override int PersistDeletedItem(AddOn item)
		{
			AddOnid = item.AddOnId;

			int r = 0;
			// Delete runs only for a key above 0; otherwise r stays 0 and no command is sent.
			if (AddOnid > 0)
			{
				r = this.DataAccessRepository.Delete(
					i => i.AddOnId == AddOnid 
				);
			}

			return r;
		}

		public override IList<AddOn> FindAll()
		{
			// Only the SQL text of the built command is used, ordered by AddOnId.
			DbCommand c = this.DataAccessRepository.Query<AddOn>()
				.OrderBy(o => o.AddOnId)
				.BuildSqlQuery();
			
			List<AddOn> res = new List<AddOn>();
			// The cast needs Query to return a List<AddOn>.
			return res = (List<AddOn>)this.DataAccessRepository.Query(c.CommandText, res);
		}

		public async override Task<IList<AddOn>> FindAllAsync()
		{
			DbCommand c = this.DataAccessRepository.Query<AddOn>()
				.OrderBy(o => o.AddOnId)
				.BuildSqlQuery();
			
			List<AddOn> res = new List<AddOn>();
			// ToList copies the awaited result, so no cast is needed here.
			return (await this.DataAccessRepository.QueryAsync(c.CommandText, res)).ToList();
		}

		/// <summary>
		/// Reads all rows and filters in memory; the key must be a boxed int, and null is returned
		/// when nothing matches.
		/// </summary>
		public override AddOn FindBy (object key)
		{
			// FindBy(5) scans every row for AddOnId 5; a key boxed as another type, such as 5L,
			// throws InvalidCastException at the unbox.
			return FindAll()
				.Where (w => w.AddOnId == (int)key)
				.FirstOrDefault ();
		}

		public async override Task<AddOn> FindByAsync (object key)
		{
			return (await FindAllAsync())
				.Where (w => w.AddOnId == (int)key)
				.FirstOrDefault ();
		}

		protected override async Task<int> PersistUpdatedItemAsync (AddOn item)
		{
			AddOnid = item.AddOnId;

			object r = 0;
			// r stays 0 for a key of 0 or below, so no update is sent and 0 comes back.
			if (AddOnid > 0)
			{
				r = await this.DataAccessRepository.UpdateAsync(item,
					i => i.AddOnId == AddOnid 
				);
			}

			return Convert.ToInt32(r);
		}
	}
}
