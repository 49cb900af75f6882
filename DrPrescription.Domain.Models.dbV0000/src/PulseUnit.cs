/*
 * Maps a PulseUnit row: an auto-incremented id, a symbol string and the UnitsInfo records related
 * to it.
 */
using System;
using System.Collections.Generic;
using SpeedyData.AutoQueries.Mappings.Attributes;
using SpeedyMVP.Infrastructure.Models;

namespace DrPrescription.Domain.Models.dbV0000
{
    [Table("PulseUnit")]
    public class PulseUnit : EntityBase
    {
        [Column(Name= "PulseUnitId", IsPrimaryKey = true, IsAutoIncrement = true, ReturnValue = true)]
	    public int PulseUnitId { get; set; }
	
	    [Column]
	    public string Symbol { get; set; }

        /// <summary>
        /// UnitsInfo carries a matching PulseUnitId column, which is how each record points back to
        /// this unit.
        /// </summary>
        [Relationship]
        public List<UnitsInfo> UnitsInfos { get; set; }

        protected override void Validate()
        {
            throw new NotImplementedException();
        }
    }
}
