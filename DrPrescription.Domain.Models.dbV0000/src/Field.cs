/*
 * Describes one named field a lab test can report, with a description, unit, note and minimum and
 * maximum values kept as strings. Fields link to lab test types through LabTestTypeField rows,
 * each carrying one FieldId and one LabTestTypeId, so a field can belong to several test types.
 * FieldComparer treats two Field objects as equal when their runtime types and FieldIds match. It
 * hashes every Field to 1, so hash-based collections rely on Equals alone.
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
	public class FieldComparer : IEqualityComparer<Field>
    {
		#region IEqualityComparer<Field> Members

        public int GetHashCode(Field uri)
        {
            return 1;
        }

        public bool Equals(Field x, Field y)
        {
			if (x == null && y == null)
                return true;
			if (x == null && y != null)
                return false;
			if (x != null && y == null)
                return false;

            if (x.GetType() != y.GetType())
                return false;

            if (x.FieldId != y.FieldId)
                return false;
            return true;
            }

		#endregion

    }

    [Table("Field")]

    public class Field : EntityBase
    {
        #region Properties

        [Column(Name = "FieldId", IsPrimaryKey = true, IsAutoIncrement = true, ReturnValue = true)]
        public Int32 FieldId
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
        public String Description
        {
            get;
            set;
        }
        /// <summary>
        /// The bounds are held as strings, so nothing in this class checks or compares them
        /// numerically.
        /// </summary>
        [Column]
        public String MinValue
        {
            get;
            set;
        }
        [Column]
        public String MaxValue
        {
            get;
            set;
        }
        [Column]
        public String Unit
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
        [Relationship]
        public List<LabTestTypeField> LabTestTypeFields
        {
            get;
            set;
        }
        public String generateRange()
        {
            return String.Empty;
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
