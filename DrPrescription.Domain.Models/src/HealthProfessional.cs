/*
 * Maps the "HealthProfessional" table: a professional's name, note, phone and registration number,
 * with a link to a speciality.
 */
using System;
using SpeedyMVP.Infrastructure.Models;

             

using SpeedyData.AutoQueries.Mappings.Attributes;

namespace DrPrescription.Domain.Models
{
    [Table("HealthProfessional")]

    public class HealthProfessional : EntityBase
    {
        #region Properties

        [Column(Name = "HealthProfessionalId", IsPrimaryKey = true, IsAutoIncrement = true, ReturnValue = true)]
        public Int32 HealthProfessionalId
        {
            get;
            set;
        }
        [Column]
        public String Name
        {
            get;
            set;
        }
        [Column]
        public String Note
        {
            get;
            set;
        }

        /// <summary>
        /// Holds the speciality key. The HealthProfessionalSpeciality property below carries no
        /// Column or Relationship attribute, so that object is not stored with the row and stays
        /// null unless code sets it.
        /// </summary>
        [Column]
        public Int32 SpecialityId
        {
            get;
            set;
        }
        public HealthProfessionalSpeciality HealthProfessionalSpeciality
        {
            get;
            set;
        }

        [Column]
        public String Phone
        {
            get;
            set;
        }
        [Column]
        public String RegistrationNo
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
