using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using ObveDex.Data.Entities.Sites;
using ObveDex.Data.Services;

namespace ObveDex.Data.Legacy {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class PmLegacyDataSet : global::System.Data.DataSet {
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class MasterTestRecordDataTable : global::System.Data.TypedTableBase<MasterTestRecordRow> {
            
            private global::System.Data.DataColumn columnMasterTestRecord_Key;
            
            private global::System.Data.DataColumn columnSiteID;
            
            private global::System.Data.DataColumn columnTechName1;
            
            private global::System.Data.DataColumn columnTechName2;
            
            private global::System.Data.DataColumn columnComment;
            
            private global::System.Data.DataColumn columnDataFile;
            
            private global::System.Data.DataColumn columnAnalyzerSN;
            
            private global::System.Data.DataColumn columnCalibrationDate;
            
            private global::System.Data.DataColumn columnCreated;
            
            private global::System.Data.DataColumn columnLastModified;
            
            private global::System.Data.DataColumn columnTimeZoneBiasMinutes;
            
            private global::System.Data.DataColumn columnSiteDescription_Key;
            
            private global::System.Data.DataColumn columnUTS11;
            
            private global::System.Data.DataColumn columnUTS12;
            
            private global::System.Data.DataColumn columnUTS13;
            
            private global::System.Data.DataColumn columnUTS21;
            
            private global::System.Data.DataColumn columnUTS22;
            
            private global::System.Data.DataColumn columnUTS23;
            
            private global::System.Data.DataColumn columnUTS31;
            
            private global::System.Data.DataColumn columnUTS32;
            
            private global::System.Data.DataColumn columnUTS33;
            
            private global::System.Data.DataColumn columnUTS41;
            
            private global::System.Data.DataColumn columnUTS42;
            
            private global::System.Data.DataColumn columnUTS43;
            
            private global::System.Data.DataColumn columnUTS51;
            
            private global::System.Data.DataColumn columnUTS52;
            
            private global::System.Data.DataColumn columnUTS53;
            
            private global::System.Data.DataColumn columnUTS61;
            
            private global::System.Data.DataColumn columnUTS62;
            
            private global::System.Data.DataColumn columnUTS63;
            
            private global::System.Data.DataColumn columnUTS71;
            
            private global::System.Data.DataColumn columnUTS72;
            
            private global::System.Data.DataColumn columnUTS73;
            
            private global::System.Data.DataColumn columnUTS81;
            
            private global::System.Data.DataColumn columnUTS82;
            
            private global::System.Data.DataColumn columnUTS83;
            
            private global::System.Data.DataColumn columnUTS91;
            
            private global::System.Data.DataColumn columnUTS92;
            
            private global::System.Data.DataColumn columnUTS93;
            
            private global::System.Data.DataColumn columnUTS101;
            
            private global::System.Data.DataColumn columnUTS102;
            
            private global::System.Data.DataColumn columnUTS103;
            
            private global::System.Data.DataColumn columnUTS111;
            
            private global::System.Data.DataColumn columnUTS112;
            
            private global::System.Data.DataColumn columnUTS113;
            
            private global::System.Data.DataColumn columnUTS121;
            
            private global::System.Data.DataColumn columnUTS122;
            
            private global::System.Data.DataColumn columnUTS123;
            
            private global::System.Data.DataColumn columnUTS131;
            
            private global::System.Data.DataColumn columnUTS132;
            
            private global::System.Data.DataColumn columnUTS133;
            
            private global::System.Data.DataColumn columnUTS141;
            
            private global::System.Data.DataColumn columnUTS142;
            
            private global::System.Data.DataColumn columnUTS143;
            
            private global::System.Data.DataColumn columnUTS151;
            
            private global::System.Data.DataColumn columnUTS152;
            
            private global::System.Data.DataColumn columnUTS153;
            
            private global::System.Data.DataColumn columnUTS161;
            
            private global::System.Data.DataColumn columnUTS162;
            
            private global::System.Data.DataColumn columnUTS163;
            
            private global::System.Data.DataColumn columnUTS171;
            
            private global::System.Data.DataColumn columnUTS172;
            
            private global::System.Data.DataColumn columnUTS173;
            
            private global::System.Data.DataColumn columnUTS181;
            
            private global::System.Data.DataColumn columnUTS182;
            
            private global::System.Data.DataColumn columnUTS183;
            
            private global::System.Data.DataColumn columnUTS191;
            
            private global::System.Data.DataColumn columnUTS192;
            
            private global::System.Data.DataColumn columnUTS193;
            
            private global::System.Data.DataColumn columnUTS201;
            
            private global::System.Data.DataColumn columnUTS202;
            
            private global::System.Data.DataColumn columnUTS203;
            
            internal void CopyTo(EfCore.TordeniaDbContext dbCtx) {
                global::System.Diagnostics.Trace.WriteLine("Importing Master Test Records...");
                var originals = new Dictionary<long, MasterTestRecordRow> (this.Select(x => new KeyValuePair<long, MasterTestRecordRow>(x.MasterTestRecord_Key, x)));
                var keys = originals.Keys.ToHashSet();
                var existingKeys = dbCtx.MasterTestRecords.Where(x => keys.Contains(x.Id)).Select(x => x.Id).ToHashSet();
                keys = [.. keys.Except(existingKeys)];
                using (var btRecordService = new BasicTestDataRecordService()) {
                    var i = 1;
                    var max = keys.Count;
                    foreach (var key in keys) {
                        ++i;
                        var original = originals[key];
                        SiteDescription? siteDescription = null;
                        siteDescription = dbCtx.SiteDescriptions
                            .Include(c => c.ServiceDescription)
                            .FirstOrDefault(c => c.Id == original.SiteDescription_Key);

                        try {
                            if (siteDescription is null) {
                                throw new Exceptions.MissingEntityException<SiteDescription>(original.SiteID, original.SiteDescription_Key);
                            }
                            var builder = siteDescription.CreateNewTestRecord();
                            var service = siteDescription.ServiceDescription;
                            builder.Id = key;
                            builder.Created = original.Created;
                            builder.IsLegacy = true;
                            builder.Technician1 = original.TechName1;
                            builder.Technician2 = original.TechName2;
                            if (!original.IsCommentNull()) {
                                builder.Comment = original.Comment;
                            } else {
                                builder.Comment = "";
                            }
                            builder.AnalyzerSerial = original.AnalyzerSN;
                            try {
                                builder.CalibrationDate = original.CalibrationDate;
                            } catch (Exception) {
                                builder.CalibrationDate = DateTime.MinValue;
                            }

                            CopyTo(original.GetCTTestMasterRows(), builder.CtRatioTests);
                            CopyTo(original.GetCTBurdenMeasureMasterRows(), builder.CtBurdenMeasures);
                            CopyTo(original.GetPTTestMasterRows(), builder.PtRatioTests);
                            CopyTo(original.GetPTBurdenMeasureMasterRows(), builder.PtBurdenMeasures);
                            CopyTo(original.GetMeterTestMasterRows(), builder.CustomerLoadTests, service);
                            CopyTo(original.GetMeterTestMasterRows(), builder.PhantomLoadTests, dbCtx, service);
                            CopyTo(original.GetMeterTestMasterRows(), builder.CustomerDemandTests, service);
                            CopyTo(original.GetOverallTestMasterRows(), builder.OverallTests, service);
                            var newRecord = builder.Build();
                            try {
                                var detailedRecords = btRecordService.GetBasicRecords(newRecord.Id, newRecord);
                                dbCtx.BasicMeterTests.AddRange(detailedRecords);
                            } catch (Exception) { }
                            dbCtx.MasterTestRecords.Add(newRecord);
                        } catch (Exception ex) {
                            throw new Exception($"ERROR LOADING IN MASTER TEST RECORD: {original.MasterTestRecord_Key}", ex);
                        }
                    }
                    foreach (var item in dbCtx.Sites) {
                        item.LastTestDate = item.MasterTestRecords?.OrderByDescending(x=>x.Created).Select(x => (DateTimeOffset?) x.Created).FirstOrDefault();
                    }
                    Trace.WriteLine($"Imported legacy CTs:  {keys.Count} of {Count}");
                }
            }

            private void CopyTo(IEnumerable<CTBurdenMeasureMasterRow> from, ICollection<ObveDex.Data.Entities.Tests.TransformerTests.CtBurdenMeasure.Builder> to) {
                Trace.WriteLine($"Found {from.Count()} CT Burden Measurements...");
                foreach (var item in from) {
                    var builder = new Entities.Tests.TransformerTests.CtBurdenMeasure.Builder();
                    builder.Id = item.CTBurdenMeasureMaster_Key;
                    builder.Created = item.DateTime;
                    builder.TestGroupId = item.DateTime.ToFileTimeUtc();
                    builder.WireLengthUnits = (ObveDex.Model.Units.WireLength)item.WireLengthUnits;
                    builder.WireDiameterUnits = (ObveDex.Model.Units.WireDiameter)item.WireDiameterUnits;

                    var cbmBuilder = builder;
                    cbmBuilder.Voltage.Phase1 = item.VoltageA;
                    cbmBuilder.Voltage.Phase2 = item.VoltageB;
                    cbmBuilder.Voltage.Phase3 = item.VoltageC;
                    cbmBuilder.Current.Phase1 = item.CurrentA;
                    cbmBuilder.Current.Phase2 = item.CurrentB;
                    cbmBuilder.Current.Phase3 = item.CurrentC;
                    cbmBuilder.Burden.Phase1 = item.BurdenA;
                    cbmBuilder.Burden.Phase2 = item.BurdenB;
                    cbmBuilder.Burden.Phase3 = item.BurdenC;
                    try { cbmBuilder.WireResistance.Phase1 = item.WireResistanceA; } catch { cbmBuilder.WireResistance.Phase1 = null; }
                    try { cbmBuilder.WireResistance.Phase2 = item.WireResistanceB; } catch { cbmBuilder.WireResistance.Phase2 = null; }
                    try { cbmBuilder.WireResistance.Phase3 = item.WireResistanceC; } catch { cbmBuilder.WireResistance.Phase3 = null; }
                    cbmBuilder.WireLength.Phase1 = item.WireLengthA;
                    cbmBuilder.WireLength.Phase2 = item.WireLengthB;
                    cbmBuilder.WireLength.Phase3 = item.WireLengthC;
                    cbmBuilder.WireDiameter.Phase1 = item.WireDiameterA;
                    cbmBuilder.WireDiameter.Phase2 = item.WireDiameterB;
                    cbmBuilder.WireDiameter.Phase3 = item.WireDiameterC;
                    to.Add(builder);
                }
            }

            private void CopyTo(IEnumerable<CTTestMasterRow> from, ICollection<ObveDex.Data.Entities.Tests.TransformerTests.CtRatioTestMaster.Builder> to) {
                Trace.WriteLine($"Found {from.Count()} CT Ratio Tests...");
                foreach (var tesMasterItem in from) {
                    var master = new Entities.Tests.TransformerTests.CtRatioTestMaster.Builder();
                    master.Id = tesMasterItem.CTTestMaster_Key;
                    master.Created = tesMasterItem.DateTime;
                    master.TestGroupId = tesMasterItem.DateTime.ToFileTimeUtc();
                    master.Phase = Enum.Parse<ObveDex.Model.PhaseIndex>(tesMasterItem.Phase.Trim());
                    var masterBuilder = master;
                    masterBuilder.PrimaryProbe.Serial = tesMasterItem.PrimaryProbeSN;
                    masterBuilder.PrimaryProbe.Asset = tesMasterItem.PrimaryProbe;
                    masterBuilder.SecondaryProbe.Serial = tesMasterItem.SecondaryProbeSN;
                    masterBuilder.SecondaryProbe.Asset = tesMasterItem.SecondaryProbe;
                    foreach (var d in tesMasterItem.GetCTTestDetailRows()) {
                        var detail = new Entities.Tests.TransformerTests.CtRatioTestDetail {
                        Burden = System.Math.Round(d.Burden, 4),
                        Primary = d.PrimaryAmps,
                        Secondary = d.SecondaryAmps,
                        PhaseShift = d.PhaseShift,
                        Ohms = 0 };
                        masterBuilder.Details.Add(detail);
                    }
                    to.Add(master);
                }
            }

            private void CopyTo(IEnumerable<MeterTestMasterRow> from, ICollection<ObveDex.Data.Entities.Tests.MeterTests.CustomerDemandIntervalTestGroup.Builder> to, ObveDex.Data.Entities.Sites.Services.ServiceDescription? currentDescription = null) {
                var htRows = from.Where(x => x.IsCustomerDemand());
                foreach (var mtm in htRows.ToList()) {
                    var detailRows = mtm.GetMeterTestIntervalDetailRows();
                    var builder = new Entities.Tests.MeterTests.CustomerDemandIntervalTestGroup.Builder();
                    builder.Id = mtm.MeterTestMaster_Key;
                    builder.Created = mtm.TimeTestBegan;
                    foreach (var dr in detailRows) {
                        var test = new Entities.Tests.MeterTests.CustomerDemandIntervalTest.Builder();
                        System.Threading.Thread.Sleep(1);
                        builder.Tests.Add(test);
                        test.IntervalIndex = (int)dr.Index;
                        test.Created = mtm.TimeTestBegan;
                        test.Finished = mtm.TimeTestSaved;
                        test.TestTime = TimeSpan.FromSeconds(mtm.TestSeconds);
                        test.EnergyMode = (ObveDex.Model.EnergyMode)mtm.EnergyTestMode;
                        test.PulsesActual = mtm.PulseCount;
                        test.Kt = System.Math.Round(mtm.Kt, KT_ROUND_ERROR);
                        test.ExternalPulseCount = mtm.ExternalPulseCount;
                        test.UseInternalPulser = mtm.UseInternalPulser != 0;
                        dr.CopyTo(test);
                        mtm.GetBasicTestDataRows().First().CopyTo(test, test.Duration, currentDescription);
                    }
                    to.Add(builder);
                }
            }
        }
#line hidden
    }
}
#pragma warning restore 1591
