/*
 * Maps the WeightUnit table to an entity with an auto-incremented integer key, a Symbol column,
 * and a list of related UnitsInfo records.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

using SpeedyData.AutoQueries;
using SpeedyData.AutoQueries.Mappings.Attributes;
using SpeedyMVP.Infrastructure.Models;
using SpeedyData.DataAccess;

namespace DrPrescription.Domain.Models.dbV0000
{
    [Serializable()]
    [Table("WeightUnit")]
	public class WeightUnit : EntityBase
	{
 		#region Properties
        /// <summary>
        /// The key is marked auto-increment, so it is generated on insert rather than set by the
        /// caller.
        /// </summary>
        [Column(Name = "WeightUnitId", IsPrimaryKey = true, IsAutoIncrement = true, ReturnValue = true)]
		public int WeightUnitId {get; set;}
        [Column]
		public string Symbol {get; set;}
        [Relationship] 
        public List<UnitsInfo> UnitsInfos { get; set; }
		#endregion
    }
 
}
