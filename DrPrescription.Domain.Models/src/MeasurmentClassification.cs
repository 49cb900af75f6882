/*
 * Base mapped table "MeasurmentClassification" holding the date, unit and patient id shared by the
 * blood pressure, height and sugar level classifications.
 */
using System;
using SpeedyMVP.Infrastructure.Models;

             

using SpeedyData.AutoQueries.Mappings.Attributes;

namespace DrPrescription.Domain.Models
{
    [Table("MeasurmentClassification")]

    public class MeasurmentClassification : EntityBase
    {
        #region Properties

        [Column]
        public DateTime MeasurmentDate
        {
            get;
            set;
        }
        [Column]
        public String MeasurmentUnit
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
        /// <summary>
        /// Has no attribute, so only PatientId is stored, and this object stays null unless set.
        /// </summary>
        public Patient Patient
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
