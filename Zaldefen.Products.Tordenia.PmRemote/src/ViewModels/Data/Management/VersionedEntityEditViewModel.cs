/*
 * Editor base for records whose editable data lives in versions: each save keeps the base record
 * and adds a new version built from the editor's fields. Opening an existing record remembers it
 * and its latest version and copies both into the fields, and Reset repeats that copy. Confirming
 * runs in one transaction and first creates the base record when none exists, then builds and
 * saves the version. On failure it rolls back, undoes the tracked changes and reports the
 * innermost exception.
 */
using System;
using System.Collections.Generic;

using Microsoft.EntityFrameworkCore;

using Zaldefen.Common.Util;
using Zaldefen.Mvvm.Services.Dialog;
using ObveDex.Data.Entities;
using ObveDex.Data.EfCore;
using Zaldefen.Products.Tordenia.PmRemote.Properties;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.Management;

public abstract class VersionedEntityEditViewModel<TEntity, TVersion, TBuilder>
    : EntityEditViewModel<TEntity>
    where TEntity : EntityBase
    where TBuilder : Builder<TVersion>
{
    protected abstract void Copy(TEntity entity);
    protected abstract void Copy(TVersion entity);

    protected abstract Builder<TEntity> GetEntityBuilder();
    protected abstract void CopyTo(TEntity entity, TBuilder vBuilder);

    /// <summary>
    /// This must return the expected (i.e. new) version in the case where <paramref name="entity"/> is a new entity.
    /// </summary>
    /// <param name="entity"></param>
    /// <returns></returns>
    protected abstract TBuilder GetVersionBuilder(TEntity entity);

    protected TEntity? OgEntity { get; private set; }
    protected TVersion? OgVersion { get; private set; }

    /// <summary>
    /// Implementations should return the latest version for the given entity. If no versions exist, return default/null.
    /// </summary>
    /// <param name="entity"></param>
    /// <returns></returns>
    protected abstract TVersion? GetLatestVersion(TEntity? entity);

    /// <summary>
    /// Implementations should return the base entity for the given entity version, or null if unable to find. No versions should exist for
    /// the returned base entity whose creation date are newer than this one's.
    /// </summary>
    /// <returns></returns>
    protected abstract TEntity? GetBaseEntity(TVersion? version);

    public VersionedEntityEditViewModel(IDialogService dialogService, TordeniaDbContext dbCtx)
        : base(dialogService, dbCtx)
    { }

    protected sealed override void SetEntity(TEntity? entity)
    {
        OgEntity = entity;
        // The latest version is captured once here, and Reset uses this stored value rather than
        // querying again.
        OgVersion = GetLatestVersion(OgEntity);        
        OnEntityChanged();
        DoReset();
        RaiseCanResetDataChanged();
    }

    protected sealed override void SetData(TEntity? entity)
    {
        // Fills the fields from a record and its latest version without making it the edited
        // record, so OgEntity and OgVersion stay as they were.
        SetData(entity, GetLatestVersion(entity));
    }
    protected sealed override void DoReset() { SetData(OgEntity, OgVersion); }
    private void SetData(TEntity? entity, TVersion? version)
    {
        // The base record is copied first and the version second, so fields set by both end up
        // with the version's values; a null in either is skipped.
        if (entity is not null) { Copy(entity); }
        if (version is not null)
        {
            Copy(version);
        }
    }

    /// <summary>
    /// Reset is only offered when a version was found, so an existing record with no versions
    /// cannot be reset.
    /// </summary>
    protected override bool CanReset() { return OgVersion is not null; }

    protected override long DoConfirm()
    {
        using (var tx = dbCtx.Database.BeginTransaction())
        {
            var entities = GetBaseEntitySet();
            var entity = OgEntity;
            try
            {
                // In creation mode the base record is built, added and saved inside the
                // transaction, so it is tracked before GetVersionBuilder receives it.
                if (entity is null)
                {
                    try
                    {
                        entity = GetEntityBuilder().Build();
                        entities.Add(entity);
                        dbCtx.SaveChanges();
                    }
                    catch (Exception ex)
                    {
                        // Takes the failed new record out of tracking and rethrows, so the outer
                        // handler rolls back and reports the error.
                        if (entity is not null) { entities.Remove(entity); }
                        throw;
                    }
                }
                var vBuilder = GetVersionBuilder(entity);
                // CopyTo writes the editor's fields into the base record and the version builder
                // before the version is built and the changes are saved.
                CopyTo(entity, vBuilder);
                var version = vBuilder.Build();
                dbCtx.SaveChanges();
                tx.Commit();
                return entity.Id;
            }
            catch (Exception ex)
            {
                // Rollback!
                tx.Rollback();
                // After the rollback, the tracked state is restored as well: a newly created base
                // record is detached, and an existing one is reloaded from the database.
                if (OgEntity is null)
                {
                    if (entity is not null) { dbCtx.Entry(entity).State = EntityState.Detached; }
                }
                else
                {
                    dbCtx.Entry(entity!).Reload();
                }

                var exp = ex;
                // Every exception in the chain is traced, and the innermost one is shown; Wait
                // blocks until the dialog completes.
                while (exp.InnerException is not null)
                {
                    System.Diagnostics.Trace.WriteLine(exp.ToString());
                    exp = exp.InnerException;
                }
                System.Diagnostics.Trace.WriteLine(exp.ToString());
                dialogService.ShowError(exp, Strings.DlgTitle_Error).Wait();

            }
            // -1 tells the caller that nothing was saved.
            return -1;
        }
    }

    /// <summary>
    /// Runs after OgEntity and OgVersion are set but before the fields are filled.
    /// </summary>
    protected virtual void OnEntityChanged() { }
}
