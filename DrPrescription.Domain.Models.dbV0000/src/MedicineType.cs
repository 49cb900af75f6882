/*
 * Maps a MedicineType row: a numeric id and a type name, plus the list of Medicine objects related
 * to it.
 */
using System;
using System.Collections.Generic;
using SpeedyData.AutoQueries.Mappings.Attributes;
using SpeedyMVP.Infrastructure.Models;

namespace DrPrescription.Domain.Models.dbV0000
{
    [Table("MedicineType")]
    public class MedicineType : EntityBase
    {
	    /// <summary>
	    /// Unlike the other keyed entities here, this id carries no primary-key or auto-increment
	    /// flags.
	    /// </summary>
	    [Column]
	    public int MedicineTypeId { get; set; }
	
	    [Column]
	    public string Type { get; set; }

        [Relationship]
        public List<Medicine> Medicines { get; set; }

        protected override void Validate()
        {
            throw new NotImplementedException();
        }
    }
}
