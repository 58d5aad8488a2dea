/*
 * Holds the display state of a transformer ratio test report: six per-phase string rows collected
 * into a fixed-order zero-burden table, per-phase error plot points, and per-phase visibility
 * flags. LoadTestData keeps the test master and passes its master record to the base class loader.
 * The BuildMinError overloads turn a degree error into a minutes-and-seconds string.
 * BurdenTrendRow maps a fixed set of burden values onto named properties through a double-keyed
 * indexer.
 */
using OxyPlot;
using System;
using System.Collections.Generic;
using CommunityToolkit.Mvvm.ComponentModel;
using ObveDex.Data.Entities;

using ObveDex.Data.Entities.Tests.TransformerTests;
using Zaldefen.Common.Util;

using ObveDex.Mvvm.Model;
using Zaldefen.Products.Tordenia.PmRemote.Properties;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.TestData.Reports;

public abstract partial class TransformerRatioTestReportViewModel : TestReportViewModel
{
    /// <summary>
    /// Holds the test passed to the most recent LoadTestData call.
    /// </summary>
    private TransformerRatioTestMaster transformerRatioTest;

    public ZeroBurdenRow MeasuredRow { get; }
    public ZeroBurdenRow ErrorRow { get; }
    public ZeroBurdenRow DegErrorRow { get; }
    public ZeroBurdenRow MinErrorRow { get; }
    public ZeroBurdenRow PriAmpsRow { get; }
    public ZeroBurdenRow SecAmpsRow { get; }

    /// <summary>
    /// Same six row instances as the row properties, so a change made through a property shows up
    /// in the table.
    /// </summary>
    public IEnumerable<ZeroBurdenRow> ZeroBurdenTable { get; }

    public ObservablePhaseValueSet<IEnumerable<DataPoint>> RatioErrorPoints { get; } = new();
    /// <summary>
    /// All three phases start visible.
    /// </summary>
    public ObservablePhaseValueSet<bool> HasPhase { get; } = new() { Phase1 = true, Phase2 = true, Phase3 = true };

    public TransformerRatioTestReportViewModel()
    {
        MeasuredRow = new();
        ErrorRow = new();
        DegErrorRow = new();
        MinErrorRow = new();
        PriAmpsRow = new();
        SecAmpsRow = new();

        // Table order is fixed: Measured, Error, DegError, MinError, PriAmps, SecAmps, and the
        // table is enumerated in that order.
        ZeroBurdenTable = new ZeroBurdenRow[] { MeasuredRow, ErrorRow, DegErrorRow, MinErrorRow, PriAmpsRow, SecAmpsRow };

        // Titles come from the localized Strings resources and are set only on these four rows.
        MeasuredRow.RowTitle = Strings.RowTitle_Measured;
        ErrorRow.RowTitle = Strings.RowTitle_Error;
        DegErrorRow.RowTitle = Strings.RowTitle_PhaseErrorDEG;
        MinErrorRow.RowTitle = Strings.RowTitle_PhaseErrorMIN;
    }

    public void LoadTestData(TransformerRatioTestMaster test)
    {
        transformerRatioTest = test;
        // The field is assigned before the base loader runs, so state that the base loader
        // triggers already sees this test.
        LoadMasterTestRecord(test.MasterTestRecord);
    }

    protected string BuildMinError(string degError)
    {
        string minError = "";

        double error = Convert.ToDouble(degError);
        double minuteError = error * 60;

        // The fractional minutes become whole seconds, and truncation drops any remainder. For
        // example, 1.5125 degrees gives 90.75 minutes, then 0.75 * 60 = 45 seconds, so the result
        // is "90' 45\"". For -0.5125 degrees, the fraction is -45 and Math.Abs gives 45, so the
        // sign appears only on the minutes part: "-30' 45\"".
        var secs = Math.Abs(Math.Truncate((minuteError - Math.Truncate(minuteError)) * 60));

        minError += Math.Truncate(minuteError) + "' " + secs + "\"";

        return minError;
    }

