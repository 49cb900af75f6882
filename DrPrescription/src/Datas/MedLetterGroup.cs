using System.Collections.ObjectModel;
using DrPrescription.Domain.Models;

namespace DrPrescription.Datas
{
    /// <summary>
    /// One row of the medical letters tab: a prescription with its letter (MedReport).
    /// SubTitle and ThePrescriptionReference describe the last reference added.
    /// </summary>
    public class MedLetterGroup : ObservableCollection<PrescriptionReference>
    {
        public MedLetterGroup(string title, string shortName, string subTitle, bool expanded)
        {
            Title = title;
            ShortName = shortName;
            SubTitle = subTitle;
            Expanded = expanded;
        }

        public string Title { get; set; }

        public string ShortName { get; set; }

        public string SubTitle { get; set; }

        public bool Expanded { get; set; }

        public PrescriptionReference ThePrescriptionReference { get; set; }

        public Prescription ThePrescription { get; set; }
    }
}
