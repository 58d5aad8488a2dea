using System.Diagnostics.CodeAnalysis;

namespace Zaldefen.Common.Math;

/// <summary>
/// Polar quantity with phase in degrees. The default X and Y members project it onto Cartesian
/// axes, so magnitude 2 at 90 gives X near 0 and Y equal to 2.
/// </summary>
public interface IMagPhase
{
    double Magnitude { get; }
    double Phase { get; }

    public double X => Magnitude * AngleUtils.Cos( AngleUnit.Degree, Phase );

    public double Y => Magnitude * AngleUtils.Sin( AngleUnit.Degree, Phase );

    public sealed class EqualityComparer : IEqualityComparer< IMagPhase >
    {
        public bool Equals( IMagPhase x, IMagPhase y )
        {
            if ( x == null && y == null )
                return true;

            // Exactly one null means unequal. Otherwise both parts must match exactly, with no
            // tolerance, so phases of 0 and 360 differ.
            if ( x == null ^ y == null )
                return false;

            return x.Magnitude == y.Magnitude
                && x.Phase == y.Phase;
        }

        public int GetHashCode( [ DisallowNull ] IMagPhase obj )
        {
            return HashCode.Combine( obj.Magnitude, obj.Phase );
        }
    }
}
