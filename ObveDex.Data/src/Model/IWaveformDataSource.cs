/*
 * Contract for waveform data held per phase: an enabled flag, a label and a sequence of values.
 */
using System.Collections.Generic;
using ObveDex.Model;

namespace ObveDex.Data.Model
{
    public interface IWaveformDataSource
    {
        IReadOnlyPhaseArray<bool> IsEnabled { get; }
        IReadOnlyPhaseArray<string> Labels { get; }
        IReadOnlyPhaseArray<IEnumerable<double>> Values { get; }
    }
}
