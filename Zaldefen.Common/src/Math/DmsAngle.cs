/*
 * Splits a decimal degree value into whole degrees, minutes and seconds by repeated truncation,
 * and prints them with degree, minute and second marks.
 */
namespace Zaldefen.Common.Math;

public struct DmsAngle
{
    public int Degrees { get; init; }

    public int Minutes { get; init; }

    public int Seconds { get; init; }

    public override string ToString() { return $"{Degrees}° {Minutes}' {Seconds}\""; }

    public static DmsAngle FromDegrees( double deg )
    {
        // Casts truncate toward zero, so 10.5 gives 10, 30 and 0, and negative input makes every
        // part negative. Seconds are cut, not rounded.
        var degrees = ( int ) deg;
        deg -= degrees;
        deg *= 60;
        var minutes = ( int ) deg;
        deg -= minutes;
        deg *= 60;
        var seconds = ( int ) deg;
        return new DmsAngle { Degrees = degrees, Minutes = minutes, Seconds = seconds };
    }
}
