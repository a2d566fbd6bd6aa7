using System.Windows;
using System.Windows.Controls;
using ControlPersoLibrary;

namespace VallaZa
{
    /// <summary>
    /// Symbol for trigger, to indicate when a master is ready to broadcast 
    /// </summary>
    public partial class TriggerSymbol : UserControl
    {

        /// <summary>
        /// Default constructor for the symbol
        /// </summary>
        public TriggerSymbol()
        {
            // Builds the symbol's visuals from its XAML; the control adds no logic beyond that
            // markup.
            InitializeComponent();
        }

    }
}
