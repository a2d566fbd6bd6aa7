using System.Windows.Controls;
using Microsoft.Win32;
using System.Windows;
using Dictionary_Serialization;
using System.IO;
using VallaZa;

namespace VallaZa {
    public partial class SaveSystem_DialogBox : Window {
        private string _FilePath;

        #region Properties
        /// <summary>
        /// The setter also mirrors the path into FilePath_Box. Assign through the property, not the
        /// field, to keep the two in sync.
        /// </summary>
        public string FilePath { 
            get { 
                return _FilePath; 
            } 

            set {
                _FilePath = value;
                FilePath_Box.Text = value;                  
            }
        }

        /// <summary>
        /// Description of the customer of the system.
        /// </summary>
        public string CustomerDescription {
            // Read live from the text box on each access; no copy is kept.
            get {
                return Customer_Information_Box.Text;
            }
        }

        #endregion

        #region Main Methods

        /// <summary>
        /// Constructor of this class.
        /// </summary>
        public SaveSystem_DialogBox(string System_Name) {
            
            InitializeComponent();

            OpenFileDialog_Button.Click += new RoutedEventHandler(Handler_Select_File);
            Save_Button.Click += new RoutedEventHandler(Handler_Save_Treatment);
            Cancel_Button.Click += new RoutedEventHandler(Handler_Cancel_Treatment);
            Title = "Save System : " + System_Name;
        }

        #endregion

        #region Event Handler

        /// <summary>
        /// Event handler method for opening the FileExplorer window
        /// </summary>
        /// <param name="sender">Object who fired the event</param>
        /// <param name="Args">Event Arguments</param>
        private void Handler_Select_File(object sender, RoutedEventArgs Args) {
            //Opening file explorer
            SaveFileDialog SFD = new SaveFileDialog();
            
            SFD.Title = "Save Configuration File";
            SFD.DefaultExt = ".xml";
            SFD.Filter = "XML Files (.xml)|*.xml";
            // DefaultExt adds .xml when the user types a name without an extension.
            SFD.InitialDirectory = Option_Class.ARF50SystemFolder;

            // Save is enabled only here, after a file has been chosen, so a true DialogResult from
            // Save comes with FilePath set.
            if ((bool)SFD.ShowDialog() == true) {
                FilePath = SFD.FileName;
                Save_Button.IsEnabled = true;
            }
        }

        /// <summary>
        /// Event handler method for closing the window (result false)
        /// </summary>
        /// <param name="sender">Object who fired the event</param>
        /// <param name="Args">Event Arguments</param>
        private void Handler_Cancel_Treatment(object sender, RoutedEventArgs Args) { 
            DialogResult = false;
            Close();
        }

        /// <summary>
        /// Event handler method for closing this window (result true) 
        /// </summary>
        /// <param name="sender">Object who fired the event</param>
        /// <param name="Args">Event Arguments</param>
        private void Handler_Save_Treatment(object sender, RoutedEventArgs Args) { 
            // A true result tells the caller that FilePath and CustomerDescription are ready to
            // read.
            DialogResult = true;
            Close();
        }

        #endregion
    }
}
