/*
 * The other half of SerialConsoleViewModel: clearing the console screen (ClearCommand).
 */
namespace ObveDex.Products.LoadBox.Apps.Configurator.ViewModels
{
    public partial class SerialConsoleViewModel
    {
        private void ClearScreen()
        {
            lock (DisplayText)
            {
                DisplayText.Clear();
            }
        }
    }
}
