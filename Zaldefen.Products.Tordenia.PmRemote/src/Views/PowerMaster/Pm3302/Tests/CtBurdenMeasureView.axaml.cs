/*
 * Loads the burden measurement screen's layout from its XAML and does nothing more.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

// ReSharper disable once CheckNamespace
namespace Zaldefen.Products.Tordenia.PmRemote.Views.PowerMaster.Pm3302.Tests
{
	public class CtBurdenMeasureView : UserControl
	{
		public CtBurdenMeasureView()
		{
			this.InitializeComponent();
		}

		private void InitializeComponent()
		{
			AvaloniaXamlLoader.Load(this);
		}

		/// <summary>
		/// The constructor binds to the private overload, because C# prefers a candidate that needs
		/// no default arguments.
		/// </summary>
		public void InitializeComponent(bool loadXaml = true)
		{
			if (loadXaml) AvaloniaXamlLoader.Load(this);
		}
	}
}
