/*
 * Holds the display settings for each input and output channel of the product view and redraws
 * that channel whenever one of them changes. Every setter stores its value in a private field and
 * then calls one of the two Actualize_Chanel_Status overloads, passing all of that channel's
 * current fields. That call rebuilds both the small status panel beside the channel and the
 * tooltip panel attached to the channel's box. The constructor has to run first: the named boxes
 * are filled in by InitializeComponent, and the setters cast each box's ToolTip to the WrapPanel
 * the constructor put there.
 */
using System.Windows;
using System.Windows.Controls;

namespace VallaZa
{
    public partial class ARF50_Product
    {
        /// <summary>
        /// Backing fields for the channel properties. The bool fields start false, and the type
        /// fields start at the enum's default value until set. Nothing is drawn for a channel until
        /// one of its setters runs, so a fresh control shows empty status panels and empty
        /// tooltips.
        /// </summary>
        private bool _ETOR1_Trigger_IsEnabled;
        private bool _ETOR1_Input_Invert;
        private bool _ETOR2_Trigger_IsEnabled;
        private bool _ETOR2_Input_Invert;
        private bool _ETOR3_Trigger_IsEnabled;
        private bool _ETOR3_Input_Invert;
        private bool _ETOR4_Trigger_IsEnabled;
        private bool _ETOR4_Input_Invert;
        private bool _ANA1_Trigger_IsEnabled;
        private bool _ANA1_Input_Invert;
        /// <summary>
        /// Read only by the analog overload's switch. A value that matches neither case there
        /// produces no unit label and no type line in the tooltip.
        /// </summary>
        private CynoMex.enumAnaType _ANA1_Input_Type;
        private bool _ANA2_Trigger_IsEnabled;
        private bool _ANA2_Input_Invert;
        private CynoMex.enumAnaType _ANA2_Input_Type;
        private bool _ETOR1_Output_Invert;
        private bool _ETOR2_Output_Invert;
        private bool _ETOR3_Output_Invert;
        private bool _ETOR4_Output_Invert;
        private bool _ANA1_Output_Invert;
        private CynoMex.enumAnaType _ANA1_Output_Type;
        private bool _ANA2_Output_Invert;
        private CynoMex.enumAnaType _ANA2_Output_Type;

        /// <summary>
        /// Both this setter and ETOR1_Input_Invert pass both current fields of the channel. The
        /// order in which a caller sets them therefore does not matter, and the panel always shows
        /// the latest pair. The redraw also runs when the new value equals the old one.
        /// </summary>
        public bool ETOR1_Trigger_IsEnabled
        {
            get { return _ETOR1_Trigger_IsEnabled; }
            set
            {
                _ETOR1_Trigger_IsEnabled = value;
                // The cast depends on the constructor having assigned a WrapPanel to
                // Dig1_Input_Box.ToolTip. If any other object is stored there, this throws
                // InvalidCastException.
                Actualize_Chanel_Status(Dig_Input1_Status_Box, (WrapPanel)Dig1_Input_Box.ToolTip, "Digital Input 1", _ETOR1_Input_Invert, _ETOR1_Trigger_IsEnabled);
            }
        }

        public bool ETOR1_Input_Invert
        {
            get { return _ETOR1_Input_Invert; }
            set
            {
                _ETOR1_Input_Invert = value;
                Actualize_Chanel_Status(Dig_Input1_Status_Box, (WrapPanel)Dig1_Input_Box.ToolTip, "Digital Input 1", _ETOR1_Input_Invert, _ETOR1_Trigger_IsEnabled);
            }
        }

        public bool ETOR2_Trigger_IsEnabled
        {
            get { return _ETOR2_Trigger_IsEnabled; }
            set
            {
                _ETOR2_Trigger_IsEnabled = value;
                Actualize_Chanel_Status(Dig_Input2_Status_Box, (WrapPanel)Dig2_Input_Box.ToolTip, "Digital Input 2", _ETOR2_Input_Invert, _ETOR2_Trigger_IsEnabled);
            }
        }

