/*
 * Persists Patient rows in the shared SQLite file and loads patients together with related
 * records. Insert, update and delete follow the pattern of the other repositories: the key is
 * copied into the patientid field, keys that are not positive are skipped, and counts are
 * converted to int. The graph methods either chain typed Join calls on the query builder or
 * concatenate SQL text containing the patient id. They then pass the flat rows to
 * QueryToEntitiesRelationship, with the entity types listed in alias order, to map them into
 * patients and related entities. Each GetPrescriptionsFor method returns one patient whose
 * prescriptions carry a given kind of record, or null.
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
	public class PatientRepository : RepositoryBase<Patient>, IPatientRepositorydbV0000
	{
		public int patientid;
		/// <summary>
		/// Holds the patient id that the hand-built SQL in the GetPrescriptionsFor methods embeds,
		/// and is set at the start of each of those methods.
		/// </summary>
		int m_patientId;
		public PatientRepository() : this(null)
		{
		}
		public PatientRepository(IUnitOfWork u)
			: base
			(
				u,
				  "Data Source=" + Path.Combine(ConfigurationManager.TheRootPath, "MyHealth0000.db") + ";",
				"Microsoft.Data.SQLite"
			)
		{

		}
		public override int PersistNewItem(IEntity item) { return base.PersistNewItem(item); }
		protected override Int32 PersistNewItem(Patient item)
		{
			return Convert.ToInt32(DataAccessRepository.Insert(item));
		}

		protected async override Task<Int32> PersistNewItemAsync(Patient item)
		{
			return Convert.ToInt32(await DataAccessRepository.InsertAsync(item));
		}
		public override int PersistUpdatedItem(IEntity item) { return base.PersistUpdatedItem(item); }
		protected override Int32 PersistUpdatedItem(Patient item)
		{
			patientid = item.PatientId;
			int rowsAffected = 0;

			// Keys of 0 or less skip the update and return 0; for example, a PatientId of 0 gives
			// 0.
			if (patientid > 0)
			{
				rowsAffected = DataAccessRepository.Update(
				  item,
				  i => i.PatientId == patientid
				  );
			}
			return rowsAffected;
		}
		public override int PersistDeletedItem(IEntity item) { return base.PersistDeletedItem(item); }
		protected override Int32 PersistDeletedItem(Patient item)
		{
			patientid = item.PatientId;
			int rowsAffected = 0;

			if (patientid > 0)
			{
				rowsAffected = DataAccessRepository.Delete(
				  i => i.PatientId == patientid);
			}
			return rowsAffected;
		}

		public override IList<Patient> FindAll()
		{
			DbCommand dbcommand = DataAccessRepository.Query<Patient>().OrderBy(o => o.PatientId).BuildSqlQuery();
			var products = new List<Patient>();
			return products = (List<Patient>)DataAccessRepository.Query<Patient>(dbcommand.CommandText, products);
		}
		public async override Task<IList<Patient>> FindAllAsync()
		{
			DbCommand dbcommand = DataAccessRepository.Query<Patient>().OrderBy(o => o.PatientId).BuildSqlQuery();
			var products = new List<Patient>();
			return (await DataAccessRepository.QueryAsync<Patient>(dbcommand.CommandText, products)).ToList();
		}

		public override Patient FindBy(object key)
		{
			// Loads all patients and returns the first with a matching id, or null. The key must
			// be a boxed int, or the cast throws.
			return (this.FindAll()).Where(w => w.PatientId == (int)key).FirstOrDefault();
		}
		public async override Task<Patient> FindByAsync(object key)
		{
			return (await FindAllAsync()).Where(w => w.PatientId == (int)key).FirstOrDefault();
		}

		public async Task<ICollection<Patient>> GetPatientsGraphAsync()
		{
			ICollection<Patient> patients = new System.Collections.ObjectModel.Collection<Patient>();
			// Patients are left-joined to prescriptions and prescriptions to medicines, so
			// patients without prescriptions stay in the result. The right join to UnitsInfo also
			// keeps unit rows that have no matching patient. Each Join names the navigation
			// property next to its join condition.
			var dbcommand = DataAccessRepository.Query<Patient>()
					.Join<Patient, Prescription>(JoinType.LeftJoin, i => i.Prescriptions, (i, u) => i.PatientId == u.PatientId)

					.Join<Prescription, Medicine>(JoinType.LeftJoin, e => e.Medicines, (e, c) => e.PrescriptionId == c.PrescriptionId)

					.Join<Patient, UnitsInfo>(JoinType.RightJoin, e => e.TheUnitsInfo, (e, c) => e.PatientId == c.PatientId)

			.BuildSqlQuery();
			return patients = await this.DataAccessRepository.QueryToEntitiesRelationshipAsync<Patient>(dbcommand.CommandText, patients);
		}
		public IList<Patient> GetPatientsWithPatientAlbumGraph()
		{
			List<Patient> patients = new List<Patient>();

			// Both joins are right joins, so every photo row is kept even when its album, or that
			// album's patient, does not match.
			var dbcommand = DataAccessRepository.Query<Patient>()
						.Join<Patient, Album>(JoinType.RightJoin, i => i.ThePatientAlbum, (i, u) => i.PatientId == u.PatientId)

						.Join<Album, Photo>(JoinType.RightJoin, e => e.Photos, (e, c) => e.AlbumId == c.AlbumId)

						.BuildSqlQuery();
			return patients = (List<Patient>)this.DataAccessRepository.QueryToEntitiesRelationship<Patient>(dbcommand.CommandText, patients);


		}
		public Patient GetPrescriptionsForRefByPatientId(int patientId)
		{
			m_patientId = patientId;
			string vsql = "SELECT  * ";
			   vsql += " FROM (Patient t0 ";
			   vsql +="inner JOIN Prescription t1 ON ([t0].[PatientId] = [t1].[PatientId]))";
			   vsql +="left JOIN LabTestRef t2 ON ([t1].[PrescriptionId] = [t2].[PrescriptionId]) ";
			   vsql +="left JOIN OtherRef t3 ON ([t1].[PrescriptionId] = [t3].[PrescriptionId])";
			 
			   // Only prescriptions with at least one lab test or other reference survive. For
			   // example, if patient 7 has prescription A holding a LabTestRef and prescription B
			   // holding neither, only A's rows remain; if nothing matches at all, the method
			   // returns null.
			   vsql += "where (t0.[PatientId]=" + m_patientId.ToString() + " and (t2.[LabTestRefId] not null or t3.[OtherRefId] not null))";
			List<Patient> trans = new List<Patient>();
			trans = (List<Patient>)DataAccessRepository.QueryToEntitiesRelationship<Patient>(
				vsql,
				new Type[] { (new Patient()).GetType(), (new Prescription()).GetType(), (new LabTestRef()).GetType() ,(new OtherRef()).GetType()},
				 trans);

			return trans.FirstOrDefault();
		}

		public Patient GetPrescriptionsForLetterByPatientId(int patientId)
		{
			m_patientId = patientId;
			string vsql = "SELECT  * ";
			vsql += " FROM (Patient t0 ";
			vsql += "inner JOIN Prescription t1 ON ([t0].[PatientId] = [t1].[PatientId]))";
			vsql += "left JOIN MedReport t2 ON ([t1].[PrescriptionId] = [t2].[PrescriptionId]) ";
			

			// The left join combined with the not-null test keeps only prescriptions that have a
			// MedReport, so it behaves like an inner join on MedReport.
			vsql += "where (t0.[PatientId]=" + m_patientId.ToString() + " and (t2.[MedReportId] not null ))";
			List<Patient> trans = new List<Patient>();
			trans = (List<Patient>)DataAccessRepository.QueryToEntitiesRelationship<Patient>(
				vsql,
				new Type[] { (new Patient()).GetType(), (new Prescription()).GetType(), (new MedReport()).GetType() },
				 trans);

			return trans.FirstOrDefault();
		}
		public Patient GetPrescriptionsForMedicinesByPatientId(int patientId)
		{
			m_patientId = patientId;
			string vsql = "SELECT  * ";
			vsql += " FROM (Patient t0 ";
			vsql += "inner JOIN Prescription t1 ON ([t0].[PatientId] = [t1].[PatientId]))";
			vsql += "left JOIN Medicine t2 ON ([t1].[PrescriptionId] = [t2].[PrescriptionId]) ";


			// This has the same shape with Medicine: only prescriptions with at least one medicine
			// remain, and a patient with none gives null.
			vsql += "where (t0.[PatientId]=" + m_patientId.ToString() + " and (t2.[MedicineId] not null))";
			List<Patient> trans = new List<Patient>();
			trans = (List<Patient>)DataAccessRepository.QueryToEntitiesRelationship<Patient>(
				vsql,
				new Type[] { (new Patient()).GetType(), (new Prescription()).GetType(), (new Medicine()).GetType() },
				 trans);

			return trans.FirstOrDefault();
		}
		protected async override Task<Int32> PersistUpdatedItemAsync(Patient item)
		{
			patientid = item.PatientId;
			// The object variable holds the result of UpdateAsync; the count is converted to int,
			// or stays 0 when the key is not positive.
			Object rowsAffected = 0;

			if (patientid > 0)
			{
				rowsAffected = await DataAccessRepository.UpdateAsync(
				  item,
				  i => i.PatientId == patientid
				  );
			}
			return Convert.ToInt32(rowsAffected);

		}


		public IList<Patient> GetPatientsGraph()
		{
			IList<Patient> patients = new System.Collections.Generic.List<Patient>();
			// Runs the same joins as GetPatientsGraphAsync, but synchronously, and the result is
			// cast back to List.
			var dbcommand = DataAccessRepository.Query<Patient>()
					.Join<Patient, Prescription>(JoinType.LeftJoin, i => i.Prescriptions, (i, u) => i.PatientId == u.PatientId)

					.Join<Prescription, Medicine>(JoinType.LeftJoin, e => e.Medicines, (e, c) => e.PrescriptionId == c.PrescriptionId)

					.Join<Patient, UnitsInfo>(JoinType.RightJoin, e => e.TheUnitsInfo, (e, c) => e.PatientId == c.PatientId)

			.BuildSqlQuery();
			return patients = (List<Patient>)this.DataAccessRepository.QueryToEntitiesRelationship<Patient>(dbcommand.CommandText, patients);
		}
	}
}
