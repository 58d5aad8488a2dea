/*
 * The analyzer's user preferences as read from and written to its USER_PREFERENCES XML (one Item
 * per public property, keyed by the property name): test error limits, measurement modes, display,
 * audio and units choices, the Uts texts and the sixty user fields. Defaults match the settings
 * screen's. SyncToAppSettings copies the values the PC side also uses into the application settings.
 */
using System;
using ObveDex.Math;
using Zaldefen.Products.Tordenia.PmRemote.Properties;

namespace Zaldefen.Products.Tordenia.PmRemote.Models.PowerMaster.Pm3302;

public class Pm3302Config
{
    public string? Language { get; set; }
    public bool TabletMode { get; set; }
    public double MeterTestErrorLimits { get; set; } = 1d;
    public double CtTestErrorLimits { get; set; } = 1d;
    public double PtTestErrorLimits { get; set; } = 1d;
    public int RegisterTestErrorLimit { get; set; } = 10;

    public string? MeasureModeV { get; set; }
    public string? MeasureModeI { get; set; }
    public string? MeasureModeP { get; set; }
    public string? MeasureModeQ { get; set; }
    public string? MeasureModeS { get; set; }
    public string? MeasureModePF { get; set; }

    public int MeteringType { get; set; }
    public int BurdenMeasureLengthUnits { get; set; }
    public int BurdenMeasureDiameterUnits { get; set; }

    public bool SaveHarmonicsAfterMeterTest { get; set; } = true;
    public bool SaveMeterTrendAfterMeterTest { get; set; } = true;
    public bool SaveWaveformsAfterMeterTest { get; set; } = true;
    public int DemandTestMeterInterval { get; set; } = 15;
    public string DemandTestView { get; set; } = "SUM";
    public bool OverallTestWorkflow { get; set; } = true;
    public int HarmonicsViewMaxCount { get; set; } = 50;
    public double HarmonicsMinThreshold { get; set; } = 0.01;
    public int SysCalculationType { get; set; }
    public int PulseOutputMode { get; set; }
    public int Backlight { get; set; } = 5;
    public bool EnableAudioFeedback { get; set; } = true;
    public int IntervalTimeBase { get; set; } = 1;
    public int MeterBeepVolume { get; set; } = 3;
    public bool PauseAfterEachStep { get; set; } = true;
    public int AccuracyParallelogram { get; set; }
    public bool CtDisplayAbsoluteData { get; set; } = true;
    public bool EnableCtPtPassFail { get; set; } = true;
    public bool ArithmeticVectorToggleInMeterTest { get; set; } = true;
    public bool CustomerLoadRestartWithLastPulses { get; set; }
    public int GraphicColorPhaseA { get; set; } = 0;
    public int GraphicColorPhaseB { get; set; } = 1;
    public int GraphicColorPhaseC { get; set; } = 2;
    public int LeadLagAngleOptions { get; set; }
    public int MeteringPulseConstants { get; set; }
    public int PercentErrorOrRegistration { get; set; } = 1;
    public int PhaseDifference { get; set; } = 1;
    public int SystemFrequency { get; set; } = 60;
    public int VectorClockPosition { get; set; } = 3;

    public string Uts11 { get; set; } = string.Empty; public string Uts12 { get; set; } = string.Empty; public string Uts13 { get; set; } = string.Empty;
    public string Uts21 { get; set; } = string.Empty; public string Uts22 { get; set; } = string.Empty; public string Uts23 { get; set; } = string.Empty;
    public string Uts31 { get; set; } = string.Empty; public string Uts32 { get; set; } = string.Empty; public string Uts33 { get; set; } = string.Empty;
    public string Uts41 { get; set; } = string.Empty; public string Uts42 { get; set; } = string.Empty; public string Uts43 { get; set; } = string.Empty;
    public string Uts51 { get; set; } = string.Empty; public string Uts52 { get; set; } = string.Empty; public string Uts53 { get; set; } = string.Empty;
    public string Uts61 { get; set; } = string.Empty; public string Uts62 { get; set; } = string.Empty; public string Uts63 { get; set; } = string.Empty;
    public string Uts71 { get; set; } = string.Empty; public string Uts72 { get; set; } = string.Empty; public string Uts73 { get; set; } = string.Empty;
    public string Uts81 { get; set; } = string.Empty; public string Uts82 { get; set; } = string.Empty; public string Uts83 { get; set; } = string.Empty;
    public string Uts91 { get; set; } = string.Empty; public string Uts92 { get; set; } = string.Empty; public string Uts93 { get; set; } = string.Empty;
    public string Uts101 { get; set; } = string.Empty; public string Uts102 { get; set; } = string.Empty; public string Uts103 { get; set; } = string.Empty;
    public string Uts111 { get; set; } = string.Empty; public string Uts112 { get; set; } = string.Empty; public string Uts113 { get; set; } = string.Empty;
    public string Uts121 { get; set; } = string.Empty; public string Uts122 { get; set; } = string.Empty; public string Uts123 { get; set; } = string.Empty;
    public string Uts131 { get; set; } = string.Empty; public string Uts132 { get; set; } = string.Empty; public string Uts133 { get; set; } = string.Empty;
    public string Uts141 { get; set; } = string.Empty; public string Uts142 { get; set; } = string.Empty; public string Uts143 { get; set; } = string.Empty;
    public string Uts151 { get; set; } = string.Empty; public string Uts152 { get; set; } = string.Empty; public string Uts153 { get; set; } = string.Empty;
    public string Uts161 { get; set; } = string.Empty; public string Uts162 { get; set; } = string.Empty; public string Uts163 { get; set; } = string.Empty;
    public string Uts171 { get; set; } = string.Empty; public string Uts172 { get; set; } = string.Empty; public string Uts173 { get; set; } = string.Empty;
    public string Uts181 { get; set; } = string.Empty; public string Uts182 { get; set; } = string.Empty; public string Uts183 { get; set; } = string.Empty;
    public string Uts191 { get; set; } = string.Empty; public string Uts192 { get; set; } = string.Empty; public string Uts193 { get; set; } = string.Empty;
    public string Uts201 { get; set; } = string.Empty; public string Uts202 { get; set; } = string.Empty; public string Uts203 { get; set; } = string.Empty;

