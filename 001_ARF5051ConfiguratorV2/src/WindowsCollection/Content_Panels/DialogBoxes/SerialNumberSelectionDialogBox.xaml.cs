/*
 * Lets the user pick one connected ARF50 product whose serial number is not already returned by
 * the ARF50_System_Manager. A scan runs on Loaded and on the Check button: Actualize runs on a
 * worker thread behind a progress window, then Dispatcher.Invoke rebuilds the list and dictionary
 * on the UI thread. Confirm stays enabled only while the selected-serial text box is non-empty.
 * Confirm sets DialogResult true and disconnects every listed product except the selected one,
 * while Cancel sets it false and disconnects them all. The caller reads Product_Selected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Threading;
using CynoMex;

namespace VallaZa
{
    public partial class SerialNumberSelectionDialogBox : Window
    {
        private delegate void Scanning_Delegate();

        ARF50Manager _ARF50Manager;

        ARF50_System_Manager _ARF50SystemManager;

        Dictionary<string, ARF50> _ARF50_Dictionary;

        /// <summary>
        /// Looks up the current text of Selected_Product_Box, so it resolves only for a serial
        /// added by the last scan; any other text throws KeyNotFoundException.
        /// </summary>
        public ARF50 Product_Selected
        {
            get
            {
                return _ARF50_Dictionary[Selected_Product_Box.Text];
            }
        }

        Thread Scan_Treatment_Thread;

        public SerialNumberSelectionDialogBox(ARF50_System_Manager ARF50SystemManager, string Product_Label)
        {
            InitializeComponent();

            Title = "Serial number selection : " + Product_Label;
            // One manager is kept and reused across all scans of this dialog.
            _ARF50Manager = new ARF50Manager();
            _ARF50_Dictionary = new Dictionary<string, ARF50>();

            _ARF50SystemManager = ARF50SystemManager;

            Confirmation_Button.Click += Handler_Confirmation_Treatment;
            Cancel_Button.Click += Handler_Cancel_Treatment;
            Check_Button.Click += Handler_Check_Treatment;

            Selected_Product_Box.TextChanged += Handler_SerialNumber_Selected;

            Available_Products_Box.SelectionChanged += Handler_SelectedItem_Changed;

            this.Loaded += Handler_Loaded_Treatment;

        }

        #region Event Subscribing

            private void Handler_Confirmation_Treatment(object sender, RoutedEventArgs Args)
            {
                DialogResult = true;

                // Product_Selected is looked up again on each iteration; only the chosen product
                // is skipped.
                foreach (ARF50 Product in _ARF50_Dictionary.Values)
                {
                    if (!(Product.Equals(Product_Selected)))
                    {
                        Product.Disconnect();
                    }
                }

                this.Close();
            }

            private void Handler_Cancel_Treatment(object sender, RoutedEventArgs Args)
            {
                DialogResult = false;

                foreach (ARF50 Product in _ARF50_Dictionary.Values)
                {
                    Product.Disconnect();
                }

                this.Close();
            }

            private void Handler_Check_Treatment(object sender, RoutedEventArgs Args)
            {
                Scan_Serial_Number();
            }

            private void Handler_SelectedItem_Changed(object sender, RoutedEventArgs Args)
            {
                Selected_Product_Box.Text = ((string)Available_Products_Box.SelectedItem);
            }

            private void Handler_SerialNumber_Selected(object sender, TextChangedEventArgs Args)
            {
                // Empty text disables Confirm, so Product_Selected is not read through Confirm
                // with an empty key.
                if (((TextBox)sender).Text != "")
                {
                    Confirmation_Button.IsEnabled = true;
                }
                else
                {
                    Confirmation_Button.IsEnabled = false;
                }
            }
        #endregion
        


        public void Scan_Serial_Number()
        {
            Scan_Treatment_Thread = new Thread(Actualize_Available_List_Product);

            // GetWindow(this) returns this dialog, so the progress window is owned by it.
            Progress_Window ProgressWindow = new Progress_Window("Scanning...", Scan_Treatment_Thread)
            {
                Owner = Window.GetWindow(this)
            };

            Scan_Treatment_Thread.Start();
            ProgressWindow.ShowDialog();
        }

        private void Actualize_Available_List_Product()
        {

            _ARF50Manager.Actualize();
            // Invoke waits until the display update has run on the UI thread, so the worker does
            // not finish before the list is rebuilt.
            Dispatcher.Invoke(new Scanning_Delegate(Actualize_Available_List_Product_Display));
        }

        /// <summary>
        /// Cette méthode affiche les numéros de série sur l'IHM
        /// </summary>
        private void Actualize_Available_List_Product_Display()
        {
            _ARF50_Dictionary.Clear();
            Available_Products_Box.Items.Clear();
            string SerialNumber;

            foreach (ARF50 Product in _ARF50Manager.ARF50Tab)
            {
                // The serial comes from thisDataDevice.id_SERIAL_NUMBER. Add throws if two scanned
                // devices report the same serial.
                SerialNumber = Product.Lastinfo.thisDataDevice.id_SERIAL_NUMBER.ToString();

                // Serials already known to the system manager are skipped; Get_All_Serial_Numbers
                // is called once per scanned product.
                if (!_ARF50SystemManager.Get_All_Serial_Numbers().Contains(SerialNumber))
                {
                    Available_Products_Box.Items.Add(SerialNumber);
                    _ARF50_Dictionary.Add(SerialNumber, Product);
                }
                // Every scanned product is disconnected here, whether listed or not.
                Product.Disconnect();
            }
            // The warning also appears when all found products are already registered, since only
            // unregistered ones are counted.
            if (Available_Products_Box.Items.Count == 0)
            {
                Confirm_DialogBox WARNING_DIALOGBOX = new Confirm_DialogBox("No product detected !\nPlease connect product", false, "OK", "Cancel")
                {
                    Owner = this
                };
                WARNING_DIALOGBOX.ShowDialog();
            }
        }

        private void Handler_Loaded_Treatment(object sender, RoutedEventArgs Args)
        {
            Scan_Serial_Number();

            // Removed after the first scan so that later Loaded events do not rescan.
            this.Loaded -= Handler_Loaded_Treatment;
        }
    }
}
