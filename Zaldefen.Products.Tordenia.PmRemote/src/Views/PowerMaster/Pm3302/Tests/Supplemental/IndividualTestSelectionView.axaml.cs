/*
 * Code-behind that only loads the XAML; its buttons bind by name to commands on the data context.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace Zaldefen.Products.Tordenia.PmRemote.Views.PowerMaster.Pm3302.Tests.Supplemental;

public partial class IndividualTestSelectionView : UserControl
{
	public IndividualTestSelectionView()
	{
		InitializeComponent();
	}

	/// <summary>
	/// Builds this control's content from the matching XAML file.
	/// </summary>
	private void InitializeComponent()
	{
		AvaloniaXamlLoader.Load(this);
	}
}
