/*
 * Turns ratio test phase results into plot points for the phase chart, with added burden on x and
 * phase error on y. Unlike the accuracy plot, neither value is scaled. It takes a sequence or a
 * single result, returns null for null, and throws for any other type.
 */
using System;
using System.Collections.Generic;
using Avalonia.Data.Converters;
using OxyPlot;
using Zaldefen.Products.Tordenia.PmRemote.Models.PowerMaster.Pm3302.Tests;

namespace Zaldefen.Products.Tordenia.PmRemote.Converters.Graph;

class TransformerRatioResult2PhasePlotConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
        if (value == null)
        {
            return null;
        }

        var dataPoints = new List<DataPoint>();

        // Each result becomes one point in enumeration order, so an empty sequence gives an empty
        // list.
        if (value is IEnumerable<TransformerRatioTestPhaseResult> seriesOfPhaseResults)
        {
            foreach (var phaseResult in seriesOfPhaseResults)
            {
                // An added burden of 2.5 with a phase error of 0.1 gives the point (2.5, 0.1).
                dataPoints.Add(new DataPoint(phaseResult.AddedBurden, phaseResult.PhaseError));
            }
        }
        else if (value is TransformerRatioTestPhaseResult phaseResult)
        {
            dataPoints.Add(new DataPoint(phaseResult.AddedBurden, phaseResult.PhaseError));
        }
        else
        {
            // Raw number pairs, which the accuracy plot takes, are not handled here and end in
            // this exception.
            throw new InvalidOperationException($"Cannot convert objects of type {value.GetType()}");
        }

        return dataPoints;
    }

    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
        throw new NotImplementedException();
    }
}
