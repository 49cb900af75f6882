/*
 * Defines an EntityBase-derived type exposing the INotifyPropertyChanged event for subscribers to
 * property changes.
 */
using SpeedyMVP.Infrastructure.Models;
using System.ComponentModel;


namespace DrPrescription.Domain.Models.dbV0000.Services
{
    public class HealthManager : EntityBase, INotifyPropertyChanged
    {
		public event PropertyChangedEventHandler PropertyChanged;
    }
}
