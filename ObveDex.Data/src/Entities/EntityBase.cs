/*
 * Root of the entity hierarchy, giving every entity a long Id and a creation time. The
 * constructors default Id to IDGeneratorService.GenerateID() and Created to the current UTC time
 * unless the caller supplies them. The nested Builder holds its own Id and Created and writes them
 * onto the entity after it is built.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Zaldefen.Common;
using System.Xml.Serialization;
using Newtonsoft.Json;
using ObveDex.Data.EfCore;

namespace ObveDex.Data.Entities;

public abstract class EntityBase
{
    /// <summary>
    /// Unique ID for entity
    /// </summary>
    [Key, Required]
    [JsonProperty]
    [XmlAttribute]
    [DatabaseGenerated(DatabaseGeneratedOption.None)]
    public long Id { get; internal set; }

    /// <summary>
    /// Date and time of entity creation
    /// </summary>
    [Required]
    [JsonProperty]
    [XmlAttribute]
    public DateTimeOffset Created { get; set; }
    /// <summary>
    /// Copies only Id and Created from other; the other two parameters play no part in the result.
    /// </summary>
    protected void Copy(EntityBase other, TordeniaDbContext dbCtx, bool overwite)
    {
        Id = other.Id;
        Created = other.Created;
    }


    internal EntityBase() 
    {
        Created = DateTimeOffset.UtcNow;
        Id = IDGeneratorService.GenerateID();
    }

    /// <summary>
    /// Chains to the two-argument constructor and stamps the current UTC time.
    /// </summary>
    internal EntityBase(long id) : this(id, DateTimeOffset.UtcNow)
    {
    }

    /// <summary>
    /// Chains to the two-argument constructor with a freshly generated Id.
    /// </summary>
    internal EntityBase(DateTimeOffset created) : this(IDGeneratorService.GenerateID(), created)
    {
    }

    internal EntityBase(long id, DateTimeOffset created)
    {
        Id = id;
        Created = created;
    }

    public abstract class Builder<E> : Zaldefen.Common.Util.Builder<E>
        where E : EntityBase
    {
        internal Builder()
        {
            Created = DateTimeOffset.UtcNow;
            Id = IDGeneratorService.GenerateID();
        }
        public long Id { get; set; }
        public DateTimeOffset Created { get; set; }

        /// <summary>
        /// This runs after the instance is made, so the builder's Id and Created replace whatever
        /// the entity's own constructor assigned.
        /// </summary>
        protected override void PostBuild(E entity)
        {
            base.PostBuild(entity);
            entity.Id = Id;
            entity.Created = Created;
        }
    }
}
