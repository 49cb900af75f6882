/*
 * Maps a TestResult row: creation date, lab test type id and a LabTestRefId column, plus the
 * FieldResult records related to it.
 */
using System;
using System.Collections.Generic;
using SpeedyData.AutoQueries.Mappings.Attributes;
using SpeedyMVP.Infrastructure.Models;

namespace DrPrescription.Domain.Models.dbV0000
{
    [Table("TestResult")]
    public class TestResult : EntityBase
    {
        [Column(Name= "TestResultId", IsPrimaryKey = true, IsAutoIncrement = true, ReturnValue = true)]
	    public int TestResultId { get; set; }
	
	    [Column]
	    public DateTime CreationDate { get; set; }
	
	    [Column]
	    public int LabTestTypeId { get; set; }

        [Relationship]
        public List<FieldResult> FieldResults { get; set; }
	
        [Column]
	    public int LabTestRefId { get; set; }
	
        /// <summary>
        /// Has no Column or Relationship attribute; the LabTestRefId column above is what holds the
        /// link in the table.
        /// </summary>
        public LabTestRef LabTestRef { get; set; }

        protected override void Validate()
        {
            throw new NotImplementedException();
        }
    }
}
