using System;
using System.Collections.Generic;
using System.Linq;
using Zaldefen.Common.Collections;

namespace ObveDex.Data.Legacy {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class PmLegacyDataSet : global::System.Data.DataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class SiteDescriptionDataTable : global::System.Data.TypedTableBase<SiteDescriptionRow> {
            private global::System.Data.DataColumn columnSiteID;
            private global::System.Data.DataColumn columnSiteDescription_Key;
            private global::System.Data.DataColumn columnLocator;
            private global::System.Data.DataColumn columnTestDate;
            private global::System.Data.DataColumn columnPercentRegistration;
            private global::System.Data.DataColumn columnCustomer;
            private global::System.Data.DataColumn columnAccountNumber;
            private global::System.Data.DataColumn columnAddress1;
            private global::System.Data.DataColumn columnAddress2;
            private global::System.Data.DataColumn columnCity;
            private global::System.Data.DataColumn columnState;
            private global::System.Data.DataColumn columnZip;
            private global::System.Data.DataColumn columnPrimaryVoltage;
            private global::System.Data.DataColumn columnBillingMultiplier;
            private global::System.Data.DataColumn columnCT_A_Key;
            private global::System.Data.DataColumn columnCT_B_Key;
            private global::System.Data.DataColumn columnCT_C_Key;
            private global::System.Data.DataColumn columnCT_A_SN;
            private global::System.Data.DataColumn columnCT_B_SN;
            private global::System.Data.DataColumn columnCT_C_SN;
            private global::System.Data.DataColumn columnPT_A_Key;
            private global::System.Data.DataColumn columnPT_B_Key;
            private global::System.Data.DataColumn columnPT_C_Key;
            private global::System.Data.DataColumn columnPT_A_SN;
            private global::System.Data.DataColumn columnPT_B_SN;
            private global::System.Data.DataColumn columnPT_C_SN;
            private global::System.Data.DataColumn columnMeter_Key;
            private global::System.Data.DataColumn columnMeterSN;
            private global::System.Data.DataColumn columnAMR_Key;
            private global::System.Data.DataColumn columnAMR_SN;
            private global::System.Data.DataColumn columnEnabled;
            private global::System.Data.DataColumn columnLastModified;
            private global::System.Data.DataColumn columnMeterNumber;
            private global::System.Data.DataColumn columnCountry;
            private global::System.Data.DataColumn columnNextTest;
            private global::System.Data.DataColumn columnSubstation;
            private global::System.Data.DataColumn columnCommunicationID;
            private global::System.Data.DataColumn columnCustomField1;
            private global::System.Data.DataColumn columnCustomField2;
            private global::System.Data.DataColumn columnTestSetup_Key;
            private global::System.Data.DataColumn columnServiceTypeFileName;
            private global::System.Data.DataColumn columnKt;
            private global::System.Data.DataColumn columnMeterNetworkAddress;
            private global::System.Data.DataColumn columnInstructions;
            private global::System.Data.DataColumn columnTelephone;
            private global::System.Data.DataColumn columnCustomField3;
            private global::System.Data.DataColumn columnCustomField4;
            private global::System.Data.DataColumn columnCustomField5;
            private global::System.Data.DataColumn columnCustomField6;
            private global::System.Data.DataColumn columnCustomField7;
            private global::System.Data.DataColumn columnCustomField8;
            private global::System.Data.DataColumn columnCustomField9;
            private global::System.Data.DataColumn columnCustomField10;
            private global::System.Data.DataColumn columnCustomField11;
            private global::System.Data.DataColumn columnCustomField12;
            private global::System.Data.DataColumn columnCustomField13;
            private global::System.Data.DataColumn columnCustomField14;
            private global::System.Data.DataColumn columnCustomField15;
            private global::System.Data.DataColumn columnCustomField16;
            private global::System.Data.DataColumn columnCustomField17;
            private global::System.Data.DataColumn columnCustomField18;
            private global::System.Data.DataColumn columnCustomField19;
            private global::System.Data.DataColumn columnCustomField20;
            private global::System.Data.DataColumn columnCustomField21;
            private global::System.Data.DataColumn columnCustomField22;
            private global::System.Data.DataColumn columnCustomField23;
            private global::System.Data.DataColumn columnCustomField24;
            private global::System.Data.DataColumn columnCustomField25;
            private global::System.Data.DataColumn columnCustomField26;
            private global::System.Data.DataColumn columnCustomField27;
            private global::System.Data.DataColumn columnCustomField28;
            private global::System.Data.DataColumn columnCustomField29;
            private global::System.Data.DataColumn columnCustomField30;
            private global::System.Data.DataColumn columnCustomField31;
            private global::System.Data.DataColumn columnCustomField32;
            private global::System.Data.DataColumn columnCustomField33;
            private global::System.Data.DataColumn columnCustomField34;
            private global::System.Data.DataColumn columnCustomField35;
            private global::System.Data.DataColumn columnCustomField36;
            private global::System.Data.DataColumn columnCustomField37;
            private global::System.Data.DataColumn columnCustomField38;
            private global::System.Data.DataColumn columnCustomField39;
            private global::System.Data.DataColumn columnCustomField40;
            private global::System.Data.DataColumn columnCustomField41;
            private global::System.Data.DataColumn columnCustomField42;
            private global::System.Data.DataColumn columnCustomField43;
            private global::System.Data.DataColumn columnCustomField44;
            private global::System.Data.DataColumn columnCustomField45;
            private global::System.Data.DataColumn columnCustomField46;
            private global::System.Data.DataColumn columnCustomField47;
            private global::System.Data.DataColumn columnCustomField48;
            private global::System.Data.DataColumn columnCustomField49;
            private global::System.Data.DataColumn columnCustomField50;
            private global::System.Data.DataColumn columnCustomField51;
            private global::System.Data.DataColumn columnCustomField52;
            private global::System.Data.DataColumn columnCustomField53;
            private global::System.Data.DataColumn columnCustomField54;
            private global::System.Data.DataColumn columnCustomField55;
            private global::System.Data.DataColumn columnCustomField56;
            private global::System.Data.DataColumn columnCustomField57;
            private global::System.Data.DataColumn columnCustomField58;
            private global::System.Data.DataColumn columnCustomField59;
            private global::System.Data.DataColumn columnCustomField60;
            private global::System.Data.DataColumn columnInternallyAltered;
            private global::System.Data.DataColumn columnService;
            private global::System.Data.DataColumn columnMeterForm;
            private global::System.Data.DataColumn columnOverallKt;

