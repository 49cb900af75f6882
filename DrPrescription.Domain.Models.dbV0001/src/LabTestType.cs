using System;
using System.Collections.Generic;
using SpeedyData.AutoQueries.Mappings.Attributes;
using SpeedyMVP.Infrastructure.Models;

namespace DrPrescription.Domain.Models.dbV0001
{
    /// <summary>
    /// Maps to the "LabTestType" table: a kind of lab test and the fields it measures.
    /// </summary>
    [Table("LabTestType")]
    public class LabTestType : EntityBase
    {
        [Column(Name = "LabTestTypeId", IsPrimaryKey = true, IsAutoIncrement = true, ReturnValue = true)]
        public int LabTestTypeId { get; set; }

        [Column]
        public string Name { get; set; }

        [Column]
        public string Symbol { get; set; }

        [Column]
        public string Description { get; set; }

        [Relationship]
        public List<LabTestTypeField> LabTestTypeFields { get; set; }

        protected override void Validate()
        {
            throw new NotImplementedException();
        }
    }
}
