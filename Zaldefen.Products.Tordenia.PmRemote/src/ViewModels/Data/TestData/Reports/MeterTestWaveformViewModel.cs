/*
 * Fills a waveform graph from a data source, adding only the voltage and current channels marked
 * enabled, each with its own label.
 */
using OxyPlot;
using OxyPlot.Axes;
using OxyPlot.Series;
using ObveDex.Data.Model;
using Zaldefen.Products.Tordenia.PmRemote.Controls.Graphs;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.TestData.Reports;

public class MeterTestWaveformViewModel : WaveformGraphViewModel
{
    public void LoadData(IWaveformDataSource data)
    {
        // The graph is cleared before any channel is set and redrawn once after all six checks.
        Clear(false);
        if (data.IsEnabled.V1) SetVa(data.Labels.V1, data.Values.V1);
        if (data.IsEnabled.V2) SetVb(data.Labels.V2, data.Values.V2);
        if (data.IsEnabled.V3) SetVc(data.Labels.V3, data.Values.V3);
        if (data.IsEnabled.I1) SetIa(data.Labels.I1, data.Values.I1);
        if (data.IsEnabled.I2) SetIb(data.Labels.I2, data.Values.I2);
        if (data.IsEnabled.I3) SetIc(data.Labels.I3, data.Values.I3);

        InvalidateGraph();
    }

}
