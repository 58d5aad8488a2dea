namespace Zaldefen.Common.Math;

/// <summary>
/// Shared polar arithmetic for MagPhase and Phasor. The Ctor delegate builds the result type, and
/// that type's constructor normalizes negative magnitudes and out-of-range phases.
/// </summary>
internal static class IMagPhaseUtils
{
    public delegate T Ctor< T >( double mag, double phase ) where T : IMagPhase;

    public static T Negate< T >( IMagPhase v, Ctor< T > ctor ) where T : IMagPhase
    {
        var m = v.Magnitude;
        // Negation keeps the magnitude and turns the phase by 180 degrees; the result's
        // constructor wraps values past 360.
        var p = v.Phase + 180;
        return ctor( m, p );
    }

    public static T Add< T >( IMagPhase lhs, IMagPhase rhs, Ctor< T > ctor ) where T : IMagPhase
    {
        // Adds in Cartesian form and converts back, so 1 at 0 plus 1 at 90 gives about 1.414 at
        // 45. Atan2 in degrees returns a phase in [0, 360).
        var x = lhs.X + rhs.X;
        var y = lhs.Y + rhs.Y;
        var mag = System.Math.Sqrt( x * x + y * y );
        var phase = AngleUtils.Atan2( AngleUnit.Degree, y, x );
        return ctor( mag, phase );
    }

    public static T Subtract< T >( IMagPhase lhs, IMagPhase rhs, Ctor< T > ctor ) where T : IMagPhase
    {
        var x = lhs.X - rhs.X;
        var y = lhs.Y - rhs.Y;
        var mag = System.Math.Sqrt( x * x + y * y );
        var phase = AngleUtils.Atan2( AngleUnit.Degree, y, x );
        return ctor( mag, phase );
    }
}
