/*
 * Fills the three phase harmonic graphs from a harmonic data source, drawing each voltage and
 * current channel on the graph for its own phase.
 */
using System.Linq;
using ObveDex.Data.Model;
using Zaldefen.Products.Tordenia.PmRemote.Controls.Graphs;
using Zaldefen.Products.Tordenia.PmRemote.Properties;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.TestData.Reports;

public class MeterTestHarmoincViewModel:HarmonicGraphViewModel
{


    public void LoadData(IHarmonicDataSource data)
    {
        // Clearing first means a disabled channel shows nothing instead of data from a previous
        // load.
        Clear(false);

        if (data.IsEnabled.V1)
        {
            // Only the first HarmonixMaxView values from the settings are plotted, together with
            // the channel's label and fundamental.
            phaseGraph1.SetVoltages(data.Labels.V1, data.Fundamental.V1,
                data.Values.V1.Take(Settings.Default.HarmonixMaxView));
        }
        if (data.IsEnabled.V2)
        {
            phaseGraph2.SetVoltages(data.Labels.V2, data.Fundamental.V2,
                data.Values.V2.Take(Settings.Default.HarmonixMaxView));
        }
        if (data.IsEnabled.V3)
        {
            phaseGraph3.SetVoltages(data.Labels.V3, data.Fundamental.V3,
                data.Values.V3.Take(Settings.Default.HarmonixMaxView));
        }
        if (data.IsEnabled.I1)
        {
            phaseGraph1.SetCurrents(data.Labels.I1, data.Fundamental.I1,
                data.Values.I1.Take(Settings.Default.HarmonixMaxView));
        }
        if (data.IsEnabled.I2)
        {
            phaseGraph2.SetCurrents(data.Labels.I2, data.Fundamental.I2,
                data.Values.I2.Take(Settings.Default.HarmonixMaxView));
        }
        if (data.IsEnabled.I3)
        {
            phaseGraph3.SetCurrents(data.Labels.I3, data.Fundamental.I3,
                data.Values.I3.Take(Settings.Default.HarmonixMaxView));
        }

        // Called once, after all six channels have been set.
        NotifyUpdate();
    }
}
