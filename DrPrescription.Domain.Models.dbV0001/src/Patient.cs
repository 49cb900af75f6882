/*
 * Maps one row of the Patient table as Column properties, with the auto-increment PatientId as
 * key: contact and address fields, birth date, note and the IsDeleted flag. ThePatientAlbum and
 * Prescriptions are Relationship properties rather than columns. GenderId is a bare integer with
 * no link declared here.
 */
using System;
using System.Collections.Generic;
using SpeedyData.AutoQueries.Mappings.Attributes;
using SpeedyMVP.Infrastructure.Models;

namespace DrPrescription.Domain.Models.dbV0001
{
    /// <summary>
    /// A patient record with contact details, plus related prescriptions and album.
    /// </summary>
    [Table("Patient")]
    public class Patient : EntityBase
    {
        [Column(Name = "PatientId", IsPrimaryKey = true, IsAutoIncrement = true, ReturnValue = true)]
        public int PatientId { get; set; }

        [Column]
        public string FirstName { get; set; }

        [Column]
        public string LastName { get; set; }

        /// <summary>
        /// FullName is its own column. Nothing here builds it from FirstName and LastName, so it
        /// must be set along with them to stay in step.
        /// </summary>
        [Column]
        public string FullName { get; set; }

        [Column]
        public string Country { get; set; }

        [Column]
        public string State { get; set; }

        [Column]
        public string MedicalCard { get; set; }

        [Column]
        public string City { get; set; }

        [Column]
        public string StreetAddress { get; set; }

        [Column]
        public string Apartment { get; set; }

        [Column]
        public string PostalCode { get; set; }

        /// <summary>
        /// An unset BirthDate is DateTime.MinValue, not null, because DateTime is a value type.
        /// </summary>
        [Column]
        public DateTime BirthDate { get; set; }

        [Column]
        public string Phone { get; set; }

        [Column]
        public string Email { get; set; }

        /// <summary>
        /// A flag column; setting it leaves the row in the table.
        /// </summary>
        [Column]
        public bool IsDeleted { get; set; }

        [Column]
        public string Note { get; set; }

        [Column]
        public int GenderId { get; set; }

        [Relationship]
        public Album ThePatientAlbum { get; set; }

        [Relationship]
        public List<Prescription> Prescriptions { get; set; }

        protected override void Validate()
        {
            throw new NotImplementedException();
        }
    }
}
