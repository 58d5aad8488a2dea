/*
 * Chooses the tab title for a report view model by testing its type in a fixed order, where the
 * first match wins. If one listed type derives from another, the earlier check decides the title,
 * so reordering the checks can change what a tab shows. The summary report title is localized, the
 * fast report supplies its own, and the others are fixed English text.
 */
using System;
using System.Globalization;
using Avalonia.Data.Converters;
using Zaldefen.Common.Util;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.TestData;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.TestData.Reports;

namespace Zaldefen.Products.Tordenia.PmRemote.Converters;
public class ReportTabHeaderConverter : IValueConverter
{
    static public IValueConverter Instance { get; } = new ReportTabHeaderConverter();

    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // A fast report names itself from its test type, so one class covers several tab titles.
        if (value is FastReportViewModel fr)
        {
            return fr.TestTypeString;
        }

        if (value is CtBurdenMeasureViewModel ctbm)
        {
            return "CT Burden";
        }

        if (value is CtTestReportViewModel cttr)
        {
            return "CT Test";
        }

        if (value is CustomerLoadMeterTestViewModel clmt)
        {
            return "Customer Load";
        }

        if (value is OverallReportViewModel otr)
        {
            return "Overall Test Report";
        }

        if (value is DemandTestViewModel dt)
        {
            return "Demand";
        }

        if (value is PhantomLoadMeterTestViewModel plmt)
        {
            return "Phantom Load";
        }

        if (value is PhantomLoadTestSequenceSummaryViewModel plts)
        {
            return "Phantom Load Summary";
        }

        if (value is PtBurdenMeasureViewModel ptbm)
        {
            return "PT Burden";
        }

        if (value is PtRatioTestViewModel pttr)
        {
            return "PT Test";
        }

        if (value is SummaryReportViewModel str)
        {
            // This is the only title read from the localized strings.
            return Properties.Strings.Tab_TestSummaryReport;
        }

        // Null and any view model not listed above get the generic title.
        return "Test";
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotImplementedException();
    }
}
