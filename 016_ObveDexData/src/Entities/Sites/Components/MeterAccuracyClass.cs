using Microsoft.EntityFrameworkCore;

namespace ObveDex.Data.Entities.Sites.Components;

/// <summary>
/// Meter accuracy classes add nothing to the shared Label and Variance band.
/// </summary>
public class MeterAccuracyClass : ComponentAccuracyClass
{
}
