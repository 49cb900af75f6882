/*
 * Maps a SugarLevelClassification row, extending MeasurmentClassification with an auto-incremented
 * key and a single double MeasurmentValue column.
 */
using SpeedyData.AutoQueries.Mappings.Attributes;
using SpeedyMVP.Infrastructure.Models;

namespace DrPrescription.Domain.Models.dbV0000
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
