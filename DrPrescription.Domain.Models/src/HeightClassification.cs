/*
 * Maps one height measurement as a double value, with its own auto-increment key added to the
 * columns of MeasurmentClassification.
 */
using System;
using SpeedyMVP.Infrastructure.Models;

             


using SpeedyData.AutoQueries.Mappings.Attributes;

namespace DrPrescription.Domain.Models
{
    [Table("HeightClassification")]

    public class HeightClassification : MeasurmentClassification
    {

        #region Fields

        #endregion

        #region Constructors

        public HeightClassification()
        {
        }

        #endregion

        #region Properties

        [Column("HeightClassificationId", IsPrimaryKey = true, IsAutoIncrement = true, ReturnValue = true)]
        public Int32 HeightClassificationId
        {
            get;
            set;
        }
        [Column]
        public Double MeasurmentValue
        {
            get;
            set;
        }
        /// <summary>
        /// Link to a HeightAndWeight row, marked as a relationship, not a column.
        /// </summary>
        [Relationship]
        public HeightAndWeight TheHeightAndWeight
        {
            get;
            set;
        }
		#endregion
	}
}
