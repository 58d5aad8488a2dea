/*
 * Shared editor layer for transformer components that adds a nameplate ratio and a burden class to
 * the generic component editor. Copy loads a version's values into the editor and CopyTo writes
 * them into a builder, and each calls the base first so the inherited fields move as well.
 */
using ObveDex.Data.Entities.Sites.Components;
using Microsoft.EntityFrameworkCore;
using Zaldefen.Mvvm.Services.Dialog;
using Zaldefen.Mvvm.ViewModel;
using ObveDex.Data.EfCore;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.Management.Sites.Components;

public abstract class TransformerEditor<TComponent, TVersion, TBuilder, AClass, BClass>
    : ComponentEditor<TComponent, TVersion, TBuilder, AClass>
    where TComponent    : SiteComponent<TVersion>
    where TVersion      : TransformerVersion<TComponent, AClass, BClass>
    where TBuilder      : TransformerVersion<TComponent, AClass, BClass>.Builder<TVersion>
{
    public TransformerEditor(IDialogService dialogService, TordeniaDbContext dbCtx)
        : base( dialogService, dbCtx ) { }

    public double NameplateRatio
    {
        get => nameplateRatio;
        set => SetProperty( ref nameplateRatio, value );
    }
    /// <summary>
    /// The burden class chosen here is what reaches the builder, and it is reset from each loaded
    /// version.
    /// </summary>
    public ItemSelectViewModel<BClass> BurdenClass { get; } = new();

    protected override void CopyTo(TComponent component, TBuilder builder)
    {
        base.CopyTo( component, builder );
        builder.BurdenClass = BurdenClass.Selection;
        builder.NameplateRatio = NameplateRatio;
    }

    protected override void Copy(TVersion version)
    {
        base.Copy( version );
        BurdenClass.Selection = version.BurdenClass;
        NameplateRatio = version.NameplateRatio;
    }

    private double nameplateRatio;
}
