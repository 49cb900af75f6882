// Stand-in for Syncfusion.XForms.ComboBox.SfComboBox (Syncfusion.SfComboBox.XForms; not served by the
// registry): an editable combo box. The user either types a Text or picks one of the DataSource items;
// picking sets SelectedItem, shows the item's DisplayMemberPath value as Text and raises SelectionChanged.
using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace Syncfusion.XForms.ComboBox
{
    public enum MultiSelectMode
    {
        None,
        Token,
        Delimiter
    }

    public enum SuggestionMode
    {
        StartsWith,
        Contains
    }

    public class SelectionChangedEventArgs : EventArgs
    {
        public SelectionChangedEventArgs(object value)
        {
            Value = value;
        }

        /// <summary>The item selected, or null when the selection was cleared.</summary>
        public object Value { get; }
    }

    /// <summary>
    /// This stub has no renderer and no drop-down of its own, so Text and SelectedItem change only
    /// through code or bindings. The library control lets the user type text and pick items.
    /// </summary>
    public class SfComboBox : View
    {
        public static readonly BindableProperty DataSourceProperty =
            BindableProperty.Create(nameof(DataSource), typeof(IEnumerable<object>), typeof(SfComboBox));

        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create(nameof(ItemsSource), typeof(object), typeof(SfComboBox));

        public static readonly BindableProperty TextProperty =
            BindableProperty.Create(nameof(Text), typeof(string), typeof(SfComboBox), string.Empty, BindingMode.TwoWay);

        public static readonly BindableProperty SelectedItemProperty =
            BindableProperty.Create(nameof(SelectedItem), typeof(object), typeof(SfComboBox), null, BindingMode.TwoWay,
                propertyChanged: (b, o, n) => ((SfComboBox)b).OnSelectedItemChanged(n));

        public event EventHandler<SelectionChangedEventArgs> SelectionChanged;

        /// <summary>The items offered in the drop-down.</summary>
        public IEnumerable<object> DataSource
        {
            get => (IEnumerable<object>)GetValue(DataSourceProperty);
            set => SetValue(DataSourceProperty, value);
        }

        public object ItemsSource
        {
            get => GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        public object SelectedItem
        {
            get => GetValue(SelectedItemProperty);
            set => SetValue(SelectedItemProperty, value);
        }

        /// <summary>
        /// DisplayMemberPath and the look settings below are plain properties in this stub, not
        /// bindable properties as in the library, so a XAML binding cannot target them; of these,
        /// only DisplayMemberPath is read here.
        /// </summary>
        public string DisplayMemberPath { get; set; }

        public string ImageMemberPath { get; set; }

        public DataTemplate ItemTemplate { get; set; }

        public Color TextColor { get; set; } = Color.Default;

        public double MaximumDropDownHeight { get; set; }

        public double DropDownItemHeight { get; set; }

        public Thickness ItemPadding { get; set; }

        public MultiSelectMode MultiSelectMode { get; set; }

        public SuggestionMode SuggestionMode { get; set; }

        public bool IsEditableMode { get; set; }

        public bool AllowFiltering { get; set; }

        public bool IsSelectedItemsVisibleInDropDown { get; set; } = true;

        public string Watermark { get; set; }

        void OnSelectedItemChanged(object item)
        {
            if (item != null)
                Text = DisplayText(item);
            SelectionChanged?.Invoke(this, new SelectionChangedEventArgs(item));
        }

        string DisplayText(object item)
        {
            if (string.IsNullOrEmpty(DisplayMemberPath))
                return item.ToString();
            var value = item.GetType().GetProperty(DisplayMemberPath)?.GetValue(item);
            return value?.ToString() ?? string.Empty;
        }
    }
}
