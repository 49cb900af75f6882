using System;
using SpeedyData.AutoQueries.Mappings.Attributes;
using SpeedyMVP.Infrastructure.Models;

namespace DrPrescription.Domain.Models.dbV0001
{
    /// <summary>
    /// Shared columns of a patient's dated measurement; each subclass has its own table and key.
    /// </summary>
    public class MeasurmentClassification : EntityBase
    {
        [Column]
        public DateTime MeasurmentDate { get; set; }

        [Column]
        public string MeasurmentUnit { get; set; }

        [Column]
        public int PatientId { get; set; }

        protected override void Validate()
        {
            throw new NotImplementedException();
        }
    }
}
