/*
 * Stores and reads MedReport rows in a SQLite file under the configured root path, and runs
 * hand-written joins that fetch the album linked to an event or to a report. Updates and deletes
 * copy the item's key into the MedReportid field, which their filter lambdas read. They skip the
 * database for keys that are not positive and return the number of rows affected. Reads build an
 * id-ordered SELECT with the query builder and run its text, and key lookups filter the full list
 * in memory.
 */
using System;
using System.Collections.Generic;
using SpeedyMVP.Infrastructure.Models;
using System.Linq;
using System.Threading.Tasks;
using System.Linq.Expressions;
using System.Data.Common;

using SpeedyData.AutoQueries.Mappings.Mappers;
using SpeedyData.DataAccess;
using System.Data;
using PCLAppConfig;
using System.IO;

namespace DrPrescription.Domain.Models.dbV0000.Repositories
{
	class MedReportRepository : RepositoryBase<MedReport>, IMedReportRepositorydbV0000
	{
		public int MedReportid;
		private int m_eventId;
		private int medReportId;
		
		public MedReportRepository() : this(null)
		{
		}
		/// <summary>
		/// Both constructors end here: the parameterless one passes a null unit of work, and the
		/// connection string points at the database file under ConfigurationManager.TheRootPath.
		/// </summary>
		public MedReportRepository(IUnitOfWork u)
			: base
			(
				u,
				  "Data Source=" + Path.Combine(ConfigurationManager.TheRootPath, "MyHealth0000.db") + ";",
				"Microsoft.Data.SQLite"
			)
		{

		}
		public override int PersistNewItem(IEntity item) { return base.PersistNewItem(item); }
		protected override Int32 PersistNewItem(MedReport item)
		{
			// Convert.ToInt32 turns the object returned by the insert into the int result, and a
			// null result becomes 0.
			return Convert.ToInt32(DataAccessRepository.Insert(item));
		}
		protected async override Task<Int32> PersistNewItemAsync(MedReport item)
		{
			return Convert.ToInt32(await DataAccessRepository.InsertAsync(item));
		}
		public override int PersistUpdatedItem(IEntity item) { return base.PersistUpdatedItem(item); }
		protected override Int32 PersistUpdatedItem(MedReport item)
		{
			MedReportid = item.MedReportId;
			int rowsAffected = 0;

			// Keys of 0 or less send nothing to the database and return 0; for example, a
			// MedReportId of 0 gives 0.
			if (MedReportid > 0)
			{
				rowsAffected = DataAccessRepository.Update(
				  item,
				  i => i.MedReportId == MedReportid
				  );
			}
			return rowsAffected;
		}
		public override int PersistDeletedItem(IEntity item) { return base.PersistDeletedItem(item); }
		protected override Int32 PersistDeletedItem(MedReport item)
		{
			MedReportid = item.MedReportId;
			int rowsAffected = 0;

			if (MedReportid > 0)
			{
				rowsAffected = DataAccessRepository.Delete(
				  i => i.MedReportId == MedReportid);
			}
			return rowsAffected;
		}

		public override IList<MedReport> FindAll()
		{
			// Only the CommandText of the built command is kept and rerun as plain text, with the
			// empty list passed in to receive the rows.
			DbCommand dbcommand = DataAccessRepository.Query<MedReport>().OrderBy(o => o.MedReportId).BuildSqlQuery();
			var products = new List<MedReport>();
			return products = (List<MedReport>)DataAccessRepository.Query<MedReport>(dbcommand.CommandText, products);
		}
		public async override Task<IList<MedReport>> FindAllAsync()
		{
			DbCommand dbcommand = DataAccessRepository.Query<MedReport>().OrderBy(o => o.MedReportId).BuildSqlQuery();
			var products = new List<MedReport>();
			return (await DataAccessRepository.QueryAsync<MedReport>(dbcommand.CommandText, products)).ToList();
		}

		public override MedReport FindBy(object key)
		{
			// Returns the first report with a matching id, or null. The key must be a boxed int,
			// because unboxing a long or a string throws InvalidCastException.
			return (this.FindAll()).Where(w => w.MedReportId == (int)key).FirstOrDefault();
		}
		public async override Task<MedReport> FindByAsync(object key)
		{
			return (await FindAllAsync()).Where(w => w.MedReportId == (int)key).FirstOrDefault();
		}
		protected async override Task<Int32> PersistUpdatedItemAsync(MedReport item)
		{
			MedReportid = item.MedReportId;
			Object rowsAffected = 0;

			if (MedReportid > 0)
			{
				rowsAffected = await DataAccessRepository.UpdateAsync(
				  item,
				  i => i.MedReportId == MedReportid
				  );
			}
			return Convert.ToInt32(rowsAffected);

		}

		public EventAlbum GetAlbumAssociatedToEventId(int eventId)
		{
			m_eventId = eventId;
			List<EventAlbum> albums = new List<EventAlbum>();

			// The inner join keeps only event albums that have at least one photo, so an album
			// without photos gives null. The type array lists the entities in alias order, t0 then
			// t1.
			string vsql = "SELECT * ";
			   vsql += " FROM (EventAlbum t0  ";
			   vsql += "INNER JOIN Photo t1 ON ([t0].[AlbumId] = [t1].[AlbumId]))";
			vsql += "WHERE [t0].[EventId]=" + m_eventId.ToString();
			albums = (List<EventAlbum>)DataAccessRepository.QueryToEntitiesRelationship<EventAlbum>(
				vsql,
				new Type[] { (new EventAlbum()).GetType(), (new Photo()).GetType() },
				 albums);

			return albums.FirstOrDefault();
		}
		public Album GetAlbumAssociatedToMedReportId(int MedReportId)
		{
			// m_eventId is reused here to hold the report id that the SQL below embeds.
			m_eventId = MedReportId;
			List<Album> albums = new List<Album>();

			string vsql = "SELECT * ";
			vsql += " FROM (Album t0  ";
			// The left join keeps an album even when it has no photos, so any album whose
			// MedReportId matches can be returned.
			vsql += "Left JOIN Photo t1 ON ([t0].[AlbumId] = [t1].[AlbumId]))";
			vsql += "WHERE [t0].[MedReportId]=" + m_eventId.ToString();
			albums = (List<Album>)DataAccessRepository.QueryToEntitiesRelationship<Album>(
				vsql,
				new Type[] { (new Album()).GetType(), (new Photo()).GetType() },
				 albums);

			return albums.FirstOrDefault();
		}

		public MedReport GetMedReportAssociatedAlbum(int medReportId)
		{
			this.medReportId = medReportId;
			string MedReportSql = "SELECT * ";
			MedReportSql += " FROM (MedReport t0 ";
			MedReportSql += "INNER JOIN Album t1 ON ([t0].[MedReportId] = [t1].[MedReportId])) ";

			MedReportSql += "WHERE ([t0].[MedReportId] = " + this.medReportId.ToString() + ")";
			List<MedReport> MedReportAlbums = new List<MedReport>();
			MedReportAlbums = (List<MedReport>)DataAccessRepository.QueryToEntitiesRelationship<MedReport>(
				MedReportSql,
				new Type[] { (new MedReport()).GetType(), (new Album()).GetType() },
				 MedReportAlbums);

			// A null or empty list, as when the report has no album under the inner join, gives
			// null; otherwise the first row is returned.
			if (MedReportAlbums != null)
			{
				if (MedReportAlbums.Count > 0)
				{
					return MedReportAlbums.FirstOrDefault();
				}
			}
			return null;

		}


	}
}
