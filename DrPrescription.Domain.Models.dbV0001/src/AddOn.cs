/*
 * Maps an add-on record in the dbV0001 model: an auto-incremented key, a type string, a product id
 * string and a flag that says whether the add-on has been purchased.
 */
using System;
using SpeedyData.AutoQueries.Mappings.Attributes;
using SpeedyMVP.Infrastructure.Models;

namespace DrPrescription.Domain.Models.dbV0001
{
    [Table("AddOn")]
    public class AddOn : EntityBase
    {
        [Column("AddOnId", IsPrimaryKey = true, IsAutoIncrement = true, ReturnValue = true)]
        public int AddOnId { get; set; }

        [Column]
        public string Type { get; set; }

        [Column]
        public string ProductId { get; set; }

        [Column]
        public bool IsPurchased { get; set; }

        protected override void Validate()
        {
            throw new NotImplementedException();
        }
    }
}
