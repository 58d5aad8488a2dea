/*
 * Value-type polar quantity with phase in degrees that shares its arithmetic with MagPhase through
 * IMagPhaseUtils. Only the constructor normalizes; the auto-property setters store whatever they
 * are given, and default(Phasor) equals Zero.
 */
using System.Diagnostics;

namespace Zaldefen.Common.Math;

[DebuggerDisplay( "[{Magnitude}, {Phase}°]" )]
public struct Phasor : IEquatable< Phasor >, IMagPhase
{
    public double Magnitude { get; set; }

    public double Phase { get; set; }

    /// <summary>
    /// True only for a positive magnitude, so a zero phasor counts as inactive.
    /// </summary>
    public bool Active => Magnitude > 0;

    public double X => Magnitude * AngleUtils.Cos( AngleUnit.Degree, Phase );

    public double Y => Magnitude * AngleUtils.Sin( AngleUnit.Degree, Phase );

    public Phasor( double mag, double phase )
    {
        // Turns a negative magnitude positive with a half turn of phase, then wraps the phase into
        // [0, 360); -3 at 200 becomes 3 at 20.
        if ( mag < 0 )
        {
            mag = -mag;
            phase += AngleUnit.Degree.GetHalfRotation();
        }

        Magnitude = mag;
        Phase = AngleUnit.Degree.BoundToPositive( phase );
    }

    public override bool Equals( [ System.Diagnostics.CodeAnalysis.NotNullWhen( true ) ] object? obj )
    {
        return obj is Phasor phasor && Equals( phasor );
    }

    public bool Equals( Phasor other ) { return Magnitude == other.Magnitude && Phase == other.Phase; }

    public override int GetHashCode() { return HashCode.Combine( Magnitude, Phase ); }

    public static implicit operator Phasor( double d ) { return new Phasor( d, 0 ); }

    public static Phasor operator -( Phasor v ) { return IMagPhaseUtils.Negate( v, ( m, p ) => new Phasor( m, p ) ); }

    public static Phasor operator +( Phasor lhs, Phasor rhs )
    {
        return IMagPhaseUtils.Add( lhs, rhs,
                                   ( m, p ) => new Phasor( m, p ) );
    }

    public static Phasor operator -( Phasor lhs, Phasor rhs )
    {
        return IMagPhaseUtils.Subtract( lhs, rhs,
                                        ( m, p ) => new Phasor( m, p ) );
    }

    public static Phasor Zero { get; } = new Phasor( 0, 0 );
}
