/*
 * Concrete transformer version that adds a rated voltage to the shared transformer fields. Its
 * nested builder creates the object through MakeInstance, and each PostBuild level fills in its
 * own fields, base level first. Copy runs the base copy chain and then looks up the related
 * entities again by key.
 */
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using ObveDex.Data.EfCore;

namespace ObveDex.Data.Entities.Sites.Components;

public class PotentialTransformerVersion : TransformerVersion<PotentialTransformer, PtAccuracyClass, PtBurdenClass>, ITordeniaEntity
{
    protected internal PotentialTransformerVersion() { }

    protected internal void Copy(PotentialTransformerVersion other, TordeniaDbContext dbCtx)
    {
        base.Copy(other, dbCtx);
        RatedVoltage = other.RatedVoltage;

        // Each related entity is fetched by key from dbCtx rather than taken from other's
        // instances, so the copy points at this context's objects. The ! only silences the null
        // warning, so a missing key leaves the property null instead of throwing.
        Component = dbCtx.PotentialTransformers.Find(other.Component.Id)!;
        AccuracyClass = dbCtx.PotentialTransformerAccuracyClasses.Find(other.AccuracyClass.Label)!;
        BurdenClass = dbCtx.PotentialTransformerBurdenClasses.Find(other.BurdenClass.Label)!;
    }

    /// <summary>
    /// Rated voltage
    /// </summary>
    [Required, JsonProperty]
    public double RatedVoltage { get; internal set; }

    /// <summary>
    /// True only when the owning component's LatestVersion compares equal to this object; NotMapped
    /// keeps it out of the database schema.
    /// </summary>
    [NotMapped]
    public override bool IsLatest => Component.LatestVersion == this;

    public new class Builder : Builder<PotentialTransformerVersion>
    {
        public double RatedVoltage { get; set; }

        internal Builder(PotentialTransformer baseComponent) : base(baseComponent) { }

        protected override PotentialTransformerVersion MakeInstance()
        {
            return new PotentialTransformerVersion();
        }

        protected override void PostBuild(PotentialTransformerVersion obj)
        {
            base.PostBuild(obj);

            obj.RatedVoltage = RatedVoltage;
        }
    }
}
