/*
 * Maps the HealthProfessionalSpeciality table: a speciality keyed by an auto-increment id, with
 * its name on the row and an optional per-language name in a related translation row.
 */
using System;
using SpeedyData.AutoQueries.Mappings.Attributes;
using SpeedyMVP.Infrastructure.Models;

namespace DrPrescription.Domain.Models.dbV0001
{
    [Table("HealthProfessionalSpeciality")]
    public class HealthProfessionalSpeciality : EntityBase
    {
        [Column(Name = "HealthProfessionalSpecialityId", IsPrimaryKey = true, IsAutoIncrement = true, ReturnValue = true)]
        public int HealthProfessionalSpecialityId { get; set; }

        /// <summary>
        /// The name held on the row itself; the translation row's Speciality field holds the same
        /// kind of text for one language.
        /// </summary>
        [Column]
        public string Speciality { get; set; }

        /// <summary>
        /// The speciality's name in one language, filled when the specialities are read by
        /// language.
        /// </summary>
        [Relationship]
        public HealthProfessionalSpecialityTranslation HealthProfessionalSpecialityTranslation { get; set; }

        protected override void Validate()
        {
            throw new NotImplementedException();
        }
    }
}
