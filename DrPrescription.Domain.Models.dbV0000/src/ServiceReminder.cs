/*
 * Abstract base for reminders, mapped to the ServiceReminder table, holding the name, description,
 * scheduling flag, category, vehicle and creation date shared by the mileage- and time-based
 * subclasses. Each subclass decides expiry through IsExpired, whose single object argument is cast
 * to whatever that subclass expects. Name and ServiceReminderId are backed by private fields whose
 * setters skip unchanged values.
 */
using System;
using SpeedyData.AutoQueries.Mappings.Attributes;
using SpeedyMVP.Infrastructure.Models;

namespace DrPrescription.Domain.Models.dbV0000
{
    [Table("ServiceReminder")]
    public abstract class ServiceReminder : EntityBase
    {
        private string m_name;
        private int m_serviceReminderId;

        /// <summary>
        /// Callers must pass the type the concrete subclass expects, an int for
        /// ByMileageServiceReminder and a DateTime for ByTimeServiceReminder, or the cast inside
        /// throws.
        /// </summary>
        public abstract bool IsExpired(object nowOrCurrentOdo);
        [Column("ServiceReminderId", IsPrimaryKey = true, IsAutoIncrement = true, ReturnValue = true)]
        public int ServiceReminderId
        {
            get { return m_serviceReminderId; }
            set
            {
                if (m_serviceReminderId == value)
                {
                    return;
                }

                m_serviceReminderId = value;
            }
        }

        [Column]
        public string Name
        {
            get { return m_name; }
            set
            {
                if (m_name == value)
                {
                    return;
                }

                m_name = value;
            }
        }

        [Column]
        public string MicrosoftNotifierId
        {
            get;
            set;
        }

        [Column]
        public string Description
        {
            get;
            set;
        }

        [Column]
        public bool Scheduled { get; set; }

        [Column]
        public int CategoryId { get; set; }

        [Column]
        public int VehicleId { get; set; }

        [Column]
        public DateTime CreationDate { get; set; }

        protected override void Validate()
        {
            throw new NotImplementedException();
        }
    }
}
