/*
 * Maps the "FieldResult" table: one recorded value of a Field within a TestResult, with the value
 * and its flag both held as text.
 */
using System;
using SpeedyMVP.Infrastructure.Models;

             

using SpeedyData.AutoQueries.Mappings.Attributes;

namespace DrPrescription.Domain.Models
{
    [Table("FieldResult")]

    public class FieldResult : EntityBase
    {
        #region Properties

        [Column(Name = "FieldResultId", IsPrimaryKey = true, IsAutoIncrement = true, ReturnValue = true)]
        public Int32 FieldResultId
        {
            get;
            set;
        }
        [Column]
        public Int32 FieldId
        {
            get;
            set;
        }
        [Column]
        public String Value
        {
            get;
            set;
        }
        [Column]
        public String Flag
        {
            get;
            set;
        }
        /// <summary>
        /// Column link to the owning TestResult row. The TestResult property below has no mapping
        /// attribute, so it is not stored.
        /// </summary>
        [Column]
        public Int32 TestResultId
        {
            get;
            set;
        }

        public TestResult TestResult { get; set; }
        #endregion
        #region Methods

        protected override void Validate()
        {
            throw new NotImplementedException();
        }
        #endregion
    }
}
