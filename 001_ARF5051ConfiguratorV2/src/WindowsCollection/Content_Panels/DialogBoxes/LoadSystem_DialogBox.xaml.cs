/*
 * Modal window for picking an XML system file, previewing it through the loader and reporting the
 * user's choice through DialogResult. Choosing a file asks the loader for a preview, and the
 * result either fills the display boxes and enables Load or shows a message. Load and Cancel set
 * DialogResult to true or false and close the window. Callers then read FilePath and
 * Load_SerialNumbers.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using Microsoft.Win32;

namespace VallaZa
{
    public partial class LoadSystem_DialogBox : Window
    {
        System_Loader _System_Loader; // Device loader
        String _FilePath;

        /// <summary>
        /// Accessor to the select file
        /// </summary>
        public String FilePath
        {
            get { return _FilePath; }
            // Setting the path always updates the path box as well, so the two stay in step.
            set { _FilePath = value; FilePath_Box.Text = value; }
        }

        /// <summary>
        /// Accessor to the Flag which indicate the need to reload the serial numbers.
        /// </summary>
        public Boolean Load_SerialNumbers
        { get { return Load_SerialNumber_Box.IsChecked.Value; } }

        /// <summary>
        /// Constructor of the system load dialog box.
        /// </summary>
        public LoadSystem_DialogBox(System_Loader SystemLoader)
        {
            InitializeComponent();

            _System_Loader = SystemLoader;

            OpenFileDialog_Button.Click += new RoutedEventHandler(Handler_Select_File);
            Cancel_Button.Click += new RoutedEventHandler(Hander_Cancel_Treatment);
            Load_Button.Click += new RoutedEventHandler(Handler_Load_Treatment);

            // Goes through the setter so the path box starts empty too.
            FilePath = "";
        }

        private void Hander_Cancel_Treatment(Object sender, RoutedEventArgs Args)
        {
            this.DialogResult = false;
            Close();
        }

        private void Handler_Load_Treatment(Object sender, RoutedEventArgs Args)
        {
            this.DialogResult = true;
            Close();
        }

        private void Handler_Select_File(Object sender, RoutedEventArgs Args)
        {
            // Configuration of the dialog box
            OpenFileDialog DdW = new OpenFileDialog();
            DdW.Title = "Open Configuration File";
            DdW.DefaultExt = ".xml";
            DdW.Filter = "XML Files (.xml)|*.xml";
            DdW.InitialDirectory = Option_Class.ARF50SystemFolder;

            // Showing the dialog box
            Nullable<bool> Result = DdW.ShowDialog();

            // Loading the selected file
            if ((Result.HasValue) && (Result.Value))
            {
                // The path is stored and shown before the preview, so it stays visible even if the
                // preview is rejected.
                FilePath = DdW.FileName;

                // Trying to pre-load the system
                String[] Device_Value = _System_Loader.PreLoad_System(FilePath);

                // Five values count as a good preview, in the order type, master, RF slave, local
                // slave and customer information. Any other length is treated as a message, and
                // its first element is shown.
                if (Device_Value.Length == 5)
                {
                    System_Type_Display_Box.Text = Device_Value[0];
                    MasterNumber_Display_Box.Text = Device_Value[1];
                    RFSlave_Number_Display_Box.Text = Device_Value[2];
                    LocalSlave_Number_Display_Box.Text = Device_Value[3];
                    Customer_Information_Box.Text = Device_Value[4];

                    Load_Button.IsEnabled = true;
                }
                else
                    Customer_Information_Box.Text = Device_Value[0];
            }
        } 
    }
}
