/*
 * Maps transformer ratio test data to a list of OxyPlot DataPoints, with added burden on X and
 * ratio error on Y, for a view binding to plot. Convert checks the value's type in a fixed order.
 * A sequence of phase results gives one point per result, in sequence order. A single result gives
 * one point. A burden trend row gives up to seven points at fixed burden values. The conversion
 * works one way only.
 */
using Avalonia.Data.Converters;
using OxyPlot;
using System;
using System.Collections.Generic;
using System.Globalization;
using Zaldefen.Products.Tordenia.PmRemote.Models.PowerMaster.Pm3302.Tests;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.TestData.Reports;

namespace Zaldefen.Products.Tordenia.PmRemote.Converters.Graph;

class TransformerRatioResult2RatioPlotConverter : IValueConverter {
	public object? Convert ( object? value, Type targetType, object? parameter, CultureInfo culture ) {
		// A null value gives null rather than an empty list, so the target receives no point
		// collection.
		if ( value == null ) {
			return null;
		}
		var points = new List<DataPoint> ();
		// If this is an enumerable of test results.
		if ( value is IEnumerable<TransformerRatioTestPhaseResult> r ) {
			foreach ( var x in r ) {
				points.Add ( new DataPoint ( x.AddedBurden, x.RatioError ) );
			}
			// If this is a single test result.
		} else if ( value is TransformerRatioTestPhaseResult ) {
			var x = value as TransformerRatioTestPhaseResult;
			points.Add ( new DataPoint ( x.AddedBurden, x.RatioError ) );
			// If this is a burden trend report row.
		} else if ( value is TransformerRatioTestReportViewModel.BurdenTrendRow ) {
			var x = value as TransformerRatioTestReportViewModel.BurdenTrendRow;
			// Missing values are skipped and the rest are added in rising X order, so a row
			// holding only ZeroValue and TwoValue gives two points, at X 0 and 2.
			if ( x.ZeroValue.HasValue ) {
				points.Add ( new DataPoint ( 0, x.ZeroValue.Value ) );
			}
			if ( x.PointOneValue.HasValue ) {
				points.Add ( new DataPoint ( 0.1, x.PointOneValue.Value ) );
			}
			if ( x.PointThreeValue.HasValue ) {
				points.Add ( new DataPoint ( 0.3, x.PointThreeValue.Value ) );
			}
			if ( x.PointFiveValue.HasValue ) {
				points.Add ( new DataPoint ( 0.5, x.PointFiveValue.Value ) );
			}
			if ( x.OneValue.HasValue ) {
				points.Add ( new DataPoint ( 1, x.OneValue.Value ) );
			}
			if ( x.TwoValue.HasValue ) {
				points.Add ( new DataPoint ( 2, x.TwoValue.Value ) );
			}
			if ( x.FourValue.HasValue ) {
				points.Add ( new DataPoint ( 4, x.FourValue.Value ) );
			}
			// Wrong data type.
		} else {
			// Any other type, such as a string, throws instead of producing an empty plot.
			throw new InvalidOperationException ( $"Cannot convert objects of type {value.GetType ()}" );
		}
		return points;
	}
	/// <summary>
	/// ConvertBack always throws, so a two-way binding through this converter fails on write-back.
	/// </summary>
	public object ConvertBack ( object? value, Type targetType, object? parameter, CultureInfo culture ) {
		throw new NotImplementedException ();
	}
}
