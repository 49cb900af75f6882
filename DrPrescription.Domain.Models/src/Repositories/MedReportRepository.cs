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
	/// Repository for medical reports (letters), with the lookup of the album attached to one.
	/// </summary>
	internal class MedReportRepository : RepositoryBase<MedReport>, IMedReportRepository
	{
		/// <summary>
		/// Id of the last item updated or deleted; the filter lambdas read it from this field.
		/// </summary>
		public int MedReportid;
		private int m_eventId;

		public MedReportRepository()
			: this(Owner: null)
		{
		}

		/// <summary>
		/// A null owner is allowed and is what the parameterless constructor passes. The connection
		/// string points at AppConstants.NewDbName under the configured root path.
		/// </summary>
		public MedReportRepository(IUnitOfWork Owner)
			: base(Owner,
                     "Data Source=" + Path.Combine(ConfigurationManager.TheRootPath, AppConstants.NewDbName) + ";",
                     "Microsoft.Data.SQLite")
		{
		}

		public override int PersistNewItem(IEntity item)
		{
			return base.PersistNewItem(item);
		}

		protected override int PersistNewItem(MedReport item)
		{
			return Convert.ToInt32(this.DataAccessRepository.Insert(item));
		}

		protected async override Task<int> PersistNewItemAsync(MedReport item)
		{
			return Convert.ToInt32(await this.DataAccessRepository.InsertAsync(item));
		}

		public override int PersistUpdatedItem(IEntity item)
		{
			return base.PersistUpdatedItem(item);
		}

		/// <summary>
		/// An item without a positive MedReportId has no stored row: nothing is sent and 0 is returned.
		/// </summary>
		protected override int PersistUpdatedItem(MedReport item)
		{
			MedReportid = item.MedReportId;

			int r = 0;
			if (MedReportid > 0)
			{
				r = this.DataAccessRepository.Update(item,
					i => i.MedReportId == MedReportid
				);
			}

			return r;
		}

		public override int PersistDeletedItem(IEntity item)
		{
			return base.PersistDeletedItem(item);
		}

		protected override int PersistDeletedItem(MedReport item)
		{
			MedReportid = item.MedReportId;

			int r = 0;
			if (MedReportid > 0)
			{
				r = this.DataAccessRepository.Delete<MedReport>(
					i => i.MedReportId == MedReportid
				);
			}

			return r;
		}

		public override IList<MedReport> FindAll()
		{
			DbCommand c = this.DataAccessRepository.Query<MedReport>()
				.OrderBy(o => o.MedReportId)
				.BuildSqlQuery();

			List<MedReport> res = new List<MedReport>();
			return res = (List<MedReport>)this.DataAccessRepository.Query(c.CommandText, res);
		}

		public async override Task<IList<MedReport>> FindAllAsync()
		{
			DbCommand c = this.DataAccessRepository.Query<MedReport>()
				.OrderBy(o => o.MedReportId)
				.BuildSqlQuery();

			List<MedReport> res = new List<MedReport>();
			return (await this.DataAccessRepository.QueryAsync(c.CommandText, res)).ToList();
		}

		/// <summary>
		/// Loads every row and filters in memory; the key must be a boxed int. Returns null when
		/// no row has that id.
		/// </summary>
		public override MedReport FindBy(object key)
		{
			return FindAll()
				.Where(w => w.MedReportId == (int)key)
				.FirstOrDefault();
		}

		public async override Task<MedReport> FindByAsync(object key)
		{
			return (await FindAllAsync())
				.Where(w => w.MedReportId == (int)key)
				.FirstOrDefault();
		}

		protected override async Task<int> PersistUpdatedItemAsync(MedReport item)
		{
			MedReportid = item.MedReportId;

			object r = 0;
			if (MedReportid > 0)
			{
				r = await this.DataAccessRepository.UpdateAsync(item,
					i => i.MedReportId == MedReportid
				);
			}

			return Convert.ToInt32(r);
		}

		public Album GetAlbumAssociatedToMedReportId(int MedReportId)
		{
			m_eventId = MedReportId;

			var Query = "SELECT * ";
			Query = Query + " FROM (Album t0  ";
			Query = Query + "Left JOIN Photo t1 ON ([t0].[AlbumId] = [t1].[AlbumId]))";
			Query = Query + "WHERE [t0].[MedReportId]=@MedReportId";
			List<Album> ReturnList = new List<Album>();
			ReturnList = (List<Album>)DataAccessRepository.QueryToEntitiesRelationship<Album>(Query, new Type[] { new Album().GetType(), new Photo().GetType() }, ReturnList, new Dictionary<string, object> { { "@MedReportId", m_eventId } });
			return ReturnList.FirstOrDefault();
		}
	}
}
