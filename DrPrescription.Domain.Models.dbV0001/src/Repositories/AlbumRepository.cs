/*
 * Reads and writes Album rows in the SQLite file named by AppConstants.DbName under the configured
 * root path. The IEntity overloads pass straight to RepositoryBase, while the typed overrides call
 * DataAccessRepository. Update and delete first copy the key into the public Albumid field, which
 * their filter lambdas then read, so that field is shared by every call on one instance.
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
	/// Repository for albums in the version 1 database, keyed on AlbumId, following the same
	/// insert, update, delete and lookup rules as the others.
	/// </summary>
	internal class AlbumRepository : RepositoryBase<Album>, IAlbumRepositorydbV0001 
	{
		/// <summary>
		/// Holds the key of the latest update or delete; the filter lambdas read it when they are
		/// evaluated.
		/// </summary>
		public int Albumid;

		public AlbumRepository()
			: this(Owner: null)
		{
		}

		/// <summary>
		/// Owner may be null, as the parameterless constructor passes; the connection string is
		/// built once per instance from the root path and the database file name.
		/// </summary>
		public AlbumRepository(IUnitOfWork Owner)
			: base(Owner, 
                     "Data Source=" +  Path.Combine(PCLAppConfig.ConfigurationManager.TheRootPath , AppConstants.DbName) + ";",
                     "Microsoft.Data.SQLite")
		{
		}

		public override int PersistNewItem(IEntity item)
		{
			return base.PersistNewItem(item);
		}

		protected override int PersistNewItem(Album item)
		{
			// Insert's result goes through Convert.ToInt32, so a null result becomes 0 and a
			// non-numeric one throws.
			return Convert.ToInt32(this.DataAccessRepository.Insert(item));
		}

		protected async override Task<int> PersistNewItemAsync(Album item)
		{
			return Convert.ToInt32(await this.DataAccessRepository.InsertAsync(item));
		}

		public override int PersistUpdatedItem(IEntity item)
		{
			return base.PersistUpdatedItem(item);
		}

		/// <summary>
		/// A non-positive AlbumId sends nothing and returns 0.
		/// </summary>
		protected override int PersistUpdatedItem(Album item)
		{
			Albumid = item.AlbumId;

			int r = 0;
			if (Albumid > 0)
			{
				r = this.DataAccessRepository.Update(item,
					i => i.AlbumId == Albumid 
				);
			}

			return r;
		}

		public override int PersistDeletedItem(IEntity item)
		{
			return base.PersistDeletedItem(item);
		}

		protected override int PersistDeletedItem(Album item)
		{
			Albumid = item.AlbumId;

			int r = 0;
			// Delete skips a non-positive key the same way and returns 0.
			if (Albumid > 0)
			{
				r = this.DataAccessRepository.Delete(
					i => i.AlbumId == Albumid 
				);
			}

			return r;
		}

		public override IList<Album> FindAll()
		{
			DbCommand c = this.DataAccessRepository.Query<Album>()
				.OrderBy(o => o.AlbumId)
				.BuildSqlQuery();
			
			List<Album> res = new List<Album>();
			// The cast needs Query to hand back a List<Album>; any other IList type throws
			// InvalidCastException.
			return res = (List<Album>)this.DataAccessRepository.Query(c.CommandText, res);
		}

		public async override Task<IList<Album>> FindAllAsync()
		{
			DbCommand c = this.DataAccessRepository.Query<Album>()
				.OrderBy(o => o.AlbumId)
				.BuildSqlQuery();
			
			List<Album> res = new List<Album>();
			return (await this.DataAccessRepository.QueryAsync(c.CommandText, res)).ToList();
		}

		/// <summary>
		/// Reads all rows and filters in memory; the key must be a boxed int, and null is returned
		/// when nothing matches.
		/// </summary>
		public override Album FindBy (object key)
		{
			return FindAll()
				.Where (w => w.AlbumId == (int)key)
				.FirstOrDefault ();
		}

		public async override Task<Album> FindByAsync (object key)
		{
			// As in FindBy, an empty table returns null without the key ever being unboxed.
			return (await FindAllAsync())
				.Where (w => w.AlbumId == (int)key)
				.FirstOrDefault ();
		}

		protected override async Task<int> PersistUpdatedItemAsync (Album item)
		{
			Albumid = item.AlbumId;

			// Kept as object so both the default 0 and UpdateAsync's result pass through
			// Convert.ToInt32 below.
			object r = 0;
			if (Albumid > 0)
			{
				r = await this.DataAccessRepository.UpdateAsync(item,
					i => i.AlbumId == Albumid 
				);
			}

			return Convert.ToInt32(r);
		}
	}
}
