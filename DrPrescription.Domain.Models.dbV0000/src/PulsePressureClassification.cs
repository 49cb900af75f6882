/*
 * Maps a PulsePressureClassification row, extending MeasurmentClassification with its own
 * auto-incremented key, a double Value and an integer BloodPressureClassificationId column.
 */
using SpeedyData.AutoQueries.Mappings.Attributes;
using SpeedyMVP.Infrastructure.Models;

namespace DrPrescription.Domain.Models.dbV0000
{
    [Table("PulsePressureClassification")]
    public class PulsePressureClassification : MeasurmentClassification
    {
        [Column("PulsePressureClassificationId", IsPrimaryKey = true, IsAutoIncrement = true, ReturnValue = true)]
	    public int PulsePressureClassificationId { get; set; }

	    [Column]
	    public int BloodPressureClassificationId { get; set; }
	
	    [Column]
	    public double Value { get; set; }
    }
}
