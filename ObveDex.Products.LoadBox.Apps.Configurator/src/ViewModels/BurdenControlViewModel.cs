/*
 * Drives the burden output of a load box through the client and mirrors the device's reply into
 * Status and AddBurden. A run picks one channel from the A, B and C checkboxes, asks the client to
 * apply a burden value, and copies the returned state. A timed run also arms a one-shot timer
 * whose callback calls Stop. A stepped run walks up through the available values and then stops.
 * Client calls are made under a lock on the client object and timer changes under a lock on the
 * timer, because the async variants run the synchronous methods on thread-pool threads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;

using CommunityToolkit.Mvvm.Input;

using Tordenia.Products.LoadBox;

using Zaldefen.Common;
using Zaldefen.Mvvm.ViewModel;
using ObveDex.Products.LoadBox.Model;

namespace ObveDex.Products.LoadBox.Apps.Configurator.ViewModels;

public class BurdenControlViewModel : ViewModelBase
{
    public ICommand RunCommand { get; }
    public ICommand RunTimedCommand { get; }
    public ICommand RunStepCommand { get; }
    public ICommand StopCommand { get; }

    public double AddBurden
    {
        get => addBurden;
        protected set => SetProperty(ref addBurden, value);
    }

    public BurdenChannel Status
    {
        get => status;
        protected set
        {
            // The follow-up work happens only on a real change. It updates IsRunning, requeries
            // the four commands so Step is enabled only while stopped and Stop only while running,
            // and raises IsRunningChanged with the new flag.
            if (SetProperty(ref status, value))
            {
                OnPropertyChanged(nameof(IsRunning));
                SafeCommandNotify(RunCommand, RunTimedCommand, RunStepCommand, StopCommand);
                IsRunningChanged?.Invoke(this, IsRunning);
            }
        }
    }

    /// <summary>
    /// Any channel value other than OFF counts as running.
    /// </summary>
    public bool IsRunning => Status != BurdenChannel.OFF;

    public IReadOnlyList<double> AvailableBurdenValues
    {
        get => availableBurdenValues;
        protected set => SetProperty(ref availableBurdenValues, value);
    }

    /// <summary>
    /// Milliseconds that RunTimed holds the burden before the timer stops it, and the dwell time
    /// per value in RunStepped.
    /// </summary>
    public int RunMs { get => runMs; set => SetProperty(ref runMs, value); }

    public bool SelectChannelA { get => selectChannelA; set => SetProperty(ref selectChannelA, value); }
    public bool SelectChannelB { get => selectChannelB; set => SetProperty(ref selectChannelB, value); }
    public bool SelectChannelC { get => selectChannelC; set => SetProperty(ref selectChannelC, value); }
    public double SelectedBurden { get => selectedBurden; protected set => SetProperty(ref selectedBurden, value); }

    public event EventHandler<bool>? IsRunningChanged;

    protected readonly ILoadBoxClient client;
    protected readonly Timer stopTimer;

    private double addBurden;
    private IReadOnlyList<double> availableBurdenValues = Array.Empty<double>();
    private BurdenChannel status;
    private int runMs = 3000;
    private bool selectChannelA = true;
    private bool selectChannelB;
    private bool selectChannelC;
    private double selectedBurden;

    public BurdenControlViewModel(ILoadBoxClient client)
    {
        this.client = client;

        RunCommand = new AsyncRelayCommand(RunAsync);
        RunTimedCommand = new AsyncRelayCommand(RunTimedAsync);
        // Run and RunTimed have no can-execute predicate, so they stay enabled while a run is
        // active; only Step and Stop follow IsRunning.
        RunStepCommand = new AsyncRelayCommand(RunSteppedAsync, () => !IsRunning);
        StopCommand = new AsyncRelayCommand(StopAsync, () => IsRunning);

        // The timer is created disarmed, with an infinite due time and period; Run arms it for one
        // shot and its callback is StopDelay.
        stopTimer = new(StopDelay, null, Timeout.Infinite, Timeout.Infinite);
    }

    public void GetBurdenOptions()
    {
        lock (client)
            AvailableBurdenValues = client.GetBurdenOptions();
    }

    public Task GetBurdenOptionsAsync() =>
        Task.Run(GetBurdenOptions);

    /// <summary>
    /// A duration of 0 means the burden stays on with no automatic stop.
    /// </summary>
    public void Run() => Run(0, SelectedBurden);

    public Task RunAsync() => Task.Run(Run);

    public void Run(int ms, double burden)
    {
        BurdenChannel channel;

        // The checkboxes are tested in A, B, C order and the first one set wins; with none set,
        // nothing is sent to the device.
        if (SelectChannelA)
            channel = BurdenChannel.IA;
        else if (SelectChannelB)
            channel = BurdenChannel.IB;
        else if (SelectChannelC)
            channel = BurdenChannel.IC;
        else
            return;

        IBurdenState? state;

        lock (client)
            state = client.SetBurden(channel, burden);

        // A null reply leaves Status, AddBurden and any armed timer untouched.
        if (state == null)
            return;

        Copy(state);

        // An untimed run disarms the timer so an earlier timed stop can't cut it short; for
        // example, RunTimed with 3000 ms followed by Run cancels the pending stop.
        if (ms <= 0)
        {
            lock (stopTimer)
                stopTimer.Change(Timeout.Infinite, Timeout.Infinite);
            return;
        }

        // One-shot arming with an infinite period; calling again restarts the countdown from ms.
        lock (stopTimer)
            stopTimer.Change(ms, Timeout.Infinite);
    }

    public Task RunAsync(int ms) => Task.Run(() => Run(ms, SelectedBurden));

    public void RunTimed() => Run(RunMs, SelectedBurden);

    public Task RunTimedAsync() => Task.Run(RunTimed);

    public void RunStepped()
    {
        // Applies each available value not above SelectedBurden, in list order, blocking the
        // worker thread for RunMs each. With values 1, 2.5, 5 and 10 and a selection of 5, it
        // holds 1, then 2.5, then 5 for 3000 ms each.
        foreach (var burden in AvailableBurdenValues.Where(x => x <= SelectedBurden))
        {
            Run(0, burden);
            Thread.Sleep(RunMs);
        }

        // Stop runs after the loop even when no value qualified.
        Stop();
    }

    public Task RunSteppedAsync() => Task.Run(RunStepped);

    public void Stop()
    {
        // The timer is disarmed first so a pending timed stop doesn't call Stop again afterwards.
        lock (stopTimer)
            stopTimer.Change(Timeout.Infinite, Timeout.Infinite);

        IBurdenState? state;

        lock (client)
            state = client.StopBurden();

        Copy(state);
    }

    public Task StopAsync() => Task.Run(Stop);

    public void UpdateBurdenStatus()
    {
        IBurdenState? state;
        lock (client)
        {
            state = client.GetBurden();
        }
        Copy(state);
    }

    protected void Copy(IBurdenState? state)
    {
        // A null state changes nothing.
        if (state == null)
            return;

        Status = state.Channel;
        AddBurden = state.Burden;
    }

    /// <summary>
    /// Timer callback on a thread-pool thread; every exception is swallowed, since an unhandled
    /// exception thrown from a timer callback would end the process.
    /// </summary>
    private void StopDelay(object? e)
    {
        try
        {
            Stop();
        }
        catch
        { }
    }
}
