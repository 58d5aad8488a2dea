/*
 * Editor base for records saved without version history. The record being edited is kept in
 * OgEntity, copied into the editor's fields with CopyFrom and written back with CopyTo. Confirming
 * writes inside a database transaction. On failure it undoes the in-memory change, traces the
 * exception chain and shows the innermost error.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

using Microsoft.EntityFrameworkCore;

using Zaldefen.Common.Util;
using Zaldefen.Mvvm.Services.Dialog;
using ObveDex.Data.Entities;
using ObveDex.Data.EfCore;
using Zaldefen.Products.Tordenia.PmRemote.Properties;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.Management;

public abstract class UnversionedEntityEditViewModel<TEntity> : EntityEditViewModel<TEntity>
    where TEntity : EntityBase
{
    protected abstract void CopyFrom(TEntity entity);
    protected abstract void CopyTo(TEntity entity);
    protected TEntity? OgEntity { get; private set; }

    protected abstract TEntity BuildEntity();

    public UnversionedEntityEditViewModel(IDialogService dialogService, TordeniaDbContext dbCtx)
        : base(dialogService, dbCtx)
    { }
    protected sealed override void SetEntity(TEntity? entity)
    {
        OgEntity = entity;
        OnEntityChanged();
        // DoReset copies OgEntity into the fields, so Reset returns to what the editor was opened
        // with; a null entity leaves the fields untouched.
        DoReset();
        RaiseCanResetDataChanged();
    }
    protected override bool CanReset() { return OgEntity is not null; }
    protected sealed override void DoReset() { SetData(OgEntity); }
    protected sealed override void SetData(TEntity? entity)
    {
        if (entity is not null)
        {
            CopyFrom(entity);
        }
    }
    protected sealed override long DoConfirm()
    {
        using (var tx = dbCtx.Database.BeginTransaction())
        {
            var entities = GetBaseEntitySet();
            // A null OgEntity means creation, so a fresh instance from BuildEntity is filled and
            // saved.
            var entity = OgEntity ?? BuildEntity();
            try
            {
                CopyTo(entity);
                dbCtx.SaveChanges();
                tx.Commit();
                return entity.Id;
            }
            catch (Exception ex)
            {
                // Rollback!
                if (OgEntity is null)
                {
                    // Drops the new record from the set so it is not saved again by a later
                    // SaveChanges on this shared context.
                    entities.Remove(entity);
                }
                else
                {
                    // Reload overwrites the tracked values with the database values, discarding
                    // the failed edits.
                    dbCtx.Entry(entity).Reload();
                }

                var exp = ex;
                // Every exception in the chain is traced, but only the innermost one is shown;
                // Wait blocks until the error dialog completes.
                while (exp.InnerException is not null)
                {
                    System.Diagnostics.Trace.WriteLine(exp.ToString());
                    exp = exp.InnerException;
                }
                System.Diagnostics.Trace.WriteLine(exp.ToString());
                dialogService.ShowError(exp, Strings.DlgTitle_Error).Wait();

            }
            // -1 tells the caller nothing was saved; the transaction is disposed without a commit,
            // so its work is rolled back.
            return -1;
        }
    }

    /// <summary>
    /// Runs after OgEntity is set but before the fields are filled from it.
    /// </summary>
    protected virtual void OnEntityChanged() { }
}
