/*
 * Code-behind that loads the paired markup into this control so its buttons bind to DataContext
 * commands.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace Zaldefen.Products.Tordenia.PmRemote.Views.PowerMaster.Pm3302.Tests.Supplemental
{
	public class CustomerLoadSetupView_HotKey : UserControl
	{
		public CustomerLoadSetupView_HotKey()
		{
			this.InitializeComponent();
		}

		private void InitializeComponent()
		{
			AvaloniaXamlLoader.Load(this);
		}

		/// <summary>
		/// With false nothing loads; the constructor resolves to the parameterless overload, not
		/// this one.
		/// </summary>
		public void InitializeComponent(bool loadXaml = true)
		{
			if(loadXaml)
				AvaloniaXamlLoader.Load(this);
		}
	}
}
