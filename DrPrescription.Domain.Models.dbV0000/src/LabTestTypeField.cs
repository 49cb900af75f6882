/*
 * Joins lab test types to fields: each row holds one LabTestTypeId and one FieldId under its own
 * auto-incremented key. A type can therefore list many fields, and a field can serve many types.
 * The LabTestType and Field object properties have no mapping attributes, and nothing here fills
 * them in. LabTestTypeFieldComparer matches rows by runtime type and LabTestTypeFieldId, not by
 * the pair of linking ids, and hashes every row to 1.
 */
using System;
using SpeedyMVP.Infrastructure.Models;
using System.Collections.Generic;

             

using SpeedyData.DataAccess;

using SpeedyData.AutoQueries;
using SpeedyData.AutoQueries.Mappings.Attributes;

namespace DrPrescription.Domain.Models.dbV0000
{

    public class LabTestTypeFieldComparer : IEqualityComparer<LabTestTypeField>
    {
		#region IEqualityComparer<LabTestTypeField> Members

        public int GetHashCode(LabTestTypeField uri)
        {
            return 1;
        }

        public bool Equals(LabTestTypeField x, LabTestTypeField y)
        {
			if (x == null && y == null)
                return true;
			if (x == null && y != null)
                return false;
			if (x != null && y == null)
                return false;

            if (x.GetType() != y.GetType())
                return false;

            // Two rows joining the same type and field but with different keys count as different.
            if (x.LabTestTypeFieldId != y.LabTestTypeFieldId)
                return false;
            return true;
            }

		#endregion

    }

    [Table("LabTestTypeField")]

    public class LabTestTypeField : EntityBase
    {
        #region Properties

        [Column(Name = "LabTestTypeFieldId", IsPrimaryKey = true, IsAutoIncrement = true, ReturnValue = true)]
        public Int32 LabTestTypeFieldId
        {
            get;
            set;
        }
        [Column]
        public Int32 LabTestTypeId
        {
            get;
            set;
        }
        public LabTestType LabTestType
        {
            get;
            set;
        }

        [Column]
        public Int32 FieldId
        {
            get;
            set;
        }
        public Field Field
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
