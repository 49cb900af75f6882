/*
 * Maps one row of the Medicine table onto a class whose Column properties mirror its fields, with
 * the auto-increment MedicineId as key. The integer Id properties, PrescriptionId and
 * MedicineDataId among them, carry no Relationship attribute, so a Medicine holds only numbers and
 * any linked rows must be fetched separately.
 */
using System;
using SpeedyData.AutoQueries.Mappings.Attributes;
using SpeedyMVP.Infrastructure.Models;

namespace DrPrescription.Domain.Models.dbV0001
{
    /// <summary>
    /// One medicine line on a prescription, stored in the Medicine table.
    /// </summary>
    [Table("Medicine")]
    public class Medicine : EntityBase
    {
        [Column(Name = "MedicineId", IsPrimaryKey = true, IsAutoIncrement = true, ReturnValue = true)]
        public int MedicineId { get; set; }

        /// <summary>
        /// Dose holds only the amount as a double, and its unit is free text in DoseUnit, so the
        /// two must be read together.
        /// </summary>
        [Column]
        public double Dose { get; set; }

        [Column]
        public string DoseUnit { get; set; }

        [Column]
        public int NbrOfRenewTime { get; set; }

        [Column]
        public string Name { get; set; }

        /// <summary>
        /// DateTime is a value type, so an unset StartDate is DateTime.MinValue rather than null.
        /// </summary>
        [Column]
        public DateTime StartDate { get; set; }

        [Column]
        public string Instruction { get; set; }

        [Column]
        public bool IsGenericAllowed { get; set; }

        [Column]
        public int Dispense { get; set; }

        [Column]
        public int HowMuchToTakeId { get; set; }

        [Column]
        public int HowOftenToTakeId { get; set; }

        [Column]
        public int HowToUseId { get; set; }

        [Column]
        public int WhenToTakeId { get; set; }

        [Column]
        public int PrescriptionId { get; set; }

        [Column]
        public int MedicineTypeId { get; set; }

        [Column]
        public int MedicineDataId { get; set; }

        protected override void Validate()
        {
            throw new NotImplementedException();
        }
    }
}
