using System.Windows;
using System.Windows.Controls;
using System.IO;
using Dictionary_Serialization;
using System;
using System.Windows.Input;
using System.ComponentModel;
using VallaZa;
using System.Threading;

namespace VallaZa {
    /// <summary>
    /// Main Window of the software. It manages the three menus, treatment of button, Loading and Closure of the system
    /// </summary>
    public partial class MainWindow : Window {
        #region Private Attributes

        /// <summary>
        /// Passed to NewSystemCreator as the number of the next system. It is incremented only when
        /// a new system is confirmed, so loaded systems and cancelled dialogs do not advance it.
        /// </summary>
        private short System_Number = 1;

        private delegate void Closing_Handler();
        #endregion

        #region Main Methods

        /// <summary>
        /// Constructor of the main window
        /// </summary>
        public MainWindow() {
            // The splash window is shown and then the UI thread sleeps for five seconds. The
            // constructor returns only after that pause, and no menu or window handlers exist
            // until it ends.
            InitializeComponent();
            Opening_Window OW = new Opening_Window();
            OW.Show();
            Thread.Sleep(5000);
            OW.Close();

            // Handlers are attached only after InitializeComponent, because the named menu items
            // and System_Container are created by it.
            Initialize_Boxes_Event();
            Init_Option_Class();
        }        

        /// <summary>
        /// Event assignment of the main window
        /// </summary>
        private void Initialize_Boxes_Event() {

            // Closing runs Closing_Management. That handler may cancel the close if a tab refuses
            // to close.
            Closing += new System.ComponentModel.CancelEventHandler(Closing_Management);
            //Menu events
            Menu_New_System.Click += new RoutedEventHandler(Click_Menu_New_System);
            Menu_Close_System.Click += new RoutedEventHandler(Click_Menu_Close_System);
            Menu_Close_All_Systems.Click += new RoutedEventHandler(Click_Menu_Close_All_Systems);
            Menu_Exit.Click += new RoutedEventHandler(Click_Menu_Exit);
            Menu_Update_Firmware.Click += new RoutedEventHandler(Click_Menu_Update_Firmware);
            Menu_Save_System.Click += new RoutedEventHandler(Click_Menu_Save_System);
            Menu_Load_System.Click += new RoutedEventHandler(Click_Menu_Load_System);
            Menu_About.Click += new RoutedEventHandler(Click_Menu_About);
            // Menu state follows the number of tabs. Adding or removing a tab changes the
            // selection, so this handler sees every change.
            System_Container.SelectionChanged += new SelectionChangedEventHandler(Handler_Window_Container_Changed);

            // Loaded fires once the window is shown, so the start dialog can use this window as
            // its owner.
            Loaded += new RoutedEventHandler(Handler_Loaded_Treatment);
            KeyDown +=new System.Windows.Input.KeyEventHandler(Handler_Click_Key);
        }
        /// <summary>
        /// All working folders are resolved under the application base directory. For a base of
        /// C:\App\, the firmware folder becomes C:\App\Firmware.
        /// </summary>
        private void Init_Option_Class() {
            Option_Class Choose = new Option_Class();
            
            //Defining system's path
            Choose.Set_ARF50SystemFolder(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ARF50-51 System Saved"));
            Choose.Set_RemoteDescriptionFolder(System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "Remote Descriptions"));
            Choose.Set_FirmwareFolder(System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "Firmware"));
        }
        #endregion

        #region Event Handler
        /// <summary>
        /// Event Handler of the menu 
        /// </summary>
        /// <param name="sender">Object who fired the event</param>
        /// <param name="Args">Event Arguments</param>
        private void Click_Menu_New_System(object sender, RoutedEventArgs Args) {
            Open_Session_Management();
        }

        private void Click_Menu_Close_System(object sender, RoutedEventArgs Args)
        {
            Close_Active_TabItem();
        }

        private void Click_Menu_Close_All_Systems(object sender, RoutedEventArgs Args)
        {
            Close_All_TabItems();
        }

        private void Click_Menu_Exit(object sender, RoutedEventArgs Args)
        {
            Close();
        }
        private void Click_Menu_Update_Firmware(object sender, RoutedEventArgs Args)
        {
            Open_UpdateFirmware_Window();
        }

