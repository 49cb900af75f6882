/*
 * Builds the visual tree for one group header in a referral list: a sky-blue bordered box holding
 * a three-column grid with an expand icon, a title and date block, and an edit button.
 * LoadDataTemplate creates every element, gives the outer border its own name scope, lays out the
 * grid, and binds the texts to the group's Key through converters that FindConverter resolves. The
 * root field must be set before LoadDataTemplate runs, because it supplies the converter lookup,
 * the converter parameters and the edit button's click handler. IdiomFontSize picks larger fonts
 * on Android and iOS tablets.
 */
namespace DrPrescription.Views {
    using DrPrescription.Presenters;
    using Plugin.Permissions.Abstractions;
    using Syncfusion.XForms.Border;
    using System;
    using Xamarin.Essentials;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;
    
    
    public partial class PrescriptionsPage : TabbedPage, IHealthManagerView {
        
        private sealed partial class ReferralGroupHeaderTemplate {
            
            /// <summary>
            /// Owning page; it must be non-null before LoadDataTemplate is called, since
            /// root.Resources, root.FindByName and the Clicked wiring all dereference it.
            /// </summary>
            internal PrescriptionsPage root;
            
            /// <summary>
            /// Each call creates a fresh set of elements and returns the outer border, so every
            /// header row gets its own instances and its own name scope.
            /// </summary>
            internal object LoadDataTemplate() {
                RowDefinition row1 = new RowDefinition();
                ColumnDefinition column1 = new ColumnDefinition();
                ColumnDefinition column2 = new ColumnDefinition();
                ColumnDefinition column3 = new ColumnDefinition();
                Image img = new Image();
                RowDefinition row1p = new RowDefinition();
                RowDefinition row2p = new RowDefinition();
                RowDefinition row3p = new RowDefinition();
                Span s1 = new Span();
                Span s2 = new Span();
                Span s3 = new Span();
                Span s4 = new Span();
                Span s5 = new Span();
                Span s6 = new Span();
                Span s7 = new Span();
                FormattedString str = new FormattedString();
                Label title = new Label();
                Label itemDate = new Label();
                Grid grid = new Grid();
                ImageButton btnEdit = new ImageButton();
                SfBorder btnview = new SfBorder();
                Grid btnGrid = new Grid();
                Grid grimg = new Grid();
                Grid dateRow = new Grid();
                SfBorder listTmplateContene = new SfBorder();
                
                // The scope is attached to the outer border, so the three names below resolve per
                // header instance. Because the scope is new on each call, registering the same
                // names again for another row does not collide.
                Xamarin.Forms.Internals.INameScope nameScope = new Xamarin.Forms.Internals.NameScope();
                Xamarin.Forms.Internals.NameScope.SetNameScope(listTmplateContene, nameScope);
                nameScope.RegisterName("gridRef", dateRow);
                // StyleId is filled only while still null, so a value set earlier is kept.
                if (dateRow.StyleId == null) {
                    dateRow.StyleId = "gridRef";
                }
                nameScope.RegisterName("topBorder", btnview);
                if (btnview.StyleId == null) {
                    btnview.StyleId = "topBorder";
                }
                nameScope.RegisterName("btnEditPrsRef", btnEdit);
                if (btnEdit.StyleId == null) {
                    btnEdit.StyleId = "btnEditPrsRef";
                }
                
                listTmplateContene.BorderColor = Color.SkyBlue;
                listTmplateContene.BackgroundColor = Color.SkyBlue;
                listTmplateContene.BorderWidth = 1;
                listTmplateContene.Margin = new Thickness(0);
                listTmplateContene.CornerRadius = new Thickness(0, 0, 2, 8);
                listTmplateContene.VerticalOptions = LayoutOptions.Center;
                
                dateRow.Margin = new Thickness(0, 5, 0, 0);
                row1.Height = GridLength.Star;
                dateRow.RowDefinitions.Add(row1);
                
                grimg.RowSpacing = 0;
                // Icon column is fixed at 36, button column at 60, and the text column takes the
                // rest; for a 400-wide row the text column gets 304, less any column spacing.
                column1.Width = new GridLength(36);
                grimg.ColumnDefinitions.Add(column1);
                column2.Width = GridLength.Star;
                grimg.ColumnDefinitions.Add(column2);
                column3.Width = new GridLength(60);
                grimg.ColumnDefinitions.Add(column3);
                
                img.Margin = new Thickness(4, 0, 0, 0);
                img.Source = "Images/expandedblue.png";
                img.HeightRequest = 30;
                img.WidthRequest = 30;
                img.VerticalOptions = LayoutOptions.Center;
                img.HorizontalOptions = LayoutOptions.Start;
                // No column is set on the image, so it sits in column 0.
                grimg.Children.Add(img);
                
                Grid.SetColumn(grid, 1);
                grid.Padding = new Thickness(5, 5, 0, 5);
                row1p.Height = GridLength.Auto;
                grid.RowDefinitions.Add(row1p);
                row2p.Height = GridLength.Auto;
                grid.RowDefinitions.Add(row2p);
                // Title goes in row 0 and the date in row 2; row 1 has no child, so as an Auto row
                // it stays empty.
                row3p.Height = GridLength.Star;
                grid.RowDefinitions.Add(row3p);
                
