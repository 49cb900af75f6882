// Stand-in for Syncfusion.SfNumericTextBox.XForms.SfNumericTextBox (not served by the registry): a number
// entry. Value holds a double, rounded to MaximumNumberDecimalDigits; text given to it is read as a number.
using System;
using System.Globalization;
using Xamarin.Forms;

namespace Syncfusion.SfNumericTextBox.XForms
{
    public class SfNumericTextBox : View
    {
        public static readonly BindableProperty ValueProperty =
            BindableProperty.Create(nameof(Value), typeof(object), typeof(SfNumericTextBox), 0d, BindingMode.TwoWay,
                coerceValue: (b, v) => ((SfNumericTextBox)b).ToNumber(v));

        public static readonly BindableProperty MaximumNumberDecimalDigitsProperty =
            BindableProperty.Create(nameof(MaximumNumberDecimalDigits), typeof(int), typeof(SfNumericTextBox), 2,
                propertyChanged: (b, o, n) => ((SfNumericTextBox)b).Value = ((SfNumericTextBox)b).Value);

        /// <summary>
        /// FormatString is only stored here, since this view displays and formats nothing.
        /// SfNumericTextBox formats the shown value with it.
        /// </summary>
        public static readonly BindableProperty FormatStringProperty =
            BindableProperty.Create(nameof(FormatString), typeof(string), typeof(SfNumericTextBox), "n");

        /// <summary>The number shown, as a double; null when the box is empty.</summary>
        public object Value
        {
            get => GetValue(ValueProperty);
            set => SetValue(ValueProperty, value);
        }

        public int MaximumNumberDecimalDigits
        {
            get => (int)GetValue(MaximumNumberDecimalDigitsProperty);
            set => SetValue(MaximumNumberDecimalDigitsProperty, value);
        }

        public string FormatString
        {
            get => (string)GetValue(FormatStringProperty);
            set => SetValue(FormatStringProperty, value);
        }

        object ToNumber(object value)
        {
            if (value == null)
                return null;
            double number;
            if (value is string text)
            {
                if (string.IsNullOrWhiteSpace(text))
                    return null;
                number = double.Parse(text, NumberStyles.Number, CultureInfo.CurrentCulture);
            }
            else
            {
                number = Convert.ToDouble(value, CultureInfo.CurrentCulture);
            }
            return Math.Round(number, Math.Max(0, MaximumNumberDecimalDigits), MidpointRounding.AwayFromZero);
        }
    }
}
