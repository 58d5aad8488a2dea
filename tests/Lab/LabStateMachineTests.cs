using Avalonia.Headless.XUnit;
using ObveDex.Data.EfCore;
using ObveDex.Data.Entities.Componants;
using Zaldefen.Products.Tordenia.PmRemote.Properties;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.Lab;

namespace Tests.Lab;

/// <summary>The lab screen run by the state machine, on LabTests' stand-ins and helpers.</summary>
public sealed partial class LabTests
{
    // The lab auto test through the state machine: Lab → Start (state machine) hands the seeded form 9 meter's setup
    // (three points, one pulse each at 50 A to keep it short) to NewLabAutoTestScreenViewModel; its
    // LabMeterTestStateMachine drives the MT707 and VSW to registrations and saves them when it goes idle.
    [AvaloniaFact]
    public void NewLabAutoTest_StateMachineRunsTheMeterToResultsAndSavesThem()
    {
        var locator = Start("newlab.db");
        var main = locator.MainViewModel;
        main.ViewLabAutoTestScreenCommand.Execute(null);
        var lab = (LabAutoTestViewModel)main.PmRemoteControl.Focus;
        lab.MeterSerialNumber = "555000222";
        foreach (var sub in lab.SubTests) (sub.Pulses, sub.Current) = (1, 50);

        lab.RunNewTestCommand.Execute(null);
        var screen = Shown<NewLabAutoTestScreenViewModel>(lab.Focus);
        Until(() => screen.TestTask?.IsCompleted == true, 60);
        Assert.Equal(3, screen.TestResults.Count);
        Assert.All(screen.TestResults, r => Assert.Equal(99.75, r.Registration, 1));
        Assert.False(vsw.Active);
        Assert.DoesNotContain(true, mt.Enabled);

        var record = Assert.Single(locator.Resolve<TordeniaDbContext>().ComponentMasterTestRecords.ToList());
        Assert.Equal("555000222", record.ComponentSN);
        var tests = record.ComponentTests.Cast<PrmMeterComponentTest>().ToList();
        Assert.Equal(3, tests.Count);
        Assert.All(tests, t => Assert.Equal(99.75, t.PercentRegistration, 1));
        Assert.All(tests, t => Assert.Equal(t.VaSys, t.Va.Phase1 + t.Va.Phase2 + t.Va.Phase3, 0));

        screen.NavigateForwardCommand.Execute(null);
        Until(() => lab.Focus is null);
    }

    // The MT707's port can't be opened: the screen says so and runs nothing on the socket.
    [AvaloniaFact]
    public void NewLabAutoTest_PortThatWontOpen_IsReportedAndNothingRuns()
    {
        var main = Start("newlab-noport.db").MainViewModel;
        Settings.Default.TestBoard_MT_COM = "/dev/no-such-port";
        main.ViewLabAutoTestScreenCommand.Execute(null);
        var lab = (LabAutoTestViewModel)main.PmRemoteControl.Focus;
        lab.RunNewTestCommand.Execute(null);

        Until(() => main.DialogViewModel is Zaldefen.Mvvm.Services.Dialog.DialogViewModel);
        var error = (Zaldefen.Mvvm.Services.Dialog.DialogViewModel)main.DialogViewModel;
        Assert.Contains(Strings.Lab_InitlizeComFailed, string.Join("\n", error.Lines));
        Thread.Sleep(1500);
        Assert.False(vsw.Active);
        error.Close();
    }
}
