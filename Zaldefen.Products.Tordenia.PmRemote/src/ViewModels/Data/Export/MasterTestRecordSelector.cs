/*
 * Gives the two test-record kinds concrete CheckSelector types, so they can be used without
 * generic arguments.
 */
using Zaldefen.Mvvm.ViewModel;
using ObveDex.Data.Entities.Componants;
using ObveDex.Data.Entities.Tests;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.Export
{
    public class MasterTestRecordSelector : CheckSelector<MasterTestRecord>
    {
    }
    public class ComponenetTestRecordSelector : CheckSelector<PrmComponentMasterTestRecord>
    {
    }
}
