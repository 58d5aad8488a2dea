/*
 * The application's user settings (Options screen, field and lab tests, reports, licence server),
 * typed as their readers use them. Each value is user-scoped with the default shown; Save writes the
 * changed values to user.config under the user's local application data folder (~/.local/share on Linux).
 */
using System.Configuration;

namespace Zaldefen.Products.Tordenia.PmRemote.Properties
{
    public sealed partial class Settings : ApplicationSettingsBase
    {
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool Admin_Use_Old_Reports { get => (bool)this[nameof(Admin_Use_Old_Reports)]; set => this[nameof(Admin_Use_Old_Reports)] = value; }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool AudioFeedbackEnabled { get => (bool)this[nameof(AudioFeedbackEnabled)]; set => this[nameof(AudioFeedbackEnabled)] = value; }

        [UserScopedSetting, DefaultSettingValue("38400")]
        public int Comissioning_Baud { get => (int)this[nameof(Comissioning_Baud)]; set => this[nameof(Comissioning_Baud)] = value; }

        [UserScopedSetting, DefaultSettingValue("")]
        public string Comissioning_COM { get => (string)this[nameof(Comissioning_COM)]; set => this[nameof(Comissioning_COM)] = value; }

        [UserScopedSetting, DefaultSettingValue("")]
        public string Comissioning_LastBSPFile { get => (string)this[nameof(Comissioning_LastBSPFile)]; set => this[nameof(Comissioning_LastBSPFile)] = value; }

        [UserScopedSetting, DefaultSettingValue("1024")]
        public int Comissioning_ReadLimit { get => (int)this[nameof(Comissioning_ReadLimit)]; set => this[nameof(Comissioning_ReadLimit)] = value; }

        [UserScopedSetting, DefaultSettingValue("980")]
        public int Comissioning_BootmePort { get => (int)this[nameof(Comissioning_BootmePort)]; set => this[nameof(Comissioning_BootmePort)] = value; }

        [UserScopedSetting, DefaultSettingValue("980")]
        public int Comissioning_CmdPort { get => (int)this[nameof(Comissioning_CmdPort)]; set => this[nameof(Comissioning_CmdPort)] = value; }

        [UserScopedSetting, DefaultSettingValue("1024")]
        public int Comissioning_DataPort { get => (int)this[nameof(Comissioning_DataPort)]; set => this[nameof(Comissioning_DataPort)] = value; }

        [UserScopedSetting, DefaultSettingValue("1")]
        public double CtErrorLimits { get => (double)this[nameof(CtErrorLimits)]; set => this[nameof(CtErrorLimits)] = value; }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool CustomerLogoEnable { get => (bool)this[nameof(CustomerLogoEnable)]; set => this[nameof(CustomerLogoEnable)] = value; }

        [UserScopedSetting, DefaultSettingValue("")]
        public string CustomerLogoFile { get => (string)this[nameof(CustomerLogoFile)]; set => this[nameof(CustomerLogoFile)] = value; }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool DataSync_Enabled { get => (bool)this[nameof(DataSync_Enabled)]; set => this[nameof(DataSync_Enabled)] = value; }

        [UserScopedSetting, DefaultSettingValue("127.0.0.1")]
        public string DataSync_IPv4 { get => (string)this[nameof(DataSync_IPv4)]; set => this[nameof(DataSync_IPv4)] = value; }

        [UserScopedSetting, DefaultSettingValue("9002")]
        public int DataSync_Port { get => (int)this[nameof(DataSync_Port)]; set => this[nameof(DataSync_Port)] = value; }

        [UserScopedSetting, DefaultSettingValue("9003")]
        public int DataSync_Udp_Port { get => (int)this[nameof(DataSync_Udp_Port)]; set => this[nameof(DataSync_Udp_Port)] = value; }

        [UserScopedSetting, DefaultSettingValue("1.8")]
        public double DefaultMeterKt { get => (double)this[nameof(DefaultMeterKt)]; set => this[nameof(DefaultMeterKt)] = value; }

