using System.Collections.Generic;
using System.Linq;
using DrPrescription.Host;
using DrPrescription.Models;
using DrPrescription.Views;
using Xamarin.Forms;

namespace DrPrescription.Tests.Purchase
{
    /// <summary>
    /// What the user does on the app's screens under the host: menu entries, buttons, the app's alert popups.
    /// </summary>
    internal static class Ui
    {
        public static void OpenFromMenu(MenuItemType id)
        {
            var list = HostPlatform.Find<ListView>(HostPlatform.Menu, "ListViewMenu");
            HostPlatform.Tap(list, list.ItemsSource.Cast<HomeMenuItem>().Single(i => i.Id == id));
            HostPlatform.Settle();
        }

        public static void Click(Element page, string name)
        {
            HostPlatform.Do(() => HostPlatform.Find<Button>(page, name).SendClicked());
            HostPlatform.Settle();
        }

        /// <summary>
        /// The messages the app's alert popups show, oldest first; each is then closed with its OK button.
        /// </summary>
        public static List<string> TakeAlerts()
        {
            var alerts = HostPlatform.Popups.OfType<MsgAlertPopup>().ToList();
            foreach (MsgAlertPopup alert in Enumerable.Reverse(alerts))
            {
                Click(alert, "btnOk");
            }
            return alerts.Select(a => a.title + " | " + a.msg1).ToList();
        }
    }
}
