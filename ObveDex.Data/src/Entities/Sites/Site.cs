/*
 * Site entity holding identity, address, enablement, test dates and a history of SiteDescription
 * versions. GetNewVersion hands out a SiteDescription.Builder; when that builder raises
 * ObjectBuilt, OnVersionBuild appends the version to Versions and, if flagged, makes it
 * LatestVersion. CheckComponentUpdates reports whether any meter or transformer asset in the
 * latest version is outdated, and UpdateSiteComponents prepares a builder that moves each asset to
 * its component's latest version. CreateCopy builds a copy with the same Id and stages a version
 * builder in localVerBuilder. DoVersionBuild then builds that staged version, so it must follow a
 * CreateCopy on a site that had a LatestVersion.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Xml.Serialization;
using Zaldefen.Common.Model;
using Newtonsoft.Json;

using Microsoft.EntityFrameworkCore;

using ObveDex.Data.Entities.Sites;
using ObveDex.Data.Entities.Sites.Services;
using ObveDex.Data.Entities.Sites.Components;
using ObveDex.Data.Entities.Tests;
using ObveDex.Data.EfCore.Merge;
using ObveDex.Data.EfCore;
using ObveDex.Data.Model;
using ObveDex.Data.Common;
using ObveDex.Data.Entities.Tests.Setups;


namespace ObveDex.Data.Entities.Sites;

/// <summary>
/// Base historical site entity.  Holds information on a site's "external" information and the historical
/// description of its equipment configuration.
/// </summary>
[Index(nameof(Name), IsUnique = true)]
public class Site : ConcurentEntityBase, IToggleEnabled, ICopyable<Site>, ITordeniaEntity
{
    /// <summary>
    /// Set only by CreateCopy, and only when the source site has a LatestVersion; DoVersionBuild
    /// requires it to be non-null.
    /// </summary>
    public SiteDescription.Builder localVerBuilder;
    /// <summary>
    /// The base constructor assigns a generated Id and the current UTC time.
    /// </summary>
    public Site() : base()  { }

    [Required]
    public string Name { get; set; }

    public string RouteID { get; set; }
    public bool IsEnabled { get; set; }
    /// <summary>
    /// Within this class it is assigned only by OnVersionBuild when isLatest is true.
    /// </summary>
    public virtual SiteDescription LatestVersion { get; internal set; }
    public virtual Address Address { get; set; } = new();
    public virtual IntegratedSiteTestSetup Setup { get; set; }
    public DateTimeOffset? NextTestDate { get; set; }
    public DateTimeOffset? LastTestDate { get; set; }

    /// <summary>
    /// Initialised to a List so the cast to ICollection in OnVersionBuild succeeds; a value that is
    /// not an ICollection would make that cast yield null and Add would throw.
    /// </summary>
    public virtual IEnumerable<SiteDescription> Versions { get; internal set; } = new List<SiteDescription>();

    public virtual IEnumerable<MasterTestRecord> MasterTestRecords { get; internal set; } = new List<MasterTestRecord>();

    public SiteDescription.Builder GetNewVersion(bool isLatest = true)
    {
        var builder = new SiteDescription.Builder(this);
        // The lambda captures isLatest, so each builder remembers whether its result should become
        // LatestVersion.
        builder.ObjectBuilt += (_, ver) => OnVersionBuild(_, ver, isLatest);
        return builder;
    }

    protected void OnVersionBuild(object _, SiteDescription ver, bool isLatest)
    {
        if (isLatest) LatestVersion = ver;
        (Versions as ICollection<SiteDescription>).Add(ver);
    }

    public class Builder : ConcurentEntityBase.Builder<Site>
    {
        [Required]
        public string Name { get; set; }
        /// <summary>
        /// Sites built through the builder start enabled, whereas a Site made directly has
        /// IsEnabled false.
        /// </summary>
        public bool IsEnabled { get; set; } = true;
        public Address Address { get; set; } = new();
        public IntegratedSiteTestSetup Setup { get; set; }
        public DateTimeOffset? NextTestDate { get; set; }
        public DateTimeOffset? LastTestDate { get; set; }

        /// <summary>
        /// The new Site gets its own generated Id here; PostBuild then replaces it with the
        /// builder's Id.
        /// </summary>
        protected override Site MakeInstance() => new();

        /// <summary>
        /// RouteID is not copied here, which is why CreateCopy sets it separately.
        /// </summary>
        protected override void PostBuild(Site site)
        {
            base.PostBuild(site);
            site.Name = this.Name;
            site.IsEnabled = IsEnabled;
            site.Address = Address;
            site.LastTestDate = LastTestDate;
            site.Setup = Setup;
            site.NextTestDate = NextTestDate;
        }
    }

    /// <summary>
    /// Compares the versions of asset components to see if any updates are available.
    /// </summary>
    public bool CheckComponentUpdates()
    {
        // With no latest version there is nothing to compare, so the result is false.
        var ver = LatestVersion;
        if (ver == null) return false;

        // An empty slot counts as up to date: a null Asset makes the comparison null == false,
        // which is false. Only an asset whose IsLatest is false returns true.
        if (ver.Meter.Asset?.IsLatest == false) return true;
        if (ver.CurrentTransformers.Phase1.Asset?.IsLatest == false) return true;
        if (ver.CurrentTransformers.Phase2.Asset?.IsLatest == false) return true;
        if (ver.CurrentTransformers.Phase3.Asset?.IsLatest == false) return true;
        if (ver.PotentialTransformers.Phase1.Asset?.IsLatest == false) return true;
        if (ver.PotentialTransformers.Phase2.Asset?.IsLatest == false) return true;
        if (ver.PotentialTransformers.Phase3.Asset?.IsLatest == false) return true;

        return false;

    }

    /// <summary>
    /// Returns a builder of the next version, which will automatically updates all components
    /// to the latest version.
    /// </summary>
    /// <returns>SiteDescription.Builder with all components at latest version</returns>
    public SiteDescription.Builder UpdateSiteComponents()
    {
        // LatestVersion must be set before this call. It still refers to the old version below,
        // because the new builder is not built yet; once it is built, its result becomes
        // LatestVersion.
        var updatedBuilder = GetNewVersion();
        updatedBuilder.Copy(LatestVersion);
        // A null asset stays null, so empty slots remain empty in the new version.
        updatedBuilder.Meter.Asset = LatestVersion.Meter.Asset?.Component.LatestVersion;
        updatedBuilder.CurrentTransformers.Phase1.Asset = LatestVersion.CurrentTransformers.Phase1.Asset?.Component.LatestVersion;
        updatedBuilder.CurrentTransformers.Phase2.Asset = LatestVersion.CurrentTransformers.Phase2.Asset?.Component.LatestVersion;
        updatedBuilder.CurrentTransformers.Phase3.Asset = LatestVersion.CurrentTransformers.Phase3.Asset?.Component.LatestVersion;
        updatedBuilder.PotentialTransformers.Phase1.Asset = LatestVersion.PotentialTransformers.Phase1.Asset?.Component.LatestVersion;
        updatedBuilder.PotentialTransformers.Phase2.Asset = LatestVersion.PotentialTransformers.Phase2.Asset?.Component.LatestVersion;
        updatedBuilder.PotentialTransformers.Phase3.Asset = LatestVersion.PotentialTransformers.Phase3.Asset?.Component.LatestVersion;

        return updatedBuilder;
    }

    /// <summary>
    /// Creates a clone of this object.  All fields are cloned, except related lists of tests and site versions.
    /// </summary>
    /// <remarks>
    /// This creates a clone strictly for purposes of testing the I:O layers.  It will 
    /// have the same ID as the original.
    /// </remarks>
    public Site CreateCopy()
    {
        // The builder assigns a new generated Id, which is replaced with the original's Id just
        // below.
        var item = new Site.Builder
        {
            Address = Address,
            Created = Created,
            IsEnabled = IsEnabled,
            Name = Name,
            NextTestDate = NextTestDate,
            LastTestDate = LastTestDate,
            Setup = Setup
        }.Build();

        item.Id = Id;

        if (LatestVersion != null)
        {
            // The builder comes from the copy, so building it adds to the copy's Versions and sets
            // the copy's LatestVersion, never the original's. It is not built here; DoVersionBuild
            // does that later.
            item.localVerBuilder = item.GetNewVersion();
            item.localVerBuilder.AccountNumber = LatestVersion.AccountNumber;
            item.localVerBuilder.BillingMultiplier = LatestVersion.BillingMultiplier;
            item.localVerBuilder.Created = LatestVersion.Created;
            item.localVerBuilder.CurrentTransformers.Phase1 = LatestVersion.CurrentTransformers.Phase1;
            item.localVerBuilder.CurrentTransformers.Phase2 = LatestVersion.CurrentTransformers.Phase2;
            item.localVerBuilder.CurrentTransformers.Phase3 = LatestVersion.CurrentTransformers.Phase3;
            item.localVerBuilder.Customer = LatestVersion.Customer;
            item.localVerBuilder.ManualKt = LatestVersion.ManualKt;
            item.localVerBuilder.ManualOverallKt = LatestVersion.ManualOverallKt;
            item.localVerBuilder.Meter.Asset = LatestVersion.Meter.Asset;
            item.localVerBuilder.Meter.Serial = LatestVersion.Meter.Serial;
            item.localVerBuilder.MeterForm = LatestVersion.MeterForm;
            item.localVerBuilder.MeterNumber = LatestVersion.MeterNumber;
            item.localVerBuilder.PotentialTransformers.Phase1 = LatestVersion.PotentialTransformers.Phase1;
            item.localVerBuilder.PotentialTransformers.Phase2 = LatestVersion.PotentialTransformers.Phase2;
            item.localVerBuilder.PotentialTransformers.Phase3 = LatestVersion.PotentialTransformers.Phase3;
            item.localVerBuilder.ServiceDescription = LatestVersion.ServiceDescription;
            item.localVerBuilder.ServiceType = LatestVersion.ServiceType;
            // The staged version points at the copy rather than the original site.
            item.localVerBuilder.Site = item;
            item.localVerBuilder.Telephone = LatestVersion.Telephone;
            // Giving the staged version the original version's Id lets it match the source
            // version.
            item.localVerBuilder.Id = this.LatestVersion.Id;
        }

        // Test records are cleared. Versions stays an empty list until DoVersionBuild runs.
        item.MasterTestRecords = null;
        item.NextTestDate = NextTestDate;
        // The builder has no RouteID, so it is copied here.
        item.RouteID = RouteID;
        return item;
    }

    /// <summary>
    /// Builds the version that CreateCopy staged, which, through OnVersionBuild, becomes this
    /// site's LatestVersion and enters Versions.
    /// </summary>
    public void DoVersionBuild()
    {
        localVerBuilder.Build();

    }

}
