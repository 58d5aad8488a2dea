/*
 * Supplies resource-key names for the date-range picker's theme, reachable through the
 * DateRangePicker field of ThemeResources.
 */
namespace Zaldefen.Avalonia.Controls
{
	public class DateRangePickerTheme
	{
		/// <summary>
		/// Each key defaults to its own field name, for example "BackgroundResourceKey".
		/// </summary>
		public string? BackgroundResourceKey = nameof(BackgroundResourceKey);
		public string? BorderBrushResourceKey = nameof(BorderBrushResourceKey);
		public string? BorderThicknessResourceKey = nameof(BorderThicknessResourceKey);
		public string? PaddingResourceKey = nameof(PaddingResourceKey);
		public string? HeaderResourceKey = nameof(HeaderResourceKey);
	}

	public partial class ThemeResources
	{
		public DateRangePickerTheme DateRangePicker = new DateRangePickerTheme();
	}
}
