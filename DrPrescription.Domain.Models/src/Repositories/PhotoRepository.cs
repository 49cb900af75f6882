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
	/// Repository for photos; each belongs to an album through AlbumId.
	/// </summary>
	internal class PhotoRepository : RepositoryBase<Photo>, IPhotoRepository
	{
		/// <summary>
		/// Id of the last item updated or deleted; the filter lambdas read it from this field.
		/// </summary>
		public int Photoid;

		public PhotoRepository()
			: this(Owner: null)
		{
		}

		/// <summary>
		/// A null owner is allowed and is what the parameterless constructor passes. The connection
		/// string points at AppConstants.NewDbName under the configured root path.
		/// </summary>
		public PhotoRepository(IUnitOfWork Owner)
			: base(Owner,
                     "Data Source=" + Path.Combine(ConfigurationManager.TheRootPath, AppConstants.NewDbName) + ";",
                     "Microsoft.Data.SQLite")
		{
		}

		public override int PersistNewItem(IEntity item)
		{
			return base.PersistNewItem(item);
		}

		protected override int PersistNewItem(Photo item)
		{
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
		/// An item without a positive PhotoId has no stored row: nothing is sent and 0 is returned.
		/// </summary>
		protected override int PersistUpdatedItem(Photo item)
		{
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
				r = this.DataAccessRepository.Delete<Photo>(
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
			return res = (List<Photo>)this.DataAccessRepository.Query(c.CommandText, res);
		}

		public async override Task<IList<Photo>> FindAllAsync()
		{
			DbCommand c = this.DataAccessRepository.Query<Photo>()
				.OrderBy(o => o.PhotoId)
				.BuildSqlQuery();

			List<Photo> res = new List<Photo>();
			return (await this.DataAccessRepository.QueryAsync(c.CommandText, res)).ToList();
		}

		/// <summary>
		/// Loads every row and filters in memory; the key must be a boxed int. Returns null when
		/// no row has that id.
		/// </summary>
		public override Photo FindBy(object key)
		{
			return FindAll()
				.Where(w => w.PhotoId == (int)key)
				.FirstOrDefault();
		}

		public async override Task<Photo> FindByAsync(object key)
		{
			return (await FindAllAsync())
				.Where(w => w.PhotoId == (int)key)
				.FirstOrDefault();
		}

		protected override async Task<int> PersistUpdatedItemAsync(Photo item)
		{
			Photoid = item.PhotoId;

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
