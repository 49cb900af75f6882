/*
 * Declares a mapped entity whose columns the data layer reads from attributes; the database
 * generates the key and the key is marked to be returned on insert, so callers leave LabReportId
 * at 0 when adding a row.
 */
using System;
using SpeedyMVP.Infrastructure.Models;

             
using System.Collections.Concurrent;
using SpeedyData.DataAccess;

using SpeedyData.AutoQueries;
using SpeedyData.AutoQueries.Mappings.Attributes;

namespace DrPrescription.Domain.Models.dbV0000
{
    /// <summary>
    /// Maps to the "LabReport" table, which stores only a name.
    /// </summary>
    [Table("LabReport")]

    public class LabReport : EntityBase
    {
        #region Properties

        [Column(Name = "LabReportId", IsPrimaryKey = true, IsAutoIncrement = true, ReturnValue = true)]
        public Int32 LabReportId
        {
            get;
            set;
        }
        /// <summary>
        /// Nothing here limits or requires the name, so an unset name stays null.
        /// </summary>
        [Column]
        public String Name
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
