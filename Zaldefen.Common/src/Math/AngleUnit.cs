/*
 * Lists angle units. SI is an alias that shares Radian's value.
 */
namespace Zaldefen.Common.Math;

public enum AngleUnit
{
    Degree,
    Arcminute,
    Arcsecond,
    Gradian,
    Milliradian,
    Radian,
    Turn,
    Flat,

    SI = Radian
}
