/*
 * Maps a GpsPosition subtype to the PatientGpsPosition table, adding the owning patient's id to
 * the inherited key, coordinates and speed.
 */
using System;
using SpeedyMVP.Infrastructure.Models;

             

using SpeedyData.DataAccess;

using SpeedyData.AutoQueries;
using SpeedyData.AutoQueries.Mappings.Attributes;

namespace DrPrescription.Domain.Models.dbV0000
{
    [Table("PatientGpsPosition")]

    public class PatientGpsPosition : GpsPosition
    {

        #region Fields

        #endregion

        #region Constructors

        public PatientGpsPosition()
        {
        }

        #endregion

        #region Properties

        [Column]
        public Int32 PatientId
        {
            get;
            set;
        }
	    #endregion
	}
}
