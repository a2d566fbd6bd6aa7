/*
 * Shows a modal editor for one product's configuration. The constructor sorts the configuration's
 * parameter blocks into typed fields, sets the role label, builds the panel buttons for the
 * product type and then draws the schema from those fields. Every panel button goes through
 * Button_Click_Treatment, which picks a parameter panel by the button's Name and shows it in a
 * PanelConfigurationDisplay. Afterwards it updates the icon's state and modem settings and redraws
 * the schema. The icon must be assigned through ARF50Property before any button is clicked,
 * because both click paths read it.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Animation;
using System.Windows.Controls.Primitives;
using CynoMex;

namespace VallaZa
{
    /// <summary>
    /// Interaction logic for Product_Configuration_DialogBox.xaml
    /// </summary>
    public partial class Product_Configuration_DialogBox : Window
    {

        /// <summary>
        /// The configuration passed to the constructor. Config_To_Send returns this same reference,
        /// so it is what the write button hands to the icon.
        /// </summary>
        private ARF50Config _ARF50_Config;
        /// <summary>
        /// The constructor never sets this; only the ARF50Property setter does. It receives the
        /// write-state flag, the modem settings and the write request.
        /// </summary>
        private Product_Icon _ARF50_Icon;
        /// <summary>
        /// Passed unchanged to every Remote_Panel opened from the Modem Information button.
        /// </summary>
        private ARF50Remote_Manager _ARF50RemoteManager;


        public ARF50Config Config_To_Send { get { return _ARF50_Config; } }
        public Product_Icon ARF50Property { get { return _ARF50_Icon; } set { _ARF50_Icon = value; } }




        // Config Parameters
        private ARF50Config_inputOutputParameters _Config_InputOutputParameters;
        /// <summary>
        /// These parameter fields are filled by Config_Initialization from the configuration's
        /// parameter list. Any block the list lacks stays null, and the click handler then shows an
        /// empty panel for it.
        /// </summary>
        private ARF50Config_modbusParameters _Config_ModbusParameters;
        private ARF50Config_pollingMirrorParameters _Config_PollingMirrorParameters;
        private ARF50Config_triggerParameters _Config_TriggerParameters;



		/// <summary>
		/// The order matters: Config_Initialization must run before Product_Schema_Actualize, which
		/// reads the parameter fields. Button_Creation must finish adding buttons before it
		/// attaches the click handler.
		/// </summary>
		public Product_Configuration_DialogBox(ARF50Config ARF50Config_Local, ARF50Type_IHM Product_Type, ARF50Remote_Manager ARF50RemoteManager, string Serial_Number = "", string Firmware_Version = "")
        {
            InitializeComponent();

            _ARF50_Config = ARF50Config_Local;
			// The serial number goes straight to the schema control and defaults to an empty
			// string.
			Product_Schema.SerialNumber = Serial_Number;
            _ARF50RemoteManager = ARF50RemoteManager;


            Label_Setup(Product_Type);
            Button_Creation(Product_Type);

            // Must precede Product_Schema_Actualize, or the schema would read null parameter
            // fields.
            Config_Initialization();

            Product_Schema_Actualize();


            // The write button has its own handler, separate from the Name-based switch used by
            // the panel buttons.
            Write_Config_Button.Click += Handler_Click_Write_Config_Treatment;
        }



        /// <summary>
        /// Create the buttons according to the product type
        /// </summary>
        private void Button_Creation(ARF50Type_IHM Product_Type)
        {

            // - CREATION OF THE BUTTON ITEM

          
                if (Product_Type == ARF50Type_IHM.MASTER_POLLING_CROSS ||
                    Product_Type == ARF50Type_IHM.MASTER_POLLING_MIRROR ||
                    Product_Type == ARF50Type_IHM.MASTER_POLLING_MODBUS ||
                    Product_Type == ARF50Type_IHM.UNKNOWN)
                {
                    // The Modbus setup button shows only for the cross, mirror and Modbus polling
                    // masters and for UNKNOWN; all other types collapse it.
                    Modbus_Setup_Button.Visibility = Visibility.Visible;
                }
                else
                {
                    Modbus_Setup_Button.Visibility = Visibility.Collapsed;
                }


            // Every type except IO_EXPANSION gets a Modem Information button. A MASTER_TRIGGER,
            // for example, ends up with Modem Information followed by Trigger Parameters.
            if (Product_Type != ARF50Type_IHM.IO_EXPANSION) {
                // The Name given to each created button is the key Button_Click_Treatment switches
                // on, so it must match a case label there.
                Button_Container.Children.Add
                (
                    new Button()
                    {
                        Content = "Modem Information",
                        Width = 130,
                        Height = 40,
                        Margin = new Thickness(15),
                        FontWeight = FontWeights.Bold,
                        Name = "Remote_Parameters_Button",
                    }
                );
            }



            // Adds at most one summary button. RF_SLAVE, IO_EXPANSION and UNKNOWN fall through
            // with none added here.
            switch (Product_Type)
            {

                case ARF50Type_IHM.MASTER_POLLING_MIRROR:

                    Button_Container.Children.Add
                    (
                        new Button()
                        {
                            Content = "Mirror Summary",
                            Width = 130,
                            Height = 40,
                            Margin = new Thickness(15),
                            FontWeight = FontWeights.Bold,
                            Name = "Mirror_Parameters_Button",
                        }
                    );

                    break;


                case ARF50Type_IHM.MASTER_POLLING_CROSS:

                    // A TextBlock with wrapping lets the longer label break across lines inside
                    // the 130-wide button.
                    Button_Container.Children.Add
                    (
                        new Button()
                        {
                            Content = new TextBlock()
                            {
                                Text = "Peer To Peer Summary",
                                TextWrapping = TextWrapping.Wrap,
                                TextAlignment = TextAlignment.Center
                            },
                            Width = 130,
                            Height = 40,
                            Margin = new Thickness(15),
                            FontWeight = FontWeights.Bold,
                            Name = "PeerToPeer_Parameters_Button",
                        }
                    );

                    break;


                case ARF50Type_IHM.MASTER_TRIGGER:

                    Button_Container.Children.Add
                    (
                        new Button()
                        {
                            Content = "Trigger Parameters",
                            Width = 130,
                            Height = 40,
                            Margin = new Thickness(15),
                            FontWeight = FontWeights.Bold,
                            Name = "Trigger_Parameters_Button",
                        }
                    );

                    break;
                case ARF50Type_IHM.MASTER_POLLING_MODBUS:

                    Button_Container.Children.Add
                    (
                        new Button()
                        {
                            Content = new TextBlock()
                            {
                                Text = "Modbus Summary",
                                TextWrapping = TextWrapping.Wrap,
                                TextAlignment = TextAlignment.Center
                            },
                            Width = 130,
                            Height = 40,
                            Margin = new Thickness(15),
                            FontWeight = FontWeights.Bold,
                            Name = "Modbus_Parameter_Button",
                        }
                    );

                    break;

            }




            // - CREATION OF THE EVENT TREATMENT

            foreach (var _Button in Button_Container.Children) {
                // This runs after all additions, so every Button child of the container gets the
                // handler, including any declared in markup. Children that are not Buttons are
                // skipped.
                if (_Button is Button) {
                    ((Button)_Button).Click += Button_Click_Treatment;
                }
            }
        }



		
		/// <summary>
		/// Sets the role text from the product type. UNKNOWN has no case, so the box keeps whatever
		/// text it already had.
		/// </summary>
		private void Label_Setup(ARF50Type_IHM Product_Type)
        {
            switch (Product_Type)
            {

                case ARF50Type_IHM.MASTER_TRIGGER:
                case ARF50Type_IHM.MASTER_POLLING_CROSS:
                case ARF50Type_IHM.MASTER_POLLING_MIRROR:
                case ARF50Type_IHM.MASTER_POLLING_MODBUS:
                    
                    Product_Role_Box.Text = "MASTER";
                    break;


                case ARF50Type_IHM.RF_SLAVE:

                    Product_Role_Box.Text = "SLAVE";
                    break;


                case ARF50Type_IHM.IO_EXPANSION:

                    Product_Role_Box.Text = "EXPANSION";
                    break;
            }
        }



        /// <summary>
        /// Dispatches on the clicked button's Name, shows the matching panel modally, and then
        /// pushes the results back into the icon and the schema.
        /// </summary>
        private void Button_Click_Treatment(object sender, RoutedEventArgs Args)
        {
			
			// This empty control is what gets shown whenever the needed parameter block is null.
			UserControl _userControlParameters = new UserControl();

            // This is an exact type comparison, so a class derived from Button would not pass and
            // nothing would open.
            if (sender.GetType() == typeof(Button))
            {
				
					// Check the clicked button //
				string _panelName;
                switch (((Button)sender).Name)
                {
                    //
                    // Modem Info Request
                    //
                    case "Remote_Parameters_Button":

                        _userControlParameters = new Remote_Panel(_ARF50RemoteManager, true, _ARF50_Icon.Modem_Configuration);
                        _panelName = "Modem Information";

                        break;

					// Input/Output Paramters Request
					//
                    case "IO_Setup_Button":
						
						if(_Config_InputOutputParameters != null) {
							_userControlParameters = new InputOuput_Panel(_Config_InputOutputParameters);
						}
						_panelName = "Input/Output Parameters";

						break;


					// Modbus Param Request
					//
                    case "Modbus_Setup_Button":
						
						if(_Config_ModbusParameters != null) {
							_userControlParameters = new Modbus_Panel(_Config_ModbusParameters);
						}
						_panelName = "Modbus Parameters";

						break;


					// Trigger Param Request
					//
                    case "Trigger_Parameters_Button":
						
						if(_Config_TriggerParameters != null) {
							// The trigger panel also receives the type and inversion settings of
							// analog inputs 0 and 1, taken from the input/output block.
							_userControlParameters = new Trigger_Panel(
								_Config_TriggerParameters,
								_Config_InputOutputParameters.typeAI[0],
								_Config_InputOutputParameters.typeAI[1],
								_Config_InputOutputParameters.inversionAI[0],
								_Config_InputOutputParameters.inversionAI[1]
							);
						}
						_panelName = "Trigger Parameters";

						break;


					// Polling Mirror Param Request
					//
                    case "Mirror_Parameters_Button":
						
						if(_Config_PollingMirrorParameters != null) {
							_userControlParameters = new Polling_Mirror_Panel(_Config_PollingMirrorParameters);
						}
						_panelName = "Mirror Summary";

						break;


					// Polling Peer To Peer Param Request
					//
                    case "PeerToPeer_Parameters_Button":
						
						// The peer-to-peer and Modbus summaries open the same Polling_Mirror_Panel
						// over the same parameters as the mirror summary; only the title differs.
						if(_Config_PollingMirrorParameters != null) {
							_userControlParameters = new Polling_Mirror_Panel(_Config_PollingMirrorParameters);
						}
						_panelName = "Peer To Peer Summary";

						break;


					// Polling Modbus Param Request
					//
                    case "Modbus_Parameter_Button":
						
						if(_Config_PollingMirrorParameters != null) {
							_userControlParameters = new Polling_Mirror_Panel(_Config_PollingMirrorParameters);
						}
						_panelName = "Modbus Summary";

						break;


					// Unknown Request
					//
					default:
						// An unrecognised Name still opens the display window, with an empty
						// control and an empty title.
						_userControlParameters = new UserControl();
						_panelName = "";
						break;

				}




				// With this window as Owner, ShowDialog blocks until the display is closed before
				// the steps below run.
				PanelConfigurationDisplay _PanelConfigurationDisplay = new PanelConfigurationDisplay()
				{
					Owner = this,
					TitlePanel = _panelName,
					PanelTarget = _userControlParameters
				};

				_PanelConfigurationDisplay.ShowDialog();




				// A reported modification marks the icon for WRITE_CONFIGURATION. The flag is only
				// ever raised here, never cleared.
				if(_PanelConfigurationDisplay.Modification_On_Config) {
					_ARF50_Icon.Product_State = Actualization_State.WRITE_CONFIGURATION;
				}


				// Only the modem panel has results outside the configuration, so its modem
				// settings are copied back onto the icon.
				if (_userControlParameters is Remote_Panel) {
					_ARF50_Icon.Modem_Configuration = ((Remote_Panel)_userControlParameters).Modem_Configuration;
				}


				// Redrawn after every panel so the schema shows the parameter objects' current
				// values.
				Product_Schema_Actualize();
            }
        }



        /// <summary>
        /// Copies inversion and type flags from the parameter blocks into the schema control. The
        /// digital arrays must hold at least four entries (indices 0–3) and the analog arrays at
        /// least two (0–1).
        /// </summary>
        private void Product_Schema_Actualize()
        {
            // This tests the configuration's own type, not the display type given to the
            // constructor; trigger flags are copied only for a trigger master.
            if (_ARF50_Config.type == ARF50Type.MASTER_TRIGGER)
            {
                Product_Schema.ETOR1_Trigger_IsEnabled = _Config_TriggerParameters.activityDigit[0];
                Product_Schema.ETOR2_Trigger_IsEnabled = _Config_TriggerParameters.activityDigit[1];
                Product_Schema.ETOR3_Trigger_IsEnabled = _Config_TriggerParameters.activityDigit[2];
                Product_Schema.ETOR4_Trigger_IsEnabled = _Config_TriggerParameters.activityDigit[3];
                Product_Schema.ANA1_Trigger_IsEnabled = _Config_TriggerParameters.activityAna[0];
                Product_Schema.ANA2_Trigger_IsEnabled = _Config_TriggerParameters.activityAna[1];
            }



            Product_Schema.ETOR1_Input_Invert = _Config_InputOutputParameters.inversionDI[0];
            Product_Schema.ETOR2_Input_Invert = _Config_InputOutputParameters.inversionDI[1];
            Product_Schema.ETOR3_Input_Invert = _Config_InputOutputParameters.inversionDI[2];
            Product_Schema.ETOR4_Input_Invert = _Config_InputOutputParameters.inversionDI[3];

            Product_Schema.ETOR1_Output_Invert = _Config_InputOutputParameters.inversionDO[0];
            Product_Schema.ETOR2_Output_Invert = _Config_InputOutputParameters.inversionDO[1];
            Product_Schema.ETOR3_Output_Invert = _Config_InputOutputParameters.inversionDO[2];
            Product_Schema.ETOR4_Output_Invert = _Config_InputOutputParameters.inversionDO[3];

            Product_Schema.ANA1_Input_Invert = _Config_InputOutputParameters.inversionAI[0];
            Product_Schema.ANA2_Input_Invert = _Config_InputOutputParameters.inversionAI[1];

            Product_Schema.ANA1_Input_Type = _Config_InputOutputParameters.typeAI[0];
            Product_Schema.ANA2_Input_Type = _Config_InputOutputParameters.typeAI[1];

            Product_Schema.ANA1_Output_Invert = _Config_InputOutputParameters.inversionAO[0];
            Product_Schema.ANA2_Output_Invert = _Config_InputOutputParameters.inversionAO[1];

            Product_Schema.ANA1_Output_Type = _Config_InputOutputParameters.typeAO[0];
            Product_Schema.ANA2_Output_Type = _Config_InputOutputParameters.typeAO[1];
        }



        private void Config_Initialization()
        {
            // If a parameter type appears more than once, the last one in the list wins. Blocks of
            // other types are ignored.
            foreach(ARF50Config_parameters _Parameters in _ARF50_Config.ARF50Config_parameters_tab) {
                if(_Parameters is ARF50Config_inputOutputParameters ) {
                    _Config_InputOutputParameters = (ARF50Config_inputOutputParameters)_Parameters;
                }
                else if (_Parameters is ARF50Config_modbusParameters) {
                    _Config_ModbusParameters = (ARF50Config_modbusParameters)_Parameters;
                }
                else if (_Parameters is ARF50Config_pollingMirrorParameters) {
                    _Config_PollingMirrorParameters = (ARF50Config_pollingMirrorParameters)_Parameters;
                }
                else if (_Parameters is ARF50Config_triggerParameters) {
                    _Config_TriggerParameters = (ARF50Config_triggerParameters)_Parameters;
                }
            }
        }



		/// <summary>
		/// Passes the configuration and a progress message to the icon, then closes the dialog at
		/// once without waiting on any result.
		/// </summary>
		private void Handler_Click_Write_Config_Treatment(object sender, RoutedEventArgs Args)
		{
			_ARF50_Icon.Write_Config_On_ARF50(Config_To_Send, "Saving Config...");
			
			Close();
		}
    }

}
