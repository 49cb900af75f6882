/*
 * Maps one speciality row holding a database-generated key, its name, and the health professionals
 * under it as a related list.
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
    /// <summary>
    /// Maps to the "HealthProfessionalSpeciality" table, holding one speciality name.
    /// </summary>
    [Table("HealthProfessionalSpeciality")]

    public class HealthProfessionalSpeciality : EntityBase
    {
        #region Properties

        /// <summary>
        /// The database generates the key on insert and writes it back to this property.
        /// </summary>
        [Column(Name = "HealthProfessionalSpecialityId", IsPrimaryKey = true, IsAutoIncrement = true, ReturnValue = true)]
        public Int32 HealthProfessionalSpecialityId
        {
            get;
            set;
        }
        /// <summary>
        /// Free text; nothing here checks for null, empty or duplicate names.
        /// </summary>
        [Column]
        public String Speciality
        {
            get;
            set;
        }
        /// <summary>
        /// The mapper treats this as linked rows, not a column; the list is not created here and
        /// stays null until assigned or loaded.
        /// </summary>
        [Relationship]
        public List<HealthProfessional> HealthProfessionals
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
