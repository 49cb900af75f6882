using System;
using SpeedyMVP.Infrastructure.Models;
using SpeedyData.AutoQueries.Mappings.Attributes;

namespace DrPrescription.Domain.Models
{
    /// <summary>
    /// Maps to the "HealthProfessionalSpecialityTranslation" table: the name of one speciality in
    /// one language (LanguageId 1 to 5: en, es, pt, sv, fr).
    /// </summary>
    [Table("HealthProfessionalSpecialityTranslation")]

    public class HealthProfessionalSpecialityTranslation : EntityBase
    {
        #region Properties

        [Column(Name = "HealthProfessionalSpecialityTrId", IsPrimaryKey = true, IsAutoIncrement = true, ReturnValue = true)]
        public Int32 HealthProfessionalSpecialityTrId
        {
            get;
            set;
        }
        /// <summary>
        /// The speciality row this name belongs to.
        /// </summary>
        [Column]
        public Int32 HealthProfessionalSpecialityId
        {
            get;
            set;
        }
        [Column]
        public Int32 LanguageId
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
        #endregion
        #region Methods

        protected override void Validate()
        {
            throw new NotImplementedException();
        }
        #endregion
    }
}
