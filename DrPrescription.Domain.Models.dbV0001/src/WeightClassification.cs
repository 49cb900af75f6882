/*
 * Maps rows of the WeightClassification table onto a weight-specific classification, adding a
 * database-generated key and a numeric measurement value.
 */
using SpeedyData.AutoQueries.Mappings.Attributes;

namespace DrPrescription.Domain.Models.dbV0001
{
    [Table("WeightClassification")]
    public class WeightClassification : MeasurmentClassification
    {
        /// <summary>
        /// Auto-increment key, so new instances can leave it at zero before insert.
        /// </summary>
        [Column("WeightClassificationId", IsPrimaryKey = true, IsAutoIncrement = true, ReturnValue = true)]
        public int WeightClassificationId { get; set; }

        [Column]
        public double MeasurmentValue { get; set; }
    }
}
