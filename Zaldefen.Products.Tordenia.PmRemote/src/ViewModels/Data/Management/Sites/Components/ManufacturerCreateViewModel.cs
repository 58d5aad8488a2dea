/*
 * Provides the OK/Cancel dialog for naming a new manufacturer, with a localised default name
 * already filled in. The length rule requires at least one character, checked before any trimming.
 */
using System.ComponentModel.DataAnnotations;
using Zaldefen.Mvvm.Services.Dialog;
using Zaldefen.Products.Tordenia.PmRemote.Properties;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.Management.Sites.Components;

public class ManufacturerCreateViewModel : DefaultDialogViewModel
{
    [MinLength(1)]
    public string Name
    {
        get => name;
        set => SetProperty(ref name, value);
    }
    private string name = Strings.Str_NewManufacturer;

    public ManufacturerCreateViewModel() : base(Strings.Btn_OK, Strings.Btn_Cancel) { }
}
