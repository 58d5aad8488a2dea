/*
 * CalculateErrorPercent returns a fraction, not a percent: observed 110 against expected 100 gives
 * 0.1. CalculateErrorRegistration adds 1, giving the ratio 1.1.
 */
namespace Zaldefen.Common.Math;

public static class Formulas
{
    public static double CalculateErrorPercent( double observerd, double expected )
    {
        return ( observerd - expected ) / expected;
    }

    public static double CalculateErrorRegistration( double observerd, double expected )
    {
        return CalculateErrorPercent( observerd, expected ) + 1.0d;
    }
}
