/*
 * A prescription reference with its own OtherRef table and auto-increment OtherRefId key.
 */
using SpeedyData.AutoQueries.Mappings.Attributes;

namespace DrPrescription.Domain.Models.dbV0001
{
    [Table("OtherRef")]
    public class OtherRef : PrescriptionReference
    {
        [Column(Name = "OtherRefId", IsPrimaryKey = true, IsAutoIncrement = true, ReturnValue = true)]
        public int OtherRefId { set; get; }
    }
}
