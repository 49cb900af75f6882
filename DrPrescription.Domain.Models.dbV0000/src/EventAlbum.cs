/*
 * Maps the EventAlbum table as an Album subtype. It inherits AlbumId, the name, the prescription
 * and patient ids and the photos, and adds an EventId column.
 */
using System;
using SpeedyMVP.Infrastructure.Models;

             

using SpeedyData.DataAccess;

using SpeedyData.AutoQueries;
using SpeedyData.AutoQueries.Mappings.Attributes;

namespace DrPrescription.Domain.Models.dbV0000
{
    [Table("EventAlbum")]

    public class EventAlbum : Album
    {

        #region Fields

        #endregion

        #region Constructors

        public EventAlbum()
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
