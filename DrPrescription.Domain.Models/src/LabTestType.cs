/*
 * Maps the "LabTestType" table and provides LabTestTypeComparer, which treats two lab test types
 * as equal when they share a runtime type and a LabTestTypeId. The comparer fits Distinct, a
 * HashSet or dictionary keys when the same type is read more than once.
 */
using System;
using SpeedyMVP.Infrastructure.Models;
using System.Collections.Generic;

             

using SpeedyData.AutoQueries.Mappings.Attributes;

namespace DrPrescription.Domain.Models
{
    public class LabTestTypeComparer : IEqualityComparer<LabTestType>
    {
		#region IEqualityComparer<LabTestType> Members

        public int GetHashCode(LabTestType obj)
        {
            if (obj == null)
                return 0;
            // Computes (h * 397) ^ h, where h is the id's hash. For id 1 this gives 397 ^ 1 = 396.
            // Only the id feeds the hash, which keeps it consistent with Equals.
            return (obj.LabTestTypeId.GetHashCode() * 397) ^ obj.LabTestTypeId.GetHashCode();
        }

        /// <summary>
        /// Two nulls are equal and a null never equals a non-null, so the checks below can safely
        /// dereference both.
        /// </summary>
        public bool Equals(LabTestType x, LabTestType y)
        {
			if (x == null && y == null)
                return true;
			if (x == null && y != null)
                return false;
			if (x != null && y == null)
                return false;

            // A subclass instance never equals a plain LabTestType, even with the same id.
            if (x.GetType() != y.GetType())
                return false;

            if (x.LabTestTypeId != y.LabTestTypeId)
                return false;
            return true;
            }

		#endregion

    }

    [Table("LabTestType")]

    public class LabTestType : EntityBase
    {
        #region Properties

        [Column(Name = "LabTestTypeId", IsPrimaryKey = true, IsAutoIncrement = true, ReturnValue = true)]
        public Int32 LabTestTypeId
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
        public String Symbol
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
        /// Join rows that link this type to its Fields. The list is null until loaded or set.
        /// </summary>
        [Relationship]
		public List<LabTestTypeField> LabTestTypeFields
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
