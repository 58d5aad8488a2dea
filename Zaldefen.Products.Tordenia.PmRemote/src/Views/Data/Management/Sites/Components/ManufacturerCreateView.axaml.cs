/*
 * Code-behind for the view, which builds its content by loading the paired XAML markup when
 * constructed.
 */
using Avalonia.Controls;
using Avalonia.Layout;
using Avalonia.Markup.Xaml;
using Avalonia.Styling;

namespace Zaldefen.Products.Tordenia.PmRemote.Views.Data.Management.Sites.Components
{
	public class ManufacturerCreateView : UserControl
	{
		public ManufacturerCreateView() => InitializeComponent();
		private void InitializeComponent() => InitializeComponent(true);
		/// <summary>
		/// Passing false skips loading, which leaves the control with no content.
		/// </summary>
		public void InitializeComponent(bool loadXaml = true)
		{
			if (loadXaml)
			{
				global::Avalonia.Markup.Xaml.AvaloniaXamlLoader.Load(this);
			}
		}
	}
}