        [UserScopedSetting, DefaultSettingValue("15")]
        public int DemandIntervalTime { get => (int)this[nameof(DemandIntervalTime)]; set => this[nameof(DemandIntervalTime)] = value; }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool DisplayCustomCtParallellogram { get => (bool)this[nameof(DisplayCustomCtParallellogram)]; set => this[nameof(DisplayCustomCtParallellogram)] = value; }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool DisplayDefaultCtParallellogram { get => (bool)this[nameof(DisplayDefaultCtParallellogram)]; set => this[nameof(DisplayDefaultCtParallellogram)] = value; }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool DisplayVectorLabels { get => (bool)this[nameof(DisplayVectorLabels)]; set => this[nameof(DisplayVectorLabels)] = value; }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool Do_Database_Validation_On_Import { get => (bool)this[nameof(Do_Database_Validation_On_Import)]; set => this[nameof(Do_Database_Validation_On_Import)] = value; }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool EnableCtPtPassFail { get => (bool)this[nameof(EnableCtPtPassFail)]; set => this[nameof(EnableCtPtPassFail)] = value; }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool EnableI2h { get => (bool)this[nameof(EnableI2h)]; set => this[nameof(EnableI2h)] = value; }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool EnableV2h { get => (bool)this[nameof(EnableV2h)]; set => this[nameof(EnableV2h)] = value; }

        [UserScopedSetting, DefaultSettingValue("#FF0000")]
        public string HarmonixGraphColorI { get => (string)this[nameof(HarmonixGraphColorI)]; set => this[nameof(HarmonixGraphColorI)] = value; }

        [UserScopedSetting, DefaultSettingValue("#000000")]
        public string HarmonixGraphColorV { get => (string)this[nameof(HarmonixGraphColorV)]; set => this[nameof(HarmonixGraphColorV)] = value; }

        [UserScopedSetting, DefaultSettingValue("50")]
        public int HarmonixMaxView { get => (int)this[nameof(HarmonixMaxView)]; set => this[nameof(HarmonixMaxView)] = value; }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool HarmonixSaveAfterCustomerLoad { get => (bool)this[nameof(HarmonixSaveAfterCustomerLoad)]; set => this[nameof(HarmonixSaveAfterCustomerLoad)] = value; }

        [UserScopedSetting, DefaultSettingValue("3")]
        public int HomeMenu_ColumnCount { get => (int)this[nameof(HomeMenu_ColumnCount)]; set => this[nameof(HomeMenu_ColumnCount)] = value; }

        [UserScopedSetting, DefaultSettingValue("Home Menu")]
        public string Home_Menu_Label { get => (string)this[nameof(Home_Menu_Label)]; set => this[nameof(Home_Menu_Label)] = value; }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool IsOldStyle { get => (bool)this[nameof(IsOldStyle)]; set => this[nameof(IsOldStyle)] = value; }

        [UserScopedSetting]
        public global::System.Collections.Specialized.StringCollection KeySites { get => (global::System.Collections.Specialized.StringCollection)this[nameof(KeySites)]; set => this[nameof(KeySites)] = value; }

        [UserScopedSetting, DefaultSettingValue("http://127.0.0.1:8095/license/")]
        public string LicenseServer_Url { get => (string)this[nameof(LicenseServer_Url)]; set => this[nameof(LicenseServer_Url)] = value; }

        [UserScopedSetting, DefaultSettingValue("2")]
        public double Lab_Stabilization_Time { get => (double)this[nameof(Lab_Stabilization_Time)]; set => this[nameof(Lab_Stabilization_Time)] = value; }

        [UserScopedSetting, DefaultSettingValue("00:02:00")]
        public global::System.TimeSpan Lab_Test_Timeout { get => (global::System.TimeSpan)this[nameof(Lab_Test_Timeout)]; set => this[nameof(Lab_Test_Timeout)] = value; }

        [UserScopedSetting, DefaultSettingValue("")]
        public string Last_Lab_Setup { get => (string)this[nameof(Last_Lab_Setup)]; set => this[nameof(Last_Lab_Setup)] = value; }

