/*
 * Maps the "Field" table: one named lab measurement with its description, unit, note and limits,
 * plus the LabTestTypeField rows that link it to test types.
 */
using System;
using SpeedyMVP.Infrastructure.Models;
using System.Collections.Generic;

             

using SpeedyData.AutoQueries.Mappings.Attributes;

namespace DrPrescription.Domain.Models
{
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
        /// MinValue and MaxValue are stored as text, not numbers, so they are not compared
        /// numerically here.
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
        /// <summary>
        /// Each LabTestTypeField row links this field to one LabTestType. The list is null until
        /// loaded or set.
        /// </summary>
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