        public bool ETOR2_Input_Invert
        {
            get { return _ETOR2_Input_Invert; }
            set
            {
                _ETOR2_Input_Invert = value;
                Actualize_Chanel_Status(Dig_Input2_Status_Box, (WrapPanel)Dig2_Input_Box.ToolTip, "Digital Input 2", _ETOR2_Input_Invert, _ETOR2_Trigger_IsEnabled);
            }
        }

        public bool ETOR3_Trigger_IsEnabled
        {
            get { return _ETOR3_Trigger_IsEnabled; }
            set
            {
                _ETOR3_Trigger_IsEnabled = value;
                Actualize_Chanel_Status(Dig_Input3_Status_Box, (WrapPanel)Dig3_Input_Box.ToolTip, "Digital Input 3", _ETOR3_Input_Invert, _ETOR3_Trigger_IsEnabled);
            }
        }

        public bool ETOR3_Input_Invert
        {
            get { return _ETOR3_Input_Invert; }
            set
            {
                _ETOR3_Input_Invert = value;
                Actualize_Chanel_Status(Dig_Input3_Status_Box, (WrapPanel)Dig3_Input_Box.ToolTip, "Digital Input 3", _ETOR3_Input_Invert, _ETOR3_Trigger_IsEnabled);
            }
        }

        public bool ETOR4_Trigger_IsEnabled
        {
            get { return _ETOR4_Trigger_IsEnabled; }
            set
            {
                _ETOR4_Trigger_IsEnabled = value;
                Actualize_Chanel_Status(Dig_Input4_Status_Box, (WrapPanel)Dig4_Input_Box.ToolTip, "Digital Input 4", _ETOR4_Input_Invert, _ETOR4_Trigger_IsEnabled);
            }
        }

        public bool ETOR4_Input_Invert
        {
            get { return _ETOR4_Input_Invert; }
            set
            {
                _ETOR4_Input_Invert = value;
                Actualize_Chanel_Status(Dig_Input4_Status_Box, (WrapPanel)Dig4_Input_Box.ToolTip, "Digital Input 4", _ETOR4_Input_Invert, _ETOR4_Trigger_IsEnabled);
            }
        }

        /// <summary>
        /// Analog inputs use the six-argument overload, which also draws the unit label from
        /// _ANA1_Input_Type ahead of the inversion and trigger marks.
        /// </summary>
        public bool ANA1_Trigger_IsEnabled
        {
            get { return _ANA1_Trigger_IsEnabled; }
            set
            {
                _ANA1_Trigger_IsEnabled = value;
                Actualize_Chanel_Status(Ana_Input1_Status_Box, (WrapPanel)Ana1_Input_Box.ToolTip, "Analog Input 1", _ANA1_Input_Type, _ANA1_Input_Invert, _ANA1_Trigger_IsEnabled);
            }
        }

        public bool ANA1_Input_Invert
        {
            get { return _ANA1_Input_Invert; }
            set
            {
                _ANA1_Input_Invert = value;
                Actualize_Chanel_Status(Ana_Input1_Status_Box, (WrapPanel)Ana1_Input_Box.ToolTip, "Analog Input 1", _ANA1_Input_Type, _ANA1_Input_Invert, _ANA1_Trigger_IsEnabled);
            }
        }

        /// <summary>
        /// Changing the type redraws the whole channel. The unit label is replaced rather than
        /// added, because the overload clears both panels first.
        /// </summary>
        public CynoMex.enumAnaType ANA1_Input_Type
        {
            get { return _ANA1_Input_Type; }
            set
            {
                _ANA1_Input_Type = value;
                Actualize_Chanel_Status(Ana_Input1_Status_Box, (WrapPanel)Ana1_Input_Box.ToolTip, "Analog Input 1", _ANA1_Input_Type, _ANA1_Input_Invert, _ANA1_Trigger_IsEnabled);
            }
        }

