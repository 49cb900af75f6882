using System;
using SpeedyData.AutoQueries.Mappings.Attributes;
using SpeedyMVP.Infrastructure.Models;

namespace DrPrescription.Domain.Models.dbV0001
{
    /// <summary>
    /// Maps to the "HealthProfessional" table: a practitioner with contact details, registration
    /// number and speciality.
    /// </summary>
    [Table("HealthProfessional")]
    public class HealthProfessional : EntityBase
    {
        [Column(Name = "HealthProfessionalId", IsPrimaryKey = true, IsAutoIncrement = true, ReturnValue = true)]
        public int HealthProfessionalId { get; set; }

        [Column]
        public string Name { get; set; }

        [Column]
        public string Note { get; set; }

        /// <summary>
        /// SpecialityId is the stored link; the speciality object beside it has no mapping
        /// attribute.
        /// </summary>
        [Column]
        public int SpecialityId { get; set; }

        public HealthProfessionalSpeciality HealthProfessionalSpeciality { get; set; }

        [Column]
        public string Phone { get; set; }

        [Column]
        public string RegistrationNo { get; set; }

        protected override void Validate()
        {
            throw new NotImplementedException();
        }
    }
}
