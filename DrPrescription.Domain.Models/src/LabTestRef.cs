/*
 * Maps the "LabTestRef" table: a PrescriptionReference subtype with a text summary and its
 * TestResult rows.
 */
using System;
using SpeedyMVP.Infrastructure.Models;
using System.Collections.Generic;

             

using SpeedyData.AutoQueries.Mappings.Attributes;

namespace DrPrescription.Domain.Models
{
    [Table("LabTestRef")]

    public class LabTestRef : PrescriptionReference
    {
        #region Properties

        [Column(Name = "LabTestRefId", IsPrimaryKey = true, IsAutoIncrement = true, ReturnValue = true)]
        public Int32 LabTestRefId
        {
            get;
            set;
        }
        [Column]
        public String Summary
        {
            get;
            set;
        }
        /// <summary>
        /// TestResult rows point back here through their LabTestRefId column. The list is null
        /// until loaded or set.
        /// </summary>
        [Relationship]
        public List<TestResult> TestResults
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
