/*
 * Code-behind whose constructor loads the panel's markup through AvaloniaXamlLoader, creating its
 * checkboxes and buttons.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace Zaldefen.Products.Tordenia.PmRemote.Views.Data.Export.Csv;

public partial class CsvExportConfigurationPanel 
   : UserControl
{
   public CsvExportConfigurationPanel()
   {
      InitializeComponent();
   }

   private void InitializeComponent()
   {
      AvaloniaXamlLoader.Load(this);
   }
}
