/*
 * Maps a dated measurement event for a patient to the EnventMeasurment table named in its Table
 * attribute, keyed by an auto-incremented EventMeasurmentId. The measurement itself hangs off
 * TheMeasurmentClassification, typed as the MeasurmentClassification base. That lets it hold a
 * BloodPressureClassification or HeightClassification instance.
 */
using System;
using SpeedyMVP.Infrastructure.Models;

             

using SpeedyData.DataAccess;

using SpeedyData.AutoQueries;
using SpeedyData.AutoQueries.Mappings.Attributes;

namespace DrPrescription.Domain.Models.dbV0000
{
    [Table("EnventMeasurment")]

    public class EventMeasurment : EntityBase
    {
        #region Properties

        [Column("EventMeasurmentId", IsPrimaryKey = true, IsAutoIncrement = true, ReturnValue = true)]
        public Int32 EventMeasurmentId
        {
            get;
            set;
        }
        [Column]
        public DateTime EventMeasurmentDate
        {
            get;
            set;
        }
        [Relationship]
        public MeasurmentClassification TheMeasurmentClassification
        {
            get;
            set;
        }
        [Column]
        public Int32 PatientId
        {
            get;
            set;
        }
        #endregion
        #region Methods

        protected override void Validate()
        {
            throw new NotImplementedException();
        }
        #endregion
    }
}
