/*
 * Exports current-transformer ratio tests. Depending on the user's choice, each test gives one row
 * per measured burden point, or one row for its lowest or highest burden. Transformer details come
 * from the site's transformer on the tested phase. Each chosen detail's measurements are then
 * written into the row before it is yielded.
 */
using Zaldefen.Mvvm.ViewModel;
using ObveDex.Data.Common;
using ObveDex.Data.Entities.Tests.TransformerTests;
using Zaldefen.Products.Tordenia.PmRemote.Models.Utils.Csv.Export.TestData;
using Zaldefen.Products.Tordenia.PmRemote.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.Export.Csv
{
    [Display(ResourceType = typeof(Strings), Name = nameof(Strings.Btn_ExportCtRatioOptions))]
    public class CtRatioTestExporter : TranformerRatioTestExporter<CtRatioTestMaster, CtRatioTestRecord>
    {

        /// <summary>
        /// Decides which burden points of a ratio test become rows.
        /// </summary>
        public enum BurdenMode
        {
            All,
            Max,
            Min
        }

        /// <summary>
        /// Holds the user's choice. ConvertRecords is an iterator, so Selection is read as each
        /// test is reached during enumeration, not when ConvertRecords is called.
        /// </summary>
        public EnumSelectViewModel<BurdenMode> BurdenModeSelector { get; } = 
            new EnumSelectViewModel<BurdenMode>();

        protected override CtRatioTestRecord CopyToExportModel(CtRatioTestMaster from, CtRatioTestRecord to)
        {
            // The site's transformer set is indexed by the test's phase, so only the transformer
            // on the tested phase is described.
            var asset = from.MasterTestRecord.SiteVersion.CurrentTransformers[from.Phase];
            to = base.CopyToExportModel(from, to);
            to.Manufacturer = asset.Asset?.Component.Manufacturer.Name;
            to.Model = asset.Asset?.Model;
            to.Serial = asset.Serial;
            to.NameplateRatio = asset.Asset?.NameplateRatio;
            to.AccuracyClass = asset.Asset?.AccuracyClass?.Label;
            to.BurdenClass = asset.Asset?.BurdenClass.Label;
            return to;
        }
        protected override IEnumerable<CtRatioTestRecord> ConvertRecords(IEnumerable<CtRatioTestMaster> data)
        {
            foreach (var test in data)
            {
                var record = CopyToExportModel(test);
                // Example with burdens 0.1, 0.5 and 1.0: All gives three rows, Min gives one row
                // at 0.1 and Max gives one row at 1.0. Both sorts are stable, so among equal
                // burdens the earliest detail wins. A test with no details, or a mode not listed
                // here, yields no rows.
                var details = BurdenModeSelector.Selection switch
                {
                    BurdenMode.All => test.Details,
                    BurdenMode.Min => test.Details.OrderBy(x => x.Burden).Take(1),
                    BurdenMode.Max => test.Details.OrderByDescending(x => x.Burden).Take(1),
                    _ => Array.Empty<CtRatioTestDetail>()
                };
                foreach (var detail in details)
                {
                    // Each detail's measurements go into the row that already holds the test and
                    // transformer columns.
                    record.Ohms = detail.Ohms;
                    record.AddedBurden = detail.Burden;
                    record.PrimaryCurrent = detail.Primary;
                    record.SecondaryCurrent = detail.Secondary;
                    record.PhaseShift = detail.PhaseShift;
                    yield return record;
                }
            }
        }
    }
}
