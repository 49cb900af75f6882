/*
 * Maps a lab field definition to the Field table: name, description, text limits, unit and note,
 * plus the link rows that tie the field to lab test types.
 */
using System;
using System.Collections.Generic;
using SpeedyData.AutoQueries.Mappings.Attributes;
using SpeedyMVP.Infrastructure.Models;

namespace DrPrescription.Domain.Models.dbV0001
{
    /// <summary>
    /// Maps to the "Field" table: a named lab value with its unit and limits, kept as text.
    /// </summary>
    [Table("Field")]
    public class Field : EntityBase
    {
        [Column(Name = "FieldId", IsPrimaryKey = true, IsAutoIncrement = true, ReturnValue = true)]
        public int FieldId { get; set; }

        [Column]
        public string Name { get; set; }

        [Column]
        public string Description { get; set; }

        /// <summary>
        /// The limits are strings, so compare them to a result only after parsing: as text "10"
        /// sorts before "9".
        /// </summary>
        [Column]
        public string MinValue { get; set; }

        [Column]
        public string MaxValue { get; set; }

        [Column]
        public string Unit { get; set; }

        [Column]
        public string Note { get; set; }

        /// <summary>
        /// Holds the LabTestTypeField rows that join this field to lab test types; a field can
        /// belong to several types.
        /// </summary>
        [Relationship]
        public List<LabTestTypeField> LabTestTypeFields { get; set; }

        protected override void Validate()
        {
            throw new NotImplementedException();
        }
    }
}
