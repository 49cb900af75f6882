/*
 * Maps the HealthProfessional table: an auto-incremented key, name, note, phone, registration
 * number, a speciality id and an attached GPS position. The speciality is held twice: as the
 * SpecialityId column and as a HealthProfessionalSpeciality object with no mapping attribute.
 * Nothing here keeps the two in step. HealthProfessionalComparer matches professionals by runtime
 * type and HealthProfessionalId only, and hashes all of them to 1.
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
	public class HealthProfessionalComparer : IEqualityComparer<HealthProfessional>
    {
		#region IEqualityComparer<HealthProfessional> Members

        public int GetHashCode(HealthProfessional uri)
        {
            return 1;
        }

        public bool Equals(HealthProfessional x, HealthProfessional y)
        {
			if (x == null && y == null)
                return true;
			if (x == null && y != null)
                return false;
			if (x != null && y == null)
                return false;

            // A subclass instance never equals a base instance, even with the same id.
            if (x.GetType() != y.GetType())
                return false;

            if (x.HealthProfessionalId != y.HealthProfessionalId)
                return false;
            return true;
            }

		#endregion

    }

    [Table("HealthProfessional")]

    public class HealthProfessional : EntityBase
    {
        #region Properties

        [Column(Name = "HealthProfessionalId", IsPrimaryKey = true, IsAutoIncrement = true, ReturnValue = true)]
        public Int32 HealthProfessionalId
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
        public String Note
        {
            get;
            set;
        }

        [Column]
        public Int32 SpecialityId
        {
            get;
            set;
        }
        public HealthProfessionalSpeciality HealthProfessionalSpeciality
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
        [Column]
        public String RegistrationNo
        {
            get;
            set;
        }
        /// <summary>
        /// The position is attached as a relationship rather than a column; its subtype adds an
        /// EventId to the inherited coordinates.
        /// </summary>
        [Relationship]
        public HealthProfessionalGpsPosition HealthProfessionalGpsPosition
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
