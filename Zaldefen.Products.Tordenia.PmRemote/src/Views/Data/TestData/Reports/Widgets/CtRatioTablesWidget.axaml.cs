/*
 * Loads the control's XAML layout into the instance when it is built; both InitializeComponent
 * methods do this through AvaloniaXamlLoader.Load, and the public one skips it when loadXaml is
 * false.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace Zaldefen.Products.Tordenia.PmRemote.Views.Data.TestData.Reports.Widgets
{
    /// <summary>
    /// Lógica de interacción para <see cref="CtRatioTablesWidget"/>.axaml
    /// </summary>
    public class CtRatioTablesWidget : UserControl
    {
        /// <summary>
        /// Crea una instancia de la clase.
        /// </summary>
        public CtRatioTablesWidget()
        {
            // C# picks the parameterless overload here over the one with an optional argument, so
            // construction always loads the XAML once.
            this.InitializeComponent();
        }

        void InitializeComponent()
        {
            AvaloniaXamlLoader.Load(this);
        }

        /// <summary>
        /// Inicializa el diseño.
        /// </summary>
        /// <param name="loadXaml">Indica si se debe cargar xaml.</param>
        public void InitializeComponent(bool loadXaml = true)
        {
            if (loadXaml)
            {
                AvaloniaXamlLoader.Load(this);
            }
        }
    }
}
