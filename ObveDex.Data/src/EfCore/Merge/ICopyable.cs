/*
 * Defines a copy contract for types with a parameterless constructor. Implementers supply
 * CreateCopy, which may delegate to AutoCreateCopy for a reflection-based copy, and CopyRange maps
 * a sequence through CreateCopy.
 */
using System.Reflection;

namespace ObveDex.Data.EfCore.Merge;

public interface ICopyable<T> where T : new()
{
    public T CreateCopy();

    public T AutoCreateCopy()
    {
        var ret = new T();
        foreach (PropertyInfo propertyInfo in typeof(T).GetProperties())
        {
            // Read-only properties and indexers are skipped. Other values are assigned as they
            // are, so reference-typed properties in the copy point at the same objects as in the
            // original.
            if (!propertyInfo.CanWrite || propertyInfo.GetIndexParameters().Length > 0)
            {
                continue;
            }
            propertyInfo.SetValue(ret, propertyInfo.GetValue(this));
        }

        return ret;
    }

    public static IEnumerable<CT> CopyRange<CT>(IEnumerable<CT> toCopy) where CT : new()
    {
        return toCopy.Select(c =>
        {
            return (c as ICopyable<CT>)!.CreateCopy();
        });
    }
}
