/*
 * Collects the nameplate details of the potential or current transformer on one phase, looked up
 * through the site version of a ratio test's master record. A null test leaves every property at
 * its default. A phase with no asset leaves the nameplate text empty and the ratio at zero.
 */
using ObveDex.Data.Entities.Tests.TransformerTests;
using ObveDex.Model;

namespace Tordenia.FastReport.ReportData.DataContainers
{
    public class TransformerData
    {
        public string PhaseName { get; set; }
        public string Manufacturer { get; set; }
        public string CatalogNumber { get; set; }
        public string SerialNumber { get; set; }

        public double NamePlateRatio { get; set; }
        public string BurdenClass { get; set; }
        public string AccuracyClass { get; set; }

        public int DecimalPlaces { get; set; } = 3;
        public TransformerData(PtRatioTestMaster toCreateFrom, PhaseIndex phaseIndex)
        {
            // Unlike the current-transformer constructor, PhaseName here is set only when an asset
            // exists, so a missing asset leaves it null.
            if(toCreateFrom == null) return;
            var pot = toCreateFrom.MasterTestRecord.SiteVersion.PotentialTransformers[phaseIndex];
            if (pot.Asset != null)
            {
                PhaseName = phaseIndex.ToString();
                Manufacturer = pot.Asset.Component.Manufacturer.Name;
                CatalogNumber = pot.Asset.CatalogNumber;
                SerialNumber = pot.Serial;
                NamePlateRatio = pot.Asset.NameplateRatio;
                BurdenClass = pot.Asset.BurdenClass.Label;
                AccuracyClass = pot.Asset.AccuracyClass.Label;
            }
        }
        public TransformerData(CtRatioTestMaster toCreateFrom, PhaseIndex phaseIndex)
        {
            if (toCreateFrom == null)
            {
                return;
            }
            var ct = toCreateFrom.MasterTestRecord.SiteVersion.CurrentTransformers[phaseIndex];
            // Set before the asset check, so the row still names its phase when no transformer
            // asset is recorded.
            PhaseName = phaseIndex.ToString();
            if (ct.Asset != null)
            {
                Manufacturer = ct.Asset.Component.Manufacturer.Name;
                CatalogNumber = ct.Asset.CatalogNumber;
                SerialNumber = ct.Serial;
                NamePlateRatio = ct.Asset.NameplateRatio;
                BurdenClass = ct.Asset.BurdenClass.Label;
                AccuracyClass = ct.Asset.AccuracyClass.Label;
            }
        }
    }
}