        [UserScopedSetting, DefaultSettingValue("TDrms")]
        public global::ObveDex.Math.MeasurementMode.Domain MeasureModeI { get => (global::ObveDex.Math.MeasurementMode.Domain)this[nameof(MeasureModeI)]; set => this[nameof(MeasureModeI)] = value; }

        [UserScopedSetting, DefaultSettingValue("Pa")]
        public global::ObveDex.Math.MeasurementMode.Watt MeasureModeP { get => (global::ObveDex.Math.MeasurementMode.Watt)this[nameof(MeasureModeP)]; set => this[nameof(MeasureModeP)] = value; }

        [UserScopedSetting, DefaultSettingValue("PFa")]
        public global::ObveDex.Math.MeasurementMode.PowerFactor MeasureModePF { get => (global::ObveDex.Math.MeasurementMode.PowerFactor)this[nameof(MeasureModePF)]; set => this[nameof(MeasureModePF)] = value; }

        [UserScopedSetting, DefaultSettingValue("Qa")]
        public global::ObveDex.Math.MeasurementMode.Var MeasureModeQ { get => (global::ObveDex.Math.MeasurementMode.Var)this[nameof(MeasureModeQ)]; set => this[nameof(MeasureModeQ)] = value; }

        [UserScopedSetting, DefaultSettingValue("Qa")]
        public global::ObveDex.Math.MeasurementMode.VarSys MeasureModeQsys { get => (global::ObveDex.Math.MeasurementMode.VarSys)this[nameof(MeasureModeQsys)]; set => this[nameof(MeasureModeQsys)] = value; }

        [UserScopedSetting, DefaultSettingValue("Sa")]
        public global::ObveDex.Math.MeasurementMode.Va MeasureModeS { get => (global::ObveDex.Math.MeasurementMode.Va)this[nameof(MeasureModeS)]; set => this[nameof(MeasureModeS)] = value; }

        [UserScopedSetting, DefaultSettingValue("TDrms")]
        public global::ObveDex.Math.MeasurementMode.Domain MeasureModeV { get => (global::ObveDex.Math.MeasurementMode.Domain)this[nameof(MeasureModeV)]; set => this[nameof(MeasureModeV)] = value; }

        [UserScopedSetting, DefaultSettingValue("#FF0000")]
        public string PhaseColorA { get => (string)this[nameof(PhaseColorA)]; set => this[nameof(PhaseColorA)] = value; }

        [UserScopedSetting, DefaultSettingValue("#FFD700")]
        public string PhaseColorB { get => (string)this[nameof(PhaseColorB)]; set => this[nameof(PhaseColorB)] = value; }

        [UserScopedSetting, DefaultSettingValue("#0000FF")]
        public string PhaseColorC { get => (string)this[nameof(PhaseColorC)]; set => this[nameof(PhaseColorC)] = value; }

        [UserScopedSetting, DefaultSettingValue("")]
        public string Technician1 { get => (string)this[nameof(Technician1)]; set => this[nameof(Technician1)] = value; }

        [UserScopedSetting, DefaultSettingValue("")]
        public string Technician2 { get => (string)this[nameof(Technician2)]; set => this[nameof(Technician2)] = value; }

        [UserScopedSetting, DefaultSettingValue("60")]
        public double TestBoard_Freq { get => (double)this[nameof(TestBoard_Freq)]; set => this[nameof(TestBoard_Freq)] = value; }

        [UserScopedSetting, DefaultSettingValue("")]
        public string TestBoard_MT_COM { get => (string)this[nameof(TestBoard_MT_COM)]; set => this[nameof(TestBoard_MT_COM)] = value; }

        [UserScopedSetting, DefaultSettingValue("")]
        public string TestBoard_VSW_COM { get => (string)this[nameof(TestBoard_VSW_COM)]; set => this[nameof(TestBoard_VSW_COM)] = value; }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool WaveformSaveAfterCustomerLoad { get => (bool)this[nameof(WaveformSaveAfterCustomerLoad)]; set => this[nameof(WaveformSaveAfterCustomerLoad)] = value; }
    }
}
