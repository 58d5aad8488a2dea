/*
 * Entity for a meter form, with flags for IEC and ANSI support, an optional custom name, and a set
 * of related service types. Id is not generated by the database, so the seed constructor supplies
 * it. The equality operators compare forms by CustomName and fall back to Id only when neither
 * form has a name.
 */
using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ObveDex.Data.Entities.Sites.Services;

public class MeterForm : ITordeniaEntity
{
    [JsonProperty]
    [Key]
    [DatabaseGenerated(DatabaseGeneratedOption.None)]
    public long Id { get; internal set; }

    [JsonProperty]
    public bool SupportsIec { get; set; }

    [JsonProperty]
    public bool SupportsAnsi { get; set; }

    [JsonIgnore]
    [NotMapped]
    public string LabelName => !string.IsNullOrWhiteSpace(CustomName) ? CustomName : Id.ToString();

    [JsonProperty]
    public string CustomName { get; set; }

    /// <summary>
    /// Starts as an empty HashSet, so the property is non-null on a new instance.
    /// </summary>
    [JsonProperty]
    public virtual IReadOnlyCollection<ServiceType> ServiceTypes { get; internal set; } = new HashSet<ServiceType>();

    protected internal MeterForm() { }

    /// <summary>
    /// Seed constructor.
    /// </summary>
    internal MeterForm(long id, bool supportsIec, bool supportsAnsi)
    {
        Id = id;
        SupportsIec = supportsIec;
        SupportsAnsi = supportsAnsi;
    }

    /// <summary>
    /// Equality depends on CustomName. Two forms that both have no CustomName
    /// compare as equal only when their Ids match.
    /// </summary>
    public static bool operator ==(MeterForm obj1, MeterForm obj2)
    {
        // Traced cases: both null gives true and one null gives false. Both CustomName null with
        // Ids 4 and 4 gives true. CustomName "A" on Ids 1 and 2 gives true. CustomName null
        // against "" gives false.
        if (obj1 is null && obj2 is null) return true;
        if (obj1 is null || obj2 is null) return false;

        if (obj1.CustomName is null && obj2.CustomName is null) return obj1.Id == obj2.Id;
        if (ReferenceEquals(obj1, obj2)) return true;
        if (obj1 is null || obj2 is null) return false;
        return obj1.CustomName == obj2.CustomName;
    }

    public static bool operator !=(MeterForm obj1, MeterForm obj2) => !(obj1 == obj2);

    /// <summary>
    /// Returns the Id rather than LabelName, so a custom name does not appear here.
    /// </summary>
    public override string ToString() => Id.ToString();
}
