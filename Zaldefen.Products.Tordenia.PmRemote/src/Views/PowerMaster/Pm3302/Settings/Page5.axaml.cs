/*
 * Code-behind for a page whose markup lays out thirty text boxes in ten rows of three
 * label-and-box pairs. Each box's text is bound to the same-numbered Uts property of the data
 * context and shows its own name as a watermark while empty.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace Zaldefen.Products.Tordenia.PmRemote.Views.PowerMaster.Pm3302.Settings
{
    public class Page5 : UserControl
    {

        /// <summary>
        /// Field names match the Name attributes in the markup; UTS102 is row ten, column two.
        /// </summary>
        internal TextBox UTS11;
        internal TextBox UTS12;
        internal TextBox UTS13;
        internal TextBox UTS21;
        internal TextBox UTS22;
        internal TextBox UTS23;
        internal TextBox UTS31;
        internal TextBox UTS32;
        internal TextBox UTS33;
        internal TextBox UTS41;
        internal TextBox UTS42;
        internal TextBox UTS43;
        internal TextBox UTS51;
        internal TextBox UTS52;
        internal TextBox UTS53;
        internal TextBox UTS61;
        internal TextBox UTS62;
        internal TextBox UTS63;
        internal TextBox UTS71;
        internal TextBox UTS72;
        internal TextBox UTS73;
        internal TextBox UTS81;
        internal TextBox UTS82;
        internal TextBox UTS83;
        internal TextBox UTS91;
        internal TextBox UTS92;
        internal TextBox UTS93;
        internal TextBox UTS101;
        internal TextBox UTS102;
        internal TextBox UTS103;

        public Page5()
        {
            // Loading the markup here builds the grid and its bindings.
            InitializeComponent();
        }

        /// <summary>
        /// Applies the markup whose x:Class names this type to this instance.
        /// </summary>
        private void InitializeComponent()
        {
            AvaloniaXamlLoader.Load(this);
        }
    }
}
