/*
 * Maps one prescription to the Prescription table. Title, assignment date, signature bytes and
 * text, finished flag and note are columns, and the health professional, clinic and patient are
 * plain int links with no navigation objects. Medicines, references and an album are held as
 * related data beside the stored columns.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using SpeedyData.AutoQueries.Mappings.Attributes;
using SpeedyMVP.Infrastructure.Models;

namespace DrPrescription.Domain.Models.dbV0001
{
    /// <summary>
    /// A prescription for one patient, issued by a health professional at a clinic.
    /// </summary>
    [Table("Prescription")]
    public class Prescription : EntityBase
    {
        [Column(Name = "PrescriptionId", IsPrimaryKey = true, IsAutoIncrement = true, ReturnValue = true)]
        public int PrescriptionId { get; set; }

        [Column]
        public string Title { get; set; }

        [Column]
        public DateTime AssignmentDate { get; set; }

        /// <summary>
        /// The signature as raw bytes, stored in its own column apart from the Signature text
        /// below.
        /// </summary>
        [Column]
        public byte[] SignatureBytes { get; set; }

        [Column]
        public bool IsFinished { get; set; }

        /// <summary>
        /// Has no Column attribute, so it lives only in memory and is never stored.
        /// </summary>
        public bool HasExpanded { get; set; }

        /// <summary>
        /// IgnoreDataMember drops this from data-contract serialization, while the Column attribute
        /// still stores it in the table.
        /// </summary>
        [IgnoreDataMember]
        [Column]
        public string Signature { get; set; }

        [Column]
        public string Note { get; set; }

        [Relationship]
        public List<Medicine> Medicines { get; set; }

        /// <summary>
        /// Typed as the base class, so it can hold MedReport, OtherRef or LabTestRef items, each
        /// carrying PrescriptionId.
        /// </summary>
        [Relationship]
        public List<PrescriptionReference> ThePrescriptionReference { get; set; }

        [Relationship]
        public Album ThePrescriptionAlbum { get; set; }

        /// <summary>
        /// An int default of 0 means no link was set.
        /// </summary>
        [Column]
        public int HealthProfessionalId { get; set; }

        [Column]
        public int ClinicId { get; set; }

        [Column]
        public int PatientId { get; set; }

        protected override void Validate()
        {
            throw new NotImplementedException();
        }
    }
}
