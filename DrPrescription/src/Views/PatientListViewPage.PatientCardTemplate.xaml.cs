/*
 * Builds the row template for the patient list. It is a DataTemplate whose factory creates, for
 * each bound item, a ViewCell holding a rounded, bordered card. The card has a 30-unit icon column
 * and a detail column of five rows. Labels bind by property name to FullName, BirthDate,
 * MedicalCard, Phone, StreetAddress, Apartment, City, State, Country and PostalCode, so those
 * names must match the item's properties. Captions from AppResource are joined to bound values
 * through FormattedString spans, and each factory call builds a fresh view tree.
 */
using SpeedyMVP.Infrastructure.Views;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DrPrescription.Resources;
using DrPrescription.Presenters;
using DrPrescription.Domain.Models;
using Syncfusion.XForms.Border;

namespace DrPrescription.Views
{
	public partial class PatientListViewPage : PopupPage, IHealthManagerView,
		IView<HealthManagerPresenter>, IView
	{
		/// <summary>
		/// The lambda passed to DataTemplate runs each time the list needs a new cell, not when
		/// this method runs, so per-row work belongs inside it.
		/// </summary>
		DataTemplate LoadDataTemplate()
		{
			return new DataTemplate(() =>
			{
				var viewCell = new ViewCell();

				// Outer card frame. The inner grid becomes its content further down through
				// ContentView.ContentProperty.
				var externalGrid = new SfBorder
				{
                    BackgroundColor = Color.White,
                    BorderColor = Color.SkyBlue,
                    BorderWidth = 1.0,
                    Margin = 0,
                    CornerRadius = new Thickness(10, 10, 10, 10),
					VerticalOptions = LayoutOptions.Center,
				};

				var internalGrid = new Grid
				{
					 Margin = new Thickness(5, 0, 0, 14),
				};

				internalGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });

				// The fixed 30-unit column matches the icon's 30x30 request, and the star column
				// gives all remaining width to the text.
				internalGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(30) });
				internalGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });


				var img = new Image
				{
					Source = "Images/patient.png",
					WidthRequest = 30,
					HeightRequest = 30,
					BackgroundColor = Color.Transparent,
					VerticalOptions = LayoutOptions.CenterAndExpand,
				};

				// No Grid.SetColumn or SetRow is called for the icon, so it lands in column 0, row
				// 0 by default.
				internalGrid.Children.Add(img);

                var grid = new Grid
                {
                    Margin = new Thickness(0, 0, 0, 0),
                };

				// The detail grid must sit in column 1, or it would overlap the icon in column 0.
				Grid.SetColumn(grid, 1);

				grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Auto) });
				grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Auto) });
				grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Auto) });
				grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Auto) });
				grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });



				var stackName = new StackLayout
				{
					Orientation = StackOrientation.Horizontal,

				};
				// Headless layouts get no native view of their own, which is why these wrapper
				// stacks set no background or other visual properties.
				CompressedLayout.SetIsHeadless(stackName, true);

				var labelName = new Label
				{
					FontSize = Device.RuntimePlatform == Device.Android ? 16 : (Device.RuntimePlatform == Device.iOS ? 16 : 16),
					LineBreakMode = LineBreakMode.NoWrap,
					VerticalTextAlignment = TextAlignment.Start,
					HorizontalTextAlignment = TextAlignment.Start
				};

				// Binds to FullName on the cell's BindingContext. With NoWrap, a long name stays
				// on one line instead of growing the row.
				labelName.SetBinding(Label.TextProperty, new Binding("FullName"));
				labelName.FontAttributes = FontAttributes.Bold;
				labelName.FontSize = Device.RuntimePlatform == Device.Android ? 16 : (Device.RuntimePlatform == Device.iOS ? 16 : 16);

				stackName.Children.Add(labelName);
				grid.Children.Add(stackName);


				// Vertical stack in row 1 holding three labels in order: birth date, medical card
				// and phone.
				var stackBirth = new StackLayout
				{
					Orientation = StackOrientation.Vertical,
				};
				CompressedLayout.SetIsHeadless(stackBirth, true);
				Grid.SetRow(stackBirth, 1);

				var labelBirth = new Label
				{
					TextColor = new Color(71.0 / 255, 71.0 / 255, 71.0 / 255, 1),
					VerticalTextAlignment = TextAlignment.Center,
					FontSize = Device.RuntimePlatform == Device.Android ? 16 : (Device.RuntimePlatform == Device.iOS ? 16 : 16),
				};

				var formattedBirthDate = new FormattedString();

				// The caption span comes first and the bound value second. No separator span is
				// added between them.
				var spanBirthLabel = new Span { Text = AppResource.LblBirth };

				var spanBirthDate = new Span();

				// The format prints day, abbreviated month and year separated by dots. For
				// example, 5 March 1980 shows as 05.Mar.1980 under an English culture, and the
				// month text follows the current culture.
				spanBirthDate.SetBinding(Span.TextProperty, new Binding("BirthDate", stringFormat: "{0:dd.MMM.yyyy}"));

				formattedBirthDate.Spans.Add(spanBirthLabel);
				formattedBirthDate.Spans.Add(spanBirthDate);

				labelBirth.FormattedText = formattedBirthDate;
				stackBirth.Children.Add(labelBirth);

				var labelCard = new Label {
					FontSize = Device.RuntimePlatform == Device.Android ? 16 : (Device.RuntimePlatform == Device.iOS ? 16 : 16),
					TextColor = new Color(71.0/255, 71.0 / 255, 71.0 / 255, 1),
					VerticalTextAlignment=TextAlignment.Center,
				};

				var spanIdentityLabel = new Span { Text = AppResource.LblCardNbr };
				var spanIdentityNb = new Span();

				// The string overload of SetBinding creates a binding on that property path, the
				// same as new Binding("MedicalCard").
				spanIdentityNb.SetBinding(Span.TextProperty, "MedicalCard");

				var formattedString = new FormattedString();
				formattedString.Spans.Add(spanIdentityLabel);
				formattedString.Spans.Add(spanIdentityNb);


				labelCard.FormattedText = formattedString;
				stackBirth.Children.Add(labelCard);

				var labelPhone = new Label
				{
					FontSize = Device.RuntimePlatform == Device.Android ? 16 : (Device.RuntimePlatform == Device.iOS ? 16 : 16),
					TextColor = new Color(71.0 / 255, 71.0 / 255, 71.0 / 255, 1),
					VerticalTextAlignment = TextAlignment.Center,
				};


				var spanPhoneLabel = new Span { Text = AppResource.LblPhone };
				var spanPhoneNb = new Span();

				spanPhoneNb.SetBinding(Span.TextProperty, "Phone");

				var formattedPhone = new FormattedString();
				formattedPhone.Spans.Add(spanPhoneLabel);
				formattedPhone.Spans.Add(spanPhoneNb);


				labelPhone.FormattedText = formattedPhone;
				stackBirth.Children.Add(labelPhone);

				grid.Children.Add(stackBirth);


				var stackAdress1 = new StackLayout
				{
					Orientation = StackOrientation.Horizontal,
				};
				CompressedLayout.SetIsHeadless(stackAdress1, true);
				Grid.SetRow(stackAdress1, 2);

				var labelAdress1 = new Label
				{
					LineBreakMode = LineBreakMode.WordWrap,
					FontSize = Device.RuntimePlatform == Device.Android ? 16 : (Device.RuntimePlatform == Device.iOS ? 16 : 16),
				};

				var spanAdress1Label = new Span { Text = AppResource.LblAdress1, FontAttributes = FontAttributes.Bold };
				var spanAdress1Nb = new Span();
				var spanAdress1Nb1 = new Span();

				spanAdress1Nb.SetBinding(Span.TextProperty, "StreetAddress");
				spanAdress1Nb.FontAttributes = FontAttributes.Bold;
				spanAdress1Nb1.SetBinding(Span.TextProperty, "Apartment");
				spanAdress1Nb1.FontAttributes = FontAttributes.Bold;

				var formattedadress1 = new FormattedString();
				formattedadress1.Spans.Add(spanAdress1Label);
				formattedadress1.Spans.Add(spanAdress1Nb);
				// A literal span separates street and apartment. It stays in place even when
				// Apartment is empty, leaving a trailing space.
				formattedadress1.Spans.Add(new Span { Text = " " });
				formattedadress1.Spans.Add(spanAdress1Nb1);

				labelAdress1.FormattedText = formattedadress1;
				stackAdress1.Children.Add(labelAdress1);

				grid.Children.Add(stackAdress1);

				var stackAdress2 = new StackLayout
				{
					Orientation = StackOrientation.Horizontal,
				};
				CompressedLayout.SetIsHeadless(stackAdress2, true);
				Grid.SetRow(stackAdress2, 3);

				var labelAdress2 = new Label
				{
					LineBreakMode = LineBreakMode.WordWrap,
					FontSize = Device.RuntimePlatform == Device.Android ? 16 : (Device.RuntimePlatform == Device.iOS ? 16 : 16),
				};
				var spanAdress2Nb = new Span();
				var spanAdress2Nb1 = new Span();
				var spanAdress2Nb2 = new Span();

				spanAdress2Nb.SetBinding(Span.TextProperty, "City");
				spanAdress2Nb.FontAttributes = FontAttributes.Bold;
				spanAdress2Nb1.SetBinding(Span.TextProperty, "State");
				spanAdress2Nb1.FontAttributes = FontAttributes.Bold;
				spanAdress2Nb2.SetBinding(Span.TextProperty, "Country");
				spanAdress2Nb2.FontAttributes = FontAttributes.Bold;

				var formattedadress2 = new FormattedString();
				formattedadress2.Spans.Add(spanAdress2Nb);
				// City, State and Country are separated by two spaces each, with no commas or
				// caption.
				formattedadress2.Spans.Add(new Span { Text = "  " });
				formattedadress2.Spans.Add(spanAdress2Nb1);
				formattedadress2.Spans.Add(new Span { Text = "  " });
				formattedadress2.Spans.Add(spanAdress2Nb2);



				labelAdress2.FormattedText = formattedadress2;
				stackAdress2.Children.Add(labelAdress2);

				grid.Children.Add(stackAdress2);

				var stackPostal = new StackLayout
				{
					Orientation = StackOrientation.Horizontal,
				};
				CompressedLayout.SetIsHeadless(stackPostal, true);
				Grid.SetRow(stackPostal, 4);

				var labelPostal = new Label
				{
					FontSize = Device.RuntimePlatform == Device.Android ? 16 : (Device.RuntimePlatform == Device.iOS ? 16 : 16),
					TextColor = new Color(71.0 / 255, 71.0 / 255, 71.0 / 255, 1),
					VerticalTextAlignment = TextAlignment.Center,
				};

				// The postal code label has no caption span, only the bound value in bold.
				labelPostal.SetBinding(Label.TextProperty, "PostalCode");
				labelPostal.FontAttributes = FontAttributes.Bold;

				stackPostal.Children.Add(labelPostal);

				grid.Children.Add(stackPostal);

				// The detail grid is added to the card only after all five rows are filled.
				internalGrid.Children.Add(grid);

				// The property is set through SetValue, giving the SfBorder the inner grid as its
				// content.
				externalGrid.SetValue(ContentView.ContentProperty, internalGrid);

				// The card becomes the cell's view, which the list then binds to the item.
				viewCell.View = externalGrid;

				return viewCell;
			});
		}
	}
}
