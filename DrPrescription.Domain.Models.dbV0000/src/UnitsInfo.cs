/*
 * Maps a UnitsInfo row tying a patient id to the chosen weight, height and pulse unit ids. Each id
 * column is paired with an object property of the matching unit type that carries no mapping
 * attribute, so only the integer ids are marked as columns.
 */
using System;
using SpeedyData.AutoQueries.Mappings.Attributes;
using SpeedyMVP.Infrastructure.Models;

namespace DrPrescription.Domain.Models.dbV0000
{
    [Table("UnitsInfo")]
    public class UnitsInfo : EntityBase
    {
        [Column(Name= "UnitsInfoId", IsPrimaryKey = true, IsAutoIncrement = true, ReturnValue = true)]
	    public int UnitsInfoId { get; set; }
	
	    [Column]
	    public int PatientId { get; set; }
	
	    [Column]
	    public int WeightUnitId { get; set; }
	
        public WeightUnit WeightUnit { get; set; }
	
        [Column]
	    public int HeightUnitId { get; set; }
	
        public HeightUnit HeightUnit { get; set; }
	
        [Column]
	    public int PulseUnitId { get; set; }
	
        public PulseUnit PulseUnit { get; set; }
	
        protected override void Validate()
        {
            throw new NotImplementedException();
        }
    }
}
