namespace ObveDex.Data.Legacy {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class PmLegacyDataSet : global::System.Data.DataSet {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        internal void InitVars(bool initTable) {
            tableAMR = ((AMRDataTable)(base.Tables["AMR"]));
            if ((initTable == true)) {
                if ((tableAMR != null)) {
                    tableAMR.InitVars();
                }
            }
            tableWaveform = ((WaveformDataTable)(base.Tables["Waveform"]));
            if ((initTable == true)) {
                if ((tableWaveform != null)) {
                    tableWaveform.InitVars();
                }
            }
            tableAMRManufacturer = ((AMRManufacturerDataTable)(base.Tables["AMRManufacturer"]));
            if ((initTable == true)) {
                if ((tableAMRManufacturer != null)) {
                    tableAMRManufacturer.InitVars();
                }
            }
            tableBasicTestData = ((BasicTestDataDataTable)(base.Tables["BasicTestData"]));
            if ((initTable == true)) {
                if ((tableBasicTestData != null)) {
                    tableBasicTestData.InitVars();
                }
            }
            tableCalibrationVerificationFile = ((CalibrationVerificationFileDataTable)(base.Tables["CalibrationVerificationFile"]));
            if ((initTable == true)) {
                if ((tableCalibrationVerificationFile != null)) {
                    tableCalibrationVerificationFile.InitVars();
                }
            }
            tableComponentTestRecord = ((ComponentTestRecordDataTable)(base.Tables["ComponentTestRecord"]));
            if ((initTable == true)) {
                if ((tableComponentTestRecord != null)) {
                    tableComponentTestRecord.InitVars();
                }
            }
            tableComponentTypeCodes = ((ComponentTypeCodesDataTable)(base.Tables["ComponentTypeCodes"]));
            if ((initTable == true)) {
                if ((tableComponentTypeCodes != null)) {
                    tableComponentTypeCodes.InitVars();
                }
            }
            tableCT = ((CTDataTable)(base.Tables["CT"]));
            if ((initTable == true)) {
                if ((tableCT != null)) {
                    tableCT.InitVars();
                }
            }
            tableCTBurdenClass = ((CTBurdenClassDataTable)(base.Tables["CTBurdenClass"]));
            if ((initTable == true)) {
                if ((tableCTBurdenClass != null)) {
                    tableCTBurdenClass.InitVars();
                }
            }
            tableCTBurdenMeasureMaster = ((CTBurdenMeasureMasterDataTable)(base.Tables["CTBurdenMeasureMaster"]));
            if ((initTable == true)) {
                if ((tableCTBurdenMeasureMaster != null)) {
                    tableCTBurdenMeasureMaster.InitVars();
                }
            }
            tableCTManufacturer = ((CTManufacturerDataTable)(base.Tables["CTManufacturer"]));
            if ((initTable == true)) {
                if ((tableCTManufacturer != null)) {
                    tableCTManufacturer.InitVars();
                }
            }
            tableCTPTAccuracyClass = ((CTPTAccuracyClassDataTable)(base.Tables["CTPTAccuracyClass"]));
            if ((initTable == true)) {
                if ((tableCTPTAccuracyClass != null)) {
                    tableCTPTAccuracyClass.InitVars();
                }
            }
            tableCTTestDetail = ((CTTestDetailDataTable)(base.Tables["CTTestDetail"]));
            if ((initTable == true)) {
                if ((tableCTTestDetail != null)) {
                    tableCTTestDetail.InitVars();
                }
            }
            tableCTTestMaster = ((CTTestMasterDataTable)(base.Tables["CTTestMaster"]));
            if ((initTable == true)) {
                if ((tableCTTestMaster != null)) {
                    tableCTTestMaster.InitVars();
                }
            }
            tableDatabaseVersion = ((DatabaseVersionDataTable)(base.Tables["DatabaseVersion"]));
            if ((initTable == true)) {
                if ((tableDatabaseVersion != null)) {
                    tableDatabaseVersion.InitVars();
                }
            }
            tableDataTrendFile = ((DataTrendFileDataTable)(base.Tables["DataTrendFile"]));
            if ((initTable == true)) {
                if ((tableDataTrendFile != null)) {
                    tableDataTrendFile.InitVars();
                }
            }
            tableHarmonic = ((HarmonicDataTable)(base.Tables["Harmonic"]));
            if ((initTable == true)) {
                if ((tableHarmonic != null)) {
                    tableHarmonic.InitVars();
                }
            }
            tableIECMeterServiceDefinition = ((IECMeterServiceDefinitionDataTable)(base.Tables["IECMeterServiceDefinition"]));
            if ((initTable == true)) {
                if ((tableIECMeterServiceDefinition != null)) {
                    tableIECMeterServiceDefinition.InitVars();
                }
            }
            tableLoadTypeCodes = ((LoadTypeCodesDataTable)(base.Tables["LoadTypeCodes"]));
            if ((initTable == true)) {
                if ((tableLoadTypeCodes != null)) {
                    tableLoadTypeCodes.InitVars();
                }
            }
            tableMasterTestRecord = ((MasterTestRecordDataTable)(base.Tables["MasterTestRecord"]));
            if ((initTable == true)) {
                if ((tableMasterTestRecord != null)) {
                    tableMasterTestRecord.InitVars();
                }
            }
            tableMeter = ((MeterDataTable)(base.Tables["Meter"]));
            if ((initTable == true)) {
                if ((tableMeter != null)) {
                    tableMeter.InitVars();
                }
            }
            tableMeterAccuracyClass = ((MeterAccuracyClassDataTable)(base.Tables["MeterAccuracyClass"]));
            if ((initTable == true)) {
                if ((tableMeterAccuracyClass != null)) {
                    tableMeterAccuracyClass.InitVars();
                }
            }
            tableMeterCurrentClass = ((MeterCurrentClassDataTable)(base.Tables["MeterCurrentClass"]));
            if ((initTable == true)) {
                if ((tableMeterCurrentClass != null)) {
                    tableMeterCurrentClass.InitVars();
                }
            }
            tableMeterForm = ((MeterFormDataTable)(base.Tables["MeterForm"]));
            if ((initTable == true)) {
                if ((tableMeterForm != null)) {
                    tableMeterForm.InitVars();
                }
            }
            tableMeterManufacturer = ((MeterManufacturerDataTable)(base.Tables["MeterManufacturer"]));
            if ((initTable == true)) {
                if ((tableMeterManufacturer != null)) {
                    tableMeterManufacturer.InitVars();
                }
            }
            tableMeterServiceDefinition = ((MeterServiceDefinitionDataTable)(base.Tables["MeterServiceDefinition"]));
            if ((initTable == true)) {
                if ((tableMeterServiceDefinition != null)) {
                    tableMeterServiceDefinition.InitVars();
                }
            }
            tableMeterTestIntervalDetail = ((MeterTestIntervalDetailDataTable)(base.Tables["MeterTestIntervalDetail"]));
            if ((initTable == true)) {
                if ((tableMeterTestIntervalDetail != null)) {
                    tableMeterTestIntervalDetail.InitVars();
                }
            }
            tableMeterTestMaster = ((MeterTestMasterDataTable)(base.Tables["MeterTestMaster"]));
            if ((initTable == true)) {
                if ((tableMeterTestMaster != null)) {
                    tableMeterTestMaster.InitVars();
                }
            }
            tableOverallTestMaster = ((OverallTestMasterDataTable)(base.Tables["OverallTestMaster"]));
            if ((initTable == true)) {
                if ((tableOverallTestMaster != null)) {
                    tableOverallTestMaster.InitVars();
                }
            }
            tablePhantomLoadDemandTestMaster = ((PhantomLoadDemandTestMasterDataTable)(base.Tables["PhantomLoadDemandTestMaster"]));
            if ((initTable == true)) {
                if ((tablePhantomLoadDemandTestMaster != null)) {
                    tablePhantomLoadDemandTestMaster.InitVars();
                }
            }
            tablePhantomLoadSetup = ((PhantomLoadSetupDataTable)(base.Tables["PhantomLoadSetup"]));
            if ((initTable == true)) {
                if ((tablePhantomLoadSetup != null)) {
                    tablePhantomLoadSetup.InitVars();
                }
            }
            tablePhantomLoadTest = ((PhantomLoadTestDataTable)(base.Tables["PhantomLoadTest"]));
            if ((initTable == true)) {
                if ((tablePhantomLoadTest != null)) {
                    tablePhantomLoadTest.InitVars();
                }
            }
            tableProbe = ((ProbeDataTable)(base.Tables["Probe"]));
            if ((initTable == true)) {
                if ((tableProbe != null)) {
                    tableProbe.InitVars();
                }
            }
            tablePT = ((PTDataTable)(base.Tables["PT"]));
            if ((initTable == true)) {
                if ((tablePT != null)) {
                    tablePT.InitVars();
                }
            }
            tablePTBurdenClass = ((PTBurdenClassDataTable)(base.Tables["PTBurdenClass"]));
            if ((initTable == true)) {
                if ((tablePTBurdenClass != null)) {
                    tablePTBurdenClass.InitVars();
                }
            }
            tablePTBurdenMeasureMaster = ((PTBurdenMeasureMasterDataTable)(base.Tables["PTBurdenMeasureMaster"]));
            if ((initTable == true)) {
                if ((tablePTBurdenMeasureMaster != null)) {
                    tablePTBurdenMeasureMaster.InitVars();
                }
            }
            tablePTManufacturer = ((PTManufacturerDataTable)(base.Tables["PTManufacturer"]));
            if ((initTable == true)) {
                if ((tablePTManufacturer != null)) {
                    tablePTManufacturer.InitVars();
                }
            }
            tablePTTestDetail = ((PTTestDetailDataTable)(base.Tables["PTTestDetail"]));
            if ((initTable == true)) {
                if ((tablePTTestDetail != null)) {
                    tablePTTestDetail.InitVars();
                }
            }
            tablePTTestMaster = ((PTTestMasterDataTable)(base.Tables["PTTestMaster"]));
            if ((initTable == true)) {
                if ((tablePTTestMaster != null)) {
                    tablePTTestMaster.InitVars();
                }
            }
            tableRegisterTestMaster = ((RegisterTestMasterDataTable)(base.Tables["RegisterTestMaster"]));
            if ((initTable == true)) {
                if ((tableRegisterTestMaster != null)) {
                    tableRegisterTestMaster.InitVars();
                }
            }
            tableSiteDescription = ((SiteDescriptionDataTable)(base.Tables["SiteDescription"]));
            if ((initTable == true)) {
                if ((tableSiteDescription != null)) {
                    tableSiteDescription.InitVars();
                }
            }
            tableStandard = ((StandardDataTable)(base.Tables["Standard"]));
            if ((initTable == true)) {
                if ((tableStandard != null)) {
                    tableStandard.InitVars();
                }
            }
            tableStandardTestMaster = ((StandardTestMasterDataTable)(base.Tables["StandardTestMaster"]));
            if ((initTable == true)) {
                if ((tableStandardTestMaster != null)) {
                    tableStandardTestMaster.InitVars();
                }
            }
            tableTestSetup = ((TestSetupDataTable)(base.Tables["TestSetup"]));
            if ((initTable == true)) {
                if ((tableTestSetup != null)) {
                    tableTestSetup.InitVars();
                }
            }
            tableTransducer = ((TransducerDataTable)(base.Tables["Transducer"]));
            if ((initTable == true)) {
                if ((tableTransducer != null)) {
                    tableTransducer.InitVars();
                }
            }
            tableTransducerTestMaster = ((TransducerTestMasterDataTable)(base.Tables["TransducerTestMaster"]));
            if ((initTable == true)) {
                if ((tableTransducerTestMaster != null)) {
                    tableTransducerTestMaster.InitVars();
                }
            }
            relationAMR_SiteDescription = base.Relations["AMR_SiteDescription"];
            relationMeter_SiteDescription = base.Relations["Meter_SiteDescription"];
            relationCTA_SiteDescription = base.Relations["CTA_SiteDescription"];
            relationCTB_SiteDescription = base.Relations["CTB_SiteDescription"];
            relationCTC_SiteDescription = base.Relations["CTC_SiteDescription"];
            relationPTA_SiteDescription = base.Relations["PTA_SiteDescription"];
            relationPTB_SiteDescription = base.Relations["PTB_SiteDescription"];
            relationPTC_SiteDescription = base.Relations["PTC_SiteDescription"];
            relationPTManufacturer_PT = base.Relations["PTManufacturer_PT"];
            relationCTManufacturer_CT = base.Relations["CTManufacturer_CT"];
            relationMeterManufacturer_Meter = base.Relations["MeterManufacturer_Meter"];
            relationAMRManufacturer_AMR = base.Relations["AMRManufacturer_AMR"];
            relationTestSetup_SiteDescription = base.Relations["TestSetup_SiteDescription"];
            relationPhantomLoadSetup_PhantomLoadTest = base.Relations["PhantomLoadSetup_PhantomLoadTest"];
            relationPhantomLoadSetup_TestSetup = base.Relations["PhantomLoadSetup_TestSetup"];
            relationCTTestMaster_CTTestDetail = base.Relations["CTTestMaster_CTTestDetail"];
            relationPTTestMaster_PTTestDetail = base.Relations["PTTestMaster_PTTestDetail"];
            relationMasterTestRecord_PTTestMaster = base.Relations["MasterTestRecord_PTTestMaster"];
            relationMasterTestRecord_CTTestMaster = base.Relations["MasterTestRecord_CTTestMaster"];
            relationMasterTestRecord_PTBurdenMeasureMaster = base.Relations["MasterTestRecord_PTBurdenMeasureMaster"];
            relationMasterTestRecord_CTBurdenMeasureMaster = base.Relations["MasterTestRecord_CTBurdenMeasureMaster"];
            relationMeterTestMaster_MeterTestIntervalDetail = base.Relations["MeterTestMaster_MeterTestIntervalDetail"];
            relationMasterTestRecord_MeterTestMaster = base.Relations["MasterTestRecord_MeterTestMaster"];
            relationPhantomLoadSetup_MeterTestMaster = base.Relations["PhantomLoadSetup_MeterTestMaster"];
            relationMasterTestRecord_OverallTestMaster = base.Relations["MasterTestRecord_OverallTestMaster"];
            relationOverallTestMaster_BasicTestData = base.Relations["OverallTestMaster_BasicTestData"];
            relationMeterTestMaster_BasicTestData = base.Relations["MeterTestMaster_BasicTestData"];
        }
    }
}
