/*
 * Maps the "LabTestTypeField" join table, which links one LabTestType to one Field by their ids,
 * so a test type can have many fields and a field can belong to many types.
 */
using System;
using SpeedyMVP.Infrastructure.Models;

             


using SpeedyData.AutoQueries.Mappings.Attributes;

namespace DrPrescription.Domain.Models
{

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
        /// <summary>
        /// LabTestType and Field carry no mapping attribute, so only the two id columns are stored
        /// and these objects stay null unless set.
        /// </summary>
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
