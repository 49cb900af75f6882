/*
 * Collects a signature on a drawing view and passes its points to whoever set CallbackMethod. Save
 * calls back and then pops the top popup. X pops without calling back, so the opener gets nothing
 * on cancel.
 */
using System;
using System.Linq;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DrPrescription.Views
{
    /// <summary>
    /// A larger pad to sign on; Save hands the drawn points to the opener through CallbackMethod
    /// and closes.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SignaturePopup : PopupPage
    {
        public delegate void CallbackDelegate(Point[] points);

        public CallbackDelegate CallbackMethod { get; set; }

        public SignaturePopup()
        {
            InitializeComponent();
        }

        private async void BtnSave_Clicked(object sender, EventArgs e)
        {
            // ToArray copies the points at the moment of saving. With no points drawn, the
            // callback still runs with a zero-length array.
            CallbackMethod?.Invoke(signatureView.Points.ToArray());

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
    }
}
