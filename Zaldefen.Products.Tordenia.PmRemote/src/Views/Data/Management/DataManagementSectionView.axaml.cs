/*
 * Code-behind for a tile screen; InitializeComponent loads its XAML, whose button commands bind by
 * reflection to the DataContext.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using Avalonia.Markup.Xaml.MarkupExtensions;

namespace Zaldefen.Products.Tordenia.PmRemote.Views.Data.Management
{
   public partial class DataManagementSectionView : UserControl
   {
      public DataManagementSectionView()
      {
         InitializeComponent();
      }

      private void InitializeComponent() => global::Avalonia.Markup.Xaml.AvaloniaXamlLoader.Load(this);
   }
}
