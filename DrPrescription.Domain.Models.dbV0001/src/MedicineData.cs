/*
 * Maps the MedicineData table, a key and a Name, and exposes the Medicine rows tied to it as a
 * Relationship list instead of a column.
 */
using System;
using System.Collections.Generic;
using SpeedyData.AutoQueries.Mappings.Attributes;
using SpeedyMVP.Infrastructure.Models;

namespace DrPrescription.Domain.Models.dbV0001
{
    /// <summary>
    /// Named medicine entry that Medicine rows point to through MedicineDataId.
    /// </summary>
    [Table("MedicineData")]
    public class MedicineData : EntityBase
    {
        [Column(Name = "MedicineDataId", IsPrimaryKey = true, IsAutoIncrement = true, ReturnValue = true)]
        public int MedicineDataId { get; set; }

        [Column]
        public string Name { get; set; }

        /// <summary>
        /// Medicines is null on a new instance until a list is assigned.
        /// </summary>
        [Relationship]
        public List<Medicine> Medicines { get; set; }

        protected override void Validate()
        {
            throw new NotImplementedException();
        }
    }
}
