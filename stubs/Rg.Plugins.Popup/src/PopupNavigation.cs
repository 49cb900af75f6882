// Stand-in for Rg.Plugins.Popup (PopupNavigation): the package is not served by the registry. Keeps the stack
// of shown popups; pushing runs a popup's appearing hooks, popping runs its disappearing hooks.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;

namespace Rg.Plugins.Popup.Services
{
    public static class PopupNavigation
    {
        static readonly PopupNavigationImpl instance = new PopupNavigationImpl();

        public static PopupNavigationImpl Instance => instance;

        /// <summary>The version 1 form of Instance.PopAsync.</summary>
        public static Task PopAsync(bool animate = true)
        {
            return instance.PopAsync(animate);
        }
    }

    public class PopupNavigationEventArgs : EventArgs
    {
        public PopupNavigationEventArgs(PopupPage page)
        {
            Page = page;
        }

        public PopupPage Page { get; }
    }

    public class PopupNavigationImpl
    {
        readonly List<PopupPage> popupStack = new List<PopupPage>();

        /// <summary>Raised when a popup is about to be shown, before any of its hooks run.</summary>
        public event EventHandler<PopupNavigationEventArgs> Pushing;

        /// <summary>Raised when a popup has been taken off the screen.</summary>
        public event EventHandler<PopupNavigationEventArgs> Popped;

        /// <summary>The popups shown, the first pushed first; the last one is on top.</summary>
        public IReadOnlyList<PopupPage> PopupStack => popupStack.AsReadOnly();

        // animate says whether the popup's Animation is played; this stand-in plays none (the pages'
        // own hooks still animate their views when IsAnimationEnabled).
        public async Task PushAsync(PopupPage page, bool animate = true)
        {
            if (page == null)
                throw new ArgumentNullException(nameof(page));
            if (popupStack.Contains(page))
                throw new InvalidOperationException("The page has already been pushed");

            Pushing?.Invoke(this, new PopupNavigationEventArgs(page));
            popupStack.Add(page);
            // A shown popup belongs to the application, as the page under it does.
            if (page.Parent == null && Application.Current != null)
                page.Parent = Application.Current;

            page.AppearingAnimationBegin();
            page.SendAppearing();
            await page.AppearingAnimationEndAsync();
        }

        public Task PopAsync(bool animate = true)
        {
            if (popupStack.Count == 0)
                throw new IndexOutOfRangeException("No page in PopupStack");
            return RemovePageAsync(popupStack[popupStack.Count - 1], animate);
        }

        public async Task RemovePageAsync(PopupPage page, bool animate = true)
        {
            if (page == null)
                throw new ArgumentNullException(nameof(page));
            if (!popupStack.Remove(page))
                throw new InvalidOperationException("The page has not been pushed yet or has been removed already");

            await page.DisappearingAnimationBeginAsync();
            page.SendDisappearing();
            if (page.Parent == Application.Current)
                page.Parent = null;
            Popped?.Invoke(this, new PopupNavigationEventArgs(page));
        }
    }
}
