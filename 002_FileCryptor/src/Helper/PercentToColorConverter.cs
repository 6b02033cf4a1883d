/*
 * Converts an integer percentage into a solid brush for WPF bindings, using four bands of 25 and
 * falling back to white.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace FileCryptor.Helper {
    [ValueConversion(typeof(int), typeof(SolidColorBrush))]
    public class PercentToColorConverter : IValueConverter {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
          string input="White";
          if (value != null) {
                // A null value skips the banding and stays White, while a boxed non-int makes this
                // unboxing cast throw.
                int inputInt = (int)value;
                // Example: 60 fails the first two tests and becomes Yellow, negatives become
                // OrangeRed, and anything above 100 stays White.
                if (inputInt <= 25) input = "OrangeRed";
                else if (inputInt <= 50) input = "Orange";
                else if (inputInt <= 75) input = "Yellow";
                else if (inputInt <= 100) input = "Green";
            }
            return new SolidColorBrush((Color)ColorConverter.ConvertFromString(input));
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
            // Returns 0 whatever brush comes back.
            return 0;
        }
    }
}
