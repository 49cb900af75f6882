/*
 * Maps one blood pressure reading to its own table, adding systolic and diastolic integers and a
 * WhoStateId link to the date, unit and patient columns inherited from MeasurmentClassification.
 */
using SpeedyData.AutoQueries.Mappings.Attributes;

namespace DrPrescription.Domain.Models.dbV0001
{
    [Table("BloodPressureClassification")]
    public class BloodPressureClassification : MeasurmentClassification
    {
        [Column("BloodPressureClassificationId", IsPrimaryKey = true, IsAutoIncrement = true, ReturnValue = true)]
        public int BloodPressureClassificationId { get; set; }

        [Column]
        public int SystolicValue { get; set; }

        [Column]
        public int DiastolicValue { get; set; }

        [Column]
        public int WhoStateId { get; set; }
    }
}
