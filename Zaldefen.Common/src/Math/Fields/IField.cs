/*
 * The arithmetic of a field over T: its zero and one, and the four operations with their inverses.
 */
namespace Zaldefen.Common.Math.Fields;

public interface IField<T>
{
    T Zero { get; }

    T One { get; }

    T Negate(T value);

    T Reciprocate(T value);

    T Add(T lhs, T rhs);

    T Subtract(T lhs, T rhs);

    T Multiply(T lhs, T rhs);

    T Divide(T lhs, T rhs);
}
