// Stand-in for the sign-in service's register popup: no account and no network. Its one button records the user as
// signed in (Preferences "IS_UserLogIn" = true, kept across starts) and closes the popup.
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace UserRegister
{
    public class UserRegisterPopupPage : PopupPage
    {
        public UserRegisterPopupPage()
        {
            var register = new Button { Text = "Register" };
            register.Clicked += async (s, e) =>
            {
                Preferences.Set("IS_UserLogIn", true);
                await PopupNavigation.Instance.RemovePageAsync(this);
            };
            Content = register;
        }
    }
}
