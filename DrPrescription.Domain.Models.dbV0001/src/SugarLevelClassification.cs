/*
 * Maps the SugarLevelClassification table: a double MeasurmentValue with its own auto-increment
 * key, added to the columns of MeasurmentClassification.
 */
using SpeedyData.AutoQueries.Mappings.Attributes;

namespace DrPrescription.Domain.Models.dbV0001
{
    [Table("SugarLevelClassification")]
    public class SugarLevelClassification : MeasurmentClassification
    {
        [Column("SugarLevelClassificationId", IsPrimaryKey = true, IsAutoIncrement = true, ReturnValue = true)]
        public int SugarLevelClassificationId { get; set; }

        [Column]
        public double MeasurmentValue { get; set; }
    }
}
