/*
 * Hosts one configuration panel in a window and, however the window is closed, asks that panel to
 * finish its work and records whether the configuration changed. The caller sets PanelTarget and
 * TitlePanel, shows the window, then reads Modification_On_Config.
 */
namespace VallaZa
{
    using System.Windows;
    using System.Windows.Controls;
    using System.ComponentModel;

    /// <summary>
    /// Logique d'interaction pour PanelConfigurationDisplay.xaml
    /// </summary>
    public partial class PanelConfigurationDisplay : Window 
    {
        #region Properties :

        private UserControl _PanelTarget ;
        private bool _Modification_On_Config ;

        #endregion

        #region Ecriture Seule  Properties :

        public UserControl PanelTarget
        {   set { _PanelTarget = value ;
                  // Each assignment adds the panel to Panel_Container; only the most recently
                  // assigned panel gets the ending treatment.
                  Panel_Container.Children.Add(value) ; } 
        }

        public string TitlePanel
        {   set { Title = value ; 
                  Panel_Configuration_Title_Box.Text = value ; }
        }
	
        #endregion

        #region Lecture Seule   Properties :

        public bool Modification_On_Config
        {   get { return _Modification_On_Config ; }
        }

        #endregion

        #region Constructeur :

        public PanelConfigurationDisplay()
        {
            this.InitializeComponent();

            Close_Button.Click += new RoutedEventHandler(Handler_Close_Treatment);
            // Hooking Closing rather than only the button means the title-bar close and any Close
            // call also run the ending treatment.
            Closing += new CancelEventHandler(Handler_Closing_Event_Treatment);

            _Modification_On_Config = false ;
        }

        #endregion

        #region Traitement Event Handler :

        void Handler_Close_Treatment(object sender, RoutedEventArgs Args)
        {   Close()  ; }

        /// <summary>
        /// The close is never cancelled here; Args is left unchanged.
        /// </summary>
        void Handler_Closing_Event_Treatment(object sender, CancelEventArgs Args)
        {   Treatment_Panel_Ending(); }

        #endregion

        #region Traitement Methodes :

        /// <summary>
        /// Dispatches on the exact runtime type, so a subclass of these panels matches no branch.
        /// The Polling_Mirror_Panel result is not kept, so for it, as for any other type, the flag
        /// stays false. PanelTarget must be set before closing, since GetType is called on it.
        /// </summary>
        private void Treatment_Panel_Ending()
        {   if (_PanelTarget.GetType() == typeof(InputOuput_Panel))
            { _Modification_On_Config = ((InputOuput_Panel)_PanelTarget).Treatment_Ending();    }

            else
            { if (_PanelTarget.GetType() == typeof(Modbus_Panel))
              { _Modification_On_Config = ((Modbus_Panel)_PanelTarget).Treatment_Ending() ; } 

              else
              {   if (_PanelTarget.GetType() == typeof(Polling_Mirror_Panel))
                  { ((Polling_Mirror_Panel)_PanelTarget).Treatment_Ending(); }

                  else
                  {  if (_PanelTarget.GetType() == typeof(Remote_Panel))
                     {  _Modification_On_Config = ((Remote_Panel)_PanelTarget).Treatment_Ending() ; } 

                     else
                     { if (_PanelTarget.GetType() == typeof(Trigger_Panel))
                       { _Modification_On_Config = ((Trigger_Panel)_PanelTarget).Treatment_Ending() ; }
                     }             
                  }
             }
        }}

        #endregion
    }
}
