/*
 * Maps the "OtherRef" table, a PrescriptionReference subtype that adds only its auto-increment
 * OtherRefId key.
 */
using SpeedyData.AutoQueries.Mappings.Attributes;
using SpeedyMVP.Infrastructure.Models;

namespace DrPrescription.Domain.Models
{
    [Table("OtherRef")]
    public class OtherRef : PrescriptionReference
    {
        [Column(Name ="OtherRefId", IsPrimaryKey = true, IsAutoIncrement = true, ReturnValue = true)]
        public int OtherRefId
        {
            set;get;
        }
    }
}
