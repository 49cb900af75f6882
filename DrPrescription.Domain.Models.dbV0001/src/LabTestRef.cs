using System.Collections.Generic;
using SpeedyData.AutoQueries.Mappings.Attributes;

namespace DrPrescription.Domain.Models.dbV0001
{
    /// <summary>
    /// A lab test reference on a prescription, with the test results recorded for it.
    /// </summary>
    [Table("LabTestRef")]
    public class LabTestRef : PrescriptionReference
    {
        [Column(Name = "LabTestRefId", IsPrimaryKey = true, IsAutoIncrement = true, ReturnValue = true)]
        public int LabTestRefId { get; set; }

        [Column]
        public string Summary { get; set; }

        [Relationship]
        public List<TestResult> TestResults { get; set; }
    }
}
