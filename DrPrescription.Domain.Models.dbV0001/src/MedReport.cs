/*
 * A prescription reference with its own MedReport table and auto-increment MedReportId key.
 */
using SpeedyData.AutoQueries.Mappings.Attributes;

namespace DrPrescription.Domain.Models.dbV0001
{
    [Table("MedReport")]
    public class MedReport : PrescriptionReference
    {
        [Column(Name = "MedReportId", IsPrimaryKey = true, IsAutoIncrement = true, ReturnValue = true)]
        public int MedReportId { set; get; }
    }
}
