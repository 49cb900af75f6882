/*
 * Holds one titled instruction attached to a prescription through the PrescriptionId column;
 * unlike Photo and Prescription, the class has no Table attribute.
 */
using System;
using SpeedyData.AutoQueries.Mappings.Attributes;
using SpeedyMVP.Infrastructure.Models;

namespace DrPrescription.Domain.Models
{
    public class PrescriptionReference  : EntityBase
    {
        [Column]
        public string Title
        {
            set; get;
        }

        [Column]
        public string Instruction
        {
            set; get;
        }

        [Column]
        public int PrescriptionId
        {
            set; get;
        }

        protected override void Validate()
        {
            throw new NotImplementedException();
        }
    }
}
