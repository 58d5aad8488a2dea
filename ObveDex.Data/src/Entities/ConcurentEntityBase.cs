/*
 * Abstract base for entities that carry a concurrency token: the [Timestamp] attribute tells
 * Entity Framework to treat ConcurrencyToken as a row version. Its nested builder gives each new
 * entity a generated Id and the current UTC time, then writes both onto the built entity.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Xml.Serialization;
using Newtonsoft.Json;
using Zaldefen.Common;

namespace ObveDex.Data.Entities;

public abstract class ConcurentEntityBase : EntityBase
{
    /// <summary>
    /// The token is left out of JSON but written as an XML attribute.
    /// </summary>
    [JsonIgnore]
    [XmlAttribute]
    [Timestamp]
    public byte[] ConcurrencyToken { get; internal set; }

    internal ConcurentEntityBase() { }
    internal ConcurentEntityBase(long id) : base(id) { }
    internal ConcurentEntityBase(DateTimeOffset created) : base(created) { }
    internal ConcurentEntityBase(long id, DateTimeOffset created) : base(id, created) { }

    public new abstract class Builder<E> : EntityBase.Builder<E> where E : ConcurentEntityBase
    {
        internal Builder()
            : base()
        {
            // These assignments run after the base builder constructor, so these Id and Created
            // values replace the ones it set.
            Created = DateTimeOffset.UtcNow;
            Id = IDGeneratorService.GenerateID();
        }

        protected override void PostBuild(E entity)
        {
            base.PostBuild(entity);
            entity.Id = this.Id;
            entity.Created = this.Created;
        }
    }

}
