/*
 * Generic base for a component that owns a list of versions and tracks which one is the latest.
 * Versions come in through OnVersionBuild. The builder sets the enabled flag and manufacturer
 * after the base building step. Copy transfers the flags and looks up the manufacturer again by Id
 * in the given context.
 */
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;
using ObveDex.Data.EfCore;

namespace ObveDex.Data.Entities.Sites.Components;

public abstract class SiteComponent<TVersion> : ConcurentEntityBase, IToggleEnabled, IFactoryLockable, ITordeniaEntity
{
    protected void Copy(SiteComponent<TVersion> other, TordeniaDbContext dbCtx, bool overwite)
    {
        base.Copy(other, dbCtx, overwite);
        // IsEnabled is copied only when overwriting, while IsFactory is copied in both cases.
        if (overwite)
        {
            IsEnabled = other.IsEnabled;
        }
        IsFactory = other.IsFactory;

        Manufacturer = dbCtx.ComponentManufacturers.Find(other.Manufacturer.Id)!;
    }

    [Required, JsonProperty, XmlAttribute]
    public bool IsFactory { get; internal set; }

    [Required, JsonProperty, XmlAttribute]
    public bool IsEnabled { get; set; } = true;

    [Required, JsonProperty, XmlIgnore]
    public virtual List<TVersion> Versions { get; internal set; } = new();

    [Required, JsonProperty, XmlIgnore]
    public virtual ComponentManufacturer Manufacturer { get; set; } = null!;

    [JsonProperty, XmlIgnore]
    public virtual TVersion LatestVersion { get; internal set; } = default!;

    protected void OnVersionBuild(object? a, TVersion ver, bool isLatest)
    {
        // The first version registered becomes latest even when isLatest is false, and a later one
        // replaces it only when isLatest is true. Example: registering v1(false), v2(false) and
        // v3(true) leaves v1, then v1, then v3 as latest, with all three in Versions.
        if (LatestVersion == null || isLatest)
            LatestVersion = ver;
        Versions.Add(ver);
    }

    public abstract class Builder<C> : ConcurentEntityBase.Builder<C> where C : SiteComponent<TVersion>
    {
        public ComponentManufacturer Manufacturer { get; set; } = null!;

        public bool IsEnabled { get; set; } = true;

        internal Builder() { }

        protected override void PostBuild(C entity)
        {
            base.PostBuild(entity);

            entity.IsEnabled = IsEnabled;

            entity.Manufacturer = Manufacturer;
        }
    }
}
