using System;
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
        /// <summary>
        /// Pumps until the handlers started have ended (their popups' animations wait on timers), or wait for
        /// an answer to a dialog.
        /// </summary>
        public static void Settle()
        {
            DateTime end = DateTime.UtcNow.AddSeconds(30);
            HostPlatform.Pump();
            while (HostPlatform.Loop.PendingOperations > 0 && HostPlatform.PendingDialog == null && DateTime.UtcNow < end)
            {
                HostPlatform.Pump();
            }
        }

        public static void OpenFromMenu(MenuItemType id)
        {
            var list = HostPlatform.Find<ListView>(HostPlatform.Menu, "ListViewMenu");
            HostPlatform.Tap(list, list.ItemsSource.Cast<HomeMenuItem>().Single(i => i.Id == id));
            Settle();
        }

        public static void Click(Element page, string name)
        {
            HostPlatform.Do(() => HostPlatform.Find<Button>(page, name).SendClicked());
            Settle();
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