        public bool ANA2_Trigger_IsEnabled
        {
            get { return _ANA2_Trigger_IsEnabled; }
            set
            {
                _ANA2_Trigger_IsEnabled = value;
                Actualize_Chanel_Status(Ana_Input2_Status_Box, (WrapPanel)Ana2_Input_Box.ToolTip, "Analog Input 2", _ANA2_Input_Type, _ANA2_Input_Invert, _ANA2_Trigger_IsEnabled);
            }
        }

        public bool ANA2_Input_Invert
        {
            get { return _ANA2_Input_Invert; }
            set
            {
                _ANA2_Input_Invert = value;
                Actualize_Chanel_Status(Ana_Input2_Status_Box, (WrapPanel)Ana2_Input_Box.ToolTip, "Analog Input 2", _ANA2_Input_Type, _ANA2_Input_Invert, _ANA2_Trigger_IsEnabled);
            }
        }

        public CynoMex.enumAnaType ANA2_Input_Type
        {
            get { return _ANA2_Input_Type; }
            set
            {
                _ANA2_Input_Type = value;
                Actualize_Chanel_Status(Ana_Input2_Status_Box, (WrapPanel)Ana2_Input_Box.ToolTip, "Analog Input 2", _ANA2_Input_Type, _ANA2_Input_Invert, _ANA2_Trigger_IsEnabled);
            }
        }

        /// <summary>
        /// Outputs have no trigger setting, so every output setter passes false. Output channels
        /// therefore never show the trigger symbol or a trigger line in their tooltip.
        /// </summary>
        public bool ETOR1_Output_Invert
        {
            get { return _ETOR1_Output_Invert; }
            set
            {
                _ETOR1_Output_Invert = value;
                Actualize_Chanel_Status(Dig_Output1_Status_Box, (WrapPanel)Dig1_Output_Box.ToolTip, "Digital Output 1", _ETOR1_Output_Invert, false);
            }
        }

        public bool ETOR2_Output_Invert
        {
            get { return _ETOR2_Output_Invert; }
            set
            {
                _ETOR2_Output_Invert = value;
                Actualize_Chanel_Status(Dig_Output2_Status_Box, (WrapPanel)Dig2_Output_Box.ToolTip, "Digital Output 2", _ETOR2_Output_Invert, false);
            }
        }

        public bool ETOR3_Output_Invert
        {
            get { return _ETOR3_Output_Invert; }
            set
            {
                _ETOR3_Output_Invert = value;
                Actualize_Chanel_Status(Dig_Output3_Status_Box, (WrapPanel)Dig3_Output_Box.ToolTip, "Digital Output 3", _ETOR3_Output_Invert, false);
            }
        }

        public bool ETOR4_Output_Invert
        {
            get { return _ETOR4_Output_Invert; }
            set
            {
                _ETOR4_Output_Invert = value;
                Actualize_Chanel_Status(Dig_Output4_Status_Box, (WrapPanel)Dig4_Output_Box.ToolTip, "Digital Output 4", _ETOR4_Output_Invert, false);
            }
        }

        /// <summary>
        /// Same pattern as the analog inputs, but with trigger fixed to false. The panel shows at
        /// most a unit label and "Inv.".
        /// </summary>
        public bool ANA1_Output_Invert
        {
            get { return _ANA1_Output_Invert; }
            set
            {
                _ANA1_Output_Invert = value;
                Actualize_Chanel_Status(Ana_Output1_Status_Box, (WrapPanel)Ana1_Output_Box.ToolTip, "Analog Output 1", _ANA1_Output_Type, _ANA1_Output_Invert, false);
            }
        }