    public string UserField1 { get; set; } = string.Empty; public string UserField2 { get; set; } = string.Empty; public string UserField3 { get; set; } = string.Empty;
    public string UserField4 { get; set; } = string.Empty; public string UserField5 { get; set; } = string.Empty; public string UserField6 { get; set; } = string.Empty;
    public string UserField7 { get; set; } = string.Empty; public string UserField8 { get; set; } = string.Empty; public string UserField9 { get; set; } = string.Empty;
    public string UserField10 { get; set; } = string.Empty; public string UserField11 { get; set; } = string.Empty; public string UserField12 { get; set; } = string.Empty;
    public string UserField13 { get; set; } = string.Empty; public string UserField14 { get; set; } = string.Empty; public string UserField15 { get; set; } = string.Empty;
    public string UserField16 { get; set; } = string.Empty; public string UserField17 { get; set; } = string.Empty; public string UserField18 { get; set; } = string.Empty;
    public string UserField19 { get; set; } = string.Empty; public string UserField20 { get; set; } = string.Empty; public string UserField21 { get; set; } = string.Empty;
    public string UserField22 { get; set; } = string.Empty; public string UserField23 { get; set; } = string.Empty; public string UserField24 { get; set; } = string.Empty;
    public string UserField25 { get; set; } = string.Empty; public string UserField26 { get; set; } = string.Empty; public string UserField27 { get; set; } = string.Empty;
    public string UserField28 { get; set; } = string.Empty; public string UserField29 { get; set; } = string.Empty; public string UserField30 { get; set; } = string.Empty;
    public string UserField31 { get; set; } = string.Empty; public string UserField32 { get; set; } = string.Empty; public string UserField33 { get; set; } = string.Empty;
    public string UserField34 { get; set; } = string.Empty; public string UserField35 { get; set; } = string.Empty; public string UserField36 { get; set; } = string.Empty;
    public string UserField37 { get; set; } = string.Empty; public string UserField38 { get; set; } = string.Empty; public string UserField39 { get; set; } = string.Empty;
    public string UserField40 { get; set; } = string.Empty; public string UserField41 { get; set; } = string.Empty; public string UserField42 { get; set; } = string.Empty;
    public string UserField43 { get; set; } = string.Empty; public string UserField44 { get; set; } = string.Empty; public string UserField45 { get; set; } = string.Empty;
    public string UserField46 { get; set; } = string.Empty; public string UserField47 { get; set; } = string.Empty; public string UserField48 { get; set; } = string.Empty;
    public string UserField49 { get; set; } = string.Empty; public string UserField50 { get; set; } = string.Empty; public string UserField51 { get; set; } = string.Empty;
    public string UserField52 { get; set; } = string.Empty; public string UserField53 { get; set; } = string.Empty; public string UserField54 { get; set; } = string.Empty;
    public string UserField55 { get; set; } = string.Empty; public string UserField56 { get; set; } = string.Empty; public string UserField57 { get; set; } = string.Empty;
    public string UserField58 { get; set; } = string.Empty; public string UserField59 { get; set; } = string.Empty; public string UserField60 { get; set; } = string.Empty;

    /// <summary>
    /// Copies the measurement modes (names the settings screen stores), the CT/PT pass-fail flag, the
    /// harmonic view count, the demand interval and the harmonic/waveform save choices into the
    /// application settings and saves them. A mode that is unset or not a member name is left as
    /// it was.
    /// </summary>
    public void SyncToAppSettings()
    {
        var s = Settings.Default;
        if (Enum.TryParse<MeasurementMode.Domain>(MeasureModeV, out var v)) s.MeasureModeV = v;
        if (Enum.TryParse<MeasurementMode.Domain>(MeasureModeI, out var i)) s.MeasureModeI = i;
        if (Enum.TryParse<MeasurementMode.Watt>(MeasureModeP, out var p)) s.MeasureModeP = p;
        if (Enum.TryParse<MeasurementMode.Var>(MeasureModeQ, out var q))
        {
            s.MeasureModeQ = q;
            s.MeasureModeQsys = (MeasurementMode.VarSys)(int)q;
        }
        if (Enum.TryParse<MeasurementMode.Va>(MeasureModeS, out var va)) s.MeasureModeS = va;
        if (Enum.TryParse<MeasurementMode.PowerFactor>(MeasureModePF, out var pf)) s.MeasureModePF = pf;
        s.EnableCtPtPassFail = EnableCtPtPassFail;
        s.HarmonixMaxView = HarmonicsViewMaxCount;
        s.DemandIntervalTime = DemandTestMeterInterval;
        s.HarmonixSaveAfterCustomerLoad = SaveHarmonicsAfterMeterTest;
        s.WaveformSaveAfterCustomerLoad = SaveWaveformsAfterMeterTest;
        s.Save();
    }
}
