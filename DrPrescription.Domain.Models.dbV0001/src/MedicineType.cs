using System;
using System.Collections.Generic;
using SpeedyData.AutoQueries.Mappings.Attributes;
using SpeedyMVP.Infrastructure.Models;

namespace DrPrescription.Domain.Models.dbV0001
{
    /// <summary>
    /// Lookup row for a medicine's kind; Medicine rows refer to it through MedicineTypeId.
    /// </summary>
    [Table("MedicineType")]
    public class MedicineType : EntityBase
    {
        [Column]
        public int MedicineTypeId { get; set; }

        [Column]
        public string Type { get; set; }

        [Relationship]
        public List<Medicine> Medicines { get; set; }

        /// <summary>
        /// The type's name in one language, filled when the types are read by language.
        /// </summary>
        [Relationship]
        public MedicineTypeTranslation MedicineTypeTranslation { get; set; }

        protected override void Validate()
        {
            throw new NotImplementedException();
        }
    }
}
