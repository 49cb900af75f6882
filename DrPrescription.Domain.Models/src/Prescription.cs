/*
 * Describes one row of the Prescription table, tying it to a patient, clinic and health
 * professional through id columns. Medicines, references and an album are marked as relationships,
 * not columns.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using SpeedyData.AutoQueries.Mappings.Attributes;
using SpeedyMVP.Infrastructure.Models;

namespace DrPrescription.Domain.Models
{
    [Table("Prescription")]
    public class Prescription : EntityBase
    {
        private string m_signature;

        [Column(Name= "PrescriptionId", IsPrimaryKey = true, IsAutoIncrement = true, ReturnValue = true)]
	    public int PrescriptionId { get; set; }
	
	    [Column]
	    public string Title { get; set; }
	
	    [Column]
	    public DateTime AssignmentDate { get; set; }
	
	    [Column]
	    public byte[] SignatureBytes { get; set; }
	
	    [Column]
	    public bool IsFinished { get; set; }

        /// <summary>
        /// Without a Column attribute this flag is not mapped to the table.
        /// </summary>
        public bool HasExpanded { get; set; }

        /// <summary>
        /// Signature is a mapped column but is excluded from DataContract serialization, whereas
        /// SignatureBytes is serialized.
        /// </summary>
        [IgnoreDataMember]
        [Column]
        public string Signature
        {
            get { return m_signature; }
            set
            {
                // Strings compare by value here, so an equal signature is not reassigned.
                if (m_signature == value)
                {
                    return;
                }

                m_signature = value;
            }
        }

        [Column]
	    public string Note { get; set; }

        [Relationship]
        public List<Medicine> Medicines { get; set; }

        [Relationship]
        public List<PrescriptionReference> ThePrescriptionReference { get; set; }

        [Relationship]
        public Album ThePrescriptionAlbum { get; set; }

        [Column]
	    public int HealthProfessionalId { get; set; }
	
        /// <summary>
        /// HealthProfessional, Clinic and Patient have no mapping attribute; only their id columns
        /// above and below are stored.
        /// </summary>
        public HealthProfessional HealthProfessional { get; set; }
	
        [Column]
	    public int ClinicId { get; set; }
	
        public Clinic Clinic { get; set; }
	
        [Column]
	    public int PatientId { get; set; }
	
        public Patient Patient { get; set; }

        protected override void Validate()
        {
            throw new NotImplementedException();
        }
    }
}
