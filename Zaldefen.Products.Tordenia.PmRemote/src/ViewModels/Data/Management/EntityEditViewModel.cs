/*
 * Defines a two-level base for entity edit forms. The non-generic EntityEditViewModel exposes
 * id-based SetEntity and SetData plus IsCreationMode, so callers such as DataManager can work with
 * any form without knowing its entity type. The generic subclass seals those id-based methods,
 * resolves the id through the derived GetEntity, and forwards the entity to the typed abstract
 * overloads. A null id or an entity that is not found leaves the form untouched. The database
 * context is registered with the view model's disposables so that it is released along with it.
 */
using Zaldefen.Mvvm.ViewModel;
using Microsoft.Extensions.DependencyInjection;
using Zaldefen.Mvvm.Services.Dialog;
using Zaldefen.Products.Tordenia.PmRemote.Services.Messaging.Database;
using CommunityToolkit.Mvvm.Input;
using ObveDex.Data.Entities;
using ObveDex.Data.EfCore;
using Microsoft.EntityFrameworkCore;
using Zaldefen.Mvvm.Services;
using Zaldefen.Products.Tordenia.PmRemote.Services;
using CommunityToolkit.Mvvm.ComponentModel;
using ObveDex.Data.Entities.Tests;
using ObveDex.Data.Entities.Tests.TransformerTests;
using Zaldefen.Avalonia.Util;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.Management;

/// <summary>
/// Abstract view model which represents an editing form for
/// <typeparamref name="T"/> entity type.
/// </summary>
/// <typeparam name="T"></typeparam>
public abstract class EntityEditViewModel<T> : EntityEditViewModel
    where T : EntityBase
{
    /// <summary>
    /// Kept for derived forms that open modal dialogs.
    /// </summary>
    protected readonly IDialogService dialogService;
    protected readonly TordeniaDbContext dbCtx;

    /// <summary>
    /// Method which allows derived view model(s) to
    /// <b>configure</b> themselves by copying whatever information
    /// they need from <paramref name="entity"/>.
    /// </summary>
    protected abstract void SetEntity(T entity);

    /// <summary>
    /// Method which allows derived view model(s) to
    /// <b>build and set</b> themselves based on data already
    /// existing in <paramref name="entity"/>.
    /// </summary>
    protected abstract void SetData(T entity);

    /// <summary>
    /// Method which asks the database context for an entity
    /// based on an Id (<paramref name="entityId"/>).
    /// </summary>
    /// <param name="entityId">the entity Id to look for.</param>
    /// <returns>the entity <typeparamref name="T"/> -or- null otherwise.</returns>
    protected abstract T GetEntity(long entityId);

    /// <summary>
    /// Method which allows derived view model(s) to provide their entity
    /// set (i.e their database entity set).
    /// </summary>
    /// <returns>the <see cref="DbSet{T}"/> associated with this entity view model.</returns>
    protected abstract DbSet<T> GetBaseEntitySet();



    /// <summary>
    /// Base ctx used to complete our operation.
    /// </summary>
    /// <param name="dialogService"> a builtin <see cref="IDialogService"/> implementation used to spin up a modal.</param>
    /// <param name="dbCtx">the database context to use.</param>
    public EntityEditViewModel(IDialogService dialogService, TordeniaDbContext dbCtx)
    {
        this.dialogService = dialogService;
        // Registers the context with disposables, which ties its lifetime to this view model, and
        // stores the returned context.
        this.dbCtx = disposables.Add(dbCtx);
    }

    /// <summary>
    /// Implementation to retrieve the base entity 
    /// <see cref="EntityEditViewModel.SetEntity(long?)"/>.
    /// </summary>
    public sealed override void SetEntity(long? id)
    {
        // A null id means there is nothing to load, so the form keeps its current state.
        if (id == null)
        {
            return;
        }

        // GetEntity returns null for an unknown id, and in that case the typed SetEntity is never
        // called.
        var entity = GetEntity(id.Value);

        if (entity != null)
        {
            SetEntity(entity);
        }
    }

    /// <summary>
    /// Implementation to retrieve the base entity 
    /// <see cref="EntityEditViewModel.SetData(long?)"/>.
    /// </summary>
    public sealed override void SetData(long? id)
    {
        // The same null-id guard as SetEntity, so a null id leaves existing data in place.
        if (id == null)
        {
            return;
        }

        var entity = GetEntity(id.Value);
        if (entity != null)
        {
            SetData(entity);
        }
    }

    protected override void RaiseCanResetDataChanged()
    {
        // All CanResetData notifications from this hierarchy are routed through SafeInvoke instead
        // of calling the base directly.
        this.SafeInvoke(base.RaiseCanResetDataChanged);
    }
}

/// <summary>
/// Base class for Entity edit view models.
/// </summary>
public abstract class EntityEditViewModel : SelectionViewModel<long>
{
    /// <summary>
    /// The generic subclass seals both methods, so derived forms implement only the typed
    /// overloads.
    /// </summary>
    public abstract void SetEntity(long? id);
    public abstract void SetData(long? id);

    /// <summary>
    /// DataManager.Editor_Confirmed reads this flag to report Created or Edited.
    /// </summary>
    private bool isCreationMode;
    public bool IsCreationMode
    {
        get => isCreationMode;
        set => SetProperty(ref isCreationMode, value);
    }
}
