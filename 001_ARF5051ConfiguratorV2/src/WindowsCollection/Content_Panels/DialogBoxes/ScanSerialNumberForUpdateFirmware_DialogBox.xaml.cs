/*
 * A WPF dialog that finds connected ARF50 products, lists them by serial number and writes a
 * chosen firmware file onto the selected one. Scanning and flashing each run on a worker thread
 * kept in Scan_Treatment_Thread while a modal Progress_Window is shown, so the UI thread waits in
 * ShowDialog until that window closes. The scan rebuilds _ARF50_Dictionary, which maps each listed
 * serial number to its product and is what Product_Selected reads. The update thread reports its
 * outcome only through _UpdatingFirmwareResult, read once the progress window closes, and the list
 * is scanned again after every confirmation.
 */
namespace VallaZa
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using Dictionary_Serialization;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media;
    using System.Threading;
    using CynoMex;
    using Microsoft.Win32;
    using System.IO;

    /// <summary>
    /// Logique d'interaction pour ScanSerialNumberForUpdateFirmware_DialogBox.xaml
    /// </summary>
    public partial class ScanSerialNumberForUpdateFirmware_DialogBox : Window
    {
        #region Delegates

        private delegate void Scanning_Delegate();

        #endregion

        #region Private Properties

        private ARF50Manager _ARF50Manager;
        private Dictionary<string, ARF50> _ARF50_Dictionary;
        /// <summary>
        /// Holds whichever worker thread was started last, scan or firmware update.
        /// </summary>
        private Thread Scan_Treatment_Thread;
        private bool _UpdatingFirmwareResult;
        private string _FirmwareFileSelected;
        private string _PortName;

        #endregion

        #region Public Properties

        public ARF50 Product_Selected
        {
            get
            {
                // The box text is looked up as a serial number; text that is not a key from the
                // last scan throws KeyNotFoundException.
                if (!string.IsNullOrEmpty(Selected_Product_Box.Text))
                {
                    return _ARF50_Dictionary[Selected_Product_Box.Text];
                }
                else
                {
                    return null;
                }
            }
        }

        #endregion

        #region Constructor

        public ScanSerialNumberForUpdateFirmware_DialogBox()
        {
            this.InitializeComponent();

            ///Scanning Init    
            this.Title = "Serial number scanning...";
            _ARF50Manager = new ARF50Manager();
            _ARF50_Dictionary = new Dictionary<string, ARF50>();

            this.Confirmation_Button.Click += new RoutedEventHandler(Handler_Confirmation_Treatment);
            this.Cancel_Button.Click += new RoutedEventHandler(this.Handler_Cancel_Treatment);

            this.Check_Button.Click += new RoutedEventHandler(this.Handler_Check_Treatment);

            this.Selected_Product_Box.TextChanged += new TextChangedEventHandler(Handler_SerialNumber_Selected);

            this.Available_Products_Box.SelectionChanged += new SelectionChangedEventHandler(this.Handler_SelectedItem_Changed);

            this.Loaded += new RoutedEventHandler(this.Handler_Loaded_Treatment);

        }

        #endregion

        #region Handler

        private void Handler_Confirmation_Treatment(Object sender, RoutedEventArgs Args)
        {
            foreach (ARF50 Item in _ARF50_Dictionary.Values)
            {
                Item.Disconnect();
            }
            // The port name is captured here on the UI thread because UpdateFirmware runs on a
            // worker thread and reads only _PortName and _FirmwareFileSelected.
            _PortName = Product_Selected.portName;
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "hex files (*.hex)|*.hex|bin files (*.bin)|*.bin|All files (*)|*";
            dlg.InitialDirectory = Option_Class.FirmwareFolder;

            bool? Result = dlg.ShowDialog();

            if (Result == true)
            {
                _FirmwareFileSelected = dlg.FileName;
                // The current override cursor is saved and put back in both outcomes before the
                // message is shown.
                var currentCursor = Mouse.OverrideCursor;
                Mouse.OverrideCursor = Cursors.Wait;
                // The progress window receives the thread before it starts; the message below
                // depends on _UpdatingFirmwareResult as left by UpdateFirmware.
                Scan_Treatment_Thread = new Thread(this.UpdateFirmware);
                Progress_Window Wait_Window = new Progress_Window("Updating...", Scan_Treatment_Thread, Brushes.Blue);
                Wait_Window.Owner = GetWindow(this);
                Scan_Treatment_Thread.Start();
                Wait_Window.ShowDialog();
                if (!_UpdatingFirmwareResult)
                {
                    Mouse.OverrideCursor = currentCursor;
                    MessageBox.Show("Firmware Update Error\n\r Check the switch 'Cf' of the ARF50");
                }
                else
                {
                    Mouse.OverrideCursor = currentCursor;
                    MessageBox.Show("Firmware Update OK");
                }

            }

            // Runs whether or not a file was chosen, rebuilding the list from a new scan.
            Scan_Serial_Number();

        }

        private void Handler_Cancel_Treatment(Object sender, RoutedEventArgs Args)
        {
            // Setting DialogResult on a window opened with ShowDialog closes it and returns false
            // to the caller.
            this.DialogResult = false;
            foreach (ARF50 Item in _ARF50_Dictionary.Values)
            {
                Item.Disconnect();
            }
            this.Close();
        }

        private void Handler_Check_Treatment(Object sender, RoutedEventArgs Args)
        {
            this.Scan_Serial_Number();
        }

        private void Handler_SelectedItem_Changed(Object sender, RoutedEventArgs Args)
        {
            this.Selected_Product_Box.Text = (string)Available_Products_Box.SelectedItem;
            FirmwareVersion_TextBox.Text = "";
            if (Product_Selected != null)
            {
                string version = Product_Selected.Lastinfo.firmwareVersion;
                // Only the first space-separated word of the last known firmware version is shown,
                // so a version text of X Y shows X.
                string[] items = version.Split(' ');
                if (items.Length >= 1)
                {
                    FirmwareVersion_TextBox.Text = items[0];

                }

            }



        }

        private void Handler_SerialNumber_Selected(Object sender, TextChangedEventArgs Args)
        {
            string Serial_Number_Text = ((TextBox)sender).Text;

            // The confirm button is enabled for any non-empty text, whether or not it matches a
            // scanned serial number.
            if (Serial_Number_Text != "")
            {
                this.Confirmation_Button.IsEnabled = true;
            }
            else
            {
                this.Confirmation_Button.IsEnabled = false;
            }
        }

        private void Handler_Loaded_Treatment(Object sender, RoutedEventArgs Args)
        {
            this.Scan_Serial_Number();
            // Unsubscribes after the first run so later Loaded events do not scan again.
            this.Loaded -= Handler_Loaded_Treatment;
        }

        #endregion

        #region Private Methods

        public void Scan_Serial_Number()
        {
            Scan_Treatment_Thread = new Thread(this.Actualize_Available_List_Product);


            Progress_Window Wait_Window = new Progress_Window("Scanning...", Scan_Treatment_Thread, null);
            Wait_Window.Owner = GetWindow(this);
            Scan_Treatment_Thread.Start();
            Wait_Window.ShowDialog();


        }

        private void Actualize_Available_List_Product()
        {
            _ARF50Manager.Actualize();
            // Actualize runs on the worker thread, while the list box belongs to the UI thread, so
            // the display update is sent there with Dispatcher.Invoke, which blocks this thread
            // until it finishes.
            this.Dispatcher.Invoke(new Scanning_Delegate(this.Actualize_Available_List_Product_Display));
        }

        private void Actualize_Available_List_Product_Display()
        {
            // Clearing first drops products no longer found; a serial number seen twice makes Add
            // throw.
            _ARF50_Dictionary.Clear();
            Available_Products_Box.Items.Clear();
            foreach (ARF50 Item in _ARF50Manager.ARF50Tab)
            {
                string SERIAL_NUMBER = Item.Lastinfo.thisDataDevice.id_SERIAL_NUMBER.ToString();
                Available_Products_Box.Items.Add(SERIAL_NUMBER);
                _ARF50_Dictionary.Add(SERIAL_NUMBER, Item);
                // Each product is disconnected once its serial number is recorded; confirmation
                // disconnects them again before flashing.
                Item.Disconnect();
            }

            // An empty scan shows a modal alert owned by this dialog.
            if (Available_Products_Box.Items.Count == 0)
            {
                Confirm_DialogBox Alert =
                            new Confirm_DialogBox("No product detected !\nPlease connect product", false, "OK", "Cancel");
                Alert.Owner = this;
                Alert.ShowDialog();

            }
        }
        private void UpdateFirmware()
        {
            // Reset first so a failure at any step leaves false.
            _UpdatingFirmwareResult = false;
            try
            {
                // The port is opened, the flash erased, then written; a .hex name in any case
                // sends the file's text as ASCII bytes to WriteFlashHex, any other name sends the
                // raw file bytes to WriteFlashBin.
                LPCCom lpcCom = new LPCCom(_PortName);
                try
                {
                    lpcCom.Open();
                    lpcCom.EraseFlash();
                    StreamReader sr = new StreamReader(_FirmwareFileSelected);

                    string filestr = sr.ReadToEnd();
                    sr.Close();
                    if (_FirmwareFileSelected.EndsWith(".hex", StringComparison.OrdinalIgnoreCase))
                    {
                        lpcCom.WriteFlashHex(Encoding.ASCII.GetBytes(filestr));
                    }
                    else
                    {
                        lpcCom.WriteFlashBin(File.ReadAllBytes(_FirmwareFileSelected));
                    }

                    // Reached only when every step above returned without exception.
                    _UpdatingFirmwareResult = true;
                }
                catch (Exception)
                {
                }
                // Close runs after success or after a caught failure of the inner steps; an
                // exception from the LPCCom constructor or from Close is caught by the outer
                // handler.
                lpcCom.Close();
            }
            catch (Exception)
            {
            }
        }
        #endregion
    }
}
