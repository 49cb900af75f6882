/*
 * Saves and reads Photo rows in a SQLite database through the base class's DataAccessRepository.
 * Update and delete copy the item's PhotoId into the shared Photoid field and filter on it. Key
 * lookups read every row ordered by PhotoId and pick the match in memory.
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
	/// Repository for photos in the version 1 database, keyed on PhotoId, following the same
	/// insert, update, delete and lookup rules as the others.
	/// </summary>
	public class PhotoRepository : RepositoryBase<Photo>, IPhotoRepositorydbV0001 
	{
		/// <summary>
		/// Update and delete write this field before they filter, so it holds the id of the last
		/// item either one handled.
		/// </summary>
		public int Photoid;

		public PhotoRepository()
			: this(Owner: null)
		{
		}

		/// <summary>
		/// The connection string puts the root path and database name together with Path.Combine.
		/// For example, a root of /data and a name of app.db give "Data Source=/data/app.db;". The
		/// third argument selects the Microsoft.Data.SQLite provider.
		/// </summary>
		public PhotoRepository(IUnitOfWork Owner)
			: base(Owner, 
                     "Data Source=" +  Path.Combine(PCLAppConfig.ConfigurationManager.TheRootPath , AppConstants.DbName) + ";",
                     "Microsoft.Data.SQLite")
		{
		}

		public override int PersistNewItem(IEntity item)
		{
			return base.PersistNewItem(item);
		}

		protected override int PersistNewItem(Photo item)
		{
			// Convert.ToInt32 turns the provider's insert result into an int, and a null result
			// becomes 0.
			return Convert.ToInt32(this.DataAccessRepository.Insert(item));
		}

		protected async override Task<int> PersistNewItemAsync(Photo item)
		{
			return Convert.ToInt32(await this.DataAccessRepository.InsertAsync(item));
		}

		public override int PersistUpdatedItem(IEntity item)
		{
			return base.PersistUpdatedItem(item);
		}

		/// <summary>
		/// A non-positive PhotoId sends nothing and returns 0.
		/// </summary>
		protected override int PersistUpdatedItem(Photo item)
		{
			// This is set before the filter is built because the expression compares each row
			// against this field, not against item.
			Photoid = item.PhotoId;

			int r = 0;
			if (Photoid > 0)
			{
				r = this.DataAccessRepository.Update(item,
					i => i.PhotoId == Photoid 
				);
			}

			return r;
		}

		public override int PersistDeletedItem(IEntity item)
		{
			return base.PersistDeletedItem(item);
		}

		protected override int PersistDeletedItem(Photo item)
		{
			Photoid = item.PhotoId;

			int r = 0;
			if (Photoid > 0)
			{
				r = this.DataAccessRepository.Delete(
					i => i.PhotoId == Photoid 
				);
			}

			return r;
		}

		public override IList<Photo> FindAll()
		{
			DbCommand c = this.DataAccessRepository.Query<Photo>()
				.OrderBy(o => o.PhotoId)
				.BuildSqlQuery();
			
			List<Photo> res = new List<Photo>();
			// Only the SQL text of the built command is used. The cast needs Query to return a
			// concrete List<Photo>.
			return res = (List<Photo>)this.DataAccessRepository.Query(c.CommandText, res);
		}

		public async override Task<IList<Photo>> FindAllAsync()
		{
			DbCommand c = this.DataAccessRepository.Query<Photo>()
				.OrderBy(o => o.PhotoId)
				.BuildSqlQuery();
			
			List<Photo> res = new List<Photo>();
			// ToList copies the awaited result into a new list, so the async query may return any
			// enumerable.
			return (await this.DataAccessRepository.QueryAsync(c.CommandText, res)).ToList();
		}

		/// <summary>
		/// Reads all rows and filters in memory; the key must be a boxed int, and null is returned
		/// when nothing matches.
		/// </summary>
		public override Photo FindBy (object key)
		{
			return FindAll()
				.Where (w => w.PhotoId == (int)key)
				.FirstOrDefault ();
		}

		public async override Task<Photo> FindByAsync (object key)
		{
			return (await FindAllAsync())
				.Where (w => w.PhotoId == (int)key)
				.FirstOrDefault ();
		}

		protected override async Task<int> PersistUpdatedItemAsync (Photo item)
		{
			Photoid = item.PhotoId;

			// Starting from a boxed 0 lets the same Convert.ToInt32 handle both the skipped path
			// and whatever UpdateAsync returns.
			object r = 0;
			if (Photoid > 0)
			{
				r = await this.DataAccessRepository.UpdateAsync(item,
					i => i.PhotoId == Photoid 
				);
			}

			return Convert.ToInt32(r);
		}
	}
}
