/*
 * Holds one saved snapshot of a site's details and the Builder that makes new ones. A builder
 * starts from its site, can take every field from an existing snapshot through Copy, and on build
 * gets an empty instance from MakeInstance that PostBuild then fills. Site.GetNewVersion hands out
 * these builders, and Site.UpdateSiteComponents runs Copy and then swaps the asset references.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;
using Newtonsoft.Json;
using ObveDex.Data.Entities.Sites;
using ObveDex.Data.Entities.Sites.Services;
using ObveDex.Data.Entities.Sites.Components;
using ObveDex.Data.Common;
using ObveDex.Data.EfCore;
using ObveDex.Data.Entities.Tests;

namespace ObveDex.Data.Entities.Sites;

/// <summary>
/// One historical snapshot of a site's customer details, service and metering equipment; a site
/// keeps a list of these.
/// </summary>
public class SiteDescription : ConcurentEntityBase, ITordeniaEntity
{
   /// <summary>
   /// Outside this assembly only derived types can call this; the Builder's MakeInstance uses it to
   /// get the empty instance that PostBuild fills.
   /// </summary>
   protected internal SiteDescription() : base() { }
   [Required]
    public virtual Site Site { get; set; }

    /// <summary>
    /// DefaultValue is metadata only; the String.Empty initializer is what gives a new instance its
    /// empty value.
    /// </summary>
    [DefaultValue("")]
    public virtual string Customer { get; internal set; } = String.Empty;
    [DefaultValue("")]
    public virtual string Telephone { get; internal set; } = String.Empty;
    [DefaultValue("")]
    public virtual string AccountNumber { get; internal set; } = String.Empty;
    /// <summary>
    /// The Builder also starts at 1.0, so a description built without setting it keeps a multiplier
    /// of 1.0.
    /// </summary>
    [Required]
    [DefaultValue(1.0)]
    public virtual double BillingMultiplier { get; internal set; } = 1.0;

    /// <summary>
    /// The Builder's MeterForm starts null, so a build that never sets it leaves this null despite
    /// Required.
    /// </summary>
    [Required]
    public virtual MeterForm MeterForm { get; internal set; }

    [Required]
    public virtual ServiceType ServiceType { get; internal set; }

    [Required]
    public virtual ServiceDescription ServiceDescription { get; internal set; }

    [DefaultValue("")]
    public virtual string MeterNumber { get; internal set; } = String.Empty;
    /// <summary>
    /// Null when no value was given; Copy and PostBuild carry null through unchanged.
    /// </summary>
    public virtual double? ManualKt { get; internal set; }
    public virtual double? ManualOverallKt { get; internal set; }

    /// <summary>
    /// Each phase starts with an empty SerializedAsset, so callers can reach Phase1 to Phase3
    /// without null checks.
    /// </summary>
    public SerializedAsset<MeterVersion> Meter { get; internal set; } = new();

    /// <summary>
    /// Here the three-argument constructor is given three separate new slots; PostBuild replaces
    /// the whole mapping with one holding the builder's slots.
    /// </summary>
    public PhaseValueMapping<SerializedAsset<CurrentTransformerVersion>> CurrentTransformers { get; internal set; }
            = new(
                new(),
                new(),
                new()
            );

    public PhaseValueMapping<SerializedAsset<PotentialTransformerVersion>> PotentialTransformers { get; internal set; }
            = new(
                new(),
                new(),
                new()
            );


    /// <summary>
    ///  Create a new MasterRecord for this site.
    /// </summary>
    public MasterTestRecord.Builder CreateNewTestRecord()
        => new(this);


    public class Builder : ConcurentEntityBase.Builder<SiteDescription>
    {
        [Required]
        public Site Site { get; set; }
        public string Customer { get; set; } = String.Empty;
        public string Telephone { get; set; } = String.Empty;
        public string AccountNumber { get; set; } = String.Empty;
        public double BillingMultiplier { get; set; } = 1.0;

        [Required]
        public Services.MeterForm MeterForm { get; set; }

        [Required]
        public Entities.Sites.Services.ServiceType ServiceType { get; set; }

        [Required]
        public ServiceDescription ServiceDescription { get; set; }

        public string MeterNumber { get; set; } = String.Empty;
        public double? ManualKt { get; set; }
        public double? ManualOverallKt { get; set; }

        /// <summary>
        /// Getter-only, so this one object lives as long as the builder: Copy fills it in place and
        /// PostBuild gives this same object to the description.
        /// </summary>
        public SerializedAsset<MeterVersion> Meter { get; } = new();

        /// <summary>
        /// Unlike the entity's default, each phase is made by a factory, so every slot gets its own
        /// instance.
        /// </summary>
        public PhaseValueMapping<SerializedAsset<CurrentTransformerVersion>> CurrentTransformers { get; }
                    = new(() =>new());

        public PhaseValueMapping<SerializedAsset<PotentialTransformerVersion>> PotentialTransformers { get; }
                    = new(() =>new());

        /// <summary>
        /// Internal, so only code in this assembly, such as Site.GetNewVersion, can start a version
        /// for a site.
        /// </summary>
        internal Builder(Site site)
        {
            this.Site = site;
        }
        /// <summary>
        /// Copies values into the builder's existing asset slots instead of sharing the other
        /// version's asset objects.
        /// </summary>
        public void Copy(SiteDescription other)
        {
            // Overwrites the site given to the constructor, so copying a description that belongs
            // to another site moves this builder to that site.
            Site = other.Site;
            Customer = other.Customer;
            Telephone = other.Telephone;
            AccountNumber = other.AccountNumber;
            BillingMultiplier = other.BillingMultiplier;
            MeterForm = other.MeterForm;
            ServiceType = other.ServiceType;
            ServiceDescription = other.ServiceDescription;
            ManualKt = other.ManualKt;
            ManualOverallKt = other.ManualOverallKt;
            MeterNumber = other.MeterNumber;
            // UpdateSiteComponents copies first and then replaces only the Asset references in
            // these slots, so the other copied values stay.
            Meter.Copy(other.Meter);
            
            CurrentTransformers.Phase1.Copy(other.CurrentTransformers.Phase1);
            CurrentTransformers.Phase2.Copy(other.CurrentTransformers.Phase2);
            CurrentTransformers.Phase3.Copy(other.CurrentTransformers.Phase3);

            PotentialTransformers.Phase1.Copy(other.PotentialTransformers.Phase1);
            PotentialTransformers.Phase2.Copy(other.PotentialTransformers.Phase2);
            PotentialTransformers.Phase3.Copy(other.PotentialTransformers.Phase3);

        }
        /// <summary>
        /// Returns a blank description; every field comes from PostBuild.
        /// </summary>
        protected override SiteDescription MakeInstance() => new();

        /// <summary>
        /// Assets are assigned by reference: every description built from this builder shares the
        /// same Meter and phase objects, while the phase mappings themselves are new.
        /// </summary>
        protected override void PostBuild(SiteDescription desc)
        {
            // The base step runs before the fields below are set.
            base.PostBuild(desc);
            desc.Site = this.Site;
            desc.Customer = Customer;
            desc.Telephone = Telephone;
            desc.AccountNumber = AccountNumber;
            desc.BillingMultiplier = BillingMultiplier;
            desc.MeterForm = this.MeterForm;
            desc.ServiceType = this.ServiceType;
            desc.ServiceDescription = this.ServiceDescription;
            desc.ManualKt = this.ManualKt;
            desc.ManualOverallKt = this.ManualOverallKt;
            desc.MeterNumber = this.MeterNumber;
            // Calling Build twice on one builder gives two descriptions sharing this Meter object,
            // so a change made through one shows in the other.
            desc.Meter = this.Meter;
            // A new mapping is made for each build, but its phase slots are the builder's own
            // objects.
            desc.CurrentTransformers = new()
            {
                Phase1 = CurrentTransformers.Phase1,
                Phase2 = CurrentTransformers.Phase2,
                Phase3 = CurrentTransformers.Phase3
            };
            desc.PotentialTransformers = new()
            {
                Phase1 = PotentialTransformers.Phase1,
                Phase2 = PotentialTransformers.Phase2,
                Phase3 = PotentialTransformers.Phase3
            };
        }
    }

}
