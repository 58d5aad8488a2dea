/*
 * Init-only settings for a meter load test, where anything not set keeps its default: Kt 1.8, Wh
 * energy mode, a 30-second test time, 3 revs and one CT wrap, with the demand test, time-clock
 * sync and internal pulser all off.
 */
using System;
using ObveDex.Model;

namespace Zaldefen.Products.Tordenia.PmRemote.Models.PowerMaster.Tests;

public class MeterTestSetup : ILoadTestSettings
{
    public double Kt { get; init; } = 1.8;
    public EnergyMode EnergyTestMode { get; init; } = EnergyMode.Wh;
    public TimeSpan TestTime { get; init; } = TimeSpan.FromSeconds(30);
    public int TestRevs { get; init; } = 3;
    public bool DoDemandTest { get; init; } = false;
    public TimeSpan DemandTestTime { get; init; } = TimeSpan.FromMinutes(10);
    public int CtWraps { get;  init; } = 1;
    public bool SyncToTimeClock { get; init; } = false;
    public bool UseInternalPulser { get; init; } = false;
}
