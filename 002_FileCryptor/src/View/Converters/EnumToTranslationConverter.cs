/*
 * A one-way WPF converter that turns a Shredder delete-method enum value into translated text. The
 * binding parameter picks the name key or the description key, and the value's type name is used
 * when no parameter is given.
 */
using System;
using System.Windows;
using System.Windows.Data;
using AbDefault;
using Shredder;

namespace FileCryptor.View.Converters
{
    [ValueConversion(typeof(object), typeof(string))]
    public class EnumToTranslationConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            if (value == null)
                return string.Empty;

            // Example: the parameter "DeleteMethodsDesc" with value X looks up
            // "FileCryptor.DeleteMethods.X.Desc", while with no parameter the type name
            // "DeleteMethods" selects the name key.
            var t = (parameter?.ToString() ?? value.GetType()?.Name) ?? string.Empty;
            switch (t)
            {
                case "DeleteMethods":
                    var typ = (Shredder.Shredder.DeleteMethods)value;
                    return AbstractApplication.Language.GetTranslation($"FileCryptor.DeleteMethods.{typ}");
                case "DeleteMethodsDesc":
                    var typDesc = (Shredder.Shredder.DeleteMethods)value;
                    return AbstractApplication.Language.GetTranslation($"FileCryptor.DeleteMethods.{typDesc}.Desc");
                default:
                    return string.Empty;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            // Only one-way bindings are supported, and converting text back to an enum always
            // throws.
            throw new NotSupportedException();
        }
    }
}
