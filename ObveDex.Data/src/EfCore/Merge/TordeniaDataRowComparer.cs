/*
 * Equality comparer that treats two DataRows as equal when their first column values are equal, so
 * Except and Union in the merger match rows by that column alone.
 */
using System.Data;

namespace ObveDex.Data.EfCore.Merge;

public class TordeniaDataRowComparer : IEqualityComparer<DataRow>
{
    static int ID_Column_Index;

    public bool Equals(DataRow x, DataRow y)
    {
        if (x == null || y == null)
        {
            // A null row never matches, not even another null.
            return false;
        }

        ID_Column_Index = 0;

        return x[ID_Column_Index].Equals(y[ID_Column_Index]);
    }

    public int GetHashCode(DataRow obj)
    {
        return obj.ItemArray[ID_Column_Index].GetHashCode();
    }
}
