using System;
using System.Collections.Generic;
using SpeedyData.AutoQueries.Mappings.Attributes;
using SpeedyMVP.Infrastructure.Models;

namespace DrPrescription.Domain.Models.dbV0001
{
    /// <summary>
    /// One lab test result of a given type for a lab test reference, with its field values.
    /// </summary>
    [Table("TestResult")]
    public class TestResult : EntityBase
    {
        [Column(Name = "TestResultId", IsPrimaryKey = true, IsAutoIncrement = true, ReturnValue = true)]
        public int TestResultId { get; set; }

        [Column]
        public DateTime CreationDate { get; set; }

        [Column]
        public int LabTestTypeId { get; set; }

        [Relationship]
        public List<FieldResult> FieldResults { get; set; }

        [Column]
        public int LabTestRefId { get; set; }

        protected override void Validate()
        {
            throw new NotImplementedException();
        }
    }
}
