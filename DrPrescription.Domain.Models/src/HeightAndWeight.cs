/*
 * Maps the "HeightAndWeight" table, which pairs one weight classification with one height
 * classification by their ids.
 */
using System;
using SpeedyMVP.Infrastructure.Models;

             

using SpeedyData.AutoQueries.Mappings.Attributes;

namespace DrPrescription.Domain.Models
{
    [Table("HeightAndWeight")]

    public class HeightAndWeight : EntityBase
    {
        #region Properties

        [Column(Name = "HeightAndWeightId", IsPrimaryKey = true, IsAutoIncrement = true, ReturnValue = true)]
        public Int32 HeightAndWeightId
        {
            get;
            set;
        }
        /// <summary>
        /// Both ids are plain int columns with no navigation objects, so a row holds keys only, and
        /// an unset link reads 0.
        /// </summary>
        [Column]
        public Int32 WeightClassificationId
        {
            get;
            set;
        }
        [Column]
        public Int32 HeightClassificationId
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