        private void Click_Menu_Save_System(object sender, RoutedEventArgs Args)
        {
            Save_System();
        }

        private void Click_Menu_Load_System(object sender, RoutedEventArgs Args)
        {
            Load_System();
        }

        private void Click_Menu_About(object sender, RoutedEventArgs Args)
        {
            Open_About_Window();
        }


        /// <summary>
        /// Event handler of the menus manager 
        /// </summary>
        /// <param name="sender">Object who fired the event</param>
        /// <param name="Args">Event Arguments</param>
        private void Handler_Window_Container_Changed(object sender, SelectionChangedEventArgs Args)
        {
            // Close and Save cast SelectedItem to TabItem_Custom. With no tab, SelectedItem is
            // null, so these menu items must stay disabled while the container is empty.
            if(System_Container.Items.Count == 0)
            {
                Menu_Close_System.IsEnabled = false;
                Menu_Close_All_Systems.IsEnabled = false;
                Menu_Save_System.IsEnabled = false;
                
            }
            else
            {
                Menu_Close_System.IsEnabled = true;
                Menu_Close_All_Systems.IsEnabled = true;
                Menu_Save_System.IsEnabled = true;
            }
        }

        /// <summary>
        /// Event Handler for asking about the System or a loaded system
        /// </summary>
        /// <param name="sender">Object who fired the event</param>
        /// <param name="Args">Event Arguments</param>
        private void Handler_Loaded_Treatment(object sender, RoutedEventArgs Args) {
            Start_Window Start_Popup = new Start_Window();
            Start_Popup.Owner = this;
            Start_Popup.ShowDialog();
            // 0 means the user chose neither option. Any value other than 1 or 2 is also ignored.
            switch (Start_Popup.Out_Result) {
                case 0 : break;
                case 1 : //Create a new system
                    Open_Session_Management();
                    break;
                case 2 : //Load a system
                    Load_System();
                    break;
            }
        }

        private void Handler_Click_Key(object sender, System.Windows.Input.KeyEventArgs Args) {
            // Modifiers must equal exactly Ctrl+Alt, so Ctrl+Alt+Shift+L does not open the dialog.
            if ((Args.Key == Key.L) && (Args.KeyboardDevice.Modifiers == (ModifierKeys.Alt|ModifierKeys.Control))) {
                Private_Config_Loader_DialogBox PCL = new Private_Config_Loader_DialogBox();
                PCL.Owner = this;
                PCL.ShowDialog();
            }
            
        }

        #endregion

        #region Private Method

        /// <summary>
        /// Event Handler for closing the application
        /// </summary>
        /// <param name="sender">Object who fired the event</param>
        /// <param name="Args">Event Arguments</param>
        private void Closing_Management(object sender, CancelEventArgs Args) {
            // Close_All_TabItems stops at the first tab that refuses. Tabs already closed before
            // it stay closed, and the window stays open.
            if (Close_All_TabItems() == false) //If return false, no need launching the thread
                Args.Cancel = true;
            else {
                Args.Cancel = false;
                // The close goes ahead now. The handler is removed first, so that when the worker
                // thread calls Close again 500 ms later, the tabs are not asked to close a second
                // time.
                Closing -= new System.ComponentModel.CancelEventHandler(Closing_Management);
                Thread Th = new Thread(new ThreadStart(Closing_Thread));
                Th.Start();
            }
        }
        /// <summary>
        /// Opening a NewSystemCreator for create new a system
        /// </summary>
        private void Open_Session_Management() {
            NewSystemCreator NSC = new NewSystemCreator(System_Number);
            NSC.Owner = this;
            // ShowDialog returns bool?. It is non-null once the dialog has closed, so the cast
            // only separates OK from cancel.
            if ((bool)NSC.ShowDialog() == true) {

                System_Number++;

                //Create a new system manager that corresponds to this new
                ARF50_System_Manager System_Manager = new ARF50_System_Manager(NSC.Selected_Mode, NSC.System_Name, NSC.ARF50RemoteManager, NSC.Master_Number, NSC.RF_Slave_Number, NSC.Local_Slave_Number);

                System_Container.Items.Add(new TabItem_Custom(System_Manager));
                // The new tab is selected so that Save and Close act on the system just created.
                System_Container.SelectedIndex = System_Container.Items.Count - 1; //Selecting the lastest TabItem inputed
            }    
        }
        /// <summary>
        /// Closure of the active TabItem
        /// </summary>
        private void Close_Active_TabItem() {
            ((TabItem_Custom)System_Container.SelectedItem).Close_Item();
        }
        /// <summary>
        /// Closure of all TabItems with asking the customer if wanna quit.
        /// </summary>
        /// <returns>If one closure is refused, the return is FALSE and the closure operation is stopped</returns>
        private bool Close_All_TabItems()
        {
            // Items[0] is read again on each pass. The loop ends only if every accepted Close_Item
            // removes its tab from Items.
            while (System_Container.Items.Count != 0)
            {
                if (((TabItem_Custom)System_Container.Items[0]).Close_Item() == false) 
                    return false;
            }
            return true;
        }
        /// <summary>
        /// Method for waiting the closure of the main tread for sending multicast close signal to peripheral
        /// </summary>
        private void Closing_Thread() {
            Thread.Sleep(500);
            // Close must run on the UI thread, so the worker thread hands the call to the window's
            // Dispatcher.
            Dispatcher.Invoke(new Closing_Handler(Closing_Handler_Function), new object[0]);
        }

