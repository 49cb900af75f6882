/*
 * Composes a medication sig from four fixed pickers and returns it as a SigItem. The constructor
 * feeds the four static arrays to the pickers. OnAppearing turns a bound SigItem's ids back into
 * picker indexes, and Save turns the indexes forward into ids again, storing each chosen entry's
 * full text as its Abrv. Save goes on only when all four pickers hold a choice; otherwise it shows
 * MsgAlertPopup. It then invokes CallbackMethod and pops the top popup.
 */
using System;
using System.Threading.Tasks;
using DrPrescription.Models;
using DrPrescription.Resources;
using Rg.Plugins.Popup.Animations;
using Rg.Plugins.Popup.Enums;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DrPrescription.Views
{
    /// <summary>
    /// Builds a medicine's directions (sig) from four choices: how much, how, how often and when.
    /// Each choice's id is its position in its list, counted from 1, and its text is
    /// "abbreviation - meaning". A SigItem set as BindingContext preselects the choices by id;
    /// Save hands the new SigItem to CallbackMethod and closes.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SigPopupPage : PopupPage
    {
        /// <summary>
        /// Array order fixes what a stored id means, so inserting or reordering entries changes the
        /// meaning of sigs saved earlier; for example, id 3 here is index 2, "1/2 tab - half a
        /// tablet".
        /// </summary>
        static readonly string[] HowMuchItems =
        {
            "1 tab - one tablet", "2 tabs - two tablets", "1/2 tab - half a tablet", "1 cap - one capsule",
            "2 caps - two capsules", "5 ml - one teaspoon", "10 ml - two teaspoons", "1 gtt - one drop",
            "2 gtts - two drops", "1 puff - one puff", "2 puffs - two puffs", "1 app - one application"
        };

        static readonly string[] HowToUseItems =
        {
            "po - by mouth", "sl - under the tongue", "top - on the skin", "inh - by inhalation",
            "od - in the right eye", "os - in the left eye", "ou - in both eyes", "ad - in the right ear",
            "as - in the left ear", "au - in both ears", "pr - in the rectum", "pv - in the vagina"
        };

        /// <summary>
        /// Eleven entries, so the valid ids here run from 1 to 11; WhenItems has seven.
        /// </summary>
        static readonly string[] HowOftenItems =
        {
            "qd - once a day", "bid - twice a day", "tid - three times a day", "qid - four times a day",
            "q4h - every 4 hours", "q6h - every 6 hours", "q8h - every 8 hours", "q12h - every 12 hours",
            "qod - every other day", "qw - once a week", "prn - as needed"
        };

        static readonly string[] WhenItems =
        {
            "ac - before meals", "pc - after meals", "cc - with meals", "hs - at bedtime",
            "qam - every morning", "qpm - every evening", "stat - immediately"
        };

        /// <summary>
        /// Receives the finished SigItem; it runs before the popup closes.
        /// </summary>
        public delegate void CallbackDelegate(SigItem sig);

        public CallbackDelegate CallbackMethod { get; set; }

        public SigPopupPage()
        {
            InitializeComponent();

            pickerHowMuch.ItemsSource = HowMuchItems;
            pickerHowToUse.ItemsSource = HowToUseItems;
            pickerHowOften.ItemsSource = HowOftenItems;
            pickerWhen.ItemsSource = WhenItems;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // An id of 0 (nothing chosen yet) leaves its picker empty.
            if (BindingContext is SigItem sig)
            {
                // The id minus one gives the picker index: id 2 selects index 1, "2 tabs - two
                // tablets".
                pickerHowMuch.SelectedIndex = sig.HowMuchMedicationtoTakeId - 1;
                pickerHowToUse.SelectedIndex = sig.HowtoUseYourMedicationId - 1;
                pickerHowOften.SelectedIndex = sig.HowOftentoTakeYourMedicationId - 1;
                pickerWhen.SelectedIndex = sig.WhentoTakeYourMedicationId - 1;
            }
        }

        private async void BtnSave_Clicked(object sender, EventArgs e)
        {
            // A picker left at -1 blocks the save, so CallbackMethod never receives a partial sig.
            if (pickerHowMuch.SelectedIndex < 0 || pickerHowToUse.SelectedIndex < 0 ||
                pickerHowOften.SelectedIndex < 0 || pickerWhen.SelectedIndex < 0)
            {
                // The warning is pushed above this popup, which stays open so the user can finish
                // the choices.
                await DisplayAlert(AppResource.MsgWarning, AppResource.MsgSigMustHaveValue);
                return;
            }

            // Adding one turns each index back into its id, and each Abrv holds the whole entry
            // text. For example, HowOften index 0 stores id 1 and "qd - once a day".
            var sig = new SigItem
            {
                HowMuchMedicationtoTakeId = pickerHowMuch.SelectedIndex + 1,
                HowMuchMedicationtoTakeAbrv = HowMuchItems[pickerHowMuch.SelectedIndex],
                HowtoUseYourMedicationId = pickerHowToUse.SelectedIndex + 1,
                HowtoUseYourMedicationAbrv = HowToUseItems[pickerHowToUse.SelectedIndex],
                HowOftentoTakeYourMedicationId = pickerHowOften.SelectedIndex + 1,
                HowOftentoTakeYourMedicationAbrv = HowOftenItems[pickerHowOften.SelectedIndex],
                WhentoTakeYourMedicationId = pickerWhen.SelectedIndex + 1,
                WhentoTakeYourMedicationAbrv = WhenItems[pickerWhen.SelectedIndex]
            };
            CallbackMethod?.Invoke(sig);

            // Closing comes after the callback, so the opener already has the sig when this page
            // goes.
            if (PopupNavigation.Instance.PopupStack.Count > 0)
            {
                await PopupNavigation.Instance.PopAsync(true);
            }
        }

        private async void BtnX_Clicked(object sender, EventArgs e)
        {
            if (PopupNavigation.Instance.PopupStack.Count > 0)
            {
                await PopupNavigation.Instance.PopAsync(true);
            }
        }

        /// <summary>
        /// A two-argument overload that shows MsgAlertPopup on the popup stack, with the same slide
        /// animation as the other popups, instead of a platform alert.
        /// </summary>
        private async Task DisplayAlert(string title, string msg)
        {
            var popup = new MsgAlertPopup
            {
                Animation = new ScaleAnimation
                {
                    PositionIn = MoveAnimationOptions.Right,
                    PositionOut = MoveAnimationOptions.Left
                }
            };
            // Title and message are set before the push, so the popup has them when it shows.
            popup.title = title;
            popup.msg1 = msg;
            await PopupNavigation.Instance.PushAsync(popup);
        }
    }
}
