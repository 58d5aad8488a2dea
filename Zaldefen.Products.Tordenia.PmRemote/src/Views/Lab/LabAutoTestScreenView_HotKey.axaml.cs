/*
 * Code-behind for the Back and Save and Continue hotkey bar.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace Zaldefen.Products.Tordenia.PmRemote.Views.Lab
{
    public class LabAutoTestScreenView_HotKey : UserControl
    {
        public LabAutoTestScreenView_HotKey()
        {
            // This call binds to the private parameterless overload, because C# prefers it over
            // filling an optional argument.
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            AvaloniaXamlLoader.Load(this);
        }

        public void InitializeComponent(bool loadXaml = true)
        {
            if (loadXaml)
            {
                AvaloniaXamlLoader.Load(this);
            }
        }
    }
}
