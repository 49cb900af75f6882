/*
 * Maps a GpsPosition subtype to the EventGpsPosition table named in its Table attribute, adding an
 * EventId column to the inherited key, coordinates and speed.
 */
using System;
using SpeedyMVP.Infrastructure.Models;

             

using SpeedyData.DataAccess;

using SpeedyData.AutoQueries;
using SpeedyData.AutoQueries.Mappings.Attributes;

namespace DrPrescription.Domain.Models.dbV0000
{
    [Table("EventGpsPosition")]

    public class HealthProfessionalGpsPosition : GpsPosition
    {

        #region Fields

        #endregion

        #region Constructors

        public HealthProfessionalGpsPosition()
        {
        }

        #endregion

        #region Properties

        [Column]
        public Int32 EventId
        {
            get;
            set;
        }
	    #endregion
	}
}
