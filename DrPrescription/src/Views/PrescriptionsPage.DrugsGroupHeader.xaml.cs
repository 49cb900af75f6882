/*
 * Builds, in code, the group header for the prescriptions list view. Each header shows the group
 * key, a converted title, a drug count and an assignment date. The last three come from converters
 * that receive the page's list view as their parameter. Below the text sit an expand icon and a
 * framed edit button, all inside a sky-blue border. FindTemplateResource looks the converters up,
 * and LoadDataTemplate returns a template whose factory builds a fresh set of controls, bindings
 * and click subscriptions for every header it realizes.
 */
using DrPrescription.Presenters;
using DrPrescription.Resources;
using Syncfusion.ListView.XForms;
using Syncfusion.XForms.Border;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DrPrescription.Views
{
    public partial class PrescriptionsPage : TabbedPage, IHealthManagerView
    {
        /// <summary>
        /// Looks in the page's own resource dictionary first and uses the application-wide
        /// dictionary only when the page has none or lacks the key. A page-level entry therefore
        /// overrides an application-level one with the same key. The callers cast the result to
        /// IValueConverter, so a resource of another type fails with an InvalidCastException.
        /// </summary>
        private object FindTemplateResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out object value))
                return value;
            return Application.Current.Resources[key];
        }

        /// <summary>
        /// Only creates the template here. The layout below is built each time the factory is
        /// invoked for a header, so this.listView is read at that moment, not when this method is
        /// called.
        /// </summary>
        public DataTemplate LoadDataTemplate()
        {
            // Every header gets its own tree of controls, and nothing is shared between headers.
            DataTemplate template =
              new DataTemplate(() =>
              {   
                // Define the Grid
                  Grid grid = new Grid
                  {                  
                      Padding = new Thickness(5, 5, 0, 5),
                      RowDefinitions =
                      {
                          new RowDefinition { Height = GridLength.Auto },
                          new RowDefinition { Height = GridLength.Auto },
                          new RowDefinition { Height = GridLength.Star },
                      }
                  };
                  // Places the text grid in the star-width middle column of contentGrid. Without
                  // this it would stay in column 0 and overlap the expand icon.
                  Grid.SetColumn(grid, 1);

                  #region Label 
                  // Title  heading
                  var keySpan = new Span
                  {
                      TextColor = Color.Black,
                      FontAttributes = FontAttributes.Bold,
                  };
                  // Shows the raw group key, which is bound with no converter.
                  keySpan.SetBinding(Span.TextProperty, new Binding("Key"));

                  var titleSpan = new Span
                  {
                      TextColor = Color.Black,
                      FontAttributes = FontAttributes.Bold,
                  };
                  // Binds the same Key as keySpan but passes it through the title converter,
                  // handing over the list view as the parameter.
                  titleSpan.SetBinding(Span.TextProperty, new Binding("Key",
                      converter: (IValueConverter)FindTemplateResource("PrescriptionTitleConverter"),
                      converterParameter: this.listView));

                  var countSpan = new Span
                  {
                      FontAttributes = FontAttributes.Italic,
                      TextColor = Color.White
                  };
                  // Binds the key through the count converter. The count is drawn in white
                  // italics, unlike the black bold key and title.
                  countSpan.SetBinding(Span.TextProperty, new Binding("Key",
                      converter: (IValueConverter)FindTemplateResource("PrescriptionMedicineCountConverter"),
                      converterParameter: this.listView));

                  // The spans read in order: "#", the key, a space, the title, "(", the count,
                  // then the localized drugs word. Only keySpan, titleSpan and countSpan are
                  // bound; the other spans are fixed text.
                  Label titleLabel = new Label
                  {
                      FormattedText = new FormattedString
                      {
                          Spans =
                          {
                              new Span
                                {
                                    Text = "#",
                                    TextColor = Color.Black,
                                    FontAttributes = FontAttributes.Bold,

                                },
                                keySpan,
                                new Span
                                {
                                    Text = " ",
                                    TextColor = Color.Black,
                                    FontAttributes = FontAttributes.Bold,
                                },
                                titleSpan,
                                new Span
                                {
                                    Text="(",
                                    TextColor = Color.White,
                                    FontAttributes = FontAttributes.Italic,
                                },
                                countSpan,
                              new Span
                              {
                                    Text = AppResource.WordDrugs,
                                    FontAttributes = FontAttributes.Italic,
                                    TextColor=Color.White
                              }
                            }
                          },
                      LineBreakMode=LineBreakMode.WordWrap,
                  };
                  Grid.SetRow(titleLabel, 0);
                  // Android and iOS phones get size 20 and tablets get 22. UWP always gets 20. Any
                  // other platform or idiom keeps the default font size.
                  if (Device.RuntimePlatform == Device.Android || Device.RuntimePlatform == Device.iOS)
                  {
                      if (Device.Idiom == TargetIdiom.Phone)
                          titleLabel.FontSize = 20;
                      else if (Device.Idiom == TargetIdiom.Tablet)
                          titleLabel.FontSize = 22;
                  }
                  else if (Device.RuntimePlatform == Device.UWP)
                  {
                      titleLabel.FontSize = 20;
                  }
                  grid.Children.Add(titleLabel);
                  #endregion

                  // Assignment Date Label

                  var assigmentDate = new Label
                  {
                   TextColor = Color.DarkGreen,
                  };
                  // Places the date under the title row. The text grid's third, star-sized row is
                  // left empty by this code.
                  Grid.SetRow(assigmentDate, 1);
                  // The string format is applied to whatever the converter returns. If that is a
                  // DateTime, it shows as a two-digit day, a culture-specific abbreviated month, a
                  // four-digit year and a 24-hour time.
                  assigmentDate.SetBinding(Label.TextProperty, new Binding("Key",  converter: (IValueConverter)FindTemplateResource("PrescriptionAssignmentDateConverter")
                                                                              , converterParameter: this.listView   , stringFormat: "{0:dd MMM yyyy HH:mm}" ));
                  // Follows the same platform and idiom rules as the title, one step smaller:
                  // phone 12, tablet 14, UWP 12.
                  if (Device.RuntimePlatform == Device.Android || Device.RuntimePlatform == Device.iOS)
                  {
                      if (Device.Idiom == TargetIdiom.Phone)
                          assigmentDate.FontSize = 12;
                      else if (Device.Idiom == TargetIdiom.Tablet)
                          assigmentDate.FontSize = 14;
                  }
                  else if (Device.RuntimePlatform == Device.UWP)
                  {
                      assigmentDate.FontSize = 12;
                  }

                  grid.Children.Add(assigmentDate);

                    //Edit button
                  var btnImage = new ImageButton
                  {
                      WidthRequest = 40,
                      HeightRequest = 50,
                      Source=ImageSource.FromFile("Images/editpresciption32x32.png"),
                      BackgroundColor=Color.Transparent
                  };
                  // Binds the button's context to the header's own data item through the "." path.
                  // The click handler can then reach that item from the sender.
                  btnImage.SetBinding(BindableObject.BindingContextProperty, new Binding(path: "."));

                  // The handler is attached once for each realized header, because this runs
                  // inside the factory.
                  btnImage.Clicked += btnEditPrsMed_Clicked;


                  // The SfBorder only draws a white one-pixel frame around the button and matches
                  // its 40 by 50 size.
                  var stack = new SfBorder {
                      WidthRequest = 40,
                      HeightRequest = 50,
                      HorizontalOptions = LayoutOptions.Center,
                      VerticalOptions = LayoutOptions.Start,
                      Margin = new Thickness(0, 0, 5, 0),
                      BorderColor = Color.White,
                      BorderWidth = 1,
                      Content =  btnImage,
                  };

                  var buttonGrid = new Grid
                  {
                      HorizontalOptions = LayoutOptions.End,
                      VerticalOptions = LayoutOptions.Center
                  };
                  buttonGrid.Children.Add(stack);

                  var expandImage = new Image
                  {
                      Margin = new Thickness(4, 0, 0, 0),
                      Source = ImageSource.FromFile("Images/expandedblue.png"),
                      HeightRequest = 30,
                      WidthRequest = 30,
                      VerticalOptions = LayoutOptions.Center,
                      HorizontalOptions = LayoutOptions.Start
                  };

                  // The columns are 36 units for the expand icon, the remaining width for the text
                  // grid and 60 units for the edit button frame.
                  var contentGrid = new Grid
                  {
                      RowSpacing = 0,
                      ColumnDefinitions =
                      {
                          new ColumnDefinition { Width = new GridLength(36) },
                          new ColumnDefinition { Width = GridLength.Star },
                          new ColumnDefinition { Width = new GridLength(60) },
                      }
                  };
                  // Added without a position, so the icon lands in column 0, row 0.
                  contentGrid.Children.Add(expandImage);
                  contentGrid.Children.Add(grid);
                  // This Add overload sets the column and row directly, putting the button in the
                  // 60-unit column.
                  contentGrid.Children.Add(buttonGrid, 2, 0);

                  var outerGrid = new Grid
                  {
                      Margin = new Thickness(0, 5, 0, 0)
                  };
                  outerGrid.Children.Add(contentGrid);

                    var topBorder = new SfBorder
                    {
                        BorderColor = Color.SkyBlue,
                        BackgroundColor = Color.SkyBlue,
                        BorderWidth = 1,
                        CornerRadius = new Thickness(0, 0, 2, 8),
                        Content = outerGrid,
                        VerticalOptions = LayoutOptions.Center

                };

                // The bordered frame is the root view of each header, and the 5-unit top margin on
                // outerGrid separates headers.
                return topBorder;
            });

            // Returned without being realized. The list view calls the factory when it needs a
            // header.
            return template;
        }
    }
}
