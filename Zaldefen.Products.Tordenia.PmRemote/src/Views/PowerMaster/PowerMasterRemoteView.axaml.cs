/*
 * Code-behind for the site-details and test-menu view; constructing it loads the paired XAML,
 * whose bindings supply every displayed value and button command.
 */
using System.Diagnostics.CodeAnalysis;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Data;
using Avalonia.Markup.Xaml;
using Avalonia.Media;
using Avalonia.Styling;
using Zaldefen.Avalonia.Controls;
using Zaldefen.Products.Tordenia.PmRemote.Properties;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.PowerMaster.Pm3302;

namespace Zaldefen.Products.Tordenia.PmRemote.Views.PowerMaster
{
	public class PowerMasterRemoteView : UserControl
	{
		public PowerMasterRemoteView()
		{
			this.InitializeComponent();
		}
#pragma warning disable CA1822
		private void InitializeComponent()
		{
			global::Avalonia.Markup.Xaml.AvaloniaXamlLoader.Load(this);
		}
		
		/// <summary>
		/// Loads the markup only when loadXaml is true, while the constructor uses the
		/// parameterless overload, which always loads it.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Avalonia.Generators.NameGenerator.InitializeComponentCodeGenerator", "11.3.0.0")]
		public void InitializeComponent(bool loadXaml = true)
#pragma warning restore CA1822
		{
			if (loadXaml)
			{
				global::Avalonia.Markup.Xaml.AvaloniaXamlLoader.Load(this);
			}
		}
	}
}
