/*
 * Maps the Clinic table: an auto-incremented ClinicId plus a name, address parts and a phone
 * number, all stored as strings. ClinicComparer lets collections and LINQ set operations treat two
 * clinics as the same when their runtime types and ClinicIds match, ignoring every other column.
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
    internal class ClinicComparer : IEqualityComparer<Clinic>
    {
		#region IEqualityComparer<Clinic> Members

        /// <summary>
        /// Every clinic, null included, hashes to 1. Hash-based collections therefore put all
        /// clinics in one bucket and decide equality through Equals alone.
        /// </summary>
        public int GetHashCode(Clinic uri)
        {
            return 1;
        }

        public bool Equals(Clinic x, Clinic y)
        {
			if (x == null && y == null)
                return true;
			if (x == null && y != null)
                return false;
			if (x != null && y == null)
                return false;

            // An exact runtime type match is required, so a derived instance never equals a base
            // instance with the same ClinicId.
            if (x.GetType() != y.GetType())
                return false;

            if (x.ClinicId != y.ClinicId)
                return false;
            return true;
            }

		#endregion

    }

    [Table("Clinic")]

    public class Clinic : EntityBase
    {
        #region Properties

        [Column(Name = "ClinicId", IsPrimaryKey = true, IsAutoIncrement = true, ReturnValue = true)]
        public Int32 ClinicId
        {
            get;
            set;
        }
        [Column]
        public String Name
        {
            get;
            set;
        }
        [Column]
        public String Country
        {
            get;
            set;
        }
        [Column]
        public String State
        {
            get;
            set;
        }
        [Column]
        public String City
        {
            get;
            set;
        }
        [Column]
        public String StreetAddress
        {
            get;
            set;
        }
        [Column]
        public String Apartment
        {
            get;
            set;
        }
        [Column]
        public String PostalCode
        {
            get;
            set;
        }
        [Column]
        public String Phone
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
