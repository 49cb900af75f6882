using System;
using System.Collections.Generic;
using SpeedyData.AutoQueries.Mappings.Attributes;
using SpeedyMVP.Infrastructure.Models;

namespace DrPrescription.Domain.Models.dbV0001
{
    /// <summary>
    /// Maps to the "Album" table: a named set of photos tied to a patient, a prescription, a
    /// medical report or an event. A link of 0 means none was set.
    /// </summary>
    [Table("Album")]
    public class Album : EntityBase
    {
        [Column("AlbumId", IsPrimaryKey = true, IsAutoIncrement = true, ReturnValue = true)]
        public int AlbumId { get; set; }

        [Column]
        public string Name { get; set; }

        [Column]
        public int PrescriptionId { get; set; }

        [Column]
        public int PatientId { get; set; }

        [Column]
        public int MedReportId { get; set; }

        [Column]
        public int EventId { get; set; }

        [Relationship]
        public List<Photo> Photos { get; set; }

        protected override void Validate()
        {
            throw new NotImplementedException();
        }
    }
}
