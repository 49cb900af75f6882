using Syncfusion.ListView.XForms;
using Xamarin.Forms;

namespace DrPrescription.Views
{
    /// <summary>
    /// The behavior ReferencesPrescriptionPage attaches to its prescriptions list. Nothing in the
    /// page asks it for more than being attached, so it adds nothing to the list.
    /// </summary>
    public class PrescriptionListBehavior : Behavior<SfListView>
    {
    }
}
