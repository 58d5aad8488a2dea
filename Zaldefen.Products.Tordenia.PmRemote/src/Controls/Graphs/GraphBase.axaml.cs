/*
 * Hosts one PlotModel, created with the control, inside a PlotView; ResetPanZoom resets every axis
 * and then redraws, and RefreshView invalidates the plot with a data update through SafeInvoke.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using Avalonia.Threading;
using OxyPlot;
using OxyPlot.Avalonia;
using OxyPlot.Axes;
using Zaldefen.Avalonia.Util;

namespace Zaldefen.Products.Tordenia.PmRemote.Controls.Graphs
{
  public class GraphBase : UserControl
  {
    internal PlotView PlotView;

    public GraphBase() : this(true) { }

    protected PlotModel GraphModel { get; } = new PlotModel();

    public GraphBase(bool useDefualtTemplate)
    {
      // Passing false skips loading the markup, so this constructor attaches the model to no view.
      if(useDefualtTemplate)
      {
        this.InitializeComponent();
        this.FindControl<PlotView>("PlotView").Model = GraphModel;
      }
    }

    private void InitializeComponent() => AvaloniaXamlLoader.Load(this);

    public void ResetPanZoom()
    {
      GraphModel?.ResetAllAxes();
      this.RefreshView();
    }

    protected void RefreshView()
    {
      this.SafeInvoke(()=>
      {
        this.GraphModel?.InvalidatePlot(true);
      });
    }

    public void InitializeComponent(bool loadXaml = true)
    {
      if (loadXaml)
        AvaloniaXamlLoader.Load(this);
        
      this.PlotView = this.FindNameScope()?.Find<PlotView>("PlotView");
    }
  }
}