            internal void CopyFrom(System.Collections.Generic.IEnumerable<ObveDex.Data.Entities.Sites.SiteDescription> sites) {
                foreach (var s in sites.Unique(x => x.Id)) {
                    var ss = this.FindBySiteDescription_Key(s.Id) ?? this.NewSiteDescriptionRow();
                    ss.CopyFrom(s);
                    if (ss.RowState == System.Data.DataRowState.Detached) {
                        this.AddSiteDescriptionRow(ss);
                    }
                }
            }

            internal void CopyBaseDataTo(ObveDex.Data.EfCore.TordeniaDbContext dbCtx, Predicate<SiteDescriptionRow>? filter = null) {
                var basicTestSetup = dbCtx.TestSetups.Find(ObveDex.Data.Entities.Tests.Setups.IntegratedSiteTestSetup.DEFAULT);
                System.Diagnostics.Trace.WriteLine("Now importing legacy Sites...");
                // Perform de-duping of names
                var groups = this.GroupBy(x => x.SiteID);
                var sitesDesc = new Dictionary<string, long>(
                    groups.Select(x =>
                        new KeyValuePair<string, long>(x.Key, x.OrderBy(c => c.LastModified).First().SiteDescription_Key)),
                    StringComparer.OrdinalIgnoreCase);
                var sitesHistory = new Dictionary<string, SiteDescriptionRow>(
                    groups.Select(x =>
                        new KeyValuePair<string, SiteDescriptionRow>(x.Key, x.OrderByDescending(c => c.LastModified).First())),
                    StringComparer.OrdinalIgnoreCase);
                var newSites = new HashSet<string>(sitesHistory.Keys, StringComparer.OrdinalIgnoreCase);
                var sitesInFile = newSites.Count;
                // Filter out sites that already exist
                var existingSites = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                const int batchSize = 1000;
                for (int i = 0; i < newSites.Count; i += batchSize) {
                    var batch = newSites.Skip(i).Take(batchSize).ToList();
                    var existingBatch = dbCtx.Sites
                        .Where(x => batch.Contains(x.Name))
                        .Select(x => x.Name)
                        .ToList();
                    existingSites.UnionWith(existingBatch);
                }

                newSites.ExceptWith(existingSites);
                var count = 0;
                var mergeHistory = dbCtx.SiteMergeHistory.ToList();
                foreach (var key in newSites) {
                    var oldSite = sitesHistory[key];
                    if (filter?.Invoke(oldSite) == false) { continue; }
                    if (mergeHistory.Any(c => c.RemovedID == sitesDesc[key] || c.RemovedNamed == oldSite.SiteID)) { continue; }
                    var newSite = new ObveDex.Data.Entities.Sites.Site.Builder {
                        Id = sitesDesc[key],
                        Name = key,
                        Address = new Zaldefen.Common.Model.Address() {
                            Line1 = oldSite.IsAddress1Null() ? string.Empty : oldSite.Address1,
                            Line2 = oldSite.IsAddress2Null() ? string.Empty : oldSite.Address2,
                            City = oldSite.IsCityNull() ? string.Empty : oldSite.City,
                            State = oldSite.IsStateNull() ? string.Empty : oldSite.State,
                            Country = oldSite.IsCountryNull() ? string.Empty : oldSite.Country,
                            Zip = oldSite.IsZipNull() ? string.Empty : oldSite.Zip
                        },
                        Setup = dbCtx.TestSetups.Find(oldSite.TestSetup_Key) ?? basicTestSetup,
                    }.Build();
                    dbCtx.Sites.Add(newSite);
                    ++count;
                }

                // Update existing sites
                foreach (var key in existingSites) {
                    if (sitesHistory.TryGetValue(key, out var oldSite)) {
                        var site = dbCtx.Sites.FirstOrDefault(c => c.Id == sitesDesc[key]);
                        if (site is not null && UpdateSite(site, oldSite, dbCtx)) {
                            dbCtx.Entry(site).State = Microsoft.EntityFrameworkCore.EntityState.Modified;
                        }
                    }
                }

                System.Diagnostics.Trace.WriteLine($"Imported legacy Sites:  {count} of {sitesInFile}");
            }

