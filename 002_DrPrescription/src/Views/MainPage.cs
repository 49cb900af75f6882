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
        readonly NavigationPage homePage;

        public MainPage()
        {
            FlyoutLayoutBehavior = FlyoutLayoutBehavior.Popover;

            Flyout = new MenuPage();

            // PrescriptionsPage needs a NavigationPage for its title view and toolbar.
            homePage = new NavigationPage(new PrescriptionsPage());
            Detail = homePage;
        }

        /// <summary>
        /// Only Home comes here: MenuPage opens the other entries itself, as popups.
        /// </summary>
        public Task NavigateFromMenu(int id)
        {
            if (id == (int)MenuItemType.Home && Detail != homePage)
            {
                Detail = homePage;
            }

            IsPresented = false;

            return Task.CompletedTask;
        }
    }
}
