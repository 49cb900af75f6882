namespace DrPrescription.Models
{
    /// <summary>
    /// The directions (sig) of a medicine as chosen in SigPopupPage: how much, how, how often and
    /// when to take it. Each choice has an id, saved on the medicine, and a text of the form
    /// "abbreviation - meaning".
    /// </summary>
    public class SigItem
    {
        public int HowMuchMedicationtoTakeId { get; set; }

        public string HowMuchMedicationtoTakeAbrv { get; set; }

        public int HowtoUseYourMedicationId { get; set; }

        public string HowtoUseYourMedicationAbrv { get; set; }

        public int HowOftentoTakeYourMedicationId { get; set; }

        public string HowOftentoTakeYourMedicationAbrv { get; set; }

        public int WhentoTakeYourMedicationId { get; set; }

        public string WhentoTakeYourMedicationAbrv { get; set; }
    }
}
