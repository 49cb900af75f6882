/*
 * Each row ties one language's name to a speciality through HealthProfessionalSpecialityId and
 * LanguageId, and HealthProfessionalSpeciality exposes one such row through its relationship
 * property.
 */
using System;
using SpeedyData.AutoQueries.Mappings.Attributes;
using SpeedyMVP.Infrastructure.Models;

namespace DrPrescription.Domain.Models.dbV0001
{
    /// <summary>
    /// Maps to the "HealthProfessionalSpecialityTranslation" table: a speciality's name in one
    /// language.
    /// </summary>
    [Table("HealthProfessionalSpecialityTranslation")]
    public class HealthProfessionalSpecialityTranslation : EntityBase
    {
        [Column(Name = "HealthProfessionalSpecialityTrId", IsPrimaryKey = true, IsAutoIncrement = true, ReturnValue = true)]
        public int HealthProfessionalSpecialityTrId { get; set; }

        [Column]
        public string Speciality { get; set; }

        /// <summary>
        /// Matches HealthProfessionalSpeciality.HealthProfessionalSpecialityId; together with
        /// LanguageId it picks one name.
        /// </summary>
        [Column]
        public int HealthProfessionalSpecialityId { get; set; }

        [Column]
        public int LanguageId { get; set; }

        protected override void Validate()
        {
            throw new NotImplementedException();
        }
    }
}