            private static bool UpdateSite(ObveDex.Data.Entities.Sites.Site site, SiteDescriptionRow oldSite, ObveDex.Data.EfCore.TordeniaDbContext dbCtx) {
                bool modified = false;
                if (site.Setup.Id != oldSite.TestSetup_Key) {
                    site.Setup = dbCtx.TestSetups.Find(oldSite.TestSetup_Key) ?? dbCtx.TestSetups.Find(ObveDex.Data.Entities.Tests.Setups.IntegratedSiteTestSetup.DEFAULT);
                    modified |= true;
                }

                if (!site.Address.AreEqual(oldSite)) {
                    site.Address = new Zaldefen.Common.Model.Address() {
                        Line1 = oldSite.IsAddress1Null() ? string.Empty : oldSite.Address1,
                        Line2 = oldSite.IsAddress2Null() ? string.Empty : oldSite.Address2,
                        City = oldSite.IsCityNull() ? string.Empty : oldSite.City,
                        State = oldSite.IsStateNull() ? string.Empty : oldSite.State,
                        Country = oldSite.IsCountryNull() ? string.Empty : oldSite.Country,
                        Zip = oldSite.IsZipNull() ? string.Empty : oldSite.Zip
                    };
                    modified |= true;
                }
                return modified;
            }

        }

    }


}
#pragma warning restore 1591
