/*
 * Gives the report page its code-behind, whose only work is loading the control's markup when it
 * is built.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Data;
using Avalonia.Markup.Xaml;
using Avalonia.Markup.Xaml.MarkupExtensions;
using Avalonia.Media;
using Avalonia.Styling;
using Avalonia.Controls.Primitives;
using Avalonia.Markup.Xaml.Templates;
using Avalonia.Markup.Xaml.Styling;
using Avalonia.Animation;
namespace Zaldefen.Products.Tordenia.PmRemote.Views.Data.TestData.Reports
{
    public class CtTestReportView : global::Avalonia.Controls.UserControl
    {
        public CtTestReportView()
        {
            // This calls the parameterless overload, because C# prefers a method that needs no
            // omitted optional arguments.
            this.InitializeComponent();
        }
        private void InitializeComponent()
        {
            global::Avalonia.Markup.Xaml.AvaloniaXamlLoader.Load(this);
        }
        /// <summary>
        /// Passing false loads nothing.
        /// </summary>
        public void InitializeComponent(bool loadXaml = true)
        {
            if (loadXaml)
            {
                AvaloniaXamlLoader.Load(this);
            }
        }
    }
}
