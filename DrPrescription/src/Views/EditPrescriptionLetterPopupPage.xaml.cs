using DrPrescription.Resources;

namespace DrPrescription.Views
{
    /// <summary>
    /// Renews or deletes a medical letter: the referral page under the letters' title, which
    /// copies or deletes the letter (MedReport) as it does a reference.
    /// </summary>
    public class EditPrescriptionLetterPopupPage : EditPrescriptionReferencePopupPage
    {
        public EditPrescriptionLetterPopupPage()
        {
            lblPageTitle.Text = AppResource.TabMedLetters;
        }
    }
}
