/*
 * Maps one clinic row to the Clinic table, with an auto-increment key and its name, address and
 * phone kept as separate text columns.
 */
using System;
using SpeedyData.AutoQueries.Mappings.Attributes;
using SpeedyMVP.Infrastructure.Models;

namespace DrPrescription.Domain.Models.dbV0001
{
    /// <summary>
    /// Maps to the "Clinic" table, holding contact and address details as free text.
    /// </summary>
    [Table("Clinic")]
    public class Clinic : EntityBase
    {
        /// <summary>
        /// IsAutoIncrement leaves the key to the database, so a new clinic gets its ClinicId from
        /// the insert.
        /// </summary>
        [Column(Name = "ClinicId", IsPrimaryKey = true, IsAutoIncrement = true, ReturnValue = true)]
        public int ClinicId { get; set; }

        [Column]
        public string Name { get; set; }

        /// <summary>
        /// Each address part is its own free-text column with no format check in this class, so any
        /// of them may be null or empty.
        /// </summary>
        [Column]
        public string Country { get; set; }

        [Column]
        public string State { get; set; }

        [Column]
        public string City { get; set; }

        [Column]
        public string StreetAddress { get; set; }

        [Column]
        public string Apartment { get; set; }

        [Column]
        public string PostalCode { get; set; }

        /// <summary>
        /// Kept as text, so leading zeros and signs such as + stay as typed.
        /// </summary>
        [Column]
        public string Phone { get; set; }

        protected override void Validate()
        {
            throw new NotImplementedException();
        }
    }
}
