/*
 * Contract for harmonic data held per phase: an enabled flag, a label, the fundamental, a sequence
 * of values and the total harmonic distortion.
 */
using System.Collections.Generic;
using ObveDex.Model;

namespace ObveDex.Data.Model
{
    public interface IHarmonicDataSource
    {
        IReadOnlyPhaseArray<bool> IsEnabled { get; }
        IReadOnlyPhaseArray<string> Labels { get; }
        IReadOnlyPhaseArray<double> Fundamental { get; }
        IReadOnlyPhaseArray<IEnumerable<double>> Values { get; }
        IReadOnlyPhaseArray<double> TotalHarmonicDistortion { get; }
    }
}