        public CynoMex.enumAnaType ANA1_Output_Type
        {
            get { return _ANA1_Output_Type; }
            set
            {
                _ANA1_Output_Type = value;
                Actualize_Chanel_Status(Ana_Output1_Status_Box, (WrapPanel)Ana1_Output_Box.ToolTip, "Analog Output 1", _ANA1_Output_Type, _ANA1_Output_Invert, false);
            }
        }

        public bool ANA2_Output_Invert
        {
            get { return _ANA2_Output_Invert; }
            set
            {
                _ANA2_Output_Invert = value;
                Actualize_Chanel_Status(Ana_Output2_Status_Box, (WrapPanel)Ana2_Output_Box.ToolTip, "Analog Output 2", _ANA2_Output_Type, _ANA2_Output_Invert, false);
            }
        }

        public CynoMex.enumAnaType ANA2_Output_Type
        {
            get { return _ANA2_Output_Type; }
            set
            {
                _ANA2_Output_Type = value;
                Actualize_Chanel_Status(Ana_Output2_Status_Box, (WrapPanel)Ana2_Output_Box.ToolTip, "Analog Output 2", _ANA2_Output_Type, _ANA2_Output_Invert, false);
            }
        }

        /// <summary>
        /// No backing field is kept here. The value lives only in the TextBox, so reading it
        /// returns whatever the user has typed.
        /// </summary>
        public string SerialNumber
        {
            get { return Serial_Number_Box.Text; }
            set { Serial_Number_Box.Text = value; }
        }

        /// <summary>
        /// The constructor must run InitializeComponent before touching any box. The box fields are
        /// assigned while the XAML loads and stay null until then.
        /// </summary>
        public ARF50_Product()
        {
            InitializeComponent();

            // Each box gets its own vertical panel, so tooltip lines stack one per row. These
            // panels are the objects the setters later clear and refill. Assigning a new ToolTip
            // elsewhere would detach them and break the setters' casts.
            Ana1_Input_Box.ToolTip = new WrapPanel { Orientation = Orientation.Vertical };
            Ana2_Input_Box.ToolTip = new WrapPanel { Orientation = Orientation.Vertical };
            Ana1_Output_Box.ToolTip = new WrapPanel { Orientation = Orientation.Vertical };
            Ana2_Output_Box.ToolTip = new WrapPanel { Orientation = Orientation.Vertical };
            Dig1_Input_Box.ToolTip = new WrapPanel { Orientation = Orientation.Vertical };
            Dig2_Input_Box.ToolTip = new WrapPanel { Orientation = Orientation.Vertical };
            Dig3_Input_Box.ToolTip = new WrapPanel { Orientation = Orientation.Vertical };
            Dig4_Input_Box.ToolTip = new WrapPanel { Orientation = Orientation.Vertical };
            Dig1_Output_Box.ToolTip = new WrapPanel { Orientation = Orientation.Vertical };
            Dig2_Output_Box.ToolTip = new WrapPanel { Orientation = Orientation.Vertical };
            Dig3_Output_Box.ToolTip = new WrapPanel { Orientation = Orientation.Vertical };
            Dig4_Output_Box.ToolTip = new WrapPanel { Orientation = Orientation.Vertical };
        }

