/*
 * Time-based reminder that expires when the DateTime passed to IsExpired reaches or passes
 * DueTime.
 */
using System;
using SpeedyData.AutoQueries.Mappings.Attributes;

namespace DrPrescription.Domain.Models.dbV0000
{
    [Table("ByTimeServiceReminder")]
    public class ByTimeServiceReminder : ServiceReminder
    {
        [Column]
        public DateTime DueTime
        {
            get;
            set;
        }

        /// <summary>
        /// Equality counts as expired: with DueTime 10:00, a check at exactly 10:00 returns true;
        /// the argument must be a boxed DateTime.
        /// </summary>
        public override bool IsExpired(object nowOrCurrentOdo)
        {
            if (DueTime > (DateTime)nowOrCurrentOdo)
            {
                return false;
            }

            return true;
        }
    }
}
