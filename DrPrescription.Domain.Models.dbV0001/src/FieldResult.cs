/*
 * Maps the FieldResult table: one field's value and flag within a test result, keyed by an
 * auto-increment FieldResultId.
 */
using System;
using SpeedyData.AutoQueries.Mappings.Attributes;
using SpeedyMVP.Infrastructure.Models;

namespace DrPrescription.Domain.Models.dbV0001
{
    [Table("FieldResult")]
    public class FieldResult : EntityBase
    {
        [Column(Name = "FieldResultId", IsPrimaryKey = true, IsAutoIncrement = true, ReturnValue = true)]
        public int FieldResultId { get; set; }

        [Column]
        public int FieldId { get; set; }

        [Column]
        public string Value { get; set; }

        [Column]
        public string Flag { get; set; }

        [Column]
        public int TestResultId { get; set; }

        /// <summary>
        /// Unlike TestResultId, this property has no mapping attribute, so the stored link is the
        /// id alone.
        /// </summary>
        public TestResult TestResult { get; set; }

        protected override void Validate()
        {
            throw new NotImplementedException();
        }
    }
}
