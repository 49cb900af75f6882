/*
 * Code-behind for a Xamarin.Forms page whose layout is declared in XAML and compiled ahead of
 * time.
 */
using System.ComponentModel;
using DrPrescription.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DrPrescription.Views
{
    [DesignTimeVisible(false)]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AboutPage : ContentPage
    {
        public AboutPage()
        {
            // Builds the XAML-declared controls; code touching them must run after this call.
            InitializeComponent();
        }
    }
}
