/*
 * Declares a navigable view model for the data transfer selection screen. Its only state is a
 * settable reference to the main view model, and any navigation behaviour comes from
 * NavigableViewModel.
 */
using System.Diagnostics.CodeAnalysis;

using Zaldefen.Common.Util;
using Zaldefen.Mvvm.Services.Dialog;
using Zaldefen.Mvvm.ViewModel;


using ObveDex.Data.EfCore;
using Zaldefen.Products.Tordenia.PmRemote.Design;
using Zaldefen.Products.Tordenia.PmRemote.Design.Services;
using Zaldefen.Products.Tordenia.PmRemote.Design.Services.Data;
using Zaldefen.Products.Tordenia.PmRemote.Properties;
using Zaldefen.Products.Tordenia.PmRemote.Services;

using Avalonia.Collections;
using Microsoft.EntityFrameworkCore;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.Transfer
{
    public class DataTransferSelectionViewModel : NavigableViewModel
    {
        /// <summary>
        /// Left null until a caller assigns it; nothing in this class reads it.
        /// </summary>
        public MainViewModel MainVM { get; set; }
    }
}
