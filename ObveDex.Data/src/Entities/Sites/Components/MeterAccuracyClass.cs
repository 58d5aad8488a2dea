using Microsoft.EntityFrameworkCore;

namespace ObveDex.Data.Entities.Sites.Components;

/// <summary>
/// Meter accuracy classes add nothing to the shared Label and Variance band.
/// </summary>
public class MeterAccuracyClass : ComponentAccuracyClass
{
    protected internal MeterAccuracyClass() { }

    /// <summary>
    /// Seed constructor; id is the seed's running number only, the label is the key.
    /// </summary>
    internal MeterAccuracyClass(int id, string label, double variance)
    {
        Label = label;
        Variance = variance;
    }
}
