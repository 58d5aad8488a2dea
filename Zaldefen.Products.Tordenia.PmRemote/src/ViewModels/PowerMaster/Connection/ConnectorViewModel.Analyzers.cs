/*
 * The other half of ConnectorViewModel: AddAnalyzer puts a detected analyzer into the selection
 * list on the UI thread (the first one becomes the selection; an equal entry is not added twice),
 * and a change of selection sets the two update-required flags from the chosen analyzer's API
 * version and refreshes the select command.
 */
using Zaldefen.Mvvm;
using Zaldefen.Mvvm.ViewModel;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.PowerMaster.Connection
{
    public abstract partial class ConnectorViewModel
    {
        /// <summary>
        /// Adds an analyzer found by detection to <see cref="Analyzers"/>.
        /// </summary>
        protected void AddAnalyzer(Analyzer analyzer)
        {
            DependencyUtils.ExecuteThreadsafe(() =>
            {
                if (Analyzers == null)
                {
                    var list = new ItemSelectViewModel<Analyzer>();
                    list.SelectionChanged += (_, selected) =>
                    {
                        RequireAnalyzerUpdate = selected?.AnalyzerUpdateRequired ?? false;
                        RequireApplicationUpdate = selected?.PcUpdateRequired ?? false;
                        selectAnalyzerCommand.NotifyCanExecuteChanged();
                    };
                    Analyzers = list;
                }

                if (!Analyzers.Contains(analyzer))
                {
                    Analyzers.AddRange(new[] { analyzer });
                }
            });
        }
    }
}
