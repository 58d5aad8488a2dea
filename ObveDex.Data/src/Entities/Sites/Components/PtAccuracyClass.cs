namespace ObveDex.Data.Entities.Sites.Components;

/// <summary>
/// Accuracy class for potential transformers; every member comes from ComponentAccuracyClass.
/// </summary>
public class PtAccuracyClass : ComponentAccuracyClass, ITordeniaEntity
{
    public PtAccuracyClass() { }

    /// <summary>
    /// Seed constructor; id is the seed's running number only, the label is the key.
    /// </summary>
    internal PtAccuracyClass(int id, string label, double variance)
    {
        Label = label;
        Variance = variance;
    }
}
