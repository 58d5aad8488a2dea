/*
 * Turns a serial console message type into the brush used to color that message. Convert picks one
 * of four shared brushes by type and falls back to a green brush for anything else, while
 * ConvertBack is refused.
 */
using Avalonia.Data.Converters;
using Avalonia.Media;
using System;
using System.Globalization;
using Zaldefen.Common.Util;
using ObveDex.Products.LoadBox.Apps.Configurator.ViewModels;

namespace ObveDex.Products.LoadBox.Apps.Configurator.Converters;

public class ConsoleMessageTypeColorConverter : IValueConverter
{
	/// <summary>
	/// Each brush is created once and shared by every conversion, so a given message type always
	/// yields the same brush object.
	/// </summary>
	static readonly IBrush RECIEVE  = new SolidColorBrush(Avalonia.Media.Colors.White);
	static readonly IBrush TRANSMIT = new SolidColorBrush(Avalonia.Media.Colors.Goldenrod);
	static readonly IBrush SYSTEM   = new SolidColorBrush(Avalonia.Media.Colors.Coral);
	static readonly IBrush ERROR    = new SolidColorBrush(Avalonia.Media.Colors.Red);
	static readonly IBrush DEFAULT  = new SolidColorBrush(Avalonia.Media.Colors.Green);

	/// <summary>
	/// Holds the value of Singleton&lt;ConsoleMessageTypeColorConverter&gt;.Instance, read once
	/// when the type is initialized.
	/// </summary>
	public static     ConsoleMessageTypeColorConverter Instance { get; } = Singleton<ConsoleMessageTypeColorConverter>.Instance;

	public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
	{
		if (value is SerialConsoleViewModel.MessageType messageType)
		{
			switch (messageType)
			{
				case SerialConsoleViewModel.MessageType.RECIEVE:  return RECIEVE;
				case SerialConsoleViewModel.MessageType.TRANSMIT: return TRANSMIT;
				case SerialConsoleViewModel.MessageType.SYSTEM:   return SYSTEM;
				case SerialConsoleViewModel.MessageType.ERROR:    return ERROR;
			}
		}

		// Reached for null, for any value that is not a MessageType, and for a MessageType with no
		// case above.
		return DEFAULT;
	}

	/// <summary>
	/// Because this throws, the converter works only on bindings that flow from the view model to
	/// the view.
	/// </summary>
	public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
	=> throw new NotSupportedException();
}
