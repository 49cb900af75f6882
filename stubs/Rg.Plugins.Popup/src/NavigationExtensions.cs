// Stand-in for Rg.Plugins.Popup (INavigation extensions): the package is not served by the registry. They
// forward to PopupNavigation.Instance, whatever page's Navigation they are called on.
using System.Threading.Tasks;
using Rg.Plugins.Popup.Interfaces.Animations;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace Rg.Plugins.Popup.Extensions
{
    public static class NavigationExtensions
    {
        public static Task PushPopupAsync(this INavigation sender, PopupPage page, bool animate = true)
        {
            return PopupNavigation.Instance.PushAsync(page, animate);
        }

        /// <summary>Pops the top popup; when an animation is given, the popup leaves with it.</summary>
        public static Task PopPopupAsync(this INavigation sender, IPopupAnimation animation = null)
        {
            var stack = PopupNavigation.Instance.PopupStack;
            if (animation != null && stack.Count > 0)
                stack[stack.Count - 1].Animation = animation;
            return PopupNavigation.Instance.PopAsync(animation != null);
        }

        public static Task RemovePopupPageAsync(this INavigation sender, PopupPage page, bool animate = true)
        {
            return PopupNavigation.Instance.RemovePageAsync(page, animate);
        }
    }
}
