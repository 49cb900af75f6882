/*
 * Maps a height reading to its own table: an auto-increment key and a double value, beside the
 * inherited date, unit and patient.
 */
using SpeedyData.AutoQueries.Mappings.Attributes;

namespace DrPrescription.Domain.Models.dbV0001
{
    [Table("HeightClassification")]
    public class HeightClassification : MeasurmentClassification
    {
        [Column("HeightClassificationId", IsPrimaryKey = true, IsAutoIncrement = true, ReturnValue = true)]
        public int HeightClassificationId { get; set; }

        [Column]
        public double MeasurmentValue { get; set; }
    }
}
