/*
 * Describes a postal address as six read-only string fields. The nested comparer treats two nulls
 * as equal and a single null as unequal. Otherwise two addresses are equal only when all six
 * fields match under string ==, which is ordinal and case-sensitive. GetHashCode combines the same
 * six fields, so equal addresses produce equal hashes, as dictionaries and hash sets require.
 */
using System;
using System.Collections.Generic;

namespace Zaldefen.Common.Model;

public interface IAddress
{
    public string Line1 { get; }

    public string Line2 { get; }

    public string City { get; }

    public string State { get; }

    public string Zip { get; }

    public string Country { get; }

    public sealed class EqualityComparer : IEqualityComparer<IAddress>
    {
        public bool Equals(IAddress x, IAddress y)
        {
            if (x == null && y == null) return true;
            // XOR is true when exactly one side is null.
            if (x == null ^ y == null) return false;

            if (x?.Line1 == y?.Line1)
                if (x?.Line2 == y?.Line2)
                    if (x?.City == y?.City)
                        if (x?.State == y?.State)
                            if (x?.Zip == y?.Zip)
                                if (x?.Country == y?.Country)
                                    return true;

            return false;
        }

        public int GetHashCode(IAddress obj)
        {
            return HashCode.Combine(obj.Line1, obj.Line2, obj.City, obj.State, obj.Zip, obj.Country);
        }
    }
}