        /// <summary>
        /// Digital overload. It clears both panels and then rebuilds them from the arguments, so
        /// repeated calls never pile up entries. Example: inverted true and trigger true give a
        /// status panel of "Inv." followed by a TriggerSymbol. The tooltip then has three lines:
        /// the channel name, "Inversion : Enabled" and "Trigger : Enabled".
        /// </summary>
        private void Actualize_Chanel_Status(WrapPanel DescriptionContainer, WrapPanel ToolTipBox, string ChanelName, bool IsInverted, bool Trigger_IsEnabled = false)
        {
            // Clearing first makes each call a full redraw instead of an append. Without it, every
            // setter call would add another copy of the marks.
            DescriptionContainer.Children.Clear();
            ToolTipBox.Children.Clear();
            // The channel name is always the first tooltip line, whatever the other settings are.
            ToolTipBox.Children.Add(new TextBlock { Text = ChanelName });

            // Inversion always adds a tooltip line, "Enabled" or "Disabled". Only the enabled
            // state adds a visible "Inv." mark to the status panel.
            if (IsInverted)
            {
                DescriptionContainer.Children.Add(new TextBlock
                {
                    Text = "Inv.",
                    FontSize = 10d,
                    FontWeight = FontWeights.Bold,
                    TextAlignment = TextAlignment.Center,
                    Width = 18d
                });
                ToolTipBox.Children.Add(new TextBlock { Text = "Inversion : Enabled" });
            }
            else
            {
                ToolTipBox.Children.Add(new TextBlock { Text = "Inversion : Disabled" });
            }

            // Unlike inversion, a disabled trigger adds nothing to either panel. With inversion
            // off and trigger off, the status panel stays empty and the tooltip has two lines.
            if (Trigger_IsEnabled)
            {
                DescriptionContainer.Children.Add(new TriggerSymbol());
                ToolTipBox.Children.Add(new TextBlock { Text = "Trigger : Enabled" });
            }
        }

        /// <summary>
        /// Analog overload. It draws in this order: unit label, then "Inv.", then trigger symbol.
        /// Example: VOLTAGE0_10_V, not inverted, trigger off give a status panel holding only "V".
        /// The tooltip then reads the channel name, "Chanel Type : Voltage" and "Inversion :
        /// Disabled".
        /// </summary>
        private void Actualize_Chanel_Status(WrapPanel DescriptionContainer, WrapPanel ToolTipBox, string ChanelName, CynoMex.enumAnaType ChanelType, bool IsInverted, bool Trigger_IsEnabled = false)
        {
            DescriptionContainer.Children.Clear();
            ToolTipBox.Children.Clear();
            ToolTipBox.Children.Add(new TextBlock { Text = ChanelName });

            // Only the two listed enum values are handled. Any other value skips the unit label
            // and the type line, and the method carries on with inversion and trigger.
            switch (ChanelType)
            {
                case CynoMex.enumAnaType.CURRENT4_20_mA:
                    DescriptionContainer.Children.Add(new TextBlock
                    {
                        Text = "mA",
                        FontSize = 10d,
                        FontWeight = FontWeights.Bold,
                        TextAlignment = TextAlignment.Center,
                        Width = 18d
                    });
                    ToolTipBox.Children.Add(new TextBlock { Text = "Chanel Type : Current" });
                    break;
                case CynoMex.enumAnaType.VOLTAGE0_10_V:
                    DescriptionContainer.Children.Add(new TextBlock
                    {
                        Text = "V",
                        FontSize = 10d,
                        FontWeight = FontWeights.Bold,
                        TextAlignment = TextAlignment.Center,
                        Width = 18d
                    });
                    ToolTipBox.Children.Add(new TextBlock { Text = "Chanel Type : Voltage" });
                    break;
            }

            // This block matches the digital overload, so an inverted analog channel shows the
            // unit label first and "Inv." second in the status panel.
            if (IsInverted)
            {
                DescriptionContainer.Children.Add(new TextBlock
                {
                    Text = "Inv.",
                    FontSize = 10d,
                    FontWeight = FontWeights.Bold,
                    TextAlignment = TextAlignment.Center,
                    Width = 18d
                });
                ToolTipBox.Children.Add(new TextBlock { Text = "Inversion : Enabled" });
            }
            else
            {
                ToolTipBox.Children.Add(new TextBlock { Text = "Inversion : Disabled" });
            }

            // Analog outputs always reach this point with false and so skip it. Only analog inputs
            // can add the trigger symbol here.
            if (Trigger_IsEnabled)
            {
                DescriptionContainer.Children.Add(new TriggerSymbol());
                ToolTipBox.Children.Add(new TextBlock { Text = "Trigger : Enabled" });
            }
        }
    }
}
