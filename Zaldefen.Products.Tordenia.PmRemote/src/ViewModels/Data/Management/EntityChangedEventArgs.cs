/*
 * Carries a change mode and an entity id as an immutable pair with EntityModified events.
 * DataManager picks Created or Edited from the editor's IsCreationMode and sends this object only
 * for non-negative ids. The class does not derive from EventArgs, which EventHandler<T> accepts.
 */
using Zaldefen.Mvvm.Services.Dialog;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.Management;

/// <summary>
/// Event args used to describe an entity change.
/// </summary>
public class EntityChangedEventArgs
{
    /// <summary>
    /// The operational mode we used to create this entity.
    /// </summary>
    public enum Mode
    {
        Created, //< when we add a new entity
        Edited  //< or, when we modify an entity that is currently existing.
    }

    /// <summary>
    /// Operation mode for the change.
    /// </summary>
    public Mode EditMode { get; }
    /// <summary>
    /// Id of the entity being changed.
    /// </summary>
    public long EntityId { get; }

    /// <summary>
    /// Simple ctx
    /// </summary>
    /// <param name="mode"> the <see cref="Mode"/> used to modified </param>
    /// <param name="id"> the Id of the entity being modified. </param>
    public EntityChangedEventArgs(Mode mode, long id)
    {
        // Both values are set once here, and get-only properties keep the instance unchanged
        // afterwards.
        EditMode = mode;
        EntityId = id;
    }
}
