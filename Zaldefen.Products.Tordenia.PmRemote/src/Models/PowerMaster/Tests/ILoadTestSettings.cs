/*
 * The settings a meter load test is started with: Kt, energy mode, test time or revolutions, the
 * optional demand test and its time, CT wraps, time-clock sync and the internal pulser.
 */
using System;
using ObveDex.Model;

namespace Zaldefen.Products.Tordenia.PmRemote.Models.PowerMaster.Tests;

public interface ILoadTestSettings
{
    double Kt { get; }
    EnergyMode EnergyTestMode { get; }
    TimeSpan TestTime { get; }
    int TestRevs { get; }
    bool DoDemandTest { get; }
    TimeSpan DemandTestTime { get; }
    int CtWraps { get; }
    bool SyncToTimeClock { get; }
    bool UseInternalPulser { get; }
}
