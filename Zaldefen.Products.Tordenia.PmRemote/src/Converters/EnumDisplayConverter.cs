/*
 * Turns wire length and wire diameter unit values into localized display names. The binding
 * parameter names the enum type, either as a Type or as a type name string, and the value may be
 * the enum itself or its member name as text. Any other type, or a member without a display name,
 * falls back to the value's own text.
 */
using System;
using System.Globalization;
using Avalonia.Data.Converters;
using Zaldefen.Products.Tordenia.PmRemote.Models;
using Zaldefen.Products.Tordenia.PmRemote.Properties;

namespace Zaldefen.Products.Tordenia.PmRemote.Converters;

public class EnumDisplayConverter : IValueConverter
{
    static public IValueConverter Instance { get; } = new EnumDisplayConverter();

    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {

        // Type.GetType with true throws when the name can't be resolved, and types outside the
        // calling assembly and the core library need an assembly-qualified name.
        if (parameter is string sParam)
        {
            parameter = Type.GetType(sParam, true);
        }

        if (parameter is Type t)
        {
            if (t == typeof(ObveDex.Model.Units.WireLength))
            {
                if (value is string svalue)
                {
                    // Enum.Parse takes a member name such as "Feet" and throws on text that
                    // matches no member.
                    value = Enum.Parse<ObveDex.Model.Units.WireLength>(svalue);
                }
                // A member not listed below skips the switch and reaches the ToString fallback.
                switch ((ObveDex.Model.Units.WireLength?)value)
                {
                    case ObveDex.Model.Units.WireLength.Feet:
                        return Strings.Unit_Feet;
                    case ObveDex.Model.Units.WireLength.Meters:
                        return Strings.Unit_Meters;
                }
            }

            if (t == typeof(ObveDex.Model.Units.WireDiameter))
            {
                if (value is string svalue)
                {
                    value = Enum.Parse<ObveDex.Model.Units.WireDiameter>(svalue);
                }
                // The same lookup as above: "MM2" parses to the member and comes back as its
                // localized label.
                switch ((ObveDex.Model.Units.WireDiameter?)value)
                {
                    case ObveDex.Model.Units.WireDiameter.AWG:
                        return Strings.Unit_AWG;
                    case ObveDex.Model.Units.WireDiameter.MM2:
                        return Strings.Unit_MM2;
                }
            }

        }

        // Null gives null; for an unrecognized type, an enum value shows its member name.
        return value?.ToString();
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotImplementedException();
    }
}
