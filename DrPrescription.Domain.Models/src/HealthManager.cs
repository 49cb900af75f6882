/*
 * Declares an entity type, built on EntityBase, that can announce property changes to listeners.
 */
using SpeedyData;
using SpeedyMVP.Infrastructure.Models;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

namespace DrPrescription.Domain.Models.Services
{
    public class HealthManager : EntityBase, INotifyPropertyChanged
    {


        /// <summary>
        /// Listeners subscribe here to hear about property changes, as INotifyPropertyChanged
        /// requires.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;


        public HealthManager()
        {
        }
    }
}