    /// <summary>
    /// Same arithmetic as the string overload, without parsing.
    /// </summary>
    protected string BuildMinError(double degError)
    {
        string minError = "";

        var minuteError = degError * 60;

        var secs = Math.Abs(Math.Truncate((minuteError - Math.Truncate(minuteError)) * 60));

        minError += Math.Truncate(minuteError) + "' " + secs + "\"";

        return minError;
    }

    public partial class ZeroBurdenRow : ObservablePhaseValueSet<string>
    {
        /// <summary>
        /// The toolkit source generator creates a RowTitle property with change notification from
        /// this field, which is why the class is partial.
        /// </summary>
        [ObservableProperty]
        private string rowTitle;
    }

    /// <summary>
    /// Used to track the burden values.
    /// </summary>
    /// <typeparam name="T"> The type of the value tracked for each burden.
    /// </typeparam>

    public class BurdenTrendRow<T> : ObservableObject
    {
        private T zeroValue;
        private T pointOneValue;
        private T pointThreeValue;
        private T pointFiveValue;
        private T oneValue;
        private T twoValue;
        private T fourValue;

        public T ZeroValue
        {
            get => zeroValue;
            set => SetProperty(ref zeroValue, value);
        }
        public T PointOneValue
        {
            get => pointOneValue;
            set => SetProperty(ref pointOneValue, value);
        }
        public T PointThreeValue
        {
            get => pointThreeValue;
            set => SetProperty(ref pointThreeValue, value);
        }
        public T PointFiveValue
        {
            get => pointFiveValue;
            set => SetProperty(ref pointFiveValue, value);
        }
        public T OneValue
        {
            get => oneValue;
            set => SetProperty(ref oneValue, value);
        }
        public T TwoValue
        {
            get => twoValue;
            set => SetProperty(ref twoValue, value);
        }
        public T FourValue
        {
            get => fourValue;
            set => SetProperty(ref fourValue, value);
        }

        /// <summary>
        /// Keys are matched by exact double equality, so only the seven listed burdens map to their
        /// own properties. this[0.3] reads PointThreeValue, but a computed 0.1 + 0.2 does not equal
        /// 0.3 and falls through to the default. Any unmatched burden, such as 0.2, reads
        /// ZeroValue.
        /// </summary>
        public T this[double burden]
        {
            get
            {
                return burden switch
                {
                    0.0 => ZeroValue,
                    0.1 => PointOneValue,
                    0.3 => PointThreeValue,
                    0.5 => PointFiveValue,
                    1.0 => OneValue,
                    2.0 => TwoValue,
                    4.0 => FourValue,
                    _ => ZeroValue, // Default Fallback - Because we have to have something here...
                };
            }
            set
            {
                // Writes to an unmatched burden are ignored, so this[0.2] = x changes no property
                // and raises no notification.
                switch (burden)
                {
                    case 0.0:
                        ZeroValue = value;
                        break;
                    case 0.1:
                        PointOneValue = value;
                        break;
                    case 0.3:
                        PointThreeValue = value;
                        break;
                    case 0.5:
                        PointFiveValue = value;
                        break;
                    case 1.0:
                        OneValue = value;
                        break;
                    case 2.0:
                        TwoValue = value;
                        break;
                    case 4.0:
                        FourValue = value;
                        break;

                    default: break;
                }
            }
        }
    }

    //  Since the base ctx of the generic <T> is double this is the default -And makes my following "code" a tad less verbose.
    public class BurdenTrendRow : BurdenTrendRow<double?>
    {
        /// <summary>
        /// Label text for a phase row, with change notification.
        /// </summary>
        private string phaseRowTitle;

        public string PhaseRowTitle
        {
            get => phaseRowTitle;
            set => SetProperty(ref phaseRowTitle, value);
        }
    }
}
