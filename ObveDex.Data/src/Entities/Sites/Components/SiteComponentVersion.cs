/*
 * Generic base for one version of a component, holding the owning component, model, catalog
 * number, standard and frequency. A second layer adds an accuracy class. Each layer's builder
 * calls the base PostBuild first and then assigns its own fields, so a concrete builder fills
 * every level. Copy calls the base three-argument copy with overwrite off and then copies the
 * plain values.
 */
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using ObveDex.Data.EfCore;
using ObveDex.Model;

namespace ObveDex.Data.Entities.Sites.Components;

public abstract class SiteComponentVersion<TComponent> : ConcurentEntityBase, ITordeniaEntity
{
    internal SiteComponentVersion() { }

    protected void Copy(SiteComponentVersion<TComponent> other, TordeniaDbContext dbCtx)
    {
        // Overwrite is passed as false. Object references such as Component and AccuracyClass are
        // not copied here; concrete subclasses look them up again in dbCtx.
        Copy(other, dbCtx, false);
        Model = other.Model;
        CatalogNumber = other.CatalogNumber;
        Standard = other.Standard;
        Frequency = other.Frequency;
    }

    [Required, JsonProperty]
    public virtual TComponent Component { get; set; } = default!;

    [Required, JsonProperty]
    public string Model { get; internal set; } = null!;

    [Required, JsonProperty]
    public string CatalogNumber { get; internal set; } = null!;

    [Required, JsonProperty, DefaultValue(StandardsBody.ANSI)]
    public StandardsBody Standard { get; internal set; }

    [Required, JsonProperty, DefaultValue(60.0)]
    public double Frequency { get; internal set; }

    [NotMapped]
    public abstract bool IsLatest { get; }

    // BUILDER

    public abstract class Builder<T>
        : ConcurentEntityBase.Builder<T> where T : SiteComponentVersion<TComponent>
    {
        /// <summary>
        /// Set once when the builder is created and assigned to every object that builder produces.
        /// </summary>
        public TComponent Component { get; }

        public string Model { get; set; } = null!;
        public string CatalogNumber { get; set; } = null!;
        public StandardsBody Standard { get; set; }
        /// <summary>
        /// The builder defaults to 60, matching the DefaultValue attribute on the entity. Standard
        /// starts at the enum's default value, because the attribute does not change the builder.
        /// </summary>
        public double Frequency { get; set; } = 60;

        internal Builder(TComponent baseComponent)
        {
            Component = baseComponent;
        }

        protected override void PostBuild(T obj)
        {
            base.PostBuild(obj);

            obj.Component = Component!;
            obj.Model = Model;
            obj.CatalogNumber = CatalogNumber;
            obj.Standard = Standard;
            obj.Frequency = Frequency;
        }
    }
}

public abstract class SiteComponentVersion<TComponent, AClass> : SiteComponentVersion<TComponent>
{
    internal SiteComponentVersion() { }

    [Required, JsonProperty]
    public virtual AClass AccuracyClass { get; set; } = default!;

    public abstract new class Builder<T>
        : SiteComponentVersion<TComponent>.Builder<T> where T : SiteComponentVersion<TComponent, AClass>
    {
        public AClass AccuracyClass { get; set; } = default!;

        internal Builder(TComponent baseComponent) : base(baseComponent) { }

        protected override void PostBuild(T obj)
        {
            base.PostBuild(obj);

            obj.AccuracyClass = AccuracyClass;
        }
    }
}
