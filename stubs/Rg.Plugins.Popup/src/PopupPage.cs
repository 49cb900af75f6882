// Stand-in for Rg.Plugins.Popup (PopupPage): the package is not served by the registry. Only the members the
// app uses. A popup page is a ContentPage shown above the current page by PopupNavigation.
using System.Linq;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Interfaces.Animations;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace Rg.Plugins.Popup.Pages
{
    public class PopupPage : ContentPage
    {
        public static readonly BindableProperty IsAnimationEnabledProperty =
            BindableProperty.Create(nameof(IsAnimationEnabled), typeof(bool), typeof(PopupPage), true);

        public static readonly BindableProperty CloseWhenBackgroundIsClickedProperty =
            BindableProperty.Create(nameof(CloseWhenBackgroundIsClicked), typeof(bool), typeof(PopupPage), true);

        /// <summary>
        /// This stub gives no default, so Animation stays null until a page sets it; the library's
        /// PopupPage starts with a ScaleAnimation.
        /// </summary>
        public static readonly BindableProperty AnimationProperty =
            BindableProperty.Create(nameof(Animation), typeof(IPopupAnimation), typeof(PopupPage));

        public bool IsAnimationEnabled
        {
            get => (bool)GetValue(IsAnimationEnabledProperty);
            set => SetValue(IsAnimationEnabledProperty, value);
        }

        public bool CloseWhenBackgroundIsClicked
        {
            get => (bool)GetValue(CloseWhenBackgroundIsClickedProperty);
            set => SetValue(CloseWhenBackgroundIsClickedProperty, value);
        }

        /// <summary>The animation the popup appears and leaves with (its settings only).</summary>
        public IPopupAnimation Animation
        {
            get => (IPopupAnimation)GetValue(AnimationProperty);
            set => SetValue(AnimationProperty, value);
        }

        protected virtual bool OnBackgroundClicked()
        {
            return CloseWhenBackgroundIsClicked;
        }

        protected virtual void OnAppearingAnimationBegin()
        {
        }

        protected virtual Task OnAppearingAnimationEndAsync()
        {
            return Task.CompletedTask;
        }

        protected virtual Task OnDisappearingAnimationBeginAsync()
        {
            return Task.CompletedTask;
        }

        internal void AppearingAnimationBegin() => OnAppearingAnimationBegin();

        internal Task AppearingAnimationEndAsync() => OnAppearingAnimationEndAsync();

        internal Task DisappearingAnimationBeginAsync() => OnDisappearingAnimationBeginAsync();
    }
}
