/*
 * Runs a two-page wizard. The first page collects the system properties, the second hosts a
 * Remote_Panel, and Finish is allowed only after that panel reports its registers ready. A
 * position counter (0 or 1) decides which panel sits in the container, how the Next and Previous
 * buttons look, and which header title is highlighted. After the window closes, the caller reads
 * the mode, name and counts through getters that forward to the System_Properties_Panel, and gets
 * the ARF50Remote_Manager given to the remote panel. DialogResult is true only when Finish is
 * pressed on the second page.
 */
namespace VallaZa
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;

    /// <summary>
    /// Logique d'interaction pour NewSystemCreator.xaml
    /// </summary>
    public partial class NewSystemCreator : Window 
    {
        #region Variables Membres : 

        /// <summary>
        /// Current page: 0 for system properties, 1 for the remote panel; it also indexes the
        /// header titles in Step_Container.
        /// </summary>
        private int             _Assistant_Position ;
        /// <summary>
        /// Last value reported by RegistersReady, stored so that moving to page 1 can give the
        /// Finish button the right state even if the event fired while page 0 was shown.
        /// </summary>
        private bool            _Finish_IsEnabled ;

        private System_Properties_Panel _System_Properties_Panel ;
        private Remote_Panel            _Remote_Panel ;

        /// <summary>
        /// Created in the constructor and passed to the Remote_Panel constructor; the
        /// ARF50RemoteManager getter returns this same object.
        /// </summary>
        private ARF50Remote_Manager     _ARF50RemoteManager ;

        #endregion

        #region Proprietes en Lecture Seule : 

        public ARF50Remote_Manager ARF50RemoteManager
        {   get { return _ARF50RemoteManager ; }
        }
	
        // Accés aux Control_Panel qui nous intéressent : System_Properties_Panel.

        public Mode_Enum Selected_Mode
        {   get { return _System_Properties_Panel.Selected_Mode ; } 
        }

        /// <summary>
        /// These getters read the System_Properties_Panel when called, so they return whatever the
        /// user left in it.
        /// </summary>
        public string System_Name
        {   get { return _System_Properties_Panel.System_Name ;}
        }

        public short Master_Number
        {   get { return _System_Properties_Panel.Master_Number ; }
        }

        public short RF_Slave_Number
        {   get { return _System_Properties_Panel.RF_Slave_Number ; }
        }

        public short Local_Slave_Number
        {   get { return _System_Properties_Panel.Local_Slave_Number ; }
        }
	
        #endregion

        #region Variables Membres : 

        /// <summary>
        /// One header title per page, in page order; Title_Change indexes them by position, so the
        /// list must hold a title for each of the two positions.
        /// </summary>
        private string[] PanelTitle_List = new string[] {"I. System Properties", "II. Modem Properties"} ;
        
        #endregion

        #region Constructeur :
    
        public NewSystemCreator(short System_Number)
        {
            InitializeComponent();

            _Assistant_Position = 0;

            _ARF50RemoteManager = new ARF50Remote_Manager();

            _System_Properties_Panel = new System_Properties_Panel(System_Number);
            // Both panels are built once, here, and only swapped in and out of the container, so
            // each keeps its state when the user goes back and forth.
            _Remote_Panel = new Remote_Panel(_ARF50RemoteManager,false,false) ;

            Assistant_Panel_Container.Children.Add(_System_Properties_Panel);

            Initialize_Header();

            Cancel_Button.Click += new RoutedEventHandler(Cancel_Button_Click);
            Next_Button.Click += new RoutedEventHandler(Moving_Treatment_Handler);
            Previous_Button.Click += new RoutedEventHandler(Moving_Treatment_Handler);

            // The handler only records the flag unless page 1 is showing.
            _Remote_Panel.RegistersReady += new Remote_Panel.StatusRegisters(Handler_Registers_Ready_Treatment);

            _Finish_IsEnabled = false ;
        }

        #endregion

        #region Handler Event Treatment :

        private void Cancel_Button_Click(object sender, RoutedEventArgs Args)
        {
            DialogResult = false ;
            Close() ;
        }

        /// <summary>
        /// Next and Previous both route here, and the sender together with _Assistant_Position
        /// picks the action. Example: at 0, Next shows the remote panel, relabels Next as Finish
        /// and sets position 1. At 1, Previous returns to 0 and Next (now Finish) closes with true.
        /// Previous at 0 reaches break and changes nothing.
        /// </summary>
        private void Moving_Treatment_Handler(object sender, RoutedEventArgs Args)
        {   switch (_Assistant_Position)
            {   case 0 : if (sender.Equals(Next_Button) == true)
                         {   
                             Assistant_Panel_Container.Children.Clear();
                             Assistant_Panel_Container.Children.Add(_Remote_Panel);

                             Previous_Button.IsEnabled = true;
                             Next_Button.Content = "Finish";
                             // Finish starts enabled only if RegistersReady last reported true;
                             // otherwise it stays disabled until the handler enables it.
                             Next_Button.IsEnabled = _Finish_IsEnabled ;                                                                         

                             // Title_Change needs the old position, so it must run before the
                             // counter is updated.
                             Title_Change(_Assistant_Position, true);
                             _Assistant_Position = 1;
                                             
                             return ;
                         }
                         break ;

                case 1 : if (sender.Equals(Previous_Button) == true)
                         {
                             Assistant_Panel_Container.Children.Clear();
                             Assistant_Panel_Container.Children.Add(_System_Properties_Panel);

                             Previous_Button.IsEnabled = false;
                             Next_Button.Content = "Next >";
                             // On page 0 the button acts as Next and is enabled whatever the
                             // registers flag says.
                             Next_Button.IsEnabled = true;
                                                        
                             Title_Change(_Assistant_Position, false);
                             _Assistant_Position = 0;

                             return ;
                         }
                         else
                         {   if (sender.Equals(Next_Button) == true)
                             {   DialogResult = true ;
                                 Close() ;                                       

                             } break;
                         }
                        
                default : break ;
            }
        }
        #endregion

        #region Methodes privees :

        /// <summary>
        /// Adds one gray, disabled title for each entry of PanelTitle_List, then marks the first as
        /// current (black, bold, enabled). Title_Change later moves only the weight and colour,
        /// never IsEnabled.
        /// </summary>
        private void Initialize_Header()
        {   foreach (string Panel_Title in PanelTitle_List)
            {   Step_Container.Children.Add(new TextBlock() { Text = Panel_Title, Margin = new Thickness(10, 0, 10, 0), IsEnabled = false, FontSize = 14, Foreground = Brushes.Gray});
            }

            ((TextBlock)Step_Container.Children[0]).Foreground = Brushes.Black;
            ((TextBlock)Step_Container.Children[0]).FontWeight = FontWeights.Bold;
            Step_Container.Children[0].IsEnabled = true;
        }

        /// <summary>
        /// Moves the highlight from Position to the adjacent title; for example, Position 0 with
        /// Next_Defilement true bolds index 1. The target index must exist among the titles
        /// Initialize_Header added.
        /// </summary>
        private void Title_Change(int Position, bool Next_Defilement)
        {   int Position_To ;
        
            if (Next_Defilement == true)
            {   Position_To = Position + 1 ; }
            else
            {   Position_To = Position - 1 ; }

            ((TextBlock)Step_Container.Children[Position]).FontWeight = FontWeights.Normal;
            ((TextBlock)Step_Container.Children[Position]).Foreground = Brushes.Gray;

            ((TextBlock)Step_Container.Children[Position_To]).FontWeight = FontWeights.Bold;
            ((TextBlock)Step_Container.Children[Position_To]).Foreground = Brushes.Black;        
        }

        /// <summary>
        /// Methode de Gestion de l'Event : RegisterReady.
        /// Vérifie si l'utilisateur peut finir le processus de création.
        /// Finish_IsEnabled est lier au processus de lecture de la Remote ARF50 .
        /// </summary>

        private void Handler_Registers_Ready_Treatment(bool Value)
        {   _Finish_IsEnabled = Value ;

            // On page 0 the button is left alone because it is Next there; the stored flag is
            // applied when moving to page 1.
            if (_Assistant_Position == 1)
            {   Next_Button.IsEnabled = Value ;
            }
        }

        #endregion        
    }
}
