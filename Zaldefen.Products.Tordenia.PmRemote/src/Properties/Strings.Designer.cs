namespace Zaldefen.Products.Tordenia.PmRemote.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Strings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Strings() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Zaldefen.Products.Tordenia.PmRemote.Properties.Strings", typeof(Strings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        public static string AutoCalibrationVerification {
            get {
                return ResourceManager.GetString("AutoCalibrationVerification", resourceCulture);
            }
        }

        public static string Btn_Add {
            get {
                return ResourceManager.GetString("Btn_Add", resourceCulture);
            }
        }

        public static string Btn_AddSiteToRoute {
            get {
                return ResourceManager.GetString("Btn_AddSiteToRoute", resourceCulture);
            }
        }

        public static string Btn_Apply {
            get {
                return ResourceManager.GetString("Btn_Apply", resourceCulture);
            }
        }

        public static string Btn_Back {
            get {
                return ResourceManager.GetString("Btn_Back", resourceCulture);
            }
        }

        public static string Btn_Cancel {
            get {
                return ResourceManager.GetString("Btn_Cancel", resourceCulture);
            }
        }

        public static string Btn_Cap_Cancel {
            get {
                return ResourceManager.GetString("Btn_Cap_Cancel", resourceCulture);
            }
        }

        public static string Btn_Clear {
            get {
                return ResourceManager.GetString("Btn_Clear", resourceCulture);
            }
        }

        public static string Btn_Confirm {
            get {
                return ResourceManager.GetString("Btn_Confirm", resourceCulture);
            }
        }

        public static string Btn_Connect {
            get {
                return ResourceManager.GetString("Btn_Connect", resourceCulture);
            }
        }

        public static string Btn_Continue {
            get {
                return ResourceManager.GetString("Btn_Continue", resourceCulture);
            }
        }

        public static string Btn_Copy {
            get {
                return ResourceManager.GetString("Btn_Copy", resourceCulture);
            }
        }

        public static string Btn_Ct {
            get {
                return ResourceManager.GetString("Btn_Ct", resourceCulture);
            }
        }

        public static string Btn_CtBurden {
            get {
                return ResourceManager.GetString("Btn_CtBurden", resourceCulture);
            }
        }

        public static string Btn_CustomerLoad {
            get {
                return ResourceManager.GetString("Btn_CustomerLoad", resourceCulture);
            }
        }

        public static string Btn_Delete {
            get {
                return ResourceManager.GetString("Btn_Delete", resourceCulture);
            }
        }

        public static string Btn_Deploy {
            get {
                return ResourceManager.GetString("Btn_Deploy", resourceCulture);
            }
        }

        public static string Btn_Disable {
            get {
                return ResourceManager.GetString("Btn_Disable", resourceCulture);
            }
        }

        public static string Btn_Edit {
            get {
                return ResourceManager.GetString("Btn_Edit", resourceCulture);
            }
        }

        public static string Btn_Enable {
            get {
                return ResourceManager.GetString("Btn_Enable", resourceCulture);
            }
        }

        public static string Btn_Exit {
            get {
                return ResourceManager.GetString("Btn_Exit", resourceCulture);
            }
        }

        public static string Btn_ExportCtBurdenOptions {
            get {
                return ResourceManager.GetString("Btn_ExportCtBurdenOptions", resourceCulture);
            }
        }

        public static string Btn_ExportCtRatioOptions {
            get {
                return ResourceManager.GetString("Btn_ExportCtRatioOptions", resourceCulture);
            }
        }

        public static string Btn_ExportCustomerDemandOptions {
            get {
                return ResourceManager.GetString("Btn_ExportCustomerDemandOptions", resourceCulture);
            }
        }

        public static string Btn_ExportCustomerLoadOptions {
            get {
                return ResourceManager.GetString("Btn_ExportCustomerLoadOptions", resourceCulture);
            }
        }

        public static string Btn_ExportOverallOptions {
            get {
                return ResourceManager.GetString("Btn_ExportOverallOptions", resourceCulture);
            }
        }

        public static string Btn_ExportPhantomLoadOptions {
            get {
                return ResourceManager.GetString("Btn_ExportPhantomLoadOptions", resourceCulture);
            }
        }

        public static string Btn_ExportPtBurdenOptions {
            get {
                return ResourceManager.GetString("Btn_ExportPtBurdenOptions", resourceCulture);
            }
        }

        public static string Btn_ExportPtRatioOptions {
            get {
                return ResourceManager.GetString("Btn_ExportPtRatioOptions", resourceCulture);
            }
        }

        public static string Btn_GoToTest {
            get {
                return ResourceManager.GetString("Btn_GoToTest", resourceCulture);
            }
        }

        public static string Btn_HarmGraphViewAbsolute {
            get {
                return ResourceManager.GetString("Btn_HarmGraphViewAbsolute", resourceCulture);
            }
        }

        public static string Btn_HarmGraphViewPercentage {
            get {
                return ResourceManager.GetString("Btn_HarmGraphViewPercentage", resourceCulture);
            }
        }

        public static string Btn_Hide {
            get {
                return ResourceManager.GetString("Btn_Hide", resourceCulture);
            }
        }

        public static string Btn_Import {
            get {
                return ResourceManager.GetString("Btn_Import", resourceCulture);
            }
        }

        public static string Btn_Load {
            get {
                return ResourceManager.GetString("Btn_Load", resourceCulture);
            }
        }

        public static string Btn_New {
            get {
                return ResourceManager.GetString("Btn_New", resourceCulture);
            }
        }

        public static string Btn_Next {
            get {
                return ResourceManager.GetString("Btn_Next", resourceCulture);
            }
        }

        public static string Btn_No {
            get {
                return ResourceManager.GetString("Btn_No", resourceCulture);
            }
        }

        public static string Btn_OK {
            get {
                return ResourceManager.GetString("Btn_OK", resourceCulture);
            }
        }

        public static string Btn_Options {
            get {
                return ResourceManager.GetString("Btn_Options", resourceCulture);
            }
        }

        public static string Btn_Overall {
            get {
                return ResourceManager.GetString("Btn_Overall", resourceCulture);
            }
        }

        public static string Btn_PhantomLoad {
            get {
                return ResourceManager.GetString("Btn_PhantomLoad", resourceCulture);
            }
        }

        public static string Btn_Previous {
            get {
                return ResourceManager.GetString("Btn_Previous", resourceCulture);
            }
        }

        public static string Btn_Print {
            get {
                return ResourceManager.GetString("Btn_Print", resourceCulture);
            }
        }

        public static string Btn_PrintSelectedIndivualReports {
            get {
                return ResourceManager.GetString("Btn_PrintSelectedIndivualReports", resourceCulture);
            }
        }

        public static string Btn_PrintSelectedSummaries {
            get {
                return ResourceManager.GetString("Btn_PrintSelectedSummaries", resourceCulture);
            }
        }

        public static string Btn_ProbeScan {
            get {
                return ResourceManager.GetString("Btn_ProbeScan", resourceCulture);
            }
        }

        public static string Btn_PtBurden {
            get {
                return ResourceManager.GetString("Btn_PtBurden", resourceCulture);
            }
        }

        public static string Btn_PtRatio {
            get {
                return ResourceManager.GetString("Btn_PtRatio", resourceCulture);
            }
        }

        public static string Btn_Quit {
            get {
                return ResourceManager.GetString("Btn_Quit", resourceCulture);
            }
        }

        public static string Btn_Refresh {
            get {
                return ResourceManager.GetString("Btn_Refresh", resourceCulture);
            }
        }

        public static string Btn_Remove {
            get {
                return ResourceManager.GetString("Btn_Remove", resourceCulture);
            }
        }

        public static string Btn_Reset {
            get {
                return ResourceManager.GetString("Btn_Reset", resourceCulture);
            }
        }

        public static string Btn_Restart {
            get {
                return ResourceManager.GetString("Btn_Restart", resourceCulture);
            }
        }

        public static string Btn_RestartTest {
            get {
                return ResourceManager.GetString("Btn_RestartTest", resourceCulture);
            }
        }

        public static string Btn_Retest {
            get {
                return ResourceManager.GetString("Btn_Retest", resourceCulture);
            }
        }

        public static string Btn_RetestAll {
            get {
                return ResourceManager.GetString("Btn_RetestAll", resourceCulture);
            }
        }

        public static string Btn_Retry {
            get {
                return ResourceManager.GetString("Btn_Retry", resourceCulture);
            }
        }

        public static string Btn_Save {
            get {
                return ResourceManager.GetString("Btn_Save", resourceCulture);
            }
        }

        public static string Btn_SaveToPdf {
            get {
                return ResourceManager.GetString("Btn_SaveToPdf", resourceCulture);
            }
        }

        public static string Btn_Select {
            get {
                return ResourceManager.GetString("Btn_Select", resourceCulture);
            }
        }

        public static string Btn_SelectAll {
            get {
                return ResourceManager.GetString("Btn_SelectAll", resourceCulture);
            }
        }

        public static string Btn_SelectAllTests {
            get {
                return ResourceManager.GetString("Btn_SelectAllTests", resourceCulture);
            }
        }

        public static string Btn_SelectNone {
            get {
                return ResourceManager.GetString("Btn_SelectNone", resourceCulture);
            }
        }

        public static string Btn_Skip {
            get {
                return ResourceManager.GetString("Btn_Skip", resourceCulture);
            }
        }

        public static string Btn_Start {
            get {
                return ResourceManager.GetString("Btn_Start", resourceCulture);
            }
        }

        public static string Btn_StartTest {
            get {
                return ResourceManager.GetString("Btn_StartTest", resourceCulture);
            }
        }

        public static string Btn_Stop {
            get {
                return ResourceManager.GetString("Btn_Stop", resourceCulture);
            }
        }

        public static string Btn_Test {
            get {
                return ResourceManager.GetString("Btn_Test", resourceCulture);
            }
        }

        public static string Btn_TestNextPhase {
            get {
                return ResourceManager.GetString("Btn_TestNextPhase", resourceCulture);
            }
        }

        public static string Btn_UnHide {
            get {
                return ResourceManager.GetString("Btn_UnHide", resourceCulture);
            }
        }

        public static string Btn_Yes {
            get {
                return ResourceManager.GetString("Btn_Yes", resourceCulture);
            }
        }

        public static string Btn3302_SessionSummary {
            get {
                return ResourceManager.GetString("Btn3302_SessionSummary", resourceCulture);
            }
        }

        public static string Btn3302AnalyzerSettings {
            get {
                return ResourceManager.GetString("Btn3302AnalyzerSettings", resourceCulture);
            }
        }

        public static string Btn3302CalVerification {
            get {
                return ResourceManager.GetString("Btn3302CalVerification", resourceCulture);
            }
        }

        public static string Btn3302ConnectAnalyzer {
            get {
                return ResourceManager.GetString("Btn3302ConnectAnalyzer", resourceCulture);
            }
        }

        public static string Btn3302IndividualSiteTestSelection {
            get {
                return ResourceManager.GetString("Btn3302IndividualSiteTestSelection", resourceCulture);
            }
        }

        public static string Btn3302IntegratedSiteTest {
            get {
                return ResourceManager.GetString("Btn3302IntegratedSiteTest", resourceCulture);
            }
        }

        public static string Btn3302SelectSite {
            get {
                return ResourceManager.GetString("Btn3302SelectSite", resourceCulture);
            }
        }

        public static string BtnOp_FftBased {
            get {
                return ResourceManager.GetString("BtnOp_FftBased", resourceCulture);
            }
        }

        public static string BtnOp_Fundamental {
            get {
                return ResourceManager.GetString("BtnOp_Fundamental", resourceCulture);
            }
        }

        public static string BtnOp_TimeDomain {
            get {
                return ResourceManager.GetString("BtnOp_TimeDomain", resourceCulture);
            }
        }

        public static string Chk_SplitWaveChannels {
            get {
                return ResourceManager.GetString("Chk_SplitWaveChannels", resourceCulture);
            }
        }

        public static string Color_Black {
            get {
                return ResourceManager.GetString("Color_Black", resourceCulture);
            }
        }

        public static string Color_Blue {
            get {
                return ResourceManager.GetString("Color_Blue", resourceCulture);
            }
        }

        public static string Color_Brown {
            get {
                return ResourceManager.GetString("Color_Brown", resourceCulture);
            }
        }

        public static string Color_Gray {
            get {
                return ResourceManager.GetString("Color_Gray", resourceCulture);
            }
        }

        public static string Color_Green {
            get {
                return ResourceManager.GetString("Color_Green", resourceCulture);
            }
        }

        public static string Color_Orange {
            get {
                return ResourceManager.GetString("Color_Orange", resourceCulture);
            }
        }

        public static string Color_Red {
            get {
                return ResourceManager.GetString("Color_Red", resourceCulture);
            }
        }

        public static string Color_Yellow {
            get {
                return ResourceManager.GetString("Color_Yellow", resourceCulture);
            }
        }

        public static string comission_selectingFile {
            get {
                return ResourceManager.GetString("comission_selectingFile", resourceCulture);
            }
        }

        public static string comission_selectingFileTitle {
            get {
                return ResourceManager.GetString("comission_selectingFileTitle", resourceCulture);
            }
        }

        public static string commision_stepOne {
            get {
                return ResourceManager.GetString("commision_stepOne", resourceCulture);
            }
        }

        public static string commision_stepTwo {
            get {
                return ResourceManager.GetString("commision_stepTwo", resourceCulture);
            }
        }

        public static string d {
            get {
                return ResourceManager.GetString("d", resourceCulture);
            }
        }

        public static string DatabaseValidation_FixIssues {
            get {
                return ResourceManager.GetString("DatabaseValidation_FixIssues", resourceCulture);
            }
        }

        public static string DatabaseValidation_IssueMessage {
            get {
                return ResourceManager.GetString("DatabaseValidation_IssueMessage", resourceCulture);
            }
        }

        public static string DatabaseValidation_IssuesWereLoggedTo {
            get {
                return ResourceManager.GetString("DatabaseValidation_IssuesWereLoggedTo", resourceCulture);
            }
        }

        public static string DatabaseValidation_WouldYouLikeToPrintIssuesToFile {
            get {
                return ResourceManager.GetString("DatabaseValidation_WouldYouLikeToPrintIssuesToFile", resourceCulture);
            }
        }

        public static string Db_Sync_Failed {
            get {
                return ResourceManager.GetString("Db_Sync_Failed", resourceCulture);
            }
        }

        public static string Db_Sync_Success {
            get {
                return ResourceManager.GetString("Db_Sync_Success", resourceCulture);
            }
        }

        public static string Dlg_AnalyzerDisconnect {
            get {
                return ResourceManager.GetString("Dlg_AnalyzerDisconnect", resourceCulture);
            }
        }

        public static string Dlg_ErrWfgBadChannel {
            get {
                return ResourceManager.GetString("Dlg_ErrWfgBadChannel", resourceCulture);
            }
        }

        public static string Dlg_ErrWfgCmux {
            get {
                return ResourceManager.GetString("Dlg_ErrWfgCmux", resourceCulture);
            }
        }

        public static string Dlg_ErrWfgCommFailed {
            get {
                return ResourceManager.GetString("Dlg_ErrWfgCommFailed", resourceCulture);
            }
        }

        public static string Dlg_ErrWfgExternCurrent {
            get {
                return ResourceManager.GetString("Dlg_ErrWfgExternCurrent", resourceCulture);
            }
        }

        public static string Dlg_ErrWfgExternSignal {
            get {
                return ResourceManager.GetString("Dlg_ErrWfgExternSignal", resourceCulture);
            }
        }

        public static string Dlg_ErrWfgExternVoltage {
            get {
                return ResourceManager.GetString("Dlg_ErrWfgExternVoltage", resourceCulture);
            }
        }

        public static string Dlg_ErrWfgNoAuxPower {
            get {
                return ResourceManager.GetString("Dlg_ErrWfgNoAuxPower", resourceCulture);
            }
        }

        public static string Dlg_ErrWfgNoSignal {
            get {
                return ResourceManager.GetString("Dlg_ErrWfgNoSignal", resourceCulture);
            }
        }

        public static string Dlg_ErrWfgOverdrive {
            get {
                return ResourceManager.GetString("Dlg_ErrWfgOverdrive", resourceCulture);
            }
        }

        public static string Dlg_ErrWfgStepping {
            get {
                return ResourceManager.GetString("Dlg_ErrWfgStepping", resourceCulture);
            }
        }

        public static string Dlg_ErrWfgThd {
            get {
                return ResourceManager.GetString("Dlg_ErrWfgThd", resourceCulture);
            }
        }

        public static string Dlg_ErrWfgUnsupported {
            get {
                return ResourceManager.GetString("Dlg_ErrWfgUnsupported", resourceCulture);
            }
        }

        public static string Dlg_LoadingAnalyzerSettings {
            get {
                return ResourceManager.GetString("Dlg_LoadingAnalyzerSettings", resourceCulture);
            }
        }

        public static string Dlg_LoadingIstSetup {
            get {
                return ResourceManager.GetString("Dlg_LoadingIstSetup", resourceCulture);
            }
        }

        public static string Dlg_LoadingSite {
            get {
                return ResourceManager.GetString("Dlg_LoadingSite", resourceCulture);
            }
        }

        public static string Dlg_LoadingSiteList {
            get {
                return ResourceManager.GetString("Dlg_LoadingSiteList", resourceCulture);
            }
        }

        public static string Dlg_MsmImportCancel {
            get {
                return ResourceManager.GetString("Dlg_MsmImportCancel", resourceCulture);
            }
        }

        public static string Dlg_NoConnectMethod {
            get {
                return ResourceManager.GetString("Dlg_NoConnectMethod", resourceCulture);
            }
        }

        public static string Dlg_PhantomLoadStartMessage {
            get {
                return ResourceManager.GetString("Dlg_PhantomLoadStartMessage", resourceCulture);
            }
        }

        public static string Dlg_PmDbPull {
            get {
                return ResourceManager.GetString("Dlg_PmDbPull", resourceCulture);
            }
        }

        public static string Dlg_PmDbPush {
            get {
                return ResourceManager.GetString("Dlg_PmDbPush", resourceCulture);
            }
        }

        public static string Dlg_PmDbSync {
            get {
                return ResourceManager.GetString("Dlg_PmDbSync", resourceCulture);
            }
        }

        public static string Dlg_SavingAnalyzerSettings {
            get {
                return ResourceManager.GetString("Dlg_SavingAnalyzerSettings", resourceCulture);
            }
        }

        public static string Dlg_SettingsRequireRestart {
            get {
                return ResourceManager.GetString("Dlg_SettingsRequireRestart", resourceCulture);
            }
        }

        public static string Dlg_StartingTestSession {
            get {
                return ResourceManager.GetString("Dlg_StartingTestSession", resourceCulture);
            }
        }

        public static string Dlg_StatusSaveTestData {
            get {
                return ResourceManager.GetString("Dlg_StatusSaveTestData", resourceCulture);
            }
        }

        public static string Dlg_UserTestCancel {
            get {
                return ResourceManager.GetString("Dlg_UserTestCancel", resourceCulture);
            }
        }

        public static string DlgErr_NoPowermaster {
            get {
                return ResourceManager.GetString("DlgErr_NoPowermaster", resourceCulture);
            }
        }

        public static string DlgMsg_PhaseFault {
            get {
                return ResourceManager.GetString("DlgMsg_PhaseFault", resourceCulture);
            }
        }

        public static string DlgMsg_RmsFault {
            get {
                return ResourceManager.GetString("DlgMsg_RmsFault", resourceCulture);
            }
        }

        public static string DlgMsg_SiteChangeReload {
            get {
                return ResourceManager.GetString("DlgMsg_SiteChangeReload", resourceCulture);
            }
        }

        public static string DlgTitle_Alert {
            get {
                return ResourceManager.GetString("DlgTitle_Alert", resourceCulture);
            }
        }

        public static string DlgTitle_Error {
            get {
                return ResourceManager.GetString("DlgTitle_Error", resourceCulture);
            }
        }

        public static string DlgTitle_Info {
            get {
                return ResourceManager.GetString("DlgTitle_Info", resourceCulture);
            }
        }

        public static string DlgTitle_Success {
            get {
                return ResourceManager.GetString("DlgTitle_Success", resourceCulture);
            }
        }

        public static string DlgTitle_Warn {
            get {
                return ResourceManager.GetString("DlgTitle_Warn", resourceCulture);
            }
        }

        public static string DlgTitleRestartRequired {
            get {
                return ResourceManager.GetString("DlgTitleRestartRequired", resourceCulture);
            }
        }

        public static string Err_AnalyzerCommGeneric {
            get {
                return ResourceManager.GetString("Err_AnalyzerCommGeneric", resourceCulture);
            }
        }

        public static string Err_AnalyzerUpdateRequired {
            get {
                return ResourceManager.GetString("Err_AnalyzerUpdateRequired", resourceCulture);
            }
        }

        public static string Err_CompatibilityWarning {
            get {
                return ResourceManager.GetString("Err_CompatibilityWarning", resourceCulture);
            }
        }

        public static string Err_MissingData {
            get {
                return ResourceManager.GetString("Err_MissingData", resourceCulture);
            }
        }

        public static string Err_MissingHarmonicData {
            get {
                return ResourceManager.GetString("Err_MissingHarmonicData", resourceCulture);
            }
        }

        public static string Err_MissingWaveformData {
            get {
                return ResourceManager.GetString("Err_MissingWaveformData", resourceCulture);
            }
        }

        public static string Err_PrmUpdateRequired {
            get {
                return ResourceManager.GetString("Err_PrmUpdateRequired", resourceCulture);
            }
        }

        public static string Err_Required {
            get {
                return ResourceManager.GetString("Err_Required", resourceCulture);
            }
        }

        public static string Err_TestNotRun {
            get {
                return ResourceManager.GetString("Err_TestNotRun", resourceCulture);
            }
        }

        public static string Error_Optic_Adjust_Source {
            get {
                return ResourceManager.GetString("Error_Optic_Adjust_Source", resourceCulture);
            }
        }

        public static string Error_Optic_Adjust_VSW {
            get {
                return ResourceManager.GetString("Error_Optic_Adjust_VSW", resourceCulture);
            }
        }

        public static string Error_TestFailGeneric {
            get {
                return ResourceManager.GetString("Error_TestFailGeneric", resourceCulture);
            }
        }

        public static string ErrStr_Trans {
            get {
                return ResourceManager.GetString("ErrStr_Trans", resourceCulture);
            }
        }

        public static string ErrStr_Trans_BurdenCooldown {
            get {
                return ResourceManager.GetString("ErrStr_Trans_BurdenCooldown", resourceCulture);
            }
        }

        public static string ErrStr_Trans_CrossPhase {
            get {
                return ResourceManager.GetString("ErrStr_Trans_CrossPhase", resourceCulture);
            }
        }

        public static string ErrStr_Trans_LoPrimary {
            get {
                return ResourceManager.GetString("ErrStr_Trans_LoPrimary", resourceCulture);
            }
        }

        public static string ErrStr_Trans_LoSecondary {
            get {
                return ResourceManager.GetString("ErrStr_Trans_LoSecondary", resourceCulture);
            }
        }

        public static string ErrStr_Trans_MaxAmp {
            get {
                return ResourceManager.GetString("ErrStr_Trans_MaxAmp", resourceCulture);
            }
        }

        public static string ErrStr_Trans_Polarity {
            get {
                return ResourceManager.GetString("ErrStr_Trans_Polarity", resourceCulture);
            }
        }

        public static string ErrStr_Trans_Unknown {
            get {
                return ResourceManager.GetString("ErrStr_Trans_Unknown", resourceCulture);
            }
        }

        public static string ExportingFile_dlg {
            get {
                return ResourceManager.GetString("ExportingFile_dlg", resourceCulture);
            }
        }

        public static string ExportWasSuccessful_dlg {
            get {
                return ResourceManager.GetString("ExportWasSuccessful_dlg", resourceCulture);
            }
        }

        public static string File_Corrupted_Err {
            get {
                return ResourceManager.GetString("File_Corrupted_Err", resourceCulture);
            }
        }

        public static string FiledToExport_dlg {
            get {
                return ResourceManager.GetString("FiledToExport_dlg", resourceCulture);
            }
        }

        public static string FileType_Csv {
            get {
                return ResourceManager.GetString("FileType_Csv", resourceCulture);
            }
        }

        public static string FileType_iVue {
            get {
                return ResourceManager.GetString("FileType_iVue", resourceCulture);
            }
        }

        public static string FileType_MsmDataXml {
            get {
                return ResourceManager.GetString("FileType_MsmDataXml", resourceCulture);
            }
        }

        public static string FileType_MsmDb {
            get {
                return ResourceManager.GetString("FileType_MsmDb", resourceCulture);
            }
        }

        public static string FileType_MsmExecutable {
            get {
                return ResourceManager.GetString("FileType_MsmExecutable", resourceCulture);
            }
        }

        public static string FileType_PDF {
            get {
                return ResourceManager.GetString("FileType_PDF", resourceCulture);
            }
        }

        public static string FileType_Txt {
            get {
                return ResourceManager.GetString("FileType_Txt", resourceCulture);
            }
        }

        public static string FileType_Zip {
            get {
                return ResourceManager.GetString("FileType_Zip", resourceCulture);
            }
        }

        public static string GraphTitle_CtPhaseVsBurden {
            get {
                return ResourceManager.GetString("GraphTitle_CtPhaseVsBurden", resourceCulture);
            }
        }

        public static string Hdr_DbOptions {
            get {
                return ResourceManager.GetString("Hdr_DbOptions", resourceCulture);
            }
        }

        public static string Hdr_Harmonics {
            get {
                return ResourceManager.GetString("Hdr_Harmonics", resourceCulture);
            }
        }

        public static string Hdr_Reports {
            get {
                return ResourceManager.GetString("Hdr_Reports", resourceCulture);
            }
        }

        public static string Hdr_VectorDiagramOptions {
            get {
                return ResourceManager.GetString("Hdr_VectorDiagramOptions", resourceCulture);
            }
        }

        public static string IdenticalComponentFound_Msg {
            get {
                return ResourceManager.GetString("IdenticalComponentFound_Msg", resourceCulture);
            }
        }

        public static string Impl_Per_Wh_lbl {
            get {
                return ResourceManager.GetString("Impl_Per_Wh_lbl", resourceCulture);
            }
        }

        public static string Lab_CannotSaveOverDefaultTest {
            get {
                return ResourceManager.GetString("Lab_CannotSaveOverDefaultTest", resourceCulture);
            }
        }

        public static string Lab_CleaningUp {
            get {
                return ResourceManager.GetString("Lab_CleaningUp", resourceCulture);
            }
        }

        public static string Lab_CommError {
            get {
                return ResourceManager.GetString("Lab_CommError", resourceCulture);
            }
        }

        public static string Lab_Finished {
            get {
                return ResourceManager.GetString("Lab_Finished", resourceCulture);
            }
        }

        public static string Lab_InitlizeComFailed {
            get {
                return ResourceManager.GetString("Lab_InitlizeComFailed", resourceCulture);
            }
        }

        public static string Lab_IssuesCommunicating {
            get {
                return ResourceManager.GetString("Lab_IssuesCommunicating", resourceCulture);
            }
        }

        public static string Lab_IssuesCommunicationWithVSW {
            get {
                return ResourceManager.GetString("Lab_IssuesCommunicationWithVSW", resourceCulture);
            }
        }

        public static string Lab_IssuesWithSocketState {
            get {
                return ResourceManager.GetString("Lab_IssuesWithSocketState", resourceCulture);
            }
        }

        public static string Lab_MeterTestResults {
            get {
                return ResourceManager.GetString("Lab_MeterTestResults", resourceCulture);
            }
        }

        public static string Lab_Running {
            get {
                return ResourceManager.GetString("Lab_Running", resourceCulture);
            }
        }

        public static string Lab_SettingUpTest {
            get {
                return ResourceManager.GetString("Lab_SettingUpTest", resourceCulture);
            }
        }

        public static string Lab_SettingUpTests {
            get {
                return ResourceManager.GetString("Lab_SettingUpTests", resourceCulture);
            }
        }

        public static string Lab_Starting {
            get {
                return ResourceManager.GetString("Lab_Starting", resourceCulture);
            }
        }

        public static string Lab_StartingWFG {
            get {
                return ResourceManager.GetString("Lab_StartingWFG", resourceCulture);
            }
        }

        public static string Lab_TestFinishingUp {
            get {
                return ResourceManager.GetString("Lab_TestFinishingUp", resourceCulture);
            }
        }

        public static string Lab_TestRunning {
            get {
                return ResourceManager.GetString("Lab_TestRunning", resourceCulture);
            }
        }

        public static string Lab_TestStarted {
            get {
                return ResourceManager.GetString("Lab_TestStarted", resourceCulture);
            }
        }

        public static string Lab_TestTimedOut {
            get {
                return ResourceManager.GetString("Lab_TestTimedOut", resourceCulture);
            }
        }

        public static string Lab_Waiting {
            get {
                return ResourceManager.GetString("Lab_Waiting", resourceCulture);
            }
        }

        public static string Lab_WaitingForPulse {
            get {
                return ResourceManager.GetString("Lab_WaitingForPulse", resourceCulture);
            }
        }

        public static string Label {
            get {
                return ResourceManager.GetString("Label", resourceCulture);
            }
        }

        public static string Label_AccClass {
            get {
                return ResourceManager.GetString("Label_AccClass", resourceCulture);
            }
        }

        public static string Label_AccountNumber {
            get {
                return ResourceManager.GetString("Label_AccountNumber", resourceCulture);
            }
        }

        public static string Label_AccuracyClass {
            get {
                return ResourceManager.GetString("Label_AccuracyClass", resourceCulture);
            }
        }

        public static string Label_AccuracyClassShort {
            get {
                return ResourceManager.GetString("Label_AccuracyClassShort", resourceCulture);
            }
        }

        public static string Label_AccuracyCustom {
            get {
                return ResourceManager.GetString("Label_AccuracyCustom", resourceCulture);
            }
        }

        public static string Label_AccuracyParallelogram {
            get {
                return ResourceManager.GetString("Label_AccuracyParallelogram", resourceCulture);
            }
        }

        public static string Label_AccuracySpec1 {
            get {
                return ResourceManager.GetString("Label_AccuracySpec1", resourceCulture);
            }
        }

        public static string Label_AccuracySpec2 {
            get {
                return ResourceManager.GetString("Label_AccuracySpec2", resourceCulture);
            }
        }

        public static string Label_AccuracySpec3 {
            get {
                return ResourceManager.GetString("Label_AccuracySpec3", resourceCulture);
            }
        }

        public static string Label_ActivePower {
            get {
                return ResourceManager.GetString("Label_ActivePower", resourceCulture);
            }
        }

        public static string Label_AddrCity {
            get {
                return ResourceManager.GetString("Label_AddrCity", resourceCulture);
            }
        }

        public static string Label_AddrCountry {
            get {
                return ResourceManager.GetString("Label_AddrCountry", resourceCulture);
            }
        }

        public static string Label_Address {
            get {
                return ResourceManager.GetString("Label_Address", resourceCulture);
            }
        }

        public static string Label_AddrLine1 {
            get {
                return ResourceManager.GetString("Label_AddrLine1", resourceCulture);
            }
        }

        public static string Label_AddrLine2 {
            get {
                return ResourceManager.GetString("Label_AddrLine2", resourceCulture);
            }
        }

        public static string Label_AddrPostCode {
            get {
                return ResourceManager.GetString("Label_AddrPostCode", resourceCulture);
            }
        }

        public static string Label_AddrState {
            get {
                return ResourceManager.GetString("Label_AddrState", resourceCulture);
            }
        }

        public static string Label_Analyzer {
            get {
                return ResourceManager.GetString("Label_Analyzer", resourceCulture);
            }
        }

        public static string Label_ApparentPower {
            get {
                return ResourceManager.GetString("Label_ApparentPower", resourceCulture);
            }
        }

        public static string Label_Barcode {
            get {
                return ResourceManager.GetString("Label_Barcode", resourceCulture);
            }
        }

        public static string Label_BasicTestData {
            get {
                return ResourceManager.GetString("Label_BasicTestData", resourceCulture);
            }
        }

        public static string Label_BillingMultiplier {
            get {
                return ResourceManager.GetString("Label_BillingMultiplier", resourceCulture);
            }
        }

        public static string Label_BlockInterval {
            get {
                return ResourceManager.GetString("Label_BlockInterval", resourceCulture);
            }
        }

        public static string Label_Burden {
            get {
                return ResourceManager.GetString("Label_Burden", resourceCulture);
            }
        }

        public static string Label_BurdenClass {
            get {
                return ResourceManager.GetString("Label_BurdenClass", resourceCulture);
            }
        }

        public static string Label_BurdenClassShort {
            get {
                return ResourceManager.GetString("Label_BurdenClassShort", resourceCulture);
            }
        }

        public static string Label_BurdenMeasureCommon {
            get {
                return ResourceManager.GetString("Label_BurdenMeasureCommon", resourceCulture);
            }
        }

        public static string Label_BurdenOhms {
            get {
                return ResourceManager.GetString("Label_BurdenOhms", resourceCulture);
            }
        }

        public static string Label_BurdenVA {
            get {
                return ResourceManager.GetString("Label_BurdenVA", resourceCulture);
            }
        }

        public static string Label_CatalogNo {
            get {
                return ResourceManager.GetString("Label_CatalogNo", resourceCulture);
            }
        }

        public static string Label_Comments {
            get {
                return ResourceManager.GetString("Label_Comments", resourceCulture);
            }
        }

        public static string Label_CompareToStandard {
            get {
                return ResourceManager.GetString("Label_CompareToStandard", resourceCulture);
            }
        }

        public static string Label_Connection_Status {
            get {
                return ResourceManager.GetString("Label_Connection_Status", resourceCulture);
            }
        }

        public static string Label_ConStatus {
            get {
                return ResourceManager.GetString("Label_ConStatus", resourceCulture);
            }
        }

        public static string Label_CtBurden {
            get {
                return ResourceManager.GetString("Label_CtBurden", resourceCulture);
            }
        }

        public static string Label_CtBurdenMeasure {
            get {
                return ResourceManager.GetString("Label_CtBurdenMeasure", resourceCulture);
            }
        }

        public static string Label_CtBurdenMeasurements {
            get {
                return ResourceManager.GetString("Label_CtBurdenMeasurements", resourceCulture);
            }
        }

        public static string Label_CtErrorLimits {
            get {
                return ResourceManager.GetString("Label_CtErrorLimits", resourceCulture);
            }
        }

        public static string Label_CtMaxBurdenAdd {
            get {
                return ResourceManager.GetString("Label_CtMaxBurdenAdd", resourceCulture);
            }
        }

        public static string Label_CtRatio {
            get {
                return ResourceManager.GetString("Label_CtRatio", resourceCulture);
            }
        }

        public static string Label_CtRatioTest {
            get {
                return ResourceManager.GetString("Label_CtRatioTest", resourceCulture);
            }
        }

        public static string Label_CTs {
            get {
                return ResourceManager.GetString("Label_CTs", resourceCulture);
            }
        }

        public static string Label_CtTest {
            get {
                return ResourceManager.GetString("Label_CtTest", resourceCulture);
            }
        }

        public static string Label_CtTestMode {
            get {
                return ResourceManager.GetString("Label_CtTestMode", resourceCulture);
            }
        }

        public static string Label_Current {
            get {
                return ResourceManager.GetString("Label_Current", resourceCulture);
            }
        }

        public static string Label_CustAcctNumber {
            get {
                return ResourceManager.GetString("Label_CustAcctNumber", resourceCulture);
            }
        }

        public static string Label_Customer {
            get {
                return ResourceManager.GetString("Label_Customer", resourceCulture);
            }
        }

        public static string Label_CustomerDetails {
            get {
                return ResourceManager.GetString("Label_CustomerDetails", resourceCulture);
            }
        }

        public static string Label_CustomerLoad {
            get {
                return ResourceManager.GetString("Label_CustomerLoad", resourceCulture);
            }
        }

        public static string Label_CustomerLoadMeterTest {
            get {
                return ResourceManager.GetString("Label_CustomerLoadMeterTest", resourceCulture);
            }
        }

        public static string Label_CustomerLoadOverallTest {
            get {
                return ResourceManager.GetString("Label_CustomerLoadOverallTest", resourceCulture);
            }
        }

        public static string Label_CustomerLoadTest {
            get {
                return ResourceManager.GetString("Label_CustomerLoadTest", resourceCulture);
            }
        }

        public static string Label_CustomValue {
            get {
                return ResourceManager.GetString("Label_CustomValue", resourceCulture);
            }
        }

        public static string Label_DatabaseName {
            get {
                return ResourceManager.GetString("Label_DatabaseName", resourceCulture);
            }
        }

        public static string Label_DatabaseSyncing {
            get {
                return ResourceManager.GetString("Label_DatabaseSyncing", resourceCulture);
            }
        }

        public static string Label_DataSource {
            get {
                return ResourceManager.GetString("Label_DataSource", resourceCulture);
            }
        }

        public static string Label_DataType {
            get {
                return ResourceManager.GetString("Label_DataType", resourceCulture);
            }
        }

        public static string Label_Date {
            get {
                return ResourceManager.GetString("Label_Date", resourceCulture);
            }
        }

        public static string Label_DateFilterStart {
            get {
                return ResourceManager.GetString("Label_DateFilterStart", resourceCulture);
            }
        }

        public static string Label_DateFilterStop {
            get {
                return ResourceManager.GetString("Label_DateFilterStop", resourceCulture);
            }
        }

        public static string Label_Del_Recv {
            get {
                return ResourceManager.GetString("Label_Del_Recv", resourceCulture);
            }
        }

        public static string Label_Deliver_Recieve {
            get {
                return ResourceManager.GetString("Label_Deliver_Recieve", resourceCulture);
            }
        }

        public static string Label_Delivered {
            get {
                return ResourceManager.GetString("Label_Delivered", resourceCulture);
            }
        }

        public static string Label_DemandInterval {
            get {
                return ResourceManager.GetString("Label_DemandInterval", resourceCulture);
            }
        }

        public static string Label_DemandPeriod {
            get {
                return ResourceManager.GetString("Label_DemandPeriod", resourceCulture);
            }
        }

        public static string Label_DemandRegisterTest {
            get {
                return ResourceManager.GetString("Label_DemandRegisterTest", resourceCulture);
            }
        }

        public static string Label_DemandTest {
            get {
                return ResourceManager.GetString("Label_DemandTest", resourceCulture);
            }
        }

        public static string Label_DemandTestInterval15 {
            get {
                return ResourceManager.GetString("Label_DemandTestInterval15", resourceCulture);
            }
        }

        public static string Label_DemandTestInterval3 {
            get {
                return ResourceManager.GetString("Label_DemandTestInterval3", resourceCulture);
            }
        }

        public static string Label_DemandTestInterval5 {
            get {
                return ResourceManager.GetString("Label_DemandTestInterval5", resourceCulture);
            }
        }

        public static string Label_DemandTestViewAvg {
            get {
                return ResourceManager.GetString("Label_DemandTestViewAvg", resourceCulture);
            }
        }

        public static string Label_DemandTestViewEnergy {
            get {
                return ResourceManager.GetString("Label_DemandTestViewEnergy", resourceCulture);
            }
        }

        public static string Label_DemandTestViewSum {
            get {
                return ResourceManager.GetString("Label_DemandTestViewSum", resourceCulture);
            }
        }

        public static string Label_Detected_Devices {
            get {
                return ResourceManager.GetString("Label_Detected_Devices", resourceCulture);
            }
        }

        public static string Label_Diameter {
            get {
                return ResourceManager.GetString("Label_Diameter", resourceCulture);
            }
        }

        public static string Label_DoDemandTest {
            get {
                return ResourceManager.GetString("Label_DoDemandTest", resourceCulture);
            }
        }

        public static string Label_DoOverallTest {
            get {
                return ResourceManager.GetString("Label_DoOverallTest", resourceCulture);
            }
        }

        public static string Label_DoubleWrap {
            get {
                return ResourceManager.GetString("Label_DoubleWrap", resourceCulture);
            }
        }

        public static string Label_ElectricMeters {
            get {
                return ResourceManager.GetString("Label_ElectricMeters", resourceCulture);
            }
        }

        public static string Label_Enable_Audio_Feedback {
            get {
                return ResourceManager.GetString("Label_Enable_Audio_Feedback", resourceCulture);
            }
        }

        public static string Label_EnablePassFail {
            get {
                return ResourceManager.GetString("Label_EnablePassFail", resourceCulture);
            }
        }

        public static string Label_Energy {
            get {
                return ResourceManager.GetString("Label_Energy", resourceCulture);
            }
        }

        public static string Label_EnergyTestMode {
            get {
                return ResourceManager.GetString("Label_EnergyTestMode", resourceCulture);
            }
        }

        public static string Label_ErrLim {
            get {
                return ResourceManager.GetString("Label_ErrLim", resourceCulture);
            }
        }

        public static string Label_ErrorLimits {
            get {
                return ResourceManager.GetString("Label_ErrorLimits", resourceCulture);
            }
        }

        public static string Label_ExportArchive {
            get {
                return ResourceManager.GetString("Label_ExportArchive", resourceCulture);
            }
        }

        public static string Label_ExportDirectory {
            get {
                return ResourceManager.GetString("Label_ExportDirectory", resourceCulture);
            }
        }

        public static string Label_ExportFilters {
            get {
                return ResourceManager.GetString("Label_ExportFilters", resourceCulture);
            }
        }

        public static string Label_ExportOptions {
            get {
                return ResourceManager.GetString("Label_ExportOptions", resourceCulture);
            }
        }

        public static string Label_ExportSingleFile {
            get {
                return ResourceManager.GetString("Label_ExportSingleFile", resourceCulture);
            }
        }

        public static string Label_Filters {
            get {
                return ResourceManager.GetString("Label_Filters", resourceCulture);
            }
        }

        public static string Label_Flow {
            get {
                return ResourceManager.GetString("Label Flow", resourceCulture);
            }
        }

        public static string Label_Four {
            get {
                return ResourceManager.GetString("Label_Four", resourceCulture);
            }
        }

        public static string Label_Frequency {
            get {
                return ResourceManager.GetString("Label_Frequency", resourceCulture);
            }
        }

        public static string Label_HarmonicMax {
            get {
                return ResourceManager.GetString("Label_HarmonicMax", resourceCulture);
            }
        }

        public static string Label_Harmonics {
            get {
                return ResourceManager.GetString("Label_Harmonics", resourceCulture);
            }
        }

        public static string Label_HarmonicThreshold {
            get {
                return ResourceManager.GetString("Label_HarmonicThreshold", resourceCulture);
            }
        }

        public static string Label_Header {
            get {
                return ResourceManager.GetString("Label_Header", resourceCulture);
            }
        }

        public static string Label_Home {
            get {
                return ResourceManager.GetString("Label_Home", resourceCulture);
            }
        }

        public static string Label_Interval {
            get {
                return ResourceManager.GetString("Label_Interval", resourceCulture);
            }
        }

        public static string Label_Interval_Short {
            get {
                return ResourceManager.GetString("Label_Interval_Short", resourceCulture);
            }
        }

        public static string Label_IntervalsRemaining {
            get {
                return ResourceManager.GetString("Label_IntervalsRemaining", resourceCulture);
            }
        }

        public static string Label_IPhase {
            get {
                return ResourceManager.GetString("Label_IPhase", resourceCulture);
            }
        }

        public static string Label_IsEnabled {
            get {
                return ResourceManager.GetString("Label_IsEnabled", resourceCulture);
            }
        }

        public static string Label_IsFactory {
            get {
                return ResourceManager.GetString("Label_IsFactory", resourceCulture);
            }
        }

        public static string Label_Ithd {
            get {
                return ResourceManager.GetString("Label_Ithd", resourceCulture);
            }
        }

        public static string Label_KeySites {
            get {
                return ResourceManager.GetString("Label_KeySites", resourceCulture);
            }
        }

        public static string Label_Kt {
            get {
                return ResourceManager.GetString("Label_Kt", resourceCulture);
            }
        }

        public static string Label_Label {
            get {
                return ResourceManager.GetString("Label_Label", resourceCulture);
            }
        }

        public static string Label_Lag {
            get {
                return ResourceManager.GetString("Label_Lag", resourceCulture);
            }
        }

        public static string Label_LastSyncDate {
            get {
                return ResourceManager.GetString("Label_LastSyncDate", resourceCulture);
            }
        }

        public static string Label_LastTestDate {
            get {
                return ResourceManager.GetString("Label_LastTestDate", resourceCulture);
            }
        }

        public static string Label_Latest {
            get {
                return ResourceManager.GetString("Label_Latest", resourceCulture);
            }
        }

        public static string Label_Lead {
            get {
                return ResourceManager.GetString("Label_Lead", resourceCulture);
            }
        }

        public static string Label_Lead_Lag {
            get {
                return ResourceManager.GetString("Label_Lead_Lag", resourceCulture);
            }
        }

        public static string Label_LeadLag {
            get {
                return ResourceManager.GetString("Label_LeadLag", resourceCulture);
            }
        }

        public static string Label_Length {
            get {
                return ResourceManager.GetString("Label_Length", resourceCulture);
            }
        }

        public static string Label_Limits {
            get {
                return ResourceManager.GetString("Label_Limits", resourceCulture);
            }
        }

        public static string Label_Manufacturer {
            get {
                return ResourceManager.GetString("Label_Manufacturer", resourceCulture);
            }
        }

        public static string Label_Maximum {
            get {
                return ResourceManager.GetString("Label_Maximum", resourceCulture);
            }
        }

        public static string Label_MeasuredBurden {
            get {
                return ResourceManager.GetString("Label_MeasuredBurden", resourceCulture);
            }
        }

        public static string Label_MeasuredOmega {
            get {
                return ResourceManager.GetString("Label_MeasuredOmega", resourceCulture);
            }
        }

        public static string Label_MeasuredRatio {
            get {
                return ResourceManager.GetString("Label_MeasuredRatio", resourceCulture);
            }
        }

        public static string Label_MeasurementTime {
            get {
                return ResourceManager.GetString("Label_MeasurementTime", resourceCulture);
            }
        }

        public static string Label_Meter {
            get {
                return ResourceManager.GetString("Label_Meter", resourceCulture);
            }
        }

        public static string Label_Meter_Componet_Test_Summary {
            get {
                return ResourceManager.GetString("Label_Meter_Componet_Test_Summary", resourceCulture);
            }
        }

        public static string Label_MeterBase {
            get {
                return ResourceManager.GetString("Label_MeterBase", resourceCulture);
            }
        }

        public static string Label_MeterClass {
            get {
                return ResourceManager.GetString("Label_MeterClass", resourceCulture);
            }
        }

        public static string Label_MeterErrorLimits {
            get {
                return ResourceManager.GetString("Label_MeterErrorLimits", resourceCulture);
            }
        }

        public static string Label_MeterForm {
            get {
                return ResourceManager.GetString("Label_MeterForm", resourceCulture);
            }
        }

        public static string Label_MeterInfo {
            get {
                return ResourceManager.GetString("Label_MeterInfo", resourceCulture);
            }
        }

        public static string Label_MeterKt {
            get {
                return ResourceManager.GetString("Label_MeterKt", resourceCulture);
            }
        }

        public static string Label_MeterModel {
            get {
                return ResourceManager.GetString("Label_MeterModel", resourceCulture);
            }
        }

        public static string Label_MeterNumber {
            get {
                return ResourceManager.GetString("Label_MeterNumber", resourceCulture);
            }
        }

        public static string Label_MeterSerial {
            get {
                return ResourceManager.GetString("Label_MeterSerial", resourceCulture);
            }
        }

        public static string Label_MeterTest {
            get {
                return ResourceManager.GetString("Label_MeterTest", resourceCulture);
            }
        }

        public static string Label_MeterTestCommon {
            get {
                return ResourceManager.GetString("Label_MeterTestCommon", resourceCulture);
            }
        }

        public static string Label_MeterTestData {
            get {
                return ResourceManager.GetString("Label_MeterTestData", resourceCulture);
            }
        }

        public static string Label_MeterVectorDiagram {
            get {
                return ResourceManager.GetString("Label_MeterVectorDiagram", resourceCulture);
            }
        }

        public static string Label_MfgSn {
            get {
                return ResourceManager.GetString("Label_MfgSn", resourceCulture);
            }
        }

        public static string Label_Minimum {
            get {
                return ResourceManager.GetString("Label_Minimum", resourceCulture);
            }
        }

        public static string Label_Mode {
            get {
                return ResourceManager.GetString("Label_Mode", resourceCulture);
            }
        }

        public static string Label_Model {
            get {
                return ResourceManager.GetString("Label_Model", resourceCulture);
            }
        }

        public static string Label_ModelNo {
            get {
                return ResourceManager.GetString("Label_ModelNo", resourceCulture);
            }
        }

        public static string Label_Name {
            get {
                return ResourceManager.GetString("Label_Name", resourceCulture);
            }
        }

        public static string Label_NameplateRatio {
            get {
                return ResourceManager.GetString("Label_NameplateRatio", resourceCulture);
            }
        }

        public static string Label_NextTestDate {
            get {
                return ResourceManager.GetString("Label_NextTestDate", resourceCulture);
            }
        }

        public static string Label_Npr {
            get {
                return ResourceManager.GetString("Label_Npr", resourceCulture);
            }
        }

        public static string Label_NprFive {
            get {
                return ResourceManager.GetString("Label_NprFive", resourceCulture);
            }
        }

        public static string Label_NprOne {
            get {
                return ResourceManager.GetString("Label_NprOne", resourceCulture);
            }
        }

        public static string Label_One {
            get {
                return ResourceManager.GetString("Label_One", resourceCulture);
            }
        }

        public static string Label_OpDoCustomerLoad {
            get {
                return ResourceManager.GetString("Label_OpDoCustomerLoad", resourceCulture);
            }
        }

        public static string Label_OpEnable {
            get {
                return ResourceManager.GetString("Label_OpEnable", resourceCulture);
            }
        }

        public static string Label_OpExportCtBurden {
            get {
                return ResourceManager.GetString("Label_OpExportCtBurden", resourceCulture);
            }
        }

        public static string Label_OpExportCtRatio {
            get {
                return ResourceManager.GetString("Label_OpExportCtRatio", resourceCulture);
            }
        }

        public static string Label_OpExportCustomerDemand {
            get {
                return ResourceManager.GetString("Label_OpExportCustomerDemand", resourceCulture);
            }
        }

        public static string Label_OpExportCustomerLoad {
            get {
                return ResourceManager.GetString("Label_OpExportCustomerLoad", resourceCulture);
            }
        }

        public static string Label_OpExportOverall {
            get {
                return ResourceManager.GetString("Label_OpExportOverall", resourceCulture);
            }
        }

        public static string Label_OpExportPhantomLoad {
            get {
                return ResourceManager.GetString("Label_OpExportPhantomLoad", resourceCulture);
            }
        }

        public static string Label_OpExportPtBurden {
            get {
                return ResourceManager.GetString("Label_OpExportPtBurden", resourceCulture);
            }
        }

        public static string Label_OpExportPtRatio {
            get {
                return ResourceManager.GetString("Label_OpExportPtRatio", resourceCulture);
            }
        }

        public static string Label_OpIsEnabled {
            get {
                return ResourceManager.GetString("Label_OpIsEnabled", resourceCulture);
            }
        }

        public static string Label_OptionCtDoubleWrap {
            get {
                return ResourceManager.GetString("Label_OptionCtDoubleWrap", resourceCulture);
            }
        }

        public static string Label_OptionSyncTime {
            get {
                return ResourceManager.GetString("Label_OptionSyncTime", resourceCulture);
            }
        }

        public static string Label_OverallKh {
            get {
                return ResourceManager.GetString("Label_OverallKh", resourceCulture);
            }
        }

        public static string Label_OverallKt {
            get {
                return ResourceManager.GetString("Label_OverallKt", resourceCulture);
            }
        }

        public static string Label_OverallTest {
            get {
                return ResourceManager.GetString("Label_OverallTest", resourceCulture);
            }
        }

        public static string Label_PercentRegistration_Short {
            get {
                return ResourceManager.GetString("Label_PercentRegistration_Short", resourceCulture);
            }
        }

        public static string Label_PF {
            get {
                return ResourceManager.GetString("Label_PF", resourceCulture);
            }
        }

        public static string Label_PhantomLoad {
            get {
                return ResourceManager.GetString("Label_PhantomLoad", resourceCulture);
            }
        }

        public static string Label_PhantomLoadSetup {
            get {
                return ResourceManager.GetString("Label_PhantomLoadSetup", resourceCulture);
            }
        }

        public static string Label_PhantomLoadSummary {
            get {
                return ResourceManager.GetString("Label_PhantomLoadSummary", resourceCulture);
            }
        }

        public static string Label_PhantomLoadTest {
            get {
                return ResourceManager.GetString("Label_PhantomLoadTest", resourceCulture);
            }
        }

        public static string Label_Phase {
            get {
                return ResourceManager.GetString("Label_Phase", resourceCulture);
            }
        }

        public static string Label_PhaseError {
            get {
                return ResourceManager.GetString("Label_PhaseError", resourceCulture);
            }
        }

        public static string Label_PhaseErrorDegrees {
            get {
                return ResourceManager.GetString("Label_PhaseErrorDegrees", resourceCulture);
            }
        }

        public static string Label_PhaseErrorMinutes {
            get {
                return ResourceManager.GetString("Label_PhaseErrorMinutes", resourceCulture);
            }
        }

        public static string Label_Phases {
            get {
                return ResourceManager.GetString("Label_Phases", resourceCulture);
            }
        }

        public static string Label_PlSetups {
            get {
                return ResourceManager.GetString("Label_PlSetups", resourceCulture);
            }
        }

        public static string Label_PowerData {
            get {
                return ResourceManager.GetString("Label_PowerData", resourceCulture);
            }
        }

        public static string Label_PowerFactor {
            get {
                return ResourceManager.GetString("Label_PowerFactor", resourceCulture);
            }
        }

        public static string Label_PowerPair {
            get {
                return ResourceManager.GetString("Label_PowerPair", resourceCulture);
            }
        }

        public static string Label_PrimaryCurrent {
            get {
                return ResourceManager.GetString("Label_PrimaryCurrent", resourceCulture);
            }
        }

        public static string Label_PrimaryVoltage {
            get {
                return ResourceManager.GetString("Label_PrimaryVoltage", resourceCulture);
            }
        }

        public static string Label_Probes {
            get {
                return ResourceManager.GetString("Label_Probes", resourceCulture);
            }
        }

        public static string Label_PtBurden {
            get {
                return ResourceManager.GetString("Label_PtBurden", resourceCulture);
            }
        }

        public static string Label_PtBurdenMeasure {
            get {
                return ResourceManager.GetString("Label_PtBurdenMeasure", resourceCulture);
            }
        }

        public static string Label_PtErrorLimits {
            get {
                return ResourceManager.GetString("Label_PtErrorLimits", resourceCulture);
            }
        }

        public static string Label_PtMode {
            get {
                return ResourceManager.GetString("Label_PtMode", resourceCulture);
            }
        }

        public static string Label_PtRatio {
            get {
                return ResourceManager.GetString("Label_PtRatio", resourceCulture);
            }
        }

        public static string Label_PtRatioTest {
            get {
                return ResourceManager.GetString("Label_PtRatioTest", resourceCulture);
            }
        }

        public static string Label_Pts {
            get {
                return ResourceManager.GetString("Label_Pts", resourceCulture);
            }
        }

        public static string Label_PtTestMode {
            get {
                return ResourceManager.GetString("Label_PtTestMode", resourceCulture);
            }
        }

        public static string Label_Pulses {
            get {
                return ResourceManager.GetString("Label_Pulses", resourceCulture);
            }
        }

        public static string Label_PulsesActual {
            get {
                return ResourceManager.GetString("Label_PulsesActual", resourceCulture);
            }
        }

        public static string Label_PulsesExpected {
            get {
                return ResourceManager.GetString("Label_PulsesExpected", resourceCulture);
            }
        }

        public static string Label_RatedVoltage {
            get {
                return ResourceManager.GetString("Label_RatedVoltage", resourceCulture);
            }
        }

        public static string Label_RatingFactor {
            get {
                return ResourceManager.GetString("Label_RatingFactor", resourceCulture);
            }
        }

        public static string Label_Ratio {
            get {
                return ResourceManager.GetString("Label_Ratio", resourceCulture);
            }
        }

        public static string Label_RatioData {
            get {
                return ResourceManager.GetString("Label_RatioData", resourceCulture);
            }
        }

        public static string Label_RatioError {
            get {
                return ResourceManager.GetString("Label_RatioError", resourceCulture);
            }
        }

        public static string Label_RatioErrorPercent {
            get {
                return ResourceManager.GetString("Label_RatioErrorPercent", resourceCulture);
            }
        }

        public static string Label_RatioTestCommon {
            get {
                return ResourceManager.GetString("Label_RatioTestCommon", resourceCulture);
            }
        }

        public static string Label_RatioToFive {
            get {
                return ResourceManager.GetString("Label_RatioToFive", resourceCulture);
            }
        }

        public static string Label_RatioVsBurden {
            get {
                return ResourceManager.GetString("Label RatioVsBurden", resourceCulture);
            }
        }

        public static string Label_ReactivePower {
            get {
                return ResourceManager.GetString("Label_ReactivePower", resourceCulture);
            }
        }

        public static string Label_Recieved {
            get {
                return ResourceManager.GetString("Label_Recieved", resourceCulture);
            }
        }

        public static string Label_Registration {
            get {
                return ResourceManager.GetString("Label_Registration", resourceCulture);
            }
        }

        public static string Label_RelativePhase {
            get {
                return ResourceManager.GetString("Label_RelativePhase", resourceCulture);
            }
        }

        public static string Label_RequiredProbesDetected {
            get {
                return ResourceManager.GetString("Label_RequiredProbesDetected", resourceCulture);
            }
        }

        public static string Label_Rotation {
            get {
                return ResourceManager.GetString("Label_Rotation", resourceCulture);
            }
        }

        public static string Label_RouteID {
            get {
                return ResourceManager.GetString("Label_RouteID", resourceCulture);
            }
        }

        public static string Label_SaveAndContinue {
            get {
                return ResourceManager.GetString("Label_SaveAndContinue", resourceCulture);
            }
        }

        public static string Label_ScanningProbes {
            get {
                return ResourceManager.GetString("Label_ScanningProbes", resourceCulture);
            }
        }

        public static string Label_ScheduleNextTest {
            get {
                return ResourceManager.GetString("Label_ScheduleNextTest", resourceCulture);
            }
        }

        public static string Label_SecondaryChange {
            get {
                return ResourceManager.GetString("Label_SecondaryChange", resourceCulture);
            }
        }

        public static string Label_SecondaryCurrent {
            get {
                return ResourceManager.GetString("Label_SecondaryCurrent", resourceCulture);
            }
        }

        public static string Label_SecondaryCurrentChange {
            get {
                return ResourceManager.GetString("Label_SecondaryCurrentChange", resourceCulture);
            }
        }

        public static string Label_SecondaryCurrentDelta {
            get {
                return ResourceManager.GetString("Label_SecondaryCurrentDelta", resourceCulture);
            }
        }

        public static string Label_SecondaryVoltage {
            get {
                return ResourceManager.GetString("Label_SecondaryVoltage", resourceCulture);
            }
        }

        public static string Label_Seconds {
            get {
                return ResourceManager.GetString("Label_Seconds", resourceCulture);
            }
        }

        public static string Label_Select {
            get {
                return ResourceManager.GetString("Label_Select", resourceCulture);
            }
        }

        public static string Label_SelectExportTest {
            get {
                return ResourceManager.GetString("Label_SelectExportTest", resourceCulture);
            }
        }

        public static string Label_SerialNumber {
            get {
                return ResourceManager.GetString("Label_SerialNumber", resourceCulture);
            }
        }

        public static string Label_ServerAddress {
            get {
                return ResourceManager.GetString("Label_ServerAddress", resourceCulture);
            }
        }

        public static string Label_ServerName {
            get {
                return ResourceManager.GetString("Label_ServerName", resourceCulture);
            }
        }

        public static string Label_ServiceDescription {
            get {
                return ResourceManager.GetString("Label_ServiceDescription", resourceCulture);
            }
        }

        public static string Label_ServiceDetails {
            get {
                return ResourceManager.GetString("Label_ServiceDetails", resourceCulture);
            }
        }

        public static string Label_ServiceType {
            get {
                return ResourceManager.GetString("Label_ServiceType", resourceCulture);
            }
        }

        public static string Label_Setup {
            get {
                return ResourceManager.GetString("Label_Setup", resourceCulture);
            }
        }

        public static string Label_SetupName {
            get {
                return ResourceManager.GetString("Label_SetupName", resourceCulture);
            }
        }

        public static string Label_ShowHidden {
            get {
                return ResourceManager.GetString("Label_ShowHidden", resourceCulture);
            }
        }

        public static string Label_SiteId {
            get {
                return ResourceManager.GetString("Label_SiteId", resourceCulture);
            }
        }

        public static string Label_Sites {
            get {
                return ResourceManager.GetString("Label_Sites", resourceCulture);
            }
        }

        public static string Label_Standard {
            get {
                return ResourceManager.GetString("Label_Standard", resourceCulture);
            }
        }

        public static string Label_StandardKt {
            get {
                return ResourceManager.GetString("Label_StandardKt", resourceCulture);
            }
        }

        public static string Label_StartTime {
            get {
                return ResourceManager.GetString("Label_StartTime", resourceCulture);
            }
        }

        public static string Label_Status {
            get {
                return ResourceManager.GetString("Label_Status", resourceCulture);
            }
        }

        public static string Label_status_Untested {
            get {
                return ResourceManager.GetString("Label_status_Untested", resourceCulture);
            }
        }

        public static string Label_StatusConnected {
            get {
                return ResourceManager.GetString("Label_StatusConnected", resourceCulture);
            }
        }

        public static string Label_StatusDisconnected {
            get {
                return ResourceManager.GetString("Label_StatusDisconnected", resourceCulture);
            }
        }

        public static string Label_Summary {
            get {
                return ResourceManager.GetString("Label_Summary", resourceCulture);
            }
        }

        public static string Label_Sync {
            get {
                return ResourceManager.GetString("Label_Sync", resourceCulture);
            }
        }

        public static string Label_Sys {
            get {
                return ResourceManager.GetString("Label_Sys", resourceCulture);
            }
        }

        public static string Label_SysId {
            get {
                return ResourceManager.GetString("Label_SysId", resourceCulture);
            }
        }

        public static string Label_System {
            get {
                return ResourceManager.GetString("Label_System", resourceCulture);
            }
        }

        public static string Label_SystemInfo {
            get {
                return ResourceManager.GetString("Label_SystemInfo", resourceCulture);
            }
        }

        public static string Label_Tech {
            get {
                return ResourceManager.GetString("Label_Tech", resourceCulture);
            }
        }

        public static string Label_Tech1 {
            get {
                return ResourceManager.GetString("Label_Tech1", resourceCulture);
            }
        }

        public static string Label_Tech2 {
            get {
                return ResourceManager.GetString("Label_Tech2", resourceCulture);
            }
        }

        public static string Label_Telephone {
            get {
                return ResourceManager.GetString("Label_Telephone", resourceCulture);
            }
        }

        public static string Label_Test {
            get {
                return ResourceManager.GetString("Label_Test", resourceCulture);
            }
        }

        public static string Label_TestCount {
            get {
                return ResourceManager.GetString("Label_TestCount", resourceCulture);
            }
        }

        public static string Label_TestDate {
            get {
                return ResourceManager.GetString("Label_TestDate", resourceCulture);
            }
        }

        public static string Label_TestInfo {
            get {
                return ResourceManager.GetString("Label_TestInfo", resourceCulture);
            }
        }

        public static string Label_TestRevs {
            get {
                return ResourceManager.GetString("Label_TestRevs", resourceCulture);
            }
        }

        public static string Label_TestSeconds {
            get {
                return ResourceManager.GetString("Label_TestSeconds", resourceCulture);
            }
        }

        public static string Label_TestSetup {
            get {
                return ResourceManager.GetString("Label_TestSetup", resourceCulture);
            }
        }

        public static string Label_TestSetups {
            get {
                return ResourceManager.GetString("Label_TestSetups", resourceCulture);
            }
        }

        public static string Label_TestTime {
            get {
                return ResourceManager.GetString("Label_TestTime", resourceCulture);
            }
        }

        public static string Label_Time {
            get {
                return ResourceManager.GetString("Label_Time", resourceCulture);
            }
        }

        public static string Label_Time_Minutes {
            get {
                return ResourceManager.GetString("Label_Time_Minutes", resourceCulture);
            }
        }

        public static string Label_Time_Seconds {
            get {
                return ResourceManager.GetString("Label_Time_Seconds", resourceCulture);
            }
        }

        public static string Label_TimeLeft {
            get {
                return ResourceManager.GetString("Label_TimeLeft", resourceCulture);
            }
        }

        public static string Label_TimeRemaining {
            get {
                return ResourceManager.GetString("Label_TimeRemaining", resourceCulture);
            }
        }

        public static string Label_TimeRemainInterval {
            get {
                return ResourceManager.GetString("Label_TimeRemainInterval", resourceCulture);
            }
        }

        public static string Label_TimeRemainTotal {
            get {
                return ResourceManager.GetString("Label_TimeRemainTotal", resourceCulture);
            }
        }

        public static string Label_TotalBurdenOhms {
            get {
                return ResourceManager.GetString("Label_TotalBurdenOhms", resourceCulture);
            }
        }

        public static string Label_TotalBurdenVA {
            get {
                return ResourceManager.GetString("Label_TotalBurdenVA", resourceCulture);
            }
        }

        public static string Label_Transformer {
            get {
                return ResourceManager.GetString("Label_Transformer", resourceCulture);
            }
        }

        public static string Label_TransformerInfo {
            get {
                return ResourceManager.GetString("Label_TransformerInfo", resourceCulture);
            }
        }

        public static string Label_TransformerRated {
            get {
                return ResourceManager.GetString("Label_TransformerRated", resourceCulture);
            }
        }

        public static string Label_TransformerSpecsA {
            get {
                return ResourceManager.GetString("Label_TransformerSpecsA", resourceCulture);
            }
        }

        public static string Label_TransformerSpecsB {
            get {
                return ResourceManager.GetString("Label_TransformerSpecsB", resourceCulture);
            }
        }

        public static string Label_TransformerSpecsC {
            get {
                return ResourceManager.GetString("Label_TransformerSpecsC", resourceCulture);
            }
        }

        public static string Label_Two {
            get {
                return ResourceManager.GetString("Label_Two", resourceCulture);
            }
        }

        public static string Label_VIPhase {
            get {
                return ResourceManager.GetString("Label_VIPhase", resourceCulture);
            }
        }

        public static string Label_Voltage {
            get {
                return ResourceManager.GetString("Label_Voltage", resourceCulture);
            }
        }

        public static string Label_VPhase {
            get {
                return ResourceManager.GetString("Label_VPhase", resourceCulture);
            }
        }

        public static string Label_Vthd {
            get {
                return ResourceManager.GetString("Label_Vthd", resourceCulture);
            }
        }

        public static string Label_Watts {
            get {
                return ResourceManager.GetString("Label_Watts", resourceCulture);
            }
        }

        public static string Label_Waveforms {
            get {
                return ResourceManager.GetString("Label_Waveforms", resourceCulture);
            }
        }

        public static string Label_Weight {
            get {
                return ResourceManager.GetString("Label_Weight", resourceCulture);
            }
        }

        public static string Label_Weighted_Average {
            get {
                return ResourceManager.GetString("Label_Weighted_Average", resourceCulture);
            }
        }

        public static string Label_WhActual {
            get {
                return ResourceManager.GetString("Label_WhActual", resourceCulture);
            }
        }

        public static string Label_WhMeter {
            get {
                return ResourceManager.GetString("Label_WhMeter", resourceCulture);
            }
        }

        public static string Label_Wire {
            get {
                return ResourceManager.GetString("Label_Wire", resourceCulture);
            }
        }

        public static string Label_WireBurdenOhms {
            get {
                return ResourceManager.GetString("Label_WireBurdenOhms", resourceCulture);
            }
        }

        public static string Label_WireBurdenVA {
            get {
                return ResourceManager.GetString("Label_WireBurdenVA", resourceCulture);
            }
        }

        public static string Label_WireDiameter {
            get {
                return ResourceManager.GetString("Label_WireDiameter", resourceCulture);
            }
        }

        public static string Label_WireDiameterAWG {
            get {
                return ResourceManager.GetString("Label_WireDiameterAWG", resourceCulture);
            }
        }

        public static string Label_WireDiameterUnits {
            get {
                return ResourceManager.GetString("Label_WireDiameterUnits", resourceCulture);
            }
        }

        public static string Label_WireLength {
            get {
                return ResourceManager.GetString("Label_WireLength", resourceCulture);
            }
        }

        public static string Label_WireLengthFeet {
            get {
                return ResourceManager.GetString("Label_WireLengthFeet", resourceCulture);
            }
        }

        public static string Label_WireLengthUnits {
            get {
                return ResourceManager.GetString("Label_WireLengthUnits", resourceCulture);
            }
        }

        public static string Label_Zero {
            get {
                return ResourceManager.GetString("Label_Zero", resourceCulture);
            }
        }

        public static string Label_ZeroBurdenRatio {
            get {
                return ResourceManager.GetString("Label_ZeroBurdenRatio", resourceCulture);
            }
        }

        public static string Label_ZeroBurdenRatioCt {
            get {
                return ResourceManager.GetString("Label_ZeroBurdenRatioCt", resourceCulture);
            }
        }

        public static string Label_ZeroFive {
            get {
                return ResourceManager.GetString("Label_ZeroFive", resourceCulture);
            }
        }

        public static string Label_ZeroOne {
            get {
                return ResourceManager.GetString("Label_ZeroOne", resourceCulture);
            }
        }

        public static string Label_ZeroThree {
            get {
                return ResourceManager.GetString("Label_ZeroThree", resourceCulture);
            }
        }

        public static string LabelOp_AccParallelogramBoth {
            get {
                return ResourceManager.GetString("LabelOp_AccParallelogramBoth", resourceCulture);
            }
        }

        public static string LabelOp_AccParallelogramDisplayAbsolute {
            get {
                return ResourceManager.GetString("LabelOp_AccParallelogramDisplayAbsolute", resourceCulture);
            }
        }

        public static string LabelOp_AccParallelogramDisplayRelative {
            get {
                return ResourceManager.GetString("LabelOp_AccParallelogramDisplayRelative", resourceCulture);
            }
        }

        public static string LabelOp_AccParallelogramIEEE {
            get {
                return ResourceManager.GetString("LabelOp_AccParallelogramIEEE", resourceCulture);
            }
        }

        public static string LabelOp_AccParallelogramUser {
            get {
                return ResourceManager.GetString("LabelOp_AccParallelogramUser", resourceCulture);
            }
        }

        public static string LabelOp_All {
            get {
                return ResourceManager.GetString("LabelOp_All", resourceCulture);
            }
        }

        public static string LabelOp_BacklightBrightness {
            get {
                return ResourceManager.GetString("LabelOp_BacklightBrightness", resourceCulture);
            }
        }

        public static string LabelOp_CustLoadRestartLastPulse {
            get {
                return ResourceManager.GetString("LabelOp_CustLoadRestartLastPulse", resourceCulture);
            }
        }

        public static string LabelOp_DisplayPhaseDifference {
            get {
                return ResourceManager.GetString("LabelOp_DisplayPhaseDifference", resourceCulture);
            }
        }

        public static string LabelOp_EnableAudio {
            get {
                return ResourceManager.GetString("LabelOp_EnableAudio", resourceCulture);
            }
        }

        public static string LabelOp_HasCTA {
            get {
                return ResourceManager.GetString("LabelOp_HasCTA", resourceCulture);
            }
        }

        public static string LabelOp_HasCTB {
            get {
                return ResourceManager.GetString("LabelOp_HasCTB", resourceCulture);
            }
        }

        public static string LabelOp_HasCTC {
            get {
                return ResourceManager.GetString("LabelOp_HasCTC", resourceCulture);
            }
        }

        public static string LabelOp_HasMeter {
            get {
                return ResourceManager.GetString("LabelOp_HasMeter", resourceCulture);
            }
        }

        public static string LabelOp_HasPTA {
            get {
                return ResourceManager.GetString("LabelOp_HasPTA", resourceCulture);
            }
        }

        public static string LabelOp_HasPTB {
            get {
                return ResourceManager.GetString("LabelOp_HasPTB", resourceCulture);
            }
        }

        public static string LabelOp_HasPTC {
            get {
                return ResourceManager.GetString("LabelOp_HasPTC", resourceCulture);
            }
        }

        public static string LabelOp_IntervalTimeBase {
            get {
                return ResourceManager.GetString("LabelOp_IntervalTimeBase", resourceCulture);
            }
        }

        public static string LabelOp_Language {
            get {
                return ResourceManager.GetString("LabelOp_Language", resourceCulture);
            }
        }

        public static string LabelOp_LeadLagAngle {
            get {
                return ResourceManager.GetString("LabelOp_LeadLagAngle", resourceCulture);
            }
        }

        public static string LabelOp_LeadLagAngle_Negative {
            get {
                return ResourceManager.GetString("LabelOp_LeadLagAngle_Negative", resourceCulture);
            }
        }

        public static string LabelOp_LeadLagAngle_Positive {
            get {
                return ResourceManager.GetString("LabelOp_LeadLagAngle_Positive", resourceCulture);
            }
        }

        public static string LabelOp_MathTypeArithmetic {
            get {
                return ResourceManager.GetString("LabelOp_MathTypeArithmetic", resourceCulture);
            }
        }

        public static string LabelOp_MathTypeVector {
            get {
                return ResourceManager.GetString("LabelOp_MathTypeVector", resourceCulture);
            }
        }

        public static string LabelOp_MeterBeepVolume {
            get {
                return ResourceManager.GetString("LabelOp_MeterBeepVolume", resourceCulture);
            }
        }

        public static string LabelOp_MeteringType {
            get {
                return ResourceManager.GetString("LabelOp_MeteringType", resourceCulture);
            }
        }

        public static string LabelOp_MeterMathMode {
            get {
                return ResourceManager.GetString("LabelOp_MeterMathMode", resourceCulture);
            }
        }

        public static string LabelOp_MeterPulseConstants {
            get {
                return ResourceManager.GetString("LabelOp_MeterPulseConstants", resourceCulture);
            }
        }

        public static string LabelOp_MeterTrendData {
            get {
                return ResourceManager.GetString("LabelOp_MeterTrendData", resourceCulture);
            }
        }

        public static string LabelOp_OutputKh {
            get {
                return ResourceManager.GetString("LabelOp_OutputKh", resourceCulture);
            }
        }

        public static string LabelOp_OverallTest {
            get {
                return ResourceManager.GetString("LabelOp_OverallTest", resourceCulture);
            }
        }

        public static string LabelOp_PauseAfterTest {
            get {
                return ResourceManager.GetString("LabelOp_PauseAfterTest", resourceCulture);
            }
        }

        public static string LabelOp_PercentAccuracy {
            get {
                return ResourceManager.GetString("LabelOp_PercentAccuracy", resourceCulture);
            }
        }

        public static string LabelOp_PercentAccuracy_Err {
            get {
                return ResourceManager.GetString("LabelOp_PercentAccuracy_Err", resourceCulture);
            }
        }

        public static string LabelOp_PercentAccuracy_Reg {
            get {
                return ResourceManager.GetString("LabelOp_PercentAccuracy_Reg", resourceCulture);
            }
        }

        public static string LabelOp_PhaseColorA {
            get {
                return ResourceManager.GetString("LabelOp_PhaseColorA", resourceCulture);
            }
        }

        public static string LabelOp_PhaseColorB {
            get {
                return ResourceManager.GetString("LabelOp_PhaseColorB", resourceCulture);
            }
        }

        public static string LabelOp_PhaseColorC {
            get {
                return ResourceManager.GetString("LabelOp_PhaseColorC", resourceCulture);
            }
        }

        public static string LabelOp_RegisterErrorLimits {
            get {
                return ResourceManager.GetString("LabelOp_RegisterErrorLimits", resourceCulture);
            }
        }

        public static string LabelOp_ShowHidden {
            get {
                return ResourceManager.GetString("LabelOp_ShowHidden", resourceCulture);
            }
        }

        public static string LabelOp_SigHarmonics {
            get {
                return ResourceManager.GetString("LabelOp_SigHarmonics", resourceCulture);
            }
        }

        public static string LabelOp_SimultaneousMeasurement {
            get {
                return ResourceManager.GetString("LabelOp_SimultaneousMeasurement", resourceCulture);
            }
        }

        public static string LabelOp_SystemCalcMode {
            get {
                return ResourceManager.GetString("LabelOp_SystemCalcMode", resourceCulture);
            }
        }

        public static string LabelOp_SystemFrequency {
            get {
                return ResourceManager.GetString("LabelOp_SystemFrequency", resourceCulture);
            }
        }

        public static string LabelOp_TechName {
            get {
                return ResourceManager.GetString("LabelOp_TechName", resourceCulture);
            }
        }

        public static string LabelOp_TechName1 {
            get {
                return ResourceManager.GetString("LabelOp_TechName1", resourceCulture);
            }
        }

        public static string LabelOp_TechName2 {
            get {
                return ResourceManager.GetString("LabelOp_TechName2", resourceCulture);
            }
        }

        public static string LabelOp_TestMode {
            get {
                return ResourceManager.GetString("LabelOp_TestMode", resourceCulture);
            }
        }

        public static string LabelOp_TestSetup {
            get {
                return ResourceManager.GetString("LabelOp_TestSetup", resourceCulture);
            }
        }

        public static string LabelOp_VectorDiagramPlacement {
            get {
                return ResourceManager.GetString("LabelOp_VectorDiagramPlacement", resourceCulture);
            }
        }

        public static string LabelOp_Waveforms {
            get {
                return ResourceManager.GetString("LabelOp_Waveforms", resourceCulture);
            }
        }

        public static string LabOp_Test {
            get {
                return ResourceManager.GetString("LabOp_Test", resourceCulture);
            }
        }

        public static string Lbl_BasicTestData {
            get {
                return ResourceManager.GetString("Lbl_BasicTestData", resourceCulture);
            }
        }

        public static string Lbl_DatabaseName {
            get {
                return ResourceManager.GetString("Lbl_DatabaseName", resourceCulture);
            }
        }

        public static string Lbl_DbProvider {
            get {
                return ResourceManager.GetString("Lbl_DbProvider", resourceCulture);
            }
        }

        public static string Lbl_OpCurrentColor {
            get {
                return ResourceManager.GetString("Lbl_OpCurrentColor", resourceCulture);
            }
        }

        public static string Lbl_OpEnableCustomerLogo {
            get {
                return ResourceManager.GetString("Lbl_OpEnableCustomerLogo", resourceCulture);
            }
        }

        public static string Lbl_OpShowVectorLabels {
            get {
                return ResourceManager.GetString("Lbl_OpShowVectorLabels", resourceCulture);
            }
        }

        public static string Lbl_OpVoltageColor {
            get {
                return ResourceManager.GetString("Lbl_OpVoltageColor", resourceCulture);
            }
        }

        public static string Lbl_Password {
            get {
                return ResourceManager.GetString("Lbl_Password", resourceCulture);
            }
        }

        public static string Lbl_ServerName {
            get {
                return ResourceManager.GetString("Lbl_ServerName", resourceCulture);
            }
        }

        public static string Lbl_Username {
            get {
                return ResourceManager.GetString("Lbl_Username", resourceCulture);
            }
        }

        public static string LblOp_UseDefaultPort {
            get {
                return ResourceManager.GetString("LblOp_UseDefaultPort", resourceCulture);
            }
        }

        public static string LblOp_UseWindowsAuth {
            get {
                return ResourceManager.GetString("LblOp_UseWindowsAuth", resourceCulture);
            }
        }

        public static string MenuOp_335V_Update {
            get {
                return ResourceManager.GetString("MenuOp_335V_Update", resourceCulture);
            }
        }

        public static string MenuOp_About {
            get {
                return ResourceManager.GetString("MenuOp_About", resourceCulture);
            }
        }

        public static string MenuOp_AnalyzerCalVerification {
            get {
                return ResourceManager.GetString("MenuOp_AnalyzerCalVerification", resourceCulture);
            }
        }

        public static string MenuOp_AnalyzerConnect {
            get {
                return ResourceManager.GetString("MenuOp_AnalyzerConnect", resourceCulture);
            }
        }

        public static string MenuOp_AnalyzerDisconnect {
            get {
                return ResourceManager.GetString("MenuOp_AnalyzerDisconnect", resourceCulture);
            }
        }

        public static string MenuOp_AnalyzerHotscreen {
            get {
                return ResourceManager.GetString("MenuOp_AnalyzerHotscreen", resourceCulture);
            }
        }

        public static string MenuOp_BackupDatabase {
            get {
                return ResourceManager.GetString("MenuOp_BackupDatabase", resourceCulture);
            }
        }

        public static string MenuOp_Dashboard {
            get {
                return ResourceManager.GetString("MenuOp_Dashboard", resourceCulture);
            }
        }

        public static string MenuOp_DbConnectionOp {
            get {
                return ResourceManager.GetString("MenuOp_DbConnectionOp", resourceCulture);
            }
        }

        public static string MenuOp_DbGeneralOptions {
            get {
                return ResourceManager.GetString("MenuOp_DbGeneralOptions", resourceCulture);
            }
        }

        public static string MenuOp_DbImportCsv {
            get {
                return ResourceManager.GetString("MenuOp_DbImportCsv", resourceCulture);
            }
        }

        public static string MenuOp_DbMerge {
            get {
                return ResourceManager.GetString("MenuOp_DbMerge", resourceCulture);
            }
        }

        public static string MenuOp_DbViewReports {
            get {
                return ResourceManager.GetString("MenuOp_DbViewReports", resourceCulture);
            }
        }

        public static string MenuOp_ExportTestData {
            get {
                return ResourceManager.GetString("MenuOp_ExportTestData", resourceCulture);
            }
        }

        public static string MenuOp_Lab {
            get {
                return ResourceManager.GetString("MenuOp_Lab", resourceCulture);
            }
        }

        public static string MenuOp_MsmImport {
            get {
                return ResourceManager.GetString("MenuOp_MsmImport", resourceCulture);
            }
        }

        public static string MenuOp_PullAnalyzerDb {
            get {
                return ResourceManager.GetString("MenuOp_PullAnalyzerDb", resourceCulture);
            }
        }

        public static string MenuOp_PushAnalyzerDb {
            get {
                return ResourceManager.GetString("MenuOp_PushAnalyzerDb", resourceCulture);
            }
        }

        public static string MenuOp_RestoreDatabase {
            get {
                return ResourceManager.GetString("MenuOp_RestoreDatabase", resourceCulture);
            }
        }

        public static string MenuOp_SiteEditor {
            get {
                return ResourceManager.GetString("MenuOp_SiteEditor", resourceCulture);
            }
        }

        public static string MenuOp_SyncAnalyzerDb {
            get {
                return ResourceManager.GetString("MenuOp_SyncAnalyzerDb", resourceCulture);
            }
        }

        public static string MenuSec_Analyzer {
            get {
                return ResourceManager.GetString("MenuSec_Analyzer", resourceCulture);
            }
        }

        public static string MenuSec_Database {
            get {
                return ResourceManager.GetString("MenuSec_Database", resourceCulture);
            }
        }

        public static string MenuSec_Help {
            get {
                return ResourceManager.GetString("MenuSec_Help", resourceCulture);
            }
        }

        public static string MenuSec_LoadBox {
            get {
                return ResourceManager.GetString("MenuSec_LoadBox", resourceCulture);
            }
        }

        public static string MenuSec_Options {
            get {
                return ResourceManager.GetString("MenuSec_Options", resourceCulture);
            }
        }

        public static string Message_Save_Failed {
            get {
                return ResourceManager.GetString("Message_Save_Failed", resourceCulture);
            }
        }

        public static string Message_Was_Saved {
            get {
                return ResourceManager.GetString("Message_Was_Saved", resourceCulture);
            }
        }

        public static string Minutes {
            get {
                return ResourceManager.GetString("Minutes", resourceCulture);
            }
        }

        public static string MnuOpt_ImportJson {
            get {
                return ResourceManager.GetString("MnuOpt_ImportJson", resourceCulture);
            }
        }

        public static string MnuOpt_ImportMTRXML {
            get {
                return ResourceManager.GetString("MnuOpt_ImportMTRXML", resourceCulture);
            }
        }

        public static string Msg_MsmErase {
            get {
                return ResourceManager.GetString("Msg_MsmErase", resourceCulture);
            }
        }

        public static string Msg_MsmFinishedSuccess {
            get {
                return ResourceManager.GetString("Msg_MsmFinishedSuccess", resourceCulture);
            }
        }

        public static string Msg_MsmMode {
            get {
                return ResourceManager.GetString("Msg_MsmMode", resourceCulture);
            }
        }

        public static string Orientation_Horizontal {
            get {
                return ResourceManager.GetString("Orientation_Horizontal", resourceCulture);
            }
        }

        public static string Orientation_Vertical {
            get {
                return ResourceManager.GetString("Orientation_Vertical", resourceCulture);
            }
        }

        public static string PgHdr_BasicTestData {
            get {
                return ResourceManager.GetString("PgHdr_BasicTestData", resourceCulture);
            }
        }

        public static string PgHdr_CreateTestSetup {
            get {
                return ResourceManager.GetString("PgHdr_CreateTestSetup", resourceCulture);
            }
        }

        public static string PgHdr_CtBurdenResults {
            get {
                return ResourceManager.GetString("PgHdr_CtBurdenResults", resourceCulture);
            }
        }

        public static string PgHdr_CtCreate {
            get {
                return ResourceManager.GetString("PgHdr_CtCreate", resourceCulture);
            }
        }

        public static string PgHdr_CtEdit {
            get {
                return ResourceManager.GetString("PgHdr_CtEdit", resourceCulture);
            }
        }

        public static string PgHdr_CtRatioResults {
            get {
                return ResourceManager.GetString("PgHdr_CtRatioResults", resourceCulture);
            }
        }

        public static string PgHdr_CtTestSetup {
            get {
                return ResourceManager.GetString("PgHdr_CtTestSetup", resourceCulture);
            }
        }

        public static string PgHdr_CurrentTransformers {
            get {
                return ResourceManager.GetString("PgHdr_CurrentTransformers", resourceCulture);
            }
        }

        public static string PgHdr_DemandTestResults {
            get {
                return ResourceManager.GetString("PgHdr_DemandTestResults", resourceCulture);
            }
        }

        public static string PgHdr_EditTestSetup {
            get {
                return ResourceManager.GetString("PgHdr_EditTestSetup", resourceCulture);
            }
        }

        public static string PgHdr_ManageDatabase {
            get {
                return ResourceManager.GetString("PgHdr_ManageDatabase", resourceCulture);
            }
        }

        public static string PgHdr_MeterCreate {
            get {
                return ResourceManager.GetString("PgHdr_MeterCreate", resourceCulture);
            }
        }

        public static string PgHdr_MeterEdit {
            get {
                return ResourceManager.GetString("PgHdr_MeterEdit", resourceCulture);
            }
        }

        public static string PgHdr_MeterInfo {
            get {
                return ResourceManager.GetString("PgHdr_MeterInfo", resourceCulture);
            }
        }

        public static string PgHdr_Meters {
            get {
                return ResourceManager.GetString("PgHdr_Meters", resourceCulture);
            }
        }

        public static string PgHdr_MeterTestResults {
            get {
                return ResourceManager.GetString("PgHdr_MeterTestResults", resourceCulture);
            }
        }

        public static string PgHdr_Overall {
            get {
                return ResourceManager.GetString("PgHdr_Overall", resourceCulture);
            }
        }

        public static string PgHdr_PhantomLoadResults {
            get {
                return ResourceManager.GetString("PgHdr_PhantomLoadResults", resourceCulture);
            }
        }

        public static string PgHdr_PhantomLoadSetups {
            get {
                return ResourceManager.GetString("PgHdr_PhantomLoadSetups", resourceCulture);
            }
        }

        public static string PgHdr_PotentialTransformers {
            get {
                return ResourceManager.GetString("PgHdr_PotentialTransformers", resourceCulture);
            }
        }

        public static string PgHdr_PowerData {
            get {
                return ResourceManager.GetString("PgHdr_PowerData", resourceCulture);
            }
        }

        public static string PgHdr_PtBurdenMeasurements {
            get {
                return ResourceManager.GetString("PgHdr_PtBurdenMeasurements", resourceCulture);
            }
        }

        public static string PgHdr_PtBurdenResults {
            get {
                return ResourceManager.GetString("PgHdr_PtBurdenResults", resourceCulture);
            }
        }

        public static string PgHdr_PtCreate {
            get {
                return ResourceManager.GetString("PgHdr_PtCreate", resourceCulture);
            }
        }

        public static string PgHdr_PtEdit {
            get {
                return ResourceManager.GetString("PgHdr_PtEdit", resourceCulture);
            }
        }

        public static string PgHdr_PtRatioResults {
            get {
                return ResourceManager.GetString("PgHdr_PtRatioResults", resourceCulture);
            }
        }

        public static string PgHdr_PtTestSetup {
            get {
                return ResourceManager.GetString("PgHdr_PtTestSetup", resourceCulture);
            }
        }

        public static string PgHdr_SiteInfo {
            get {
                return ResourceManager.GetString("PgHdr_SiteInfo", resourceCulture);
            }
        }

        public static string PgHdr_Sites {
            get {
                return ResourceManager.GetString("PgHdr_Sites", resourceCulture);
            }
        }

        public static string PgHdr_SiteSelect {
            get {
                return ResourceManager.GetString("PgHdr_SiteSelect", resourceCulture);
            }
        }

        public static string PgHdr_SiteTestSelection {
            get {
                return ResourceManager.GetString("PgHdr_SiteTestSelection", resourceCulture);
            }
        }

        public static string PgHdr_TransformerInfo {
            get {
                return ResourceManager.GetString("PgHdr_TransformerInfo", resourceCulture);
            }
        }

        public static string PgTitle_ExportTestData {
            get {
                return ResourceManager.GetString("PgTitle_ExportTestData", resourceCulture);
            }
        }

        public static string PgTitle_MasterTestSelection {
            get {
                return ResourceManager.GetString("PgTitle_MasterTestSelection", resourceCulture);
            }
        }

        public static string PgTitle_TestSelection {
            get {
                return ResourceManager.GetString("PgTitle_TestSelection", resourceCulture);
            }
        }

        public static string Phase_Ia {
            get {
                return ResourceManager.GetString("Phase_Ia", resourceCulture);
            }
        }

        public static string Phase_Ib {
            get {
                return ResourceManager.GetString("Phase_Ib", resourceCulture);
            }
        }

        public static string Phase_Ic {
            get {
                return ResourceManager.GetString("Phase_Ic", resourceCulture);
            }
        }

        public static string Phase_Va {
            get {
                return ResourceManager.GetString("Phase_Va", resourceCulture);
            }
        }

        public static string Phase_Vb {
            get {
                return ResourceManager.GetString("Phase_Vb", resourceCulture);
            }
        }

        public static string Phase_Vc {
            get {
                return ResourceManager.GetString("Phase_Vc", resourceCulture);
            }
        }

        public static string PhHdr_ManageIntegratedSiteTests {
            get {
                return ResourceManager.GetString("PhHdr_ManageIntegratedSiteTests", resourceCulture);
            }
        }

        public static string Prompt_AreYouSureRecords {
            get {
                return ResourceManager.GetString("Prompt_AreYouSureRecords", resourceCulture);
            }
        }

        public static string RowTitle_Error {
            get {
                return ResourceManager.GetString("RowTitle_Error", resourceCulture);
            }
        }

        public static string RowTitle_Measured {
            get {
                return ResourceManager.GetString("RowTitle_Measured", resourceCulture);
            }
        }

        public static string RowTitle_PhaseErrorDEG {
            get {
                return ResourceManager.GetString("RowTitle_PhaseErrorDEG", resourceCulture);
            }
        }

        public static string RowTitle_PhaseErrorMIN {
            get {
                return ResourceManager.GetString("RowTitle_PhaseErrorMIN", resourceCulture);
            }
        }

        public static string RowTitle_PriVoltage {
            get {
                return ResourceManager.GetString("RowTitle_PriVoltage", resourceCulture);
            }
        }

        public static string RowTitle_SecVoltage {
            get {
                return ResourceManager.GetString("RowTitle_SecVoltage", resourceCulture);
            }
        }

        public static string Seconds {
            get {
                return ResourceManager.GetString("Seconds", resourceCulture);
            }
        }

        public static string SiteMerge_LoadingMsg {
            get {
                return ResourceManager.GetString("SiteMerge_LoadingMsg", resourceCulture);
            }
        }

        public static string SiteMerge_Message {
            get {
                return ResourceManager.GetString("SiteMerge_Message", resourceCulture);
            }
        }

        public static string Status_AnalyzerSearch {
            get {
                return ResourceManager.GetString("Status_AnalyzerSearch", resourceCulture);
            }
        }

        public static string Status_AwaitingTest {
            get {
                return ResourceManager.GetString("Status_AwaitingTest", resourceCulture);
            }
        }

        public static string Status_DbConnectInProgress {
            get {
                return ResourceManager.GetString("Status_DbConnectInProgress", resourceCulture);
            }
        }

        public static string Status_DbConnectSuccess {
            get {
                return ResourceManager.GetString("Status_DbConnectSuccess", resourceCulture);
            }
        }

        public static string Status_DbImport {
            get {
                return ResourceManager.GetString("Status_DbImport", resourceCulture);
            }
        }

        public static string Status_DbInit {
            get {
                return ResourceManager.GetString("Status_DbInit", resourceCulture);
            }
        }

        public static string Status_DbMsmImportSuccess {
            get {
                return ResourceManager.GetString("Status_DbMsmImportSuccess", resourceCulture);
            }
        }

        public static string Status_Fail {
            get {
                return ResourceManager.GetString("Status_Fail", resourceCulture);
            }
        }

        public static string Status_HotscreenStart {
            get {
                return ResourceManager.GetString("Status_HotscreenStart", resourceCulture);
            }
        }

        public static string Status_HotScreenStop {
            get {
                return ResourceManager.GetString("Status_HotScreenStop", resourceCulture);
            }
        }

        public static string Status_MsmImportError_General {
            get {
                return ResourceManager.GetString("Status_MsmImportError_General", resourceCulture);
            }
        }

        public static string Status_NotApplicable {
            get {
                return ResourceManager.GetString("Status_NotApplicable", resourceCulture);
            }
        }

        public static string Status_Pass {
            get {
                return ResourceManager.GetString("Status_Pass", resourceCulture);
            }
        }

        public static string Str_CannotFindMsm {
            get {
                return ResourceManager.GetString("Str_CannotFindMsm", resourceCulture);
            }
        }

        public static string Str_CtPtBurdenAddDisclaimer {
            get {
                return ResourceManager.GetString("Str_CtPtBurdenAddDisclaimer", resourceCulture);
            }
        }

        public static string Str_DbEditStringRequired {
            get {
                return ResourceManager.GetString("Str_DbEditStringRequired", resourceCulture);
            }
        }

        public static string Str_DbEditStringRequiredImmutable {
            get {
                return ResourceManager.GetString("Str_DbEditStringRequiredImmutable", resourceCulture);
            }
        }

        public static string Str_Default {
            get {
                return ResourceManager.GetString("Str_Default", resourceCulture);
            }
        }

        public static string Str_HarmonicThreholdDataWarning {
            get {
                return ResourceManager.GetString("Str_HarmonicThreholdDataWarning", resourceCulture);
            }
        }

        public static string Str_ImportDefaultSdf {
            get {
                return ResourceManager.GetString("Str_ImportDefaultSdf", resourceCulture);
            }
        }

        public static string Str_Line {
            get {
                return ResourceManager.GetString("Str_Line", resourceCulture);
            }
        }

        public static string Str_LoadingDataElipsis {
            get {
                return ResourceManager.GetString("Str_LoadingDataElipsis", resourceCulture);
            }
        }

        public static string Str_MtrCommentEntry {
            get {
                return ResourceManager.GetString("Str_MtrCommentEntry", resourceCulture);
            }
        }

        public static string Str_NewManufacturer {
            get {
                return ResourceManager.GetString("Str_NewManufacturer", resourceCulture);
            }
        }

        public static string Str_NoSiteSelected {
            get {
                return ResourceManager.GetString("Str_NoSiteSelected", resourceCulture);
            }
        }

        public static string Str_NoteBurdenLengthInfo {
            get {
                return ResourceManager.GetString("Str_NoteBurdenLengthInfo", resourceCulture);
            }
        }

        public static string Str_PlSetupModified {
            get {
                return ResourceManager.GetString("Str_PlSetupModified", resourceCulture);
            }
        }

        public static string Str_UseDefaultKt {
            get {
                return ResourceManager.GetString("Str_UseDefaultKt", resourceCulture);
            }
        }

        public static string Str_UseMeterKtOrDefault {
            get {
                return ResourceManager.GetString("Str_UseMeterKtOrDefault", resourceCulture);
            }
        }

        public static string Str_WhPerPulse {
            get {
                return ResourceManager.GetString("Str_WhPerPulse", resourceCulture);
            }
        }

        public static string Sync_Destination {
            get {
                return ResourceManager.GetString("Sync_Destination", resourceCulture);
            }
        }

        public static string Sync_Key {
            get {
                return ResourceManager.GetString("Sync_Key", resourceCulture);
            }
        }

        public static string Sync_Remove_Selected {
            get {
                return ResourceManager.GetString("Sync_Remove_Selected", resourceCulture);
            }
        }

        public static string Sync_Server_Adr {
            get {
                return ResourceManager.GetString("Sync_Server_Adr", resourceCulture);
            }
        }

        public static string Sync_Source {
            get {
                return ResourceManager.GetString("Sync_Source", resourceCulture);
            }
        }

        public static string Tab_Data {
            get {
                return ResourceManager.GetString("Tab_Data", resourceCulture);
            }
        }

        public static string Tab_Graph {
            get {
                return ResourceManager.GetString("Tab_Graph", resourceCulture);
            }
        }

        public static string Tab_TestSummaryReport {
            get {
                return ResourceManager.GetString("Tab_TestSummaryReport", resourceCulture);
            }
        }

        public static string Temp_EnterFilePath {
            get {
                return ResourceManager.GetString("Temp_EnterFilePath", resourceCulture);
            }
        }

        public static string Title_CT_Componet_Test {
            get {
                return ResourceManager.GetString("Title_CT_Componet_Test", resourceCulture);
            }
        }

        public static string Title_CtRatioBurdenOnlyTest {
            get {
                return ResourceManager.GetString("Title_CtRatioBurdenOnlyTest", resourceCulture);
            }
        }

        public static string Title_DisplayOptions {
            get {
                return ResourceManager.GetString("Title_DisplayOptions", resourceCulture);
            }
        }

        public static string Title_Meter_Componet_Test {
            get {
                return ResourceManager.GetString("Title_Meter_Componet_Test", resourceCulture);
            }
        }

        public static string Title_Optic_Adjust_Error {
            get {
                return ResourceManager.GetString("Title_Optic_Adjust_Error", resourceCulture);
            }
        }

        public static string Title_Save_Failed {
            get {
                return ResourceManager.GetString("Title_Save_Failed", resourceCulture);
            }
        }

        public static string Title_Save_Successful {
            get {
                return ResourceManager.GetString("Title_Save_Successful", resourceCulture);
            }
        }

        public static string Title_TestSummaryReport {
            get {
                return ResourceManager.GetString("Title_TestSummaryReport", resourceCulture);
            }
        }

        public static string Unit_Amps {
            get {
                return ResourceManager.GetString("Unit_Amps", resourceCulture);
            }
        }

        public static string Unit_AWG {
            get {
                return ResourceManager.GetString("Unit_AWG", resourceCulture);
            }
        }

        public static string Unit_Feet {
            get {
                return ResourceManager.GetString("Unit_Feet", resourceCulture);
            }
        }

        public static string Unit_I2h {
            get {
                return ResourceManager.GetString("Unit_I2h", resourceCulture);
            }
        }

        public static string Unit_IphiA {
            get {
                return ResourceManager.GetString("Unit_IphiA", resourceCulture);
            }
        }

        public static string Unit_IphiB {
            get {
                return ResourceManager.GetString("Unit_IphiB", resourceCulture);
            }
        }

        public static string Unit_IphiC {
            get {
                return ResourceManager.GetString("Unit_IphiC", resourceCulture);
            }
        }

        public static string Unit_mAmps {
            get {
                return ResourceManager.GetString("Unit_mAmps", resourceCulture);
            }
        }

        public static string Unit_Meters {
            get {
                return ResourceManager.GetString("Unit_Meters", resourceCulture);
            }
        }

        public static string Unit_MM2 {
            get {
                return ResourceManager.GetString("Unit_MM2", resourceCulture);
            }
        }

        public static string Unit_V2h {
            get {
                return ResourceManager.GetString("Unit_V2h", resourceCulture);
            }
        }

        public static string Unit_VA {
            get {
                return ResourceManager.GetString("Unit_VA", resourceCulture);
            }
        }

        public static string Unit_VAh {
            get {
                return ResourceManager.GetString("Unit_VAh", resourceCulture);
            }
        }

        public static string Unit_VAR {
            get {
                return ResourceManager.GetString("Unit_VAR", resourceCulture);
            }
        }

        public static string Unit_VARh {
            get {
                return ResourceManager.GetString("Unit_VARh", resourceCulture);
            }
        }

        public static string Unit_Volts {
            get {
                return ResourceManager.GetString("Unit_Volts", resourceCulture);
            }
        }

        public static string Unit_VphiA {
            get {
                return ResourceManager.GetString("Unit_VphiA", resourceCulture);
            }
        }

        public static string Unit_VphiB {
            get {
                return ResourceManager.GetString("Unit_VphiB", resourceCulture);
            }
        }

        public static string Unit_VphiC {
            get {
                return ResourceManager.GetString("Unit_VphiC", resourceCulture);
            }
        }

        public static string Unit_W {
            get {
                return ResourceManager.GetString("Unit_W", resourceCulture);
            }
        }

        public static string Unit_Wh {
            get {
                return ResourceManager.GetString("Unit_Wh", resourceCulture);
            }
        }

        public static string Wh_Per_Impl_lbl {
            get {
                return ResourceManager.GetString("Wh_Per_Impl_lbl", resourceCulture);
            }
        }
    }
}
