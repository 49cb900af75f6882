/*
 * Each row ties one language's name to a medicine type through MedicineTypeId and LanguageId, and
 * MedicineType exposes one such row through its relationship property.
 */
using System;
using SpeedyData.AutoQueries.Mappings.Attributes;
using SpeedyMVP.Infrastructure.Models;

namespace DrPrescription.Domain.Models.dbV0001
{
    /// <summary>
    /// Maps to the "MedicineTypeTranslation" table: a medicine type's name in one language.
    /// </summary>
    [Table("MedicineTypeTranslation")]
    public class MedicineTypeTranslation : EntityBase
    {
        [Column(Name = "MedicineTypeTrId", IsPrimaryKey = true, IsAutoIncrement = true, ReturnValue = true)]
        public int MedicineTypeTrId { get; set; }

        [Column]
        public string Type { get; set; }

        /// <summary>
        /// Matches MedicineType.MedicineTypeId.
        /// </summary>
        [Column]
        public int MedicineTypeId { get; set; }

        [Column]
        public int LanguageId { get; set; }

        protected override void Validate()
        {
            throw new NotImplementedException();
        }
    }
}
