/*
 * Constructs the settings page by loading its Avalonia markup into this control.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace Zaldefen.Products.Tordenia.PmRemote.Views.PowerMaster.Pm3302.Settings
{
	public class Page10 : UserControl
	{
		public Page10() 
		{
			InitializeComponent();
		}
		
		private void InitializeComponent()
		{
			AvaloniaXamlLoader.Load(this);
		}
		
		/// <summary>
		/// Loads the markup only when loadXaml is true; false leaves the control empty.
		/// </summary>
		public void InitializeComponent(bool loadXaml = true)
		{
			if (loadXaml)
			{
				AvaloniaXamlLoader.Load(this);
			}
		}
	}
}
