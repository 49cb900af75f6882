/*
 * Stores and reads Patient rows in the SQLite database through the DataAccessRepository inherited
 * from RepositoryBase. Keyed updates and deletes copy the item's id into the Patientid field
 * before the filter lambda is built. Lookups by key load the whole ordered table and filter it in
 * memory. The graph methods build join queries with the query builder and pass only the SQL text
 * to QueryToEntitiesRelationship, which fills each patient's related collections. The three
 * GetPrescriptionsFor methods write their SQL by hand with an @PatientId parameter and a type
 * array in table order, and return the first patient built, or null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Data.Common;
using System.Threading.Tasks;
using SpeedyData.AutoQueries.Mappings.Mappers;
using SpeedyMVP.Infrastructure.Models;
using PCLAppConfig;

namespace DrPrescription.Domain.Models.Repositories
{
	internal class PatientRepository : RepositoryBase<Patient>, IPatientRepository
	{
		/// <summary>
		/// Id of the last item updated or deleted; the filter lambdas read it from this field.
		/// </summary>
		public int Patientid;
		private int m_patientId;

		public PatientRepository()
			: this(Owner: null)
		{
		}

		/// <summary>
		/// A null owner is allowed and is what the parameterless constructor passes. The connection
		/// string points at AppConstants.NewDbName under the configured root path.
		/// </summary>
		public PatientRepository(IUnitOfWork Owner)
			: base(Owner,
                     "Data Source=" + Path.Combine(ConfigurationManager.TheRootPath, AppConstants.NewDbName) + ";",
                     "Microsoft.Data.SQLite")
		{
		}

		public override int PersistNewItem(IEntity item)
		{
			return base.PersistNewItem(item);
		}

		protected override int PersistNewItem(Patient item)
		{
			// Convert.ToInt32 turns whatever Insert returns into an int, so a null result becomes
			// 0 and a non-numeric value throws.
			return Convert.ToInt32(this.DataAccessRepository.Insert(item));
		}

		protected async override Task<int> PersistNewItemAsync(Patient item)
		{
			return Convert.ToInt32(await this.DataAccessRepository.InsertAsync(item));
		}

		public override int PersistUpdatedItem(IEntity item)
		{
			return base.PersistUpdatedItem(item);
		}

		/// <summary>
		/// An item without a positive PatientId has no stored row: nothing is sent and 0 is returned.
		/// </summary>
		protected override int PersistUpdatedItem(Patient item)
		{
			// The filter lambda reads this field, so it must be set first. Example: PatientId 7
			// sets Patientid to 7 and the filter matches PatientId == 7, while PatientId 0 skips
			// the call and returns 0.
			Patientid = item.PatientId;

			int r = 0;
			if (Patientid > 0)
			{
				r = this.DataAccessRepository.Update(item,
					i => i.PatientId == Patientid
				);
			}

			return r;
		}

		public override int PersistDeletedItem(IEntity item)
		{
			return base.PersistDeletedItem(item);
		}

		protected override int PersistDeletedItem(Patient item)
		{
			// Uses the same guard as the update: a PatientId of 0 or below deletes nothing and
			// returns 0; otherwise Delete's count is returned.
			Patientid = item.PatientId;

			int r = 0;
			if (Patientid > 0)
			{
				r = this.DataAccessRepository.Delete<Patient>(
					i => i.PatientId == Patientid
				);
			}

			return r;
		}

		public override IList<Patient> FindAll()
		{
			// The ordered SELECT is built only for its CommandText; this DbCommand is never
			// executed itself.
			DbCommand c = this.DataAccessRepository.Query<Patient>()
				.OrderBy(o => o.PatientId)
				.BuildSqlQuery();

			List<Patient> res = new List<Patient>();
			// The cast requires Query to hand back a List<Patient>; any other IList type throws
			// InvalidCastException.
			return res = (List<Patient>)this.DataAccessRepository.Query(c.CommandText, res);
		}

		public async override Task<IList<Patient>> FindAllAsync()
		{
			DbCommand c = this.DataAccessRepository.Query<Patient>()
				.OrderBy(o => o.PatientId)
				.BuildSqlQuery();

			List<Patient> res = new List<Patient>();
			// ToList copies the awaited result into a new list before it is returned.
			return (await this.DataAccessRepository.QueryAsync(c.CommandText, res)).ToList();
		}

		/// <summary>
		/// Loads every row and filters in memory; the key must be a boxed int. Returns null when
		/// no row has that id.
		/// </summary>
		public override Patient FindBy(object key)
		{
			return FindAll()
				.Where(w => w.PatientId == (int)key)
				.FirstOrDefault();
		}

		public async override Task<Patient> FindByAsync(object key)
		{
			// On an empty table the key is never cast and null comes back; otherwise a key that is
			// not a boxed int, such as a boxed long, throws InvalidCastException at the first
			// comparison.
			return (await FindAllAsync())
				.Where(w => w.PatientId == (int)key)
				.FirstOrDefault();
		}

		protected override async Task<int> PersistUpdatedItemAsync(Patient item)
		{
			Patientid = item.PatientId;

			object r = 0;
			// Starts as a boxed 0 so that the final Convert.ToInt32 handles both the skipped case
			// and UpdateAsync's result.
			if (Patientid > 0)
			{
				r = await this.DataAccessRepository.UpdateAsync(item,
					i => i.PatientId == Patientid
				);
			}

			return Convert.ToInt32(r);
		}

		/// <summary>
		/// Left joins keep patients without prescriptions and prescriptions without medicines.
		/// </summary>
		public IList<Patient> GetPatientsGraph()
		{
			IList<Patient> patients = new List<Patient>();
			// Patient joins Prescription on PatientId, and Prescription joins Medicine on
			// PrescriptionId. The selectors Prescriptions and Medicines name the collections that
			// the joined rows fill.
			var dbcommand = DataAccessRepository.Query<Patient>()
					.Join<Patient, Prescription>(JoinType.LeftJoin, i => i.Prescriptions, (i, u) => i.PatientId == u.PatientId)
					.Join<Prescription, Medicine>(JoinType.LeftJoin, e => e.Medicines, (e, c) => e.PrescriptionId == c.PrescriptionId)
					.BuildSqlQuery();
			return patients = (List<Patient>)this.DataAccessRepository.QueryToEntitiesRelationship<Patient>(dbcommand.CommandText, patients);
		}

		public async Task<ICollection<Patient>> GetPatientsGraphAsync()
		{
			// A Collection<Patient> is the container here, and the awaited result is returned
			// without a cast.
			ICollection<Patient> patients = new System.Collections.ObjectModel.Collection<Patient>();
			var dbcommand = DataAccessRepository.Query<Patient>()
					.Join<Patient, Prescription>(JoinType.LeftJoin, i => i.Prescriptions, (i, u) => i.PatientId == u.PatientId)
					.Join<Prescription, Medicine>(JoinType.LeftJoin, e => e.Medicines, (e, c) => e.PrescriptionId == c.PrescriptionId)
					.BuildSqlQuery();
			return patients = await this.DataAccessRepository.QueryToEntitiesRelationshipAsync<Patient>(dbcommand.CommandText, patients);
		}

		/// <summary>
		/// Every patient, with its album and photos where it has them (ThePatientAlbum null otherwise).
		/// </summary>
		public IList<Patient> GetPatientsWithPatientAlbumGraph()
		{
			List<Patient> patients = new List<Patient>();
			// Patient joins Album on PatientId, and Album joins Photo on AlbumId.
			var dbcommand = DataAccessRepository.Query<Patient>()
						.Join<Patient, Album>(JoinType.LeftJoin, i => i.ThePatientAlbum, (i, u) => i.PatientId == u.PatientId)
						.Join<Album, Photo>(JoinType.LeftJoin, e => e.Photos, (e, c) => e.AlbumId == c.AlbumId)
						.BuildSqlQuery();
			return patients = (List<Patient>)this.DataAccessRepository.QueryToEntitiesRelationship<Patient>(dbcommand.CommandText, patients);
		}

		public Patient GetPrescriptionsForRefByPatientId(int patientId)
		{
			// The id reaches the SQL only as the bound @PatientId value, never as part of the
			// query text.
			m_patientId = patientId;
			string vsql = "SELECT  * ";
			   vsql += " FROM (Patient t0 ";
			   vsql +="inner JOIN Prescription t1 ON ([t0].[PatientId] = [t1].[PatientId]))";
			   vsql +="left JOIN LabTestRef t2 ON ([t1].[PrescriptionId] = [t2].[PrescriptionId]) ";
			   vsql +="left JOIN OtherRef t3 ON ([t1].[PrescriptionId] = [t3].[PrescriptionId])";
			   // The inner join drops patients without prescriptions. A row is kept when its
			   // prescription has a LabTestRef or an OtherRef. Example: a prescription with one
			   // OtherRef and no LabTestRef still passes, because t3.OtherRefId is not null.
			   vsql += "where (t0.[PatientId]=@PatientId and (t2.[LabTestRefId] not null or t3.[OtherRefId] not null))";
			List<Patient> trans = new List<Patient>();
			// The four types follow the t0 to t3 table order in the SELECT.
			trans = (List<Patient>)DataAccessRepository.QueryToEntitiesRelationship<Patient>(
				vsql,
				new Type[] { (new Patient()).GetType(), (new Prescription()).GetType(), (new LabTestRef()).GetType() ,(new OtherRef()).GetType()},
				 trans, new Dictionary<string, object> { { "@PatientId", m_patientId } });

			// Every row has the requested PatientId, so the first patient is that one. It is null
			// when none of the patient's prescriptions has a reference.
			return trans.FirstOrDefault();
		}

		public Patient GetPrescriptionsForLetterByPatientId(int patientId)
		{
			m_patientId = patientId;
			string vsql = "SELECT  * ";
			vsql += " FROM (Patient t0 ";
			vsql += "inner JOIN Prescription t1 ON ([t0].[PatientId] = [t1].[PatientId]))";
			vsql += "left JOIN MedReport t2 ON ([t1].[PrescriptionId] = [t2].[PrescriptionId]) ";
			// Only prescriptions that have a MedReport row pass, because the condition on t2
			// excludes rows where the left join found no report.
			vsql += "where (t0.[PatientId]=@PatientId and (t2.[MedReportId] not null ))";
			List<Patient> trans = new List<Patient>();
			// Patient, Prescription and MedReport follow the t0, t1, t2 order of the joined
			// tables.
			trans = (List<Patient>)DataAccessRepository.QueryToEntitiesRelationship<Patient>(
				vsql,
				new Type[] { (new Patient()).GetType(), (new Prescription()).GetType(), (new MedReport()).GetType() },
				 trans, new Dictionary<string, object> { { "@PatientId", m_patientId } });

			return trans.FirstOrDefault();
		}

		public Patient GetPrescriptionsForMedicinesByPatientId(int patientId)
		{
			m_patientId = patientId;
			string vsql = "SELECT  * ";
			vsql += " FROM (Patient t0 ";
			vsql += "inner JOIN Prescription t1 ON ([t0].[PatientId] = [t1].[PatientId]))";
			vsql += "left JOIN Medicine t2 ON ([t1].[PrescriptionId] = [t2].[PrescriptionId]) ";
			// Only prescriptions that have at least one Medicine row pass this condition.
			vsql += "where (t0.[PatientId]=@PatientId and (t2.[MedicineId] not null))";
			List<Patient> trans = new List<Patient>();
			trans = (List<Patient>)DataAccessRepository.QueryToEntitiesRelationship<Patient>(
				vsql,
				new Type[] { (new Patient()).GetType(), (new Prescription()).GetType(), (new Medicine()).GetType() },
				 trans, new Dictionary<string, object> { { "@PatientId", m_patientId } });

			// Null when the patient has no prescription with medicines.
			return trans.FirstOrDefault();
		}
	}
}
