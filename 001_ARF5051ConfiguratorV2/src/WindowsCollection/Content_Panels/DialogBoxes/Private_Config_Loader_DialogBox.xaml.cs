/*
 * Lists connected ARF50 products by serial number and lets the user either write a text
 * configuration file onto the selected product or read that product's configuration into a text
 * file. Scanning, loading and saving each run on a worker thread started just before a modal
 * Progress_Window is shown. The code after that dialog reads what the worker left in shared
 * fields: _Product_Dictionary after a scan, and ConfigLoadOK and ExceptionMessage after a load or
 * save. The Load and Save buttons are enabled only while a product is selected and the matching
 * path box is non-empty.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.IO;
using System.Threading;
using CynoMex;
using Microsoft.Win32;

namespace VallaZa
{
    public partial class Private_Config_Loader_DialogBox : Window
    {
        /// <summary>
        /// Keyed by serial number string. It is filled on the scan worker thread and read on the UI
        /// thread once the progress dialog returns. Load and save look up the product in it by
        /// SelectedName.
        /// </summary>
        Dictionary<string, ARF50> _Product_Dictionary;
        /// <summary>
        /// Set from the list box selection. It becomes null when the selection is cleared, but the
        /// buttons that use it are then disabled.
        /// </summary>
        String SelectedName;
        string SaveFilePath;
        string LoadFilePath;
        /// <summary>
        /// Shared by load and save: each worker resets it to "Product not found" and replaces it
        /// with an exception message on failure.
        /// </summary>
        string ExceptionMessage;
        /// <summary>
        /// Reports success of both load and save, not only load; each worker sets it false at start
        /// and true only at the end of a successful path.
        /// </summary>
        bool ConfigLoadOK;

        public Private_Config_Loader_DialogBox()
        {
            InitializeComponent();

            _Product_Dictionary = new Dictionary<string, ARF50>();


            Init_Boxes_Event();
            // The first scan waits for Loaded because the progress window takes this window as
            // Owner, which WPF accepts only after this window has been shown.
            Loaded += Handler_Loaded_Treatment;
        }
        
        

        /// <summary>
        /// This Function initialize all event given to boxes
        /// </summary>
        private void Init_Boxes_Event()
        {
            Scan_Button.Click += Handler_Scan_Treatment;
            Browse_LoadFile_Button.Click += Handler_Browse_LoadFile_Treatment;
            Browse_SaveFile_Button.Click += Handler_Browse_SaveFile_Treatment;
            Load_Configuration_Button.Click += Handler_Load_Configuration_Treatment;
            Save_Configuration_Button.Click += Handler_Save_Configuration_Treatment;
            Close_Button.Click += Handler_Close_Button_Treatment;
            Products_List_Box.SelectionChanged += Handler_Activation_Button;
        }


        #region EventSubscribing

        private void Handler_Loaded_Treatment(object sender, RoutedEventArgs Args)
        {
            // Unsubscribed so the automatic scan runs once; later scans come only from the Scan
            // button.
            Loaded -= Handler_Loaded_Treatment;
            Scan_Product_List();
        }
        private void Handler_Scan_Treatment(object sender, RoutedEventArgs Args)
        {
            Scan_Product_List();
        }
        /// <summary>
        /// Event handler on Load_Config_Button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="Args"></param>
        private void Handler_Load_Configuration_Treatment(object sender, RoutedEventArgs Args)
        {
            LoadConfiguration_On_Product();
        }
        private void Handler_Save_Configuration_Treatment(object sender, RoutedEventArgs Args)
        {
            SaveConfiguration_From_Product();
        }
        /// <summary>
        /// This method handle event on Browse_LoadFile_Button which propose to select a file through an OpenFileDialog Window
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="Args"></param>
        private void Handler_Browse_LoadFile_Treatment(object sender, RoutedEventArgs Args)
        {
            // Configure open file dialog box
            OpenFileDialog Load_Dialog_Box = new OpenFileDialog()
            {
                Title = "Open Configuration File",
                DefaultExt = ".txt",
                Filter = "Text Files (.txt)|*.txt"
            };
            
            bool? result = Load_Dialog_Box.ShowDialog();
            // Only an explicit true means a file was picked; on cancel the previous path and box
            // text are kept.
            if (result == true)
            {
                LoadFilePath = Load_Dialog_Box.FileName;
                LoadFilePath_Box.Text = LoadFilePath;
            }
            Check_Activation_Button();           
        }
        private void Handler_Browse_SaveFile_Treatment(object sender, RoutedEventArgs Args)
        {
            // Configure save file dialog box
            SaveFileDialog Save_Dialog_Box = new SaveFileDialog()
            {
                Title = "Save Configuration File",
                DefaultExt = ".txt",
                Filter = "Text Files (.txt)|*.txt"
            };
                       
            bool? result = Save_Dialog_Box.ShowDialog();
            if (result == true)
            {
                SaveFilePath = Save_Dialog_Box.FileName;
                SaveFilePath_Box.Text = SaveFilePath;
            }
            Check_Activation_Button();
        }
        /// <summary>
        /// /This method handle selected changed event in Products list Box
        /// </summary>
        private void Handler_Activation_Button(object sender, SelectionChangedEventArgs Args)
        {
            // SelectedItem is the serial string added by Scan_Product_List, or null when the list
            // is cleared.
            SelectedName = ((string)((ListBox)sender).SelectedItem);
            Check_Activation_Button();
        }
        private void Handler_Close_Button_Treatment(object sender, RoutedEventArgs Args)
        {
            this.Close();
            return;
        }
#endregion
        /// <summary>
        /// this method create thread to scan ARF50_Products
        /// </summary>
        private void Scan_Product_List()
        {
            Thread ScanTreatment_Thread;

            ScanTreatment_Thread = new Thread(Thread_Scan_Treatment);

            Progress_Window ProgressWindow = new Progress_Window("Product Scanning ...", ScanTreatment_Thread)
            {
                Owner = this
            };

            // The thread is started before ShowDialog, which blocks this handler until the
            // progress window closes.
            ScanTreatment_Thread.Start();
            ProgressWindow.ShowDialog();

            // Clearing the items removes the selection, so SelectionChanged resets SelectedName
            // and disables both action buttons until a product is picked again.
            Products_List_Box.Items.Clear();

            foreach (String key in _Product_Dictionary.Keys)
            {
                Products_List_Box.Items.Add(key);
            }
        }
        /// <summary>
        /// Thread to scan sort of ARF50 devices
        /// </summary>
        private void Thread_Scan_Treatment()
        {
            // A new manager for each scan; Actualize fills ARF50Tab with the devices found.
            ARF50Manager _ARF50Manager = new ARF50Manager();
            _ARF50Manager.Actualize();

            // Cleared so that products from a previous scan do not remain in the list.
            _Product_Dictionary.Clear();
            // Adding in Product_List_Box all SerialNumber Find in ARF50Manager    
            foreach (var Found_ARF50 in _ARF50Manager.ARF50Tab)
            {
                // Add throws if two devices report the same serial number. Each device is
                // disconnected right after being recorded.
                _Product_Dictionary.Add(Found_ARF50.Lastinfo.gi.serialNumber.ToString(), Found_ARF50);
                Found_ARF50.Disconnect();
            }
            // Clear Find parameter
            for (int k = 0; k < _ARF50Manager.ARF50Tab.Length; k++)
            {
                // Clears only the manager's array slots; the ARF50 objects stay referenced by
                // _Product_Dictionary.
                _ARF50Manager.ARF50Tab[k] = null;
            }
        }
        /// <summary>
        /// this method verify if product is selected and STRING info File path == ""
        /// </summary>
        private void Check_Activation_Button()
        {
            if ((Products_List_Box.SelectedIndex != -1) && (LoadFilePath_Box.Text != ""))
                Load_Configuration_Button.IsEnabled = true;
            else
                Load_Configuration_Button.IsEnabled = false;

            if (Products_List_Box.SelectedIndex != -1 && SaveFilePath_Box.Text != "")
                Save_Configuration_Button.IsEnabled = true;
            else
                Save_Configuration_Button.IsEnabled = false;            
        }
        /// <summary>
        /// This method runs a thread to load the configuration file on the selected product
        /// </summary>
        private void LoadConfiguration_On_Product()
        {
            Thread LoadTreatment_Thread;

            LoadTreatment_Thread = new Thread(Thread_LoadConfiguration_Treatment);

            Progress_Window ProgressWindow = new Progress_Window("Loading Configuration ...", LoadTreatment_Thread)
            {
                Owner = this
            };
            LoadTreatment_Thread.Start();
            ProgressWindow.ShowDialog();

            if (!ConfigLoadOK)
            {
                // A failure shows two dialogs in turn: a generic "File Problem" box, then the
                // stored exception text or "Product not found".
                Confirm_DialogBox WARNING_DIALOGBOX = new Confirm_DialogBox("File Problem", false, "OK", "Cancel")
                {
                    Owner = this
                };
                WARNING_DIALOGBOX.ShowDialog();

                MessageBox.Show(ExceptionMessage);
                
            }
        }

        /// <summary>
        /// Thread function to load Send configuration
        /// </summary>
        private void Thread_LoadConfiguration_Treatment()
        {
            StreamReader Load_File = null;
            ConfigLoadOK = false;
            // This text stays if CheckARF50 returns false without throwing, so ConfigLoadOK stays
            // false and the user sees "Product not found".
            ExceptionMessage = "Product not found";
            try
            {
                Load_File = new StreamReader(LoadFilePath);
                // The whole file is read into one string and handed to the ARF50Config
                // constructor. A missing file or a parse failure ends up in ExceptionMessage.
                ARF50Config Product_Config = new ARF50Config(Load_File.ReadToEnd());

                ARF50Manager _ARF50Manager = new ARF50Manager();

                // A fresh manager is used only to check the stored product. A SelectedName that is
                // not in the dictionary throws KeyNotFoundException, which is caught below.
                if (_ARF50Manager.CheckARF50(_Product_Dictionary[SelectedName]))
                {
                    _Product_Dictionary[SelectedName].SendConfig(Product_Config);
                    _Product_Dictionary[SelectedName].Disconnect();
                    // Set only after both SendConfig and Disconnect have returned.
                    ConfigLoadOK = true;
                }
            }
            catch (Exception e)
            {
                ConfigLoadOK = false;
                ExceptionMessage = e.Message;
            }
            finally
            {
                // Null-conditional because the exception may occur before the reader is created.
                Load_File?.Close();
            }
        }
        private void SaveConfiguration_From_Product()
        {
            Thread SaveTreatment_Thread;

            SaveTreatment_Thread = new Thread(Thread_SaveConfiguration_Treatment);

            Progress_Window ProgressWindow = new Progress_Window("Saving Configuration ...", SaveTreatment_Thread)
            {
                Owner = this
            };
            SaveTreatment_Thread.Start();
            ProgressWindow.ShowDialog();
            if (!ConfigLoadOK)
            {
                // Unlike load, a save failure shows the exception text directly in the confirm
                // box.
                Confirm_DialogBox WARNING_DIALOGBOX = new Confirm_DialogBox(ExceptionMessage, false, "OK", "Cancel")
                {
                    Owner = this
                };
                WARNING_DIALOGBOX.ShowDialog();
            }
        }

        private void Thread_SaveConfiguration_Treatment()
        {
            StreamWriter Save_File = null;
            ConfigLoadOK = false;
            ExceptionMessage = "Product not found";
            try
            {
                ARF50Manager _ARF50Manager = new ARF50Manager();
                if (_ARF50Manager.CheckARF50(_Product_Dictionary[SelectedName]))
                {
                    // The configuration is read from the device before the file is opened, so a
                    // failed read leaves no new or truncated file. StreamWriter overwrites an
                    // existing file at that path.
                    ARF50Config CurrentProductConfig = _Product_Dictionary[SelectedName].ReadConfig();

                    Save_File = new StreamWriter(SaveFilePath);
                    Save_File.Write(CurrentProductConfig.Export());
                    // Disconnect runs after the write; the file itself is closed in finally.
                    _Product_Dictionary[SelectedName].Disconnect();
                    ConfigLoadOK = true;

                }
            }
            catch (Exception e)
            {
                ConfigLoadOK = false;
                ExceptionMessage = e.Message;
            }
            finally
            {
                Save_File?.Close();
            }
        }

    }
}
