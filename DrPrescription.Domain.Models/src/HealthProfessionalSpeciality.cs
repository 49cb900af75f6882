using System;
using SpeedyMVP.Infrastructure.Models;
using SpeedyData.AutoQueries.Mappings.Attributes;

namespace DrPrescription.Domain.Models
{
    /// <summary>
    /// Maps to the "HealthProfessionalSpeciality" table, holding one speciality name; its
    /// names per language are in HealthProfessionalSpecialityTranslation.
    /// </summary>
    [Table("HealthProfessionalSpeciality")]

    public class HealthProfessionalSpeciality : EntityBase
    {
        #region Properties

        [Column(Name = "HealthProfessionalSpecialityId", IsPrimaryKey = true, IsAutoIncrement = true, ReturnValue = true)]
        public Int32 HealthProfessionalSpecialityId
        {
            get;
            set;
        }
        [Column]
        public String Speciality
        {
            get;
            set;
        }
        /// <summary>
        /// The name of this speciality in one language; filled by the language queries, which join
        /// the translation rows of that LanguageId, and null otherwise.
        /// </summary>
        [Relationship]
        public HealthProfessionalSpecialityTranslation HealthProfessionalSpecialityTranslation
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
