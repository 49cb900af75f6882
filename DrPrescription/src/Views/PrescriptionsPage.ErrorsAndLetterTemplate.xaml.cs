/*
 * Handles error callbacks from the health manager presenter and builds the row template for
 * prescription instructions. A forbidden response sends the user back to the login page, and the
 * template builds a bordered row with a letter icon beside the instruction text.
 */
using System;
using Syncfusion.XForms.Border;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
 
namespace DrPrescription.Views
{
	[XamlCompilation (XamlCompilationOptions.Compile)]
	public partial class PrescriptionsPage : TabbedPage, Presenters.IHealthManagerView
	{
		public void OnException(Exception ex)
		{
		}

		public void OnForbidden()
		{
            // Replacing the root page drops the whole tabbed page and its navigation stack, so the
            // user starts again from login.
            Application.Current.MainPage = new LoginPage();
		}

		private static DataTemplate CreateInstructionTemplate()
		{
			// The factory runs once per displayed item, so each row gets its own image, label and
			// border.
			return new DataTemplate(() =>
			{
				var image = new Image
				{
					Source = "Images/medletter48x48.png",
					HeightRequest = 30,
					WidthRequest = 30,
					BackgroundColor = Color.Transparent
				};

				var label = new Label
				{
					TextColor = Color.FromRgb(71, 71, 71),
					LineBreakMode = LineBreakMode.WordWrap,
					VerticalOptions = LayoutOptions.CenterAndExpand
				};
				// The path is read from each item's binding context.
				label.SetBinding(Label.TextProperty, "ThePrescriptionReference.Instruction");

				double fontSize = Device.Idiom == TargetIdiom.Tablet ? 14 : 12;
				// On UWP the size is forced to 12 even on a tablet: a UWP tablet first gets 14,
				// then 12.
				if (Device.RuntimePlatform == Device.UWP)
					fontSize = 12;
				label.FontSize = fontSize;

				var stack = new StackLayout
				{
					Orientation = StackOrientation.Horizontal
				};
				stack.Children.Add(image);
				stack.Children.Add(label);

				return new SfBorder
				{
					BackgroundColor = Color.White,
					BorderColor = Color.SkyBlue,
					BorderWidth = 1,
					Margin = new Thickness(10, 0, 0, 0),
					CornerRadius = new Thickness(5),
					VerticalOptions = LayoutOptions.Center,
					Content = stack
				};
			});
		}
	}
}