                title.LineBreakMode = LineBreakMode.WordWrap;
                Grid.SetRow(title, 0);
                title.FontSize = IdiomFontSize(20, 22);
                
                // The seven spans compose "#", the Key, a space, the converted title, then "(",
                // the subtitle and ")"; for Key 12 this reads "#12 Title(Subtitle)". The first
                // four spans are black bold and the bracketed part is white italic.
                s1.Text = "#";
                s1.TextColor = Color.Black;
                s1.FontAttributes = FontAttributes.Bold;
                str.Spans.Add(s1);
                
                s2.SetBinding(Span.TextProperty, new Binding("Key"));
                s2.TextColor = Color.Black;
                s2.FontAttributes = FontAttributes.Bold;
                str.Spans.Add(s2);
                
                s3.Text = " ";
                s3.TextColor = Color.Black;
                s3.FontAttributes = FontAttributes.Bold;
                str.Spans.Add(s3);
                
                // The converter parameter is the page element named listViewRef, looked up once
                // while this header is built, not at each conversion.
                s4.SetBinding(Span.TextProperty, new Binding("Key", converter: FindConverter("PrescriptionRefTitleConverter"), converterParameter: root.FindByName<object>("listViewRef")));
                s4.TextColor = Color.Black;
                s4.FontAttributes = FontAttributes.Bold;
                str.Spans.Add(s4);
                
                s5.Text = "(";
                s5.TextColor = Color.White;
                s5.FontAttributes = FontAttributes.Italic;
                str.Spans.Add(s5);
                
                s6.SetBinding(Span.TextProperty, new Binding("Key", converter: FindConverter("SubTitleRefConverter"), converterParameter: root.FindByName<object>("listViewRef")));
                s6.FontAttributes = FontAttributes.Italic;
                s6.TextColor = Color.White;
                str.Spans.Add(s6);
                
                s7.Text = ")";
                s7.FontAttributes = FontAttributes.Italic;
                s7.TextColor = Color.White;
                str.Spans.Add(s7);
                
                title.FormattedText = str;
                grid.Children.Add(title);
                
                itemDate.TextColor = Color.DarkGreen;
                Grid.SetRow(itemDate, 2);
                // stringFormat is applied to the converter's result, giving day, abbreviated
                // month, four-digit year and 24-hour time.
                itemDate.SetBinding(Label.TextProperty, new Binding("Key", converter: FindConverter("PrescriptionRefAssignmentDateConverter"), converterParameter: root.FindByName<object>("listViewRef"), stringFormat: "{0:dd MMM yyyy HH:mm}"));
                itemDate.FontSize = IdiomFontSize(12, 14);
                grid.Children.Add(itemDate);
                grimg.Children.Add(grid);
                
                Grid.SetRow(btnGrid, 0);
                Grid.SetColumn(btnGrid, 2);
                btnGrid.HorizontalOptions = LayoutOptions.End;
                btnGrid.VerticalOptions = LayoutOptions.Center;
                
                btnview.Margin = new Thickness(0, 0, 5, 0);
                btnview.BorderColor = Color.White;
                btnview.BorderWidth = 1;
                btnview.HeightRequest = 50;
                btnview.HorizontalOptions = LayoutOptions.Center;
                btnview.VerticalOptions = LayoutOptions.Start;
                btnview.WidthRequest = 40;
                
                btnEdit.WidthRequest = 40;
                btnEdit.HeightRequest = 50;
                btnEdit.Source = "Images/editpresciption32x32.png";
                // The "." binding passes the whole group item as the button's context, so the page
                // handler can read it from the sender.
                btnEdit.SetBinding(BindableObject.BindingContextProperty, new Binding("."));
                btnEdit.BackgroundColor = Color.Transparent;
                // Each header subscribes the page's handler to its own button.
                btnEdit.Clicked += root.btnEditPrsRef_Clicked;
                
                btnview.Content = btnEdit;
                btnGrid.Children.Add(btnview);
                grimg.Children.Add(btnGrid);
                dateRow.Children.Add(grimg);
                listTmplateContene.Content = dateRow;
                return listTmplateContene;
            }
            
            /// <summary>
            /// Page resources are tried first and application resources second. If the key is in
            /// neither place, the indexer lookup throws, and a resource that is not an
            /// IValueConverter fails the cast.
            /// </summary>
            private IValueConverter FindConverter(string key) {
                object value;
                if (root.Resources != null && root.Resources.TryGetValue(key, out value)) {
                    return (IValueConverter)value;
                }
                return (IValueConverter)Application.Current.Resources[key];
            }
            
            /// <summary>
            /// Returns the tablet size only on Android or iOS tablets; IdiomFontSize(20, 22) gives
            /// 22 there and 20 on phones or on any other platform, including tablets.
            /// </summary>
            private static double IdiomFontSize(double phone, double tablet) {
                if ((Device.RuntimePlatform == Device.Android || Device.RuntimePlatform == Device.iOS) && Device.Idiom == TargetIdiom.Tablet) {
                    return tablet;
                }
                return phone;
            }
        }
    }
}
