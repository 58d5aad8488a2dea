/*
 * Base for the meter test exporters. It fills the columns every meter test shares: meter identity
 * from the site version and the measured values of the test, added after the general columns from
 * BasicTestExporter. Subclasses override CopyToExportModel, call this version first and then add
 * their own columns. That call order decides which fields are layered on top.
 */
using ObveDex.Data.Entities.Tests.MeterTests;
using ObveDex.Data.Entities.Tests.TransformerTests;
using ObveDex.Data.Entities.Tests;
using Zaldefen.Products.Tordenia.PmRemote.Models.Utils.Csv.Export.TestData;
using MeterTest = ObveDex.Data.Entities.Tests.MeterTests.MeterTest;
using ObveDex.Data.Common;
using ObveDex.Data.Entities.Sites;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.Export.Csv
{
    /// <summary>
    /// TExport must be a MeterTestRecord with a parameterless constructor, so the generic code can
    /// create empty rows of the concrete record type.
    /// </summary>
    public class MeterTestExporter<TData, TExport> : BasicTestExporter<TData, TExport> 
        where TData : MeterTest
        where TExport : MeterTestRecord, new()
    {
        protected override TExport CopyToExportModel(TData from, TExport to)
        {
            var site = from.MasterTestRecord.SiteVersion;
            to = base.CopyToExportModel(from, to);
            // If the site meter has no linked asset, manufacturer, model and Kt stay null. The
            // serial comes from the site meter entry, so it is still exported.
            to.MeterManufacturer = site.Meter.Asset?.Component.Manufacturer.Name;
            to.MeterModel = site.Meter.Asset?.Model;
            to.MeterKt = site.Meter.Asset?.Kt;
            to.MeterSerial = site.Meter.Serial;
            to.PercentRegistration = from.PercentRegistration;
            to.Passed = from.Passed;
            to.Finished = from.Finished;
            to.Duration = from.Duration;
            to.TestTime = from.TestTime;
            to.TestTime = from.TestTime;
            // Writes the enum member's name, not its numeric value.
            to.EnergyMode = from.EnergyMode.ToString();
            to.PulsesActual = from.PulsesActual;
            to.PulsesExpected = from.PulsesExpected;
            to.TestKt = from.Kt;
            // Phase1, Phase2 and Phase3 become the a, b and c columns throughout. Magnitudes and
            // phase angles are copied as stored, with no conversion.
            to.VaRms = from.Voltage.Phase1.Magnitude;
            to.VbRms = from.Voltage.Phase2.Magnitude;
            to.VcRms = from.Voltage.Phase3.Magnitude;
            to.VaPhase = from.Voltage.Phase1.Phase;
            to.VbPhase = from.Voltage.Phase2.Phase;
            to.VcPhase = from.Voltage.Phase3.Phase;
            to.Vn = from.NeutralVoltage;
            // System values such as VSys, ISys, PfSys and WattSys are taken from the test as
            // recorded. They are not computed here from the phase values.
            to.VSys = from.VSys;
            to.IaRms = from.Current.Phase1.Magnitude;
            to.IbRms = from.Current.Phase2.Magnitude;
            to.IcRms = from.Current.Phase3.Magnitude;
            to.IaPhase = from.Current.Phase1.Phase;
            to.IbPhase = from.Current.Phase2.Phase;
            to.IcPhase = from.Current.Phase3.Phase;
            to.In = from.NeutralCurrent;
            to.ISys = from.ISys;
            to.PFa = from.PowerFactor.Phase1;
            to.PFb = from.PowerFactor.Phase2;
            to.PFc = from.PowerFactor.Phase3;
            to.PFSys = from.PfSys;
            to.Wa = from.Watts.Phase1;
            to.Wb = from.Watts.Phase2;
            to.Wc = from.Watts.Phase3;
            to.WSys = from.WattSys;
            to.VAa = from.Va.Phase1;
            to.VAb = from.Va.Phase2;
            to.VAc = from.Va.Phase3;
            to.VASys = from.VaSys;
            to.VARa = from.Var.Phase1;
            to.VARb = from.Var.Phase2;
            to.VARc = from.Var.Phase3;
            to.VARSys = from.VarSys;
            to.VThda = from.Vthd.Phase1;
            to.VThdb = from.Vthd.Phase2;
            to.VThdc = from.Vthd.Phase3;
            to.IThda = from.Ithd.Phase1;
            to.IThdb = from.Ithd.Phase2;
            to.IThdc = from.Ithd.Phase3;
            to.FrequencyA = from.Frequency.Phase1;
            to.FrequencyB = from.Frequency.Phase2;
            to.FrequencyC = from.Frequency.Phase3;
            return to;
            
        }
    }
}
