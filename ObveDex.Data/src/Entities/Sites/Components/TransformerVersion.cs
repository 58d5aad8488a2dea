/*
 * Adds a burden class and a nameplate ratio to a component version that already has an accuracy
 * class, forming the shared base for transformer versions. Its builder sets both fields after the
 * base levels. Copy extends the base copy with the ratio.
 */
using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations;
using ObveDex.Data.EfCore;

namespace ObveDex.Data.Entities.Sites.Components;

public abstract class TransformerVersion<TComponent, AClass, BClass>
    : SiteComponentVersion<TComponent, AClass>, ITordeniaEntity
{
    protected void Copy(TransformerVersion<TComponent, AClass, BClass> other, TordeniaDbContext dbCtx)
    {
        base.Copy(other, dbCtx);
        // BurdenClass is not copied here; a concrete subclass such as PotentialTransformerVersion
        // looks it up by label in dbCtx.
        NameplateRatio = other.NameplateRatio;
    }

    [Required, JsonProperty]
    public virtual BClass BurdenClass { get; internal set; } = default!;

    /// <summary>
    /// The ratio that is marked on the transformer nameplate.
    /// </summary>
    [Required, JsonProperty]
    public double NameplateRatio { get; internal set; }

    internal TransformerVersion() { }

    public abstract new class Builder<T>
        : SiteComponentVersion<TComponent, AClass>.Builder<T> where T : TransformerVersion<TComponent, AClass, BClass>
    {
        public BClass BurdenClass { get; set; } = default!;

        /// <summary>
        /// The ratio that is marked on the transformer nameplate.
        /// </summary>
        public double NameplateRatio { get; set; }

        internal Builder(TComponent baseComponent) : base(baseComponent) { }

        protected override void PostBuild(T obj)
        {
            // This runs after the base levels have set the component, descriptive fields and
            // accuracy class.
            base.PostBuild(obj);

            obj.BurdenClass = BurdenClass;
            obj.NameplateRatio = NameplateRatio;
        }
    }
}
