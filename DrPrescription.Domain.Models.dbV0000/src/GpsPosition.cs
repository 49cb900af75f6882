/*
 * Defines the abstract GpsPosition base for stored positions: an auto-incremented key, longitude,
 * latitude, altitude and an integer speed. PatientGpsPosition and HealthProfessionalGpsPosition
 * add the owner ids. GpsPositionComparer is stricter than the other comparers, matching two
 * positions only when the runtime type, key, all three coordinates and the speed agree.
 */
using System;
using SpeedyMVP.Infrastructure.Models;
using System.Collections.Generic;

             
using System.Collections.Concurrent;
using SpeedyData.DataAccess;

using SpeedyData.AutoQueries;
using SpeedyData.AutoQueries.Mappings.Attributes;

namespace DrPrescription.Domain.Models.dbV0000
{
	public class GpsPositionComparer : IEqualityComparer<GpsPosition>
    {
		#region IEqualityComparer<GpsPosition> Members

        /// <summary>
        /// All positions hash to 1, so hashed collections compare every candidate through Equals.
        /// </summary>
        public int GetHashCode(GpsPosition uri)
        {
            return 1;
        }

        public bool Equals(GpsPosition x, GpsPosition y)
        {
			if (x == null && y == null)
                return true;
			if (x == null && y != null)
                return false;
			if (x != null && y == null)
                return false;

            if (x.GetType() != y.GetType())
                return false;

            if (x.GpsPositionId != y.GpsPositionId)
                return false;
            // Double.Equals is used rather than ==, so two NaN coordinates count as equal, while
            // 0.0 and -0.0 still match.
            if (!x.Altitude.Equals(y.Altitude))
                return false;
            if (!x.Latitude.Equals(y.Latitude))
                return false;
            if (!x.Longitude.Equals(y.Longitude))
                return false;
            if (x.Speed != y.Speed)
                return false;
            return true;
            }

		#endregion

    }

    [Table("GpsPosition")]

    public abstract class GpsPosition : EntityBase
    {
        #region Properties

        [Column(Name = "GpsPositionId", IsPrimaryKey = true, IsAutoIncrement = true, ReturnValue = true)]
        public Int32 GpsPositionId
        {
            get;
            set;
        }
        [Column]
        public Double Longitude
        {
            get;
            set;
        }
        [Column]
        public Double Latitude
        {
            get;
            set;
        }
        [Column]
        public Double Altitude
        {
            get;
            set;
        }
        [Column]
        public Int32 Speed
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
