using Avalonia;
using Avalonia.Media;

namespace Zaldefen.Avalonia.Graphs
{
	/// <summary>
	/// Base of the graph series (bars, polar): a Visual that joins its graph's visual and logical
	/// tree, with the brush its data is filled with. A change of Fill redraws the graph through the
	/// graph's PropertyChanged watch.
	/// </summary>
	public abstract class SeriesBase : Visual
	{
		public static readonly StyledProperty<IBrush?> FillProperty = AvaloniaProperty.Register<SeriesBase, IBrush?> (nameof (Fill), Brushes.SteelBlue);
		public IBrush? Fill
		{
			get => GetValue (FillProperty);
			set => SetValue (FillProperty, value);
		}
	}
}
