/*
 * Handles Prescription persistence and also raw SQL joins that load the albums and photos linked
 * to an event or a prescription. Standard create, update and delete go through
 * DataAccessRepository and match rows on PrescriptionId, in both synchronous and async forms. The
 * join helpers build SQL text by appending the id, then pass it to QueryToEntitiesRelationship
 * with the entity types listed in alias order t0, t1. Each lookup returns the first mapped row, or
 * null when there is none.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq.Expressions;
using System.Threading.Tasks;
using SpeedyMVP.Infrastructure.Models;
using System.Linq;
using System.Data;
using System.Data.Common;

namespace DrPrescription.Domain.Models.dbV0000.Repositories
{
    class PrescriptionRepository : RepositoryBase<Prescription>, IPrescriptionRepositorydbV0000
    {
        /// <summary>
        /// Shared by update, async update and delete. Their predicates read this field, so after
        /// each call it holds the last id handled.
        /// </summary>
        public int Prescriptionid;
        /// <summary>
        /// Holds the id used by both album queries, whether that id is an event id or a
        /// prescription id.
        /// </summary>
        private int m_eventId;
        public PrescriptionRepository()
            : this(null)
        {
        }

        public PrescriptionRepository(IUnitOfWork u)
            : base(u, String.Concat("Data Source=", Path.Combine(PCLAppConfig.ConfigurationManager.TheRootPath, "MyHealth0000.db"), ";"), "Microsoft.Data.SQLite")
        {
        }

        public override int PersistNewItem(IEntity item)
        {
            return base.PersistNewItem(item);
        }
        protected override int PersistNewItem(Prescription item)
        {
            return Convert.ToInt32(DataAccessRepository.Insert<Prescription>(item));
        }

        protected async override Task<int> PersistNewItemAsync(Prescription item)
        {
            return Convert.ToInt32(await DataAccessRepository.InsertAsync<Prescription>(item));
        }

        public override int PersistUpdatedItem(IEntity item)
        {
            return base.PersistUpdatedItem(item);
        }
        protected override int PersistUpdatedItem(Prescription item)
        {
            int result = 0;
            Prescriptionid = item.PrescriptionId;
            // Non-positive ids skip the update and return 0.
            if (Prescriptionid > 0)
            {
                result = DataAccessRepository.Update<Prescription>(item, i => i.PrescriptionId == Prescriptionid);
            }
            return result;
        }

        public override int PersistDeletedItem(IEntity item)
        {
            return base.PersistDeletedItem(item);
        }
        protected override int PersistDeletedItem(Prescription item)
        {
            int result = 0;
            Prescriptionid = item.PrescriptionId;
            // Applies the same guard to delete: an id of zero or less removes nothing and returns
            // 0.
            if (Prescriptionid > 0)
            {
                result = DataAccessRepository.Delete<Prescription>(i => i.PrescriptionId == Prescriptionid);
            }
            return result;
        }

        public override IList<Prescription> FindAll()
        {
            var cmd = DataAccessRepository.Query<Prescription>().OrderBy(o => o.PrescriptionId).BuildSqlQuery();
            List<Prescription> rows = new List<Prescription>();
            // The cast requires the query result to be a List<Prescription>, or it throws
            // InvalidCastException.
            rows = (List<Prescription>)DataAccessRepository.Query<Prescription>(cmd.CommandText, rows);
            return rows;
        }

        public override async Task<IList<Prescription>> FindAllAsync()
        {
            var cmd = DataAccessRepository.Query<Prescription>().OrderBy(o => o.PrescriptionId).BuildSqlQuery();
            List<Prescription> rows = new List<Prescription>();
            return (await DataAccessRepository.QueryAsync<Prescription>(cmd.CommandText, rows)).ToList();
        }
        public override Prescription FindBy(object key)
        {
            IList<Prescription> rows = FindAll();
            // Loads every prescription, then picks the first whose id equals the unboxed key, or
            // null.
            return rows.Where(w => w.PrescriptionId == ((int)key)).FirstOrDefault()  ;
        }


        public async override Task<Prescription> FindByAsync(object key)
        {
            var rows = await FindAllAsync();
            return rows.Where(w => w.PrescriptionId == ((int)key)).FirstOrDefault();
        }

        protected async override Task<int> PersistUpdatedItemAsync(Prescription item)
        {
            object result = 0;
            Prescriptionid = item.PrescriptionId;
            // Same guard as the synchronous update. The object result starts at 0, so a skipped
            // update still converts to 0.
            if (Prescriptionid > 0)
            {
                result = await DataAccessRepository.UpdateAsync<Prescription>(item, i => i.PrescriptionId == Prescriptionid);
            }
            return Convert.ToInt32(result);
        }
        public EventAlbum GetAlbumAssociatedToEventId(int eventId)
        {
            m_eventId = eventId;
            List<EventAlbum> rows = new List<EventAlbum>();
            // For eventId 5 the text ends with WHERE [t0].[EventId]=5. Because it is an inner
            // join, an album with no photos gives no rows, and the method then returns null.
            var cmd = "SELECT * ";
            cmd += " FROM (EventAlbum t0  ";
            cmd += "INNER JOIN Photo t1 ON ([t0].[AlbumId] = [t1].[AlbumId]))";
            cmd += "WHERE [t0].[EventId]=" + m_eventId.ToString();

            // Entity types are listed in the same order as the aliases t0 and t1 used in the join.
            rows = (List<EventAlbum>)DataAccessRepository.QueryToEntitiesRelationship<EventAlbum>(cmd, new Type[] { new EventAlbum().GetType(), new Photo().GetType() }, rows);
            return rows.FirstOrDefault();
        }

        public Album GetAlbumAssociatedToPrescriptionId(int PrescriptionId)
        {
            // Reuses m_eventId to carry the prescription id into the query text.
            m_eventId = PrescriptionId;

            List<Album> rows = new List<Album>();
            var cmd = "SELECT * ";
            cmd += " FROM (Album t0  ";
            // The left join keeps an album that has no photos; it still comes back as a row whose
            // Photo columns are NULL.
            cmd += "Left JOIN Photo t1 ON ([t0].[AlbumId] = [t1].[AlbumId]))";
            cmd += "WHERE [t0].[PrescriptionId]=" + m_eventId.ToString();

            rows = (List<Album>)DataAccessRepository.QueryToEntitiesRelationship<Album>(cmd, new Type[] { new Album().GetType(), new Photo().GetType() }, rows);
            return rows.FirstOrDefault();
        }

        /// <summary>
        /// Holds the last id passed to GetPrescriptionAssociatedAlbum.
        /// </summary>
        private int prescriptionId;
        public Prescription GetPrescriptionAssociatedAlbum(int prescriptionId)
        {
            this.prescriptionId = prescriptionId;

            string cmd = "SELECT * ";
            cmd += " FROM (Prescription t0 ";
            // Inner join, so a prescription without any album yields no rows. For id 12 the filter
            // reads WHERE ([t0].[PrescriptionId] = 12).
            cmd += "INNER JOIN Album t1 ON ([t0].[PrescriptionId] = [t1].[PrescriptionId])) ";
            cmd += "WHERE ([t0].[PrescriptionId] = " + this.prescriptionId.ToString() + ")";
            List<Prescription> rows = new List<Prescription>();

            rows = (List<Prescription>)DataAccessRepository.QueryToEntitiesRelationship<Prescription>(cmd, new Type[] { new Prescription().GetType(), new Album().GetType() }, rows);
            // Checks the returned list for null and for emptiness before taking its first element;
            // either case returns null.
            if (rows != null && rows.Count > 0)
            {
                return rows.FirstOrDefault();

            }
            return null;
        }
    }
}
