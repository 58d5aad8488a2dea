/*
 * Turns ratio test phase results into plot points for the accuracy chart. A point's x is the phase
 * error times 60 and its y is the ratio error percentage turned into a factor around 1. It accepts
 * a sequence of results, a single result, or a pair of raw numbers, and always returns a list of
 * points.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using Avalonia.Data.Converters;
using OxyPlot;
using Zaldefen.Products.Tordenia.PmRemote.Models.PowerMaster.Pm3302.Tests;

namespace Zaldefen.Products.Tordenia.PmRemote.Converters.Graph;

class TransformerRatioResult2AccuracyPlotConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if (value == null)
        {
            return null;
        }

        var dataPoints = new List<DataPoint>();

        // A sequence gives one point per result in enumeration order; an empty sequence gives an
        // empty list.
        if (value is IEnumerable<TransformerRatioTestPhaseResult> seriesOfPhaseResults)
        {
            foreach (var phaseResult in seriesOfPhaseResults)
            {
                // A phase error of 0.25 and a ratio error of 0.3 give the point (15, 1.003).
                dataPoints.Add(new DataPoint(phaseResult.PhaseError * 60, (phaseResult.RatioError / 100) + 1));
            }
        }
        else if (value is TransformerRatioTestPhaseResult phaseResult)
        {
            dataPoints.Add(new DataPoint(phaseResult.PhaseError * 60, (phaseResult.RatioError / 100) + 1));
        }
        else if (value is ObservableCollection<double> dataPoint)
        {
            // The pair must hold phase error first and ratio error second, and ElementAt throws if
            // it has fewer than two items; extra items are ignored.
            var x = dataPoint.ElementAt(0);
            var y = dataPoint.ElementAt(1);

            dataPoints.Add(new DataPoint(x * 60, (y / 100) + 1));
        }
        else
        {
            // Any other input type fails loudly rather than drawing an empty chart.
            throw new InvalidOperationException($"Cannot convert objects of type {value.GetType()}");
        }

        return dataPoints;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotImplementedException();
    }
}
