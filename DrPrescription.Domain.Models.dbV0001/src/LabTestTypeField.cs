using System;
using SpeedyData.AutoQueries.Mappings.Attributes;
using SpeedyMVP.Infrastructure.Models;

namespace DrPrescription.Domain.Models.dbV0001
{
    /// <summary>
    /// Maps to the "LabTestTypeField" table, linking a lab test type to one of its fields.
    /// </summary>
    [Table("LabTestTypeField")]
    public class LabTestTypeField : EntityBase
    {
        [Column(Name = "LabTestTypeFieldId", IsPrimaryKey = true, IsAutoIncrement = true, ReturnValue = true)]
        public int LabTestTypeFieldId { get; set; }

        [Column]
        public int LabTestTypeId { get; set; }

        [Column]
        public int FieldId { get; set; }

        protected override void Validate()
        {
            throw new NotImplementedException();
        }
    }
}
