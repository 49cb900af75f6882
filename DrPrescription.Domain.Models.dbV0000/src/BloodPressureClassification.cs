/*
 * Classifies a blood pressure reading into a WHOState stage. The reading is stored as systolic and
 * diastolic integers, on top of the date, unit and patient id inherited from
 * MeasurmentClassification. CalculateWHOState must be called after both values are set. It tests
 * ranges from most to least severe and takes the first match, using the inclusive Between helper.
 * The stage lives in WhoState and reaches the database only through WhoStateId, which converts to
 * and from the enum's integer value.
 */
using System;
using SpeedyMVP.Infrastructure.Models;

             

using SpeedyData.DataAccess;

using SpeedyData.AutoQueries;
using SpeedyData.AutoQueries.Mappings.Attributes;

namespace DrPrescription.Domain.Models.dbV0000
{
    [Table("BloodPressureClassification")]

    public class BloodPressureClassification : MeasurmentClassification
    {

        #region Fields

        #endregion

        #region Constructors

        public BloodPressureClassification()
        {
        }

        #endregion

        #region Properties

        [Column("BloodPressureClassificationId", IsPrimaryKey = true, IsAutoIncrement = true, ReturnValue = true)]
        public Int32 BloodPressureClassificationId
        {
            get;
            set;
        }
        [Column]
        public Int32 SystolicValue
        {
            get;
            set;
        }
        [Column]
        public Int32 DiastolicValue
        {
            get;
            set;
        }
        public WHOState WhoState
        {
            get;
            set;
        }

        /// <summary>
        /// WhoState has no Column attribute, so this integer property is the mapped form of the
        /// stage. Reads and writes always go through WhoState, which keeps the two in step.
        /// </summary>
        [Column]
        public virtual Int32 WhoStateId
        {
            get
            {
                return (int)WhoState;
            }
            set
            {
                WhoState = (WHOState)value;
            }
        }
        [Relationship]
        public PulsePressureClassification ThePulsePressureClassification
        {
            get;
            set;
        }
        #endregion
        #region Methods

        public void CalculateWHOState()
        {
            // Each branch joins its two tests with OR, so either value alone can raise the stage.
            // For example, 185/70 becomes STAGE_3, and 130/95 becomes STAGE_1 because the
            // diastolic 95 matches before the systolic 130 would give PRE_HYPERTENSION.
            if(SystolicValue >= 180 || DiastolicValue >= 110)
            {
                WhoState = WHOState.STAGE_3;
                WhoStateId = (int)WHOState.STAGE_3;
            }
            else if(Between(SystolicValue, 160, 179) || Between(DiastolicValue, 100,109))
            {
                WhoState = WHOState.STAGE_2;
                WhoStateId = (int)WHOState.STAGE_2;
            }
            else if(Between(SystolicValue, 140, 159) || Between(DiastolicValue, 90,99))
            {
                WhoState = WHOState.STAGE_1;
                WhoStateId = (int)WHOState.STAGE_1;
            }
            else if(Between(SystolicValue, 120, 139) || Between(DiastolicValue, 80,89))
            {
                WhoState = WHOState.PRE_HYPERTENSION;
                WhoStateId = (int)WHOState.PRE_HYPERTENSION;
            }
            else if(Between(SystolicValue, 80 , 120) && Between(DiastolicValue, 60,80))
            {
                WhoState = WHOState.NORMAL;
                WhoStateId = (int)WHOState.NORMAL;
            }
            else if(SystolicValue < 80 || DiastolicValue < 60)
            {
                WhoState = WHOState.HYPOTENSION;
                WhoStateId = (int)WHOState.HYPOTENSION;
            }
            else
            {
                WhoState = WHOState.UNDEFINED;
            }
        }

        private Boolean Between(Int32 value, Int32 lowest, Int32 highest)
        {
            // Both bounds are inclusive: Between(120, 80, 120) is true.
            return (value >= lowest && value <= highest); 
        }
	    #endregion
    }
}
