using System.Threading.Tasks;
using DrPrescription.Models;
using Xamarin.Forms;

namespace DrPrescription.Views
{
    /// <summary>
    /// The app's root: MenuPage as the side menu, the page a menu entry opens as the detail.
    /// </summary>
    public class MainPage : FlyoutPage
    {
        public MainPage()
        {
            FlyoutLayoutBehavior = FlyoutLayoutBehavior.Popover;

            Flyout = new MenuPage();

            // PrescriptionsPage needs a NavigationPage for its title view and toolbar.
            Detail = new NavigationPage(new PrescriptionsPage());
        }

        /// <summary>
        /// Only Home comes here: MenuPage opens the other entries itself, as popups. Home shows a
        /// new PrescriptionsPage, which loads the prescriptions of the patient and clinic chosen
        /// in the menu (choosing one clears the menu's selection, so that Home is tapped again).
        /// </summary>
        public Task NavigateFromMenu(int id)
        {
            if (id == (int)MenuItemType.Home)
            {
                Detail = new NavigationPage(new PrescriptionsPage());
            }

            IsPresented = false;

            return Task.CompletedTask;
        }
    }
}
