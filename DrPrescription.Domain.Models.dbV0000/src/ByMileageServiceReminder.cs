/*
 * Mileage-based reminder stored in its own table; it counts as expired once the reading passed to
 * IsExpired goes past MileageStartAt.
 */
using SpeedyData.AutoQueries.Mappings.Attributes;

namespace DrPrescription.Domain.Models.dbV0000
{
    [Table("ByMileageServiceReminder")]
    public class ByMileageServiceReminder : ServiceReminder
    {
        [Column]
        public int MileageStartAt
        {
            get;
            set;
        }

        [Column]
        public int OriginalMileageStartAt
        {
            get;
            set;
        }

        [Column]
        public int MileageIntervalRepetition
        {
            get;
            set;
        }

        /// <summary>
        /// The argument must be a boxed int or the cast throws; with MileageStartAt 5000, a reading
        /// of 5000 is not expired and 5001 is.
        /// </summary>
        public override bool IsExpired(object nowOrCurrentOdo)
        {
            if (MileageStartAt >= (int)nowOrCurrentOdo)
            {
                return false;
            }

            return true;
        }
    }
}