        /// <summary>
        /// To call for closing if Dispatching is used
        /// </summary>
        private void Closing_Handler_Function() {
            Close();
        }
        /// <summary>
        /// Opening The ARF50_51_AboutWindow.
        /// </summary>
        private void Open_About_Window() {
            About_Window ARF50_51_AboutWindow = new About_Window();
            ARF50_51_AboutWindow.Owner = this;
            ARF50_51_AboutWindow.ShowDialog();
        }

        private void Save_System() {            
            System_Loader File_Manager = new System_Loader();
            // Always the selected tab. The Save menu is disabled when there is none.
            ARF50_System_Manager Save_this = ((TabItem_Custom)System_Container.SelectedItem).System_Manager; //Selecting the system to save

            SaveSystem_DialogBox System_Saver = new SaveSystem_DialogBox(Save_this.System_Name);
            System_Saver.Owner = this;

            if ((bool)System_Saver.ShowDialog() == true) {
                try {
                    // Any exception raised while writing ends in the generic error dialog, and its
                    // details are dropped.
                    File_Manager.Save_System(System_Saver.FilePath, Save_this, System_Saver.CustomerDescription);
                }
                catch (Exception) {
                    Confirm_DialogBox Error_Save = new Confirm_DialogBox("Saving system problem", false, "OK", "Cancel");
                    Error_Save.Owner = this;
                    Error_Save.ShowDialog();
                }
            }             
        }

        private void Load_System() {
            System_Loader File_Manager = new System_Loader();
            LoadSystem_DialogBox Loader_DialogBox = new LoadSystem_DialogBox(File_Manager);
            Loader_DialogBox.Owner = this;
            if ((bool)Loader_DialogBox.ShowDialog() == true) {                
                // A default manager is created and passed by ref, so Load_System can fill or
                // replace it. Nothing is added to the container when it returns false.
                ARF50_System_Manager Result_System = new ARF50_System_Manager();
                if (File_Manager.Load_System(Loader_DialogBox.FilePath,Loader_DialogBox.Load_SerialNumbers, ref Result_System) == true) {
                    System_Container.Items.Add(new TabItem_Custom(Result_System));
                    
                    System_Container.SelectedIndex = System_Container.Items.Count - 1; //Selecting the lastest TabItem inputed
                    
                }
                else {
                    Confirm_DialogBox Error_Load = new Confirm_DialogBox("Loading system problem", false, "OK", "Cancel");
                    Error_Load.Owner = this;
                    Error_Load.ShowDialog();
                }
            }
        }

        private void Open_UpdateFirmware_Window() {
            ScanSerialNumberForUpdateFirmware_DialogBox Update = new ScanSerialNumberForUpdateFirmware_DialogBox();
            Update.Owner = this;
            Update.ShowDialog();
        }
        #endregion
    }
}
