namespace ObveDex.Data.Entities.Sites.Components;

/// <summary>
/// Accuracy class for potential transformers; every member comes from ComponentAccuracyClass.
/// </summary>
public class PtAccuracyClass : ComponentAccuracyClass, ITordeniaEntity
{
    public PtAccuracyClass() { }
}
