/*
 * Builds the control by loading its paired XAML markup at construction, which supplies all of its
 * layout and bindings.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace Zaldefen.Products.Tordenia.PmRemote.Views.PowerMaster.Pm3302.Tests.Runners
{
	public class CustomerLoadTestRunner : UserControl
	{
		public CustomerLoadTestRunner()
		{
			InitializeComponent();
		}

		private void InitializeComponent() => InitializeComponent(loadXaml: true);

		/// <summary>
		/// Passing false skips the load and leaves the control without content.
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
