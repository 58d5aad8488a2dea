/*
 * Implements the IField contract with plain double arithmetic and exposes one shared instance
 * through the Singleton helper. Each operation is a single IEEE 754 expression marked for
 * aggressive inlining, so Reciprocate(0) and division by zero return infinity or NaN instead of
 * throwing.
 */
using System.Runtime.CompilerServices;
using Zaldefen.Common.Util;

namespace Zaldefen.Common.Math.Fields;

public sealed class RealField : IField< double >
{
    public static RealField Instance => Singleton< RealField >.Instance;

    public double Zero => 0.0d;

    public double One => 1.0d;

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public double Negate( double value ) { return -value; }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public double Reciprocate( double value ) { return 1.0d / value; }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public double Add( double lhs, double rhs ) { return lhs + rhs; }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public double Subtract( double lhs, double rhs ) { return lhs - rhs; }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public double Multiply( double lhs, double rhs ) { return lhs * rhs; }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public double Divide( double lhs, double rhs ) { return lhs / rhs; }
}
