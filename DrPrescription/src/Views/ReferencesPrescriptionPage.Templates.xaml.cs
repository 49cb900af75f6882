/*
 * Builds the row template for a list of references: each row is a ViewCell laid out left to right
 * as a thin green bar, a short green line, a 22x22 image and a column of three text labels. The
 * labels bind to Title, Instruction and Name on whatever item becomes the cell's BindingContext.
 */
using DrPrescription.Helpers;
using DrPrescription.Models;
using DrPrescription.Presenters;
using SpeedyMVP.Infrastructure.Views;
using Syncfusion.DataSource;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DrPrescription.Views
{
	public partial class ReferencesPrescriptionPage : ContentPage, IHealthManagerView
	{
		#region templates

		/// <summary>
		/// The factory runs for each cell created, so every row gets its own controls.
		/// </summary>
		DataTemplate rowTemplate = new DataTemplate(() =>
		{
			var icon = new BoxView()
			{
				HeightRequest = 5,
				WidthRequest = 1,
				BackgroundColor = Color.GreenYellow,

			};

			var isDoneLine = new BoxView()
			{
				HeightRequest = 1,
				WidthRequest = 9,
				BackgroundColor = Color.GreenYellow,

			};
			var isDoneStack = new StackLayout()
			{
				Orientation = StackOrientation.Vertical,
				VerticalOptions = LayoutOptions.Center
			};
			// Headless layouts skip their own native view, which is possible here because this
			// stack only positions the line.
			CompressedLayout.SetIsHeadless(isDoneStack, true);


			var image = new Image()
			{
				HeightRequest = 22,
				WidthRequest = 22,
				Margin = new Thickness(0, 0, 0, 0),
				VerticalOptions = LayoutOptions.Center,
				HorizontalOptions = LayoutOptions.Center,
				Source = "Images/reference.png"
			};
			var boxStack = new StackLayout()
			{
				Orientation = StackOrientation.Vertical,
				Spacing = 0,
			};
			CompressedLayout.SetIsHeadless(boxStack, true);
			// Picks the title size by platform, then idiom. For example, UWP gets 18, a tablet
			// elsewhere gets 18, and a phone gets 16.
			var label1 = new Label()
			{
				FontSize = Device.RuntimePlatform == Device.UWP ? 18 : (Device.Idiom == TargetIdiom.Tablet ? 18 : 16),
				TextColor = Color.Red,
				LineBreakMode = LineBreakMode.NoWrap,
				VerticalTextAlignment = TextAlignment.Center,
				HorizontalTextAlignment = TextAlignment.Start
			};

			label1.SetBinding(Label.TextProperty, "Title");

			var label3 = new Label()
			{
				FontSize = Device.RuntimePlatform == Device.UWP ? 12 : (Device.Idiom == TargetIdiom.Tablet ? 14 : 12),
				LineBreakMode = LineBreakMode.WordWrap,
				TextColor = Color.FromRgb(71, 71, 71),
				VerticalTextAlignment = TextAlignment.Center,
				HorizontalTextAlignment = TextAlignment.Start,
			};
			label3.SetBinding(Label.TextProperty, "Instruction");

			// Name sits last in the column even though this is label2, because children stack in
			// the order they are added below.
			var label2 = new Label()
			{
				FontSize = Device.RuntimePlatform == Device.UWP ? 12 : (Device.Idiom == TargetIdiom.Tablet ? 14 : 12),

				LineBreakMode = LineBreakMode.NoWrap,
				TextColor = Color.FromRgb(71, 71, 71),
				VerticalTextAlignment = TextAlignment.Center,
				HorizontalTextAlignment = TextAlignment.Start
			};
			label2.SetBinding(Label.TextProperty, "Name");


			boxStack.Children.Add(label1);
			boxStack.Children.Add(label3);
			boxStack.Children.Add(label2);
			// Fixing LeftToRight keeps the bar, line, image and text in this order even under
			// right-to-left settings.
			var stackLayout = new StackLayout()
			{
				Orientation = StackOrientation.Horizontal,
				FlowDirection = FlowDirection.LeftToRight
			};
			CompressedLayout.SetIsHeadless(stackLayout, true);

			stackLayout.Children.Add(icon);
			isDoneStack.Children.Add(isDoneLine);
			stackLayout.Children.Add(isDoneStack);
			stackLayout.Children.Add(image);
			stackLayout.Children.Add(boxStack);
			var vCell = new ViewCell
			{
				View = stackLayout
			};
			return vCell;
		});
        #endregion
    }
}
