/*
 * Maps a height unit as an auto-incremented id and a Symbol string, with a related list of
 * UnitsInfo rows. The list stays null until something assigns it, since no constructor or
 * initializer creates it here.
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
    [Table("HeightUnit")]

    public class HeightUnit : EntityBase
    {
        #region Properties

        [Column(Name = "HeightUnitId", IsPrimaryKey = true, IsAutoIncrement = true, ReturnValue = true)]
        public Int32 HeightUnitId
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
        [Relationship]
        public List<UnitsInfo> UnitsInfos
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
