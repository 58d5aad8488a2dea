/*
 * Validation attributes that compare a value with a fixed bound or with another property.
 * BoundBaseAttribute picks a Convert function for the operand type once, in its constructor;
 * MinimumAttribute and MaximumAttribute run both their bound and each checked value through it
 * before calling CompareTo, so both sides share one type. Values that cannot be converted fail
 * validation, and a null value passes every attribute here.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Globalization;

namespace Zaldefen.Common.Util.Validation;

//Note there was a failure when learning that attributes magically convert types in places they shouldn't
//testing done also is the proof.
public abstract class BoundBaseAttribute : ValidationAttribute
{
    protected Type OperandType { get; }
    protected Func<object?, object?> Convert { get; }

    public BoundBaseAttribute(Type operandType, string msgFmt) : base(msgFmt)
    {
        OperandType = operandType;

        // Int and double bounds below get invariant-culture conversions; System.Convert.ToInt32
        // rounds, so a checked 3.4 becomes 3 and passes Maximum(3).
        if (OperandType == null) throw new InvalidOperationException("RangeAttribute_Must_Set_Operand_Type");

        //Ints and doubles are the most common cases.
        if (operandType == typeof(int))
            Convert = v => System.Convert.ToInt32(v, CultureInfo.InvariantCulture);
        else if (operandType == typeof(double))
            Convert = v => System.Convert.ToDouble(v, CultureInfo.InvariantCulture);
        else
        {
            Type type = OperandType;
            if (type == null) throw new InvalidOperationException("RangeAttribute_Must_Set_Operand_Type");

            Type iComparableType = typeof(IComparable);
            // Any other type must implement IComparable, since the attributes compare through it;
            // otherwise construction throws.
            if (!iComparableType.IsAssignableFrom(type))
                throw new InvalidOperationException(
                    string.Format(CultureInfo.CurrentCulture,
                        "RangeAttribute_ArbitraryTypeNotIComparable",
                        type.FullName, iComparableType.FullName));

            TypeConverter converter = TypeDescriptor.GetConverter(type);

            // Values already of the operand type pass through unchanged; anything else goes to the
            // TypeConverter fetched once for that type.
            Convert = value => value != null && value.GetType() == type ? value : converter.ConvertFrom(value);
        }
    }
}

public sealed class GreaterThanPropertyAttribute : ValidationAttribute
{
    public GreaterThanPropertyAttribute(string propertyName)
    {
        PropertyName = propertyName;
    }

    public string PropertyName { get; }

    /// <summary>
    /// Passes when value compares strictly greater than the named property on the same object;
    /// value must implement IComparable and the property must exist.
    /// </summary>
    protected override ValidationResult
        IsValid(object value, ValidationContext validationContext)
    {
        if (value == null)
            return ValidationResult.Success;
        var instance = validationContext.ObjectInstance;
        var type = instance.GetType();
        // Looked up by name on every validation, so PropertyName has to match a public property of
        // the instance exactly.
        var otherValue = type.GetProperty(PropertyName).GetValue(instance);
        if (((IComparable)value).CompareTo(otherValue) > 0)
            return ValidationResult.Success;
        return new ValidationResult("The current value is smaller than the other one");
    }
}

internal class MaximumAttribute : BoundBaseAttribute
{
    protected IComparable Value { get; }
    protected bool Inclusive { get; }
    protected int MaxValue { get; }

    public MaximumAttribute(int value, int maxVal, bool inclusive = true) : this(typeof(int), value, maxVal, inclusive)
    {
    }

    public MaximumAttribute(double value, int maxVal, bool inclusive = true) : this(typeof(double), value, maxVal,
        inclusive)
    {
    }

    public MaximumAttribute(Type operandType, string value, int maxVal, bool inclusive = true) : this(operandType,
        (IComparable)value, maxVal, inclusive)
    {
    }

    private MaximumAttribute(Type operandType, IComparable value, int maxVal, bool inclusive) : base(operandType,
        ValidationResources.GreaterThanAttribute_ValidationError)
    {
        // The bound goes through the same conversion as checked values; for the string overload
        // that is the operand type's TypeConverter.
        Value = (IComparable)Convert(value)!;
        Inclusive = inclusive;
        MaxValue = maxVal;
    }

    // Override of FormatErrorMessage so we can inject the bound value
    public override string FormatErrorMessage(string name)
    {
        // {0} receives the member name and {1} the bound.
        return string.Format(CultureInfo.CurrentCulture, ErrorMessageString, name, Value);
    }

    public override bool IsValid(object value)
    {
        if (value == null)
            return true;

        object? convertedValue;

        // Conversion failures of these four kinds count as invalid rather than reaching the
        // caller.
        try
        {
            convertedValue = Convert(value);
        }
        catch (FormatException) // expected
        {
            return false;
        }
        catch (InvalidCastException) // expected
        {
            return false;
        }
        catch (NotSupportedException) // expected
        {
            return false;
        }
        catch (OverflowException)
        {
            // OverflowException, as with a long beyond int range checked against an int bound,
            // also fails.
            return false;
        }

        // Value is the bound, so inclusive passes when the value is at most the bound: with
        // Maximum(10), 10 gives CompareTo 0 and passes, 11 gives -1 and fails.
        return Inclusive
            ? Value.CompareTo(convertedValue) >= 0
            : Value.CompareTo(convertedValue) > 0;
    }
}

public class MinimumAttribute : BoundBaseAttribute
{
    protected IComparable Value { get; }
    protected bool Inclusive { get; }

    public MinimumAttribute(int value, bool inclusive = true) : this(typeof(int), value, inclusive)
    {
    }

    public MinimumAttribute(double value, bool inclusive = true) : this(typeof(double), value, inclusive)
    {
    }

    public MinimumAttribute(Type operandType, string value, bool inclusive = true) : this(operandType, (IComparable)value, inclusive)
    {
    }

    private MinimumAttribute(Type operandType, IComparable value, bool inclusive) : base(operandType,
        ValidationResources.GreaterThanAttribute_ValidationError)
    {
        Value = (IComparable)Convert(value)!;
        Inclusive = inclusive;
    }

    // Override of FormatErrorMessage so we can inject the bound value
    public override string FormatErrorMessage(string name)
    {
        return string.Format(CultureInfo.CurrentCulture, ErrorMessage, name, Value);
    }

    public override bool IsValid(object value)
    {
        if (value == null)
            return true;

        // The message is reset on every call, because the overflow branch below swaps in the
        // less-than text.
        ErrorMessage = ValidationResources.GreaterThanAttribute_ValidationError;
        object? convertedValue;

        try
        {
            convertedValue = Convert(value);
        }
        catch (FormatException) // expected
        {
            return false;
        }
        catch (InvalidCastException) // expected
        {
            return false;
        }
        catch (NotSupportedException) // expected
        {
            return false;
        }
        catch (OverflowException)
        {
            ErrorMessage = ValidationResources.LessThanAttribute_ValidationError;
            return false;
        }

        // Here the test is bound ≤ value: Minimum(5, false) rejects 5, since CompareTo returns 0,
        // and accepts 6.
        return Inclusive
            ? Value.CompareTo(convertedValue) <= 0
            : Value.CompareTo(convertedValue) < 0;
    }
}
