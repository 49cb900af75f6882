/*
 * Declares an entity type that derives from EntityBase and implements INotifyPropertyChanged by
 * exposing a PropertyChanged event.
 */
using SpeedyMVP.Infrastructure.Models;
using System.ComponentModel;

namespace DrPrescription.Domain.Models.dbV0001.Services
{
    public class HealthManager : EntityBase, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public HealthManager()
        {
            
        }

        protected override void Validate()
        {
        }
    }
}
