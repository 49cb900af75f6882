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
	/// Repository for prescriptions, with the lookup of the album attached to one.
	/// </summary>
	internal class PrescriptionRepository : RepositoryBase<Prescription>, IPrescriptionRepository
	{
		/// <summary>
		/// Id of the last item updated or deleted; the filter lambdas read it from this field.
		/// </summary>
		public int Prescriptionid;
		private int m_eventId;

		public PrescriptionRepository()
			: this(Owner: null)
		{
		}

		/// <summary>
		/// A null owner is allowed and is what the parameterless constructor passes. The connection
		/// string points at AppConstants.NewDbName under the configured root path.
		/// </summary>
		public PrescriptionRepository(IUnitOfWork Owner)
			: base(Owner,
                     "Data Source=" + Path.Combine(ConfigurationManager.TheRootPath, AppConstants.NewDbName) + ";",
                     "Microsoft.Data.SQLite")
		{
		}

		public override int PersistNewItem(IEntity item)
		{
			return base.PersistNewItem(item);
		}

		protected override int PersistNewItem(Prescription item)
		{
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
		/// An item without a positive PrescriptionId has no stored row: nothing is sent and 0 is returned.
		/// </summary>
		protected override int PersistUpdatedItem(Prescription item)
		{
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
				r = this.DataAccessRepository.Delete<Prescription>(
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
		/// Loads every row and filters in memory; the key must be a boxed int. Returns null when
		/// no row has that id.
		/// </summary>
		public override Prescription FindBy(object key)
		{
			return FindAll()
				.Where(w => w.PrescriptionId == (int)key)
				.FirstOrDefault();
		}

		public async override Task<Prescription> FindByAsync(object key)
		{
			return (await FindAllAsync())
				.Where(w => w.PrescriptionId == (int)key)
				.FirstOrDefault();
		}

		protected override async Task<int> PersistUpdatedItemAsync(Prescription item)
		{
			Prescriptionid = item.PrescriptionId;

			object r = 0;
			if (Prescriptionid > 0)
			{
				r = await this.DataAccessRepository.UpdateAsync(item,
					i => i.PrescriptionId == Prescriptionid
				);
			}

			return Convert.ToInt32(r);
		}

		/// <summary>
		/// Left join keeps albums that have no photos. Only the first mapped album is returned.
		/// </summary>
		public Album GetAlbumAssociatedToPrescriptionId(int PrescriptionId)
		{
			m_eventId = PrescriptionId;

			List<Album> rows = new List<Album>();
			var cmd = "SELECT * ";
			cmd += " FROM (Album t0  ";
			cmd += "Left JOIN Photo t1 ON ([t0].[AlbumId] = [t1].[AlbumId]))";
			cmd += "WHERE [t0].[PrescriptionId]=@PrescriptionId";

			rows = (List<Album>)DataAccessRepository.QueryToEntitiesRelationship<Album>(cmd, new Type[] { new Album().GetType(), new Photo().GetType() }, rows, new Dictionary<string, object> { { "@PrescriptionId", m_eventId } });
			return rows.FirstOrDefault();
		}
	}
}
