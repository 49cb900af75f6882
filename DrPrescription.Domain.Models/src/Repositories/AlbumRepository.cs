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
	/// Repository for albums of photos.
	/// </summary>
	internal class AlbumRepository : RepositoryBase<Album>, IAlbumRepository
	{
		/// <summary>
		/// Id of the last item updated or deleted; the filter lambdas read it from this field.
		/// </summary>
		public int Albumid;

		public AlbumRepository()
			: this(Owner: null)
		{
		}

		/// <summary>
		/// A null owner is allowed and is what the parameterless constructor passes. The connection
		/// string points at AppConstants.NewDbName under the configured root path.
		/// </summary>
		public AlbumRepository(IUnitOfWork Owner)
			: base(Owner,
                     "Data Source=" + Path.Combine(ConfigurationManager.TheRootPath, AppConstants.NewDbName) + ";",
                     "Microsoft.Data.SQLite")
		{
		}

		public override int PersistNewItem(IEntity item)
		{
			return base.PersistNewItem(item);
		}

		protected override int PersistNewItem(Album item)
		{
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
		/// An item without a positive AlbumId has no stored row: nothing is sent and 0 is returned.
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
			if (Albumid > 0)
			{
				r = this.DataAccessRepository.Delete<Album>(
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
		/// Loads every row and filters in memory; the key must be a boxed int. Returns null when
		/// no row has that id.
		/// </summary>
		public override Album FindBy(object key)
		{
			return FindAll()
				.Where(w => w.AlbumId == (int)key)
				.FirstOrDefault();
		}

		public async override Task<Album> FindByAsync(object key)
		{
			return (await FindAllAsync())
				.Where(w => w.AlbumId == (int)key)
				.FirstOrDefault();
		}

		protected override async Task<int> PersistUpdatedItemAsync(Album item)
		{
			Albumid = item.AlbumId;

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
