/*
 * Loads the ratio test screen from XAML, keeps typed references to its two graphs, and resets the
 * parallelogram's pan and zoom on a button click.
 */
using Avalonia.Controls;
using Avalonia.Interactivity;
using Avalonia.Markup.Xaml;
using Zaldefen.Products.Tordenia.PmRemote.Controls.Graphs;

// ReSharper disable once CheckNamespace
namespace Zaldefen.Products.Tordenia.PmRemote.Views.PowerMaster.Pm3302.Tests
{
	public class CtRatioTestView : UserControl
	{
		internal CtErrorTrendGraph? Graph_RatioErrorTrend;
		internal CtAccuracyParallellogram? Graph_AccuracyParallelogram;

		public CtRatioTestView()
		{
			this.InitializeComponent();
		}

		private void InitializeComponent()
		{
			AvaloniaXamlLoader.Load(this);
		}

		private void BtnClick_ParallelogramReset(object? sender, RoutedEventArgs e)
		{
			// Null if no element has this name or it is not a GraphBase, so the click does
			// nothing.
			var graph = this.Find<GraphBase>("Graph_AccuracyParallelogram");
			graph?.ResetPanZoom();
		}

		public void InitializeComponent(bool loadXaml = true)
		{
			if (loadXaml) AvaloniaXamlLoader.Load(this);

			this.Graph_RatioErrorTrend = this.FindNameScope()?.Find<CtErrorTrendGraph>("Graph_RatioErrorTrend");
			this.Graph_AccuracyParallelogram = this.FindNameScope()?.Find<CtAccuracyParallellogram>("Graph_AccuracyParallelogram");
		}
    }
}
