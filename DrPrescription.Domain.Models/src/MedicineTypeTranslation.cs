using System;
using SpeedyMVP.Infrastructure.Models;
using SpeedyData.AutoQueries.Mappings.Attributes;

namespace DrPrescription.Domain.Models
{
    /// <summary>
    /// Maps to the "MedicineTypeTranslation" table: the name of one medicine type in one language
    /// (LanguageId 1 to 5: en, es, pt, sv, fr).
    /// </summary>
    [Table("MedicineTypeTranslation")]
    public class MedicineTypeTranslation : EntityBase
    {
        [Column(Name = "MedicineTypeTrId", IsPrimaryKey = true, IsAutoIncrement = true, ReturnValue = true)]
        public int MedicineTypeTrId { get; set; }

        /// <summary>
        /// The medicine type row this name belongs to.
        /// </summary>
        [Column]
        public int MedicineTypeId { get; set; }

        [Column]
        public int LanguageId { get; set; }

        [Column]
        public string Type { get; set; }

        protected override void Validate()
        {
            throw new NotImplementedException();
        }
    }
}
