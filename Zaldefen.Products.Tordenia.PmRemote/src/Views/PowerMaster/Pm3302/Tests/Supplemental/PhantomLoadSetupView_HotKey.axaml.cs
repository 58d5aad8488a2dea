/*
 * Code-behind for the hot-key bar; constructing it loads the markup that creates the buttons.
 */
using Avalonia;
using Avalonia.Markup.Xaml;
using Avalonia.Controls;
using Avalonia.Data;
using Avalonia.Interactivity;
using Avalonia.Media;
using Avalonia.Markup.Xaml.MarkupExtensions;
using Zaldefen.Products.Tordenia.PmRemote.Properties;
#nullable enable

namespace Zaldefen.Products.Tordenia.PmRemote.Views.PowerMaster.Pm3302.Tests.Supplemental
{
	public class PhantomLoadSetupView_HotKey : UserControl
	{
		public PhantomLoadSetupView_HotKey()
		{
			// Resolves to the parameterless overload, which C# prefers over one needing an omitted
			// optional argument.
			this.InitializeComponent();
		}

		private void InitializeComponent()
		{
			AvaloniaXamlLoader.Load(this);
		}

		public void InitializeComponent(bool loadXaml = true)
		{
			if (loadXaml)
				AvaloniaXamlLoader.Load(this);
		}
	}
}
