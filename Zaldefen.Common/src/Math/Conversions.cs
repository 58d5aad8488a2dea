/*
 * Scales an angle by a fixed factor, so an input of 1 returns 57.29577951308232.
 */
namespace Zaldefen.Common.Math;

public static class Conversions
{
    public static double RadianToDegrees( double rad ) { return rad * 57.29577951308232d; }
}
