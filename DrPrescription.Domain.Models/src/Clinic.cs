/*
 * Declares the Clinic entity for the SpeedyData mapper: the Table attribute names the table, and
 * each property marked Column maps to one field in it. ClinicId is the auto-increment primary key,
 * and the rest are plain strings.
 */
using System;
using SpeedyMVP.Infrastructure.Models;

             

using SpeedyData.AutoQueries.Mappings.Attributes;

namespace DrPrescription.Domain.Models
{
    /// <summary>
    /// Maps to the "Clinic" table, holding contact and address details as free text.
    /// </summary>
    [Table("Clinic")]

    public class Clinic : EntityBase
    {
        #region Properties

        /// <summary>
        /// Database-generated key.
        /// </summary>
        [Column(Name = "ClinicId", IsPrimaryKey = true, IsAutoIncrement = true, ReturnValue = true)]
        public Int32 ClinicId
        {
            // An int defaults to zero, so a new Clinic has ClinicId 0 until a key is assigned.
            get;
            set;
        }
        [Column]
        public String Name
        {
            get;
            set;
        }
        /// <summary>
        /// Each address part is a separate string with no default, so any of them may be null.
        /// </summary>
        [Column]
        public String Country
        {
            get;
            set;
        }
        [Column]
        public String State
        {
            get;
            set;
        }
        [Column]
        public String City
        {
            get;
            set;
        }
        [Column]
        public String StreetAddress
        {
            get;
            set;
        }
        [Column]
        public String Apartment
        {
            get;
            set;
        }
        [Column]
        public String PostalCode
        {
            get;
            set;
        }
        /// <summary>
        /// Phone is plain text, with no format or length check here.
        /// </summary>
        [Column]
        public String Phone
        {
            get;
            set;
        }
        #endregion
        #region Methods

        protected override void Validate()
        {
            throw new NotImplementedException();
        }
        #endregion
    }
}
