using System.Threading.Tasks;
using Xamarin.Forms;

namespace DrPrescription.Presenters
{
    /// <summary>
    /// Back navigation for the tabbed prescriptions page, which keeps the hardware back press for
    /// itself.
    /// </summary>
    public class Tabs_Presenter
    {
        /// <summary>
        /// Goes back to the page under the current one in the main page's detail; on the first
        /// page there is nothing to go back to and nothing happens.
        /// </summary>
        public async Task Back()
        {
            var navigation = (Application.Current.MainPage as FlyoutPage)?.Detail?.Navigation ?? Application.Current.MainPage.Navigation;
            if (navigation.NavigationStack.Count > 1)
            {
                await navigation.PopAsync();
            }
        }
    }
}
