namespace Zaldefen.Common.Math;

/// <summary>
/// Extension methods on AngleUnit for normalizing and converting angles and for unit-aware
/// trigonometry. All of them rest on conversionFactor, which stores the size of half a rotation in
/// each unit. Conversion goes through the fraction of a half rotation, and normalizing adds or
/// subtracts whole rotations. The trigonometric wrappers convert to radians before calling
/// System.Math and convert inverse results back.
/// </summary>
public static class AngleUtils
{
    public static double BoundToPositive( this AngleUnit unit, double angle )
    {
        var max = conversionFactor[ unit ] * 2;
        // Shifts by whole rotations into [0, full rotation); in degrees, -30 gives 330 and 725
        // gives 5. Each loop pass removes one rotation, so the run time grows with the angle's
        // size.
        while ( angle < 0 )
            angle += max;

        while ( angle >= max )
            angle -= max;

        return angle;
    }

    public static double BoundToPlusMinusHalf( this AngleUnit unit, double angle )
    {
        var max = conversionFactor[ unit ];
        var max2 = 2 * max;

        // Maps into [-half, +half); in degrees, 270 gives -90 and 180 gives -180.
        while ( angle < -max )
            angle += max2;

        while ( angle >= max )
            angle -= max2;

        return angle;
    }

    public static double From( this AngleUnit to, double angle, AngleUnit from )
    {
        // Same-unit calls return the angle untouched and skip normalization. All other results
        // land in [0, full rotation), so Atan2 in degrees turns -90 into 270. Example: π/2 radians
        // is 0.5 half rotations, times 180, giving 90 degrees.
        if ( to == from )
            return angle;
        angle /= conversionFactor[ from ];
        return BoundToPositive( to, angle * conversionFactor[ to ] );
    }

    public static double GetUpperBound( this AngleUnit unit ) { return unit.GetHalfRotation() * 2; }

    public static double GetHalfRotation( this AngleUnit unit ) { return conversionFactor[ unit ]; }

    public static double GetCounter( this AngleUnit unit, double angle )
    {
        // Adds half a rotation to get the opposite direction; 30 degrees yields 210.
        return BoundToPositive( unit, conversionFactor[ unit ] + angle );
    }

    public static double Cos( this AngleUnit unit, double angle )
    {
        return System.Math.Cos( From( AngleUnit.Radian, angle, unit ) );
    }

    public static double Sin( this AngleUnit unit, double angle )
    {
        return System.Math.Sin( From( AngleUnit.Radian, angle, unit ) );
    }

    public static double Tan( this AngleUnit unit, double angle )
    {
        return System.Math.Tan( From( AngleUnit.Radian, angle, unit ) );
    }

    public static double Acos( this AngleUnit unit, double cos ) { return unit.From( System.Math.Acos( cos ), AngleUnit.Radian ); }

    public static double Asin( this AngleUnit unit, double sin ) { return unit.From( System.Math.Asin( sin ), AngleUnit.Radian ); }

    public static double Atan( this AngleUnit unit, double tan ) { return unit.From( System.Math.Atan( tan ), AngleUnit.Radian ); }

    public static double Atan2( this AngleUnit unit, double y, double x )
    {
        return unit.From( System.Math.Atan2( y, x ), AngleUnit.Radian );
    }

    public static double Cosh( this AngleUnit unit, double angle ) { return System.Math.Cosh( From( AngleUnit.Radian, angle, unit ) ); }

    public static double Sinh( this AngleUnit unit, double angle ) { return System.Math.Sinh( From( AngleUnit.Radian, angle, unit ) ); }

    public static double Tanh( this AngleUnit unit, double angle ) { return System.Math.Tanh( From( AngleUnit.Radian, angle, unit ) ); }

    private static readonly Dictionary< AngleUnit, double > conversionFactor;

    static AngleUtils()
    {
        conversionFactor = new Dictionary< AngleUnit, double >();
        conversionFactor[ AngleUnit.Arcminute ] = 60 * 180;
        conversionFactor[ AngleUnit.Arcsecond ] = 60 * 60 * 180;
        conversionFactor[ AngleUnit.Degree ] = 180;
        conversionFactor[ AngleUnit.Gradian ] = 200;
        conversionFactor[ AngleUnit.Milliradian ] = 1000 * System.Math.PI;
        conversionFactor[ AngleUnit.Radian ] = System.Math.PI;
        conversionFactor[ AngleUnit.Turn ] = 0.5;
        conversionFactor[ AngleUnit.Flat ] = 3;
    }
}
