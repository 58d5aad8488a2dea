/*
 * Mutable polar value with phase in degrees. Its setters keep the magnitude non-negative and the
 * phase in [0, 360), so every instance stays normalized. Arithmetic operators delegate to
 * IMagPhaseUtils. Implicit conversions build new values to and from the Phasor struct and wrap
 * plain doubles at phase 0.
 */
using System.Diagnostics;

namespace Zaldefen.Common.Math;

[DebuggerDisplay( "[{Magnitude}, {Phase}°]" )]
public class MagPhase : IMagPhase
{
    private double mag;

    private double phase;

    public double Magnitude
    {
        get => mag;
        set
        {
            mag = value;
            // A negative magnitude is stored as its absolute value, with the phase turned half a
            // rotation through the Phase setter; -2 at 30 becomes 2 at 210.
            if ( mag < 0 )
            {
                mag = -mag;
                Phase += AngleUnit.Degree.GetHalfRotation();
            }
        }
    }

    public double Phase
    {
        get => phase;
        set => phase = AngleUnit.Degree.BoundToPositive( value );
    }

    public MagPhase()
    {
        Magnitude = 0;
        Phase = 0;
    }

    public MagPhase( double mag )
    {
        Phase = 0;
        Magnitude = mag;
    }

    public MagPhase( double mag, double phase ) { Set( mag, phase ); }

    public void Set( double mag, double phase )
    {
        // Phase must be set before Magnitude. A negative magnitude adjusts the stored phase, and
        // setting the phase afterwards would overwrite that half turn.
        Phase = phase;
        Magnitude = mag;
    }

    public override bool Equals( [ System.Diagnostics.CodeAnalysis.NotNullWhen( true ) ] object? obj )
    {
        return obj is MagPhase phasor && Equals( phasor );
    }

    public bool Equals( MagPhase? other )
    {
        return Magnitude == other.Magnitude && Phase == other.Phase;
    }

    public override int GetHashCode() { return HashCode.Combine( Magnitude, Phase ); }

    /// <summary>
    /// A negative double becomes its absolute value at 180 degrees.
    /// </summary>
    public static implicit operator MagPhase( double d ) { return new MagPhase( d, 0 ); }

    public static implicit operator MagPhase( Phasor p ) { return new MagPhase( p.Magnitude, p.Phase ); }

    public static implicit operator Phasor( MagPhase p ) { return new Phasor( p.Magnitude, p.Phase ); }

    public static MagPhase operator -( MagPhase v )
    {
        return IMagPhaseUtils.Negate( v, ( m, p ) => new MagPhase( m, p ) );
    }

    public static MagPhase operator +( MagPhase lhs, MagPhase rhs )
    {
        return IMagPhaseUtils.Add( lhs, rhs,
                                   ( m, p ) => new MagPhase( m, p ) );
    }

    public static MagPhase operator -( MagPhase lhs, MagPhase rhs )
    {
        return IMagPhaseUtils.Subtract( lhs, rhs,
                                        ( m, p ) => new MagPhase( m, p ) );
    }

    public static MagPhase Zero { get; } = new MagPhase( 0, 0 );
}
