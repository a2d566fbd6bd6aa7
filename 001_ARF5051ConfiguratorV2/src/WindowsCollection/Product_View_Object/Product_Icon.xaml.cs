/*
 * A WPF icon that stands for one ARF50-51 device in the configurator and carries that device's
 * configuration work from the icon to the hardware. Every assignment to Product_State raises
 * ProductStateChanged and then runs Actualize_Icon on the UI thread, which rebuilds the tooltip,
 * the context menu, the warning panel, the opacity and the blinking animation for the new state.
 * Configuration writes first fill the remote parameters and the slave serial lists into the
 * config. They then run on a worker thread behind a modal progress window. That thread locates the
 * device by serial number, sends the config, disconnects and sets the state back to CREATED.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Animation;
using System.Threading;

namespace VallaZa
{
    public partial class Product_Icon : UserControl
    {
        
        #region Events and event handlers
        /// <summary>
        /// Every notification from this control uses this signature, and the handler receives the
        /// icon itself so it can read the serial number, role, state and configs.
        /// </summary>
        public delegate void ARF50PropertyEventHandler(Product_Icon sender);

        /// <summary>
        /// Raised from the Serial_Number setter, after the state has already been switched to
        /// CREATED.
        /// </summary>
        public event ARF50PropertyEventHandler SerialNumberLoaded;
        /// <summary>
        /// Raised only by the Duplicate context menu item; the handling is left to whoever
        /// subscribes.
        /// </summary>
        public event ARF50PropertyEventHandler DuplicationClicked;
        /// <summary>
        /// Raised on every Product_State assignment, even when the value is unchanged, and before
        /// the icon is redrawn.
        /// </summary>
        public event ARF50PropertyEventHandler ProductStateChanged;
        /// <summary>
        /// Raised only by the Replace context menu item; a subscriber is expected to call
        /// Replace_Product with the new device.
        /// </summary>
        public event ARF50PropertyEventHandler ReplaceClicked;

        #endregion

        #region Variables Definition

        /// <summary>
        /// RF slave serial numbers, with 16 slots that each start as the string form of the empty
        /// serial number. Set_Config_Slave_Serial_Number copies all 16 into the remote serial
        /// arrays of a polling or trigger config.
        /// </summary>
        private string[] _RF_Slave_SerialNumber_List = new string[16] {
                                                                            CynoMex.serialNumber.serialNumberEmpty.ToString(),
                                                                            CynoMex.serialNumber.serialNumberEmpty.ToString(),
                                                                            CynoMex.serialNumber.serialNumberEmpty.ToString(),
                                                                            CynoMex.serialNumber.serialNumberEmpty.ToString(),
                                                                            CynoMex.serialNumber.serialNumberEmpty.ToString(),
                                                                            CynoMex.serialNumber.serialNumberEmpty.ToString(),
                                                                            CynoMex.serialNumber.serialNumberEmpty.ToString(),
                                                                            CynoMex.serialNumber.serialNumberEmpty.ToString(),
                                                                            CynoMex.serialNumber.serialNumberEmpty.ToString(),
                                                                            CynoMex.serialNumber.serialNumberEmpty.ToString(),
                                                                            CynoMex.serialNumber.serialNumberEmpty.ToString(),
                                                                            CynoMex.serialNumber.serialNumberEmpty.ToString(),
                                                                            CynoMex.serialNumber.serialNumberEmpty.ToString(),
                                                                            CynoMex.serialNumber.serialNumberEmpty.ToString(),
                                                                            CynoMex.serialNumber.serialNumberEmpty.ToString(),
                                                                            CynoMex.serialNumber.serialNumberEmpty.ToString()
                                                                        };

        /// <summary>
        /// Local slave serial numbers, with 15 slots that start empty. They are copied into the
        /// local serial array of a polling config only.
        /// </summary>
        private string[] _Local_Slave_SerialNumber_List = new string[15] {
                                                                            CynoMex.serialNumber.serialNumberEmpty.ToString(),
                                                                            CynoMex.serialNumber.serialNumberEmpty.ToString(),
                                                                            CynoMex.serialNumber.serialNumberEmpty.ToString(),
                                                                            CynoMex.serialNumber.serialNumberEmpty.ToString(),
                                                                            CynoMex.serialNumber.serialNumberEmpty.ToString(),
                                                                            CynoMex.serialNumber.serialNumberEmpty.ToString(),
                                                                            CynoMex.serialNumber.serialNumberEmpty.ToString(),
                                                                            CynoMex.serialNumber.serialNumberEmpty.ToString(),
                                                                            CynoMex.serialNumber.serialNumberEmpty.ToString(),
                                                                            CynoMex.serialNumber.serialNumberEmpty.ToString(),
                                                                            CynoMex.serialNumber.serialNumberEmpty.ToString(),
                                                                            CynoMex.serialNumber.serialNumberEmpty.ToString(),
                                                                            CynoMex.serialNumber.serialNumberEmpty.ToString(),
                                                                            CynoMex.serialNumber.serialNumberEmpty.ToString(),
                                                                            CynoMex.serialNumber.serialNumberEmpty.ToString()
                                                                        };

        /// <summary>
        /// Product ARF50-51 object instance
        /// </summary>
        private CynoMex.ARF50 _ARF50;

        /// <summary>
        /// Supplies the remote (modem) parameter block for each written config and is also passed
        /// on to the configuration dialog.
        /// </summary>
        private ARF50Remote_Manager _ARF50RemoteManager;

        /// <summary>
        /// Product's current label
        /// </summary>
        public string Icon_Label
        {
            // Reads and writes the text box in the XAML directly, so the label has no backing
            // field.
            get
            {
                return Icon_Name_Box.Text;
            }
            set
            {
                Icon_Name_Box.Text = value;
            }
        }

        /// <summary>
        /// Local ARF50-51 configuration role
        /// </summary>
        private ARF50Type_IHM _ARF50_Role_IHM;
        /// <summary>
        /// Fixed at construction; it decides the config type, the role text in the tooltip and the
        /// remote parameters.
        /// </summary>
        public ARF50Type_IHM ARF50_Role_IHM
        {
            get
            {
                return _ARF50_Role_IHM;
            }
        }

        /// <summary>
        /// Local product's serial number
        /// </summary>
        private string _Serial_Number;
        /// <summary>
        /// Assigning this property also changes state, so each set is a state transition as well as
        /// a data change.
        /// </summary>
        public string Serial_Number
        {
            get
            {
                return _Serial_Number;
            }
            // Setting the serial number marks the product as CREATED and notifies subscribers.
            // Callers that want another state, such as Replace_Product or Init_With_SerialNumber,
            // must set Product_State afterwards.
            private set
            {
                _Serial_Number = value;

                Product_State = Actualization_State.CREATED;

                OnSerialNumberLoaded();
            }
        }

        /// <summary>
        /// Serial number of RF Slave list
        /// RF Slave list is needed only for IO EXPANSION product
        /// </summary>
        public string[] RF_Slave_SerialNumber_List
        {
            get
            {
                return _RF_Slave_SerialNumber_List;
            }
        }

        /// <summary>
        /// Serial number of Local Slave list
        /// Local Slave list is need for MASTER PRODUCT ONLY
        /// </summary>
        public string[] Local_Slave_Serial_Number_List
        {
            get
            {
                return _Local_Slave_SerialNumber_List;
            }
        }

        /// <summary>
        /// Last product war configuration
        /// </summary>
        private CynoMex.ARF50Config _Last_Config;

        /// <summary>
        /// The config last sent, or last accepted from the dialog; the Save context menu item
        /// writes this object again.
        /// </summary>
        public CynoMex.ARF50Config Last_Config
        {
            get
            {
                return _Last_Config;
            }
        }

        /// <summary>
        /// Configuration loaded from file
        /// </summary>
        private CynoMex.ARF50Config _Config_To_Load;
        /// <summary>
        /// Filled only by Init_With_Configuration from a configuration string; nothing in this
        /// control writes it to the device.
        /// </summary>
        public CynoMex.ARF50Config Config_To_Load
        {
            get
            {
                return _Config_To_Load;
            }
            private set
            {
                _Config_To_Load = value;
            }
        }

        private bool _Modem_Configuration;
        /// <summary>
        /// Passed to the remote manager each time remote parameters are built. It is true after
        /// construction and after Initialize_ARF50Config, and it comes from the file when a config
        /// is loaded.
        /// </summary>
        public bool Modem_Configuration
        {
            get
            {
                return _Modem_Configuration;
            }
            set
            {
                _Modem_Configuration = value;
            }
        }

        /// <summary>
        /// Local product's state
        /// </summary>
        private Actualization_State _Product_State;
        /// <summary>
        /// The setter calls Dispatcher.Invoke, which waits for the UI thread. This lets the worker
        /// thread set the state safely, but the call blocks until the icon has been redrawn.
        /// </summary>
        public Actualization_State Product_State
        {
            get
            {
                return _Product_State;
            }
            set
            {
                _Product_State = value;

                OnOperation_To_Do_Changed();

                this.Dispatcher.Invoke(new Actualize_Delegate(Actualize_Icon));
            }
        }

        #endregion

        #region Events treatment

        /// <summary>
        /// The null check avoids calling the event when no handler is attached; the same pattern is
        /// used by the three raisers below.
        /// </summary>
        private void OnSerialNumberLoaded()
        {
            if (SerialNumberLoaded != null)
            {
                SerialNumberLoaded(this);
            }
        }

        private void OnDuplicationClicked()
        {
            if (DuplicationClicked != null)
            {
                DuplicationClicked(this);
            }
        }

        private void OnOperation_To_Do_Changed()
        {
            if (ProductStateChanged != null)
            {
                ProductStateChanged(this);
            }
        }

        private void OnReplaceClicked()
        {
            if (ReplaceClicked != null)
            {
                ReplaceClicked(this);
            }

        }

        #endregion

        #region Methods/Functions definition

        /// <summary>
        /// The order matters here. InitializeComponent creates the named menu items and panels, and
        /// the WrapPanel tooltip must exist before the first state assignment, because
        /// Actualize_Icon only updates a tooltip that is a WrapPanel.
        /// </summary>
        public Product_Icon(ARF50Type_IHM Product_Role, ARF50Remote_Manager ARF50RemoteManager)
        {
            this.InitializeComponent();

            // Local variables Initialization
            _Serial_Number = "";
            _Last_Config = new CynoMex.ARF50Config();

            _ARF50_Role_IHM = Product_Role;
            _ARF50RemoteManager = ARF50RemoteManager;


            // The tooltip is a vertical stack of TextBlocks. The first line describes the state,
            // and a second line is added for pending-action states (see Actualize_Icon).
            WrapPanel my_tooltip = new WrapPanel();
            my_tooltip.Orientation = Orientation.Vertical;
            this.ToolTip = my_tooltip;

            //State Initialization
            Product_State = Actualization_State.IS_LOCKED;

            //Contextual menu init
            Context_Menu_Replace.IsEnabled = false;
            Context_Menu_Duplicate.IsEnabled = false;

            // Click handlers are attached only after the initial state is drawn, and only once,
            // because this method is called only from the constructor.
            Init_Context_Menu_Event();

            _Modem_Configuration = true;
        }

        private void Init_Context_Menu_Event()
        {
            Context_Menu_Replace.Click += new RoutedEventHandler(Handler_Treatment_Context_Menu_Replace);
            Context_Menu_Duplicate.Click += new RoutedEventHandler(Handler_Treatment_Context_Menu_Duplicate);
            Context_Menu_Save.Click += new RoutedEventHandler(Handler_Treatment_Context_Menu_Save);
        }

        /// <summary>
        /// Disconnects the device on shutdown. The test depends on the enum order, so every state
        /// declared at or after CREATED counts as having a device.
        /// </summary>
        public void Finalize_Product()
        {
            if (Product_State >= Actualization_State.CREATED)
            {
                if (_ARF50.IsConnected())
                {
                    _ARF50.Disconnect();
                }
            }
        }

        /// <summary>
        /// The device's serial number is read from its last reported info; setting it moves the
        /// icon to CREATED and raises SerialNumberLoaded.
        /// </summary>
        public void Init_ARF50(CynoMex.ARF50 Local_ARF50)
        {
            _ARF50 = Local_ARF50;
            Serial_Number = _ARF50.Lastinfo.gi.serialNumber.ToString();
        }

        /// <summary>
        /// Writes a fresh default config whose type comes from the role, with the slave serial
        /// lists filled in. The modem flag is set to true before the write.
        /// </summary>
        public void Initialize_ARF50Config()
        {
            // This may show a retry prompt more than once; when the user cancels, nothing is
            // written.
            if (Check_ARF50_Connection())  // Vérifie si le produit est connecté
            {
                // Configuration initiale en fonction du type du produit
                CynoMex.ARF50Config Init_Config = new CynoMex.ARF50Config();
                Init_Config.type = Config_Type(_ARF50_Role_IHM);
                // Write_Config_On_ARF50 fills the serials again, so this call only fills
                // Init_Config before it is handed over.
                Set_Config_Slave_Serial_Number(ref Init_Config);

                _Modem_Configuration = true;

                Write_Config_On_ARF50(Init_Config, "Init config and save product role");

                // Write_Config_On_ARF50 returns only after the progress window closes. This second
                // Disconnect runs after the worker thread's own Disconnect.
                _ARF50.Disconnect();
            }
        }

        /// <summary>
        /// Copies the icon's slave serial lists into the parameter blocks that the config type
        /// uses; other config types are left unchanged.
        /// </summary>
        private void Set_Config_Slave_Serial_Number(ref CynoMex.ARF50Config Config)
        {
            switch (Config.type)
            {
                // The three polling types share one layout. Only the first pollingMirrorParameters
                // entry is filled, and the method then returns. If no such entry exists, the loop
                // ends and the config is unchanged.
                case CynoMex.ARF50Type.MASTER_POLLING_CROSS:  // Positionnement des numéros de série
                case CynoMex.ARF50Type.MASTER_POLLING_MIRROR:
                case CynoMex.ARF50Type.MASTER_POLLING_MODBUS:
                    // On place les numéro de série dans la parmaeter Cross on la config est MASTER POLLING CROSS

                    for (int k = 0; k < Config.ARF50Config_parameters_tab.Length; k++)  // On cherche l'octet que l'on doit modifier
                    {
                        if (Config.ARF50Config_parameters_tab[k] is CynoMex.ARF50Config_pollingMirrorParameters)
                        {
                            // This copies 15 local entries and 16 remote ones by index, so the
                            // arrays in the parameter block must be at least that long.
                            for (int l = 0; l < Local_Slave_Serial_Number_List.Length; l++)
                            {
                                ((CynoMex.ARF50Config_pollingMirrorParameters)Config.ARF50Config_parameters_tab[k]).serialNumberLocal[l] = new CynoMex.serialNumber(Local_Slave_Serial_Number_List[l]);
                            }

                            for (int m = 0; m < RF_Slave_SerialNumber_List.Length; m++)
                            {
                                ((CynoMex.ARF50Config_pollingMirrorParameters)Config.ARF50Config_parameters_tab[k]).serialNumberRemote[m] = new CynoMex.serialNumber(RF_Slave_SerialNumber_List[m]);
                            }

                            return;
                        }
                    }
                    break;

                // Unlike the polling case, the search does not stop at the first match, so every
                // triggerParameters entry receives the same 16 RF slave serials. Slot 0 and slots
                // 1 to 15 end up the same as one loop from 0 to 15.
                case CynoMex.ARF50Type.MASTER_TRIGGER:
                    for (int k = 0; k < Config.ARF50Config_parameters_tab.Length; k++)  // On cherche l'octet que l'on doit modifier
                    {
                        if (Config.ARF50Config_parameters_tab[k] is CynoMex.ARF50Config_triggerParameters)
                        {
                            (Config.ARF50Config_parameters_tab[k] as CynoMex.ARF50Config_triggerParameters).serialNumberRemote[0] = new CynoMex.serialNumber(RF_Slave_SerialNumber_List[0]);

                            for (int m = 1; m < RF_Slave_SerialNumber_List.Length; m++)
                            {
                                (Config.ARF50Config_parameters_tab[k] as CynoMex.ARF50Config_triggerParameters).serialNumberRemote[m] = new CynoMex.serialNumber(RF_Slave_SerialNumber_List[m]);
                            }
                        }
                    }
                    break;

                // SLAVE configs carry no slave lists.
                default:
                    return;
            }
        }

        /// <summary>
        /// Replaces each remoteParameters entry with the block built by the remote manager from the
        /// modem flag, the role and the existing block. Entries of other kinds stay as they are.
        /// </summary>
        private void Set_Config_Remote_Parameter(ref CynoMex.ARF50Config Local_config)
        {
            for (int i = 0; i < Local_config.ARF50Config_parameters_tab.Length; i++)
            {
                if (Local_config.ARF50Config_parameters_tab[i] is CynoMex.ARF50Config_remoteParameters)
                {
                    Local_config.ARF50Config_parameters_tab[i] = _ARF50RemoteManager.Get_ARF50Config_remoteParameters(_Modem_Configuration, ARF50_Role_IHM, Local_config.ARF50Config_parameters_tab[i] as CynoMex.ARF50Config_remoteParameters);
                }
            }
        }

        /// <summary>
        /// Maps the UI role to the device config type. The four master roles map one to one;
        /// RF_SLAVE, IO_EXPANSION and any unlisted role all become SLAVE.
        /// </summary>
        private CynoMex.ARF50Type Config_Type(ARF50Type_IHM Product_Type)
        {
            switch (Product_Type)
            {
                case ARF50Type_IHM.MASTER_POLLING_MIRROR:
                    return CynoMex.ARF50Type.MASTER_POLLING_MIRROR;
                case ARF50Type_IHM.MASTER_POLLING_CROSS:
                    return CynoMex.ARF50Type.MASTER_POLLING_CROSS;
                case ARF50Type_IHM.MASTER_POLLING_MODBUS:
                    return CynoMex.ARF50Type.MASTER_POLLING_MODBUS;
                case ARF50Type_IHM.MASTER_TRIGGER:
                    return CynoMex.ARF50Type.MASTER_TRIGGER;

                case ARF50Type_IHM.RF_SLAVE:
                case ARF50Type_IHM.IO_EXPANSION:
                    return CynoMex.ARF50Type.SLAVE;

                default:
                    return CynoMex.ARF50Type.SLAVE;

            }
        }

        /// <summary>
        /// Opens the modal configuration dialog. Because the dialog gets this icon as
        /// ARF50Property, it can change the state while it is open. Whatever the dialog leaves in
        /// Config_To_Send becomes the last config.
        /// </summary>
        public void Open_Configuration_Window(CynoMex.ARF50Config Local_Config)
        {
            Product_Configuration_DialogBox Product_PopUpWindow = new Product_Configuration_DialogBox(Local_Config, _ARF50_Role_IHM, _ARF50RemoteManager, Serial_Number, "");
            Product_PopUpWindow.Owner = Window.GetWindow(this);
            Product_PopUpWindow.Title = "Product configuration : " + Icon_Label;
            Product_PopUpWindow.ARF50Property = this;
            Product_PopUpWindow.ShowDialog();

            _Last_Config = Product_PopUpWindow.Config_To_Send;

            // If the dialog left the icon in WRITE_CONFIGURATION, a config is still pending. The
            // user is asked once, and only an explicit Save writes it; Cancel or closing the
            // prompt keeps the pending state.
            if (Product_State == Actualization_State.WRITE_CONFIGURATION) // Si il reste une configuration à envoyer
            {
                Confirm_DialogBox Child_Dialog = new Confirm_DialogBox("You didn't save configuration on product.\nDo you want to save configuration now?", true, "Save", "Cancel");
                Child_Dialog.Owner = Window.GetWindow(this);
                bool? Resulat_Display = Child_Dialog.ShowDialog();

                if (Resulat_Display == true)
                {
                    Write_Config_On_ARF50(_Last_Config, "Saving Config...");
                }
            }
        }

        /// <summary>
        /// Remote parameters are filled first, then the slave serials, and the result is stored as
        /// the last config before any sending. A failed connection therefore still leaves
        /// _Last_Config holding the completed config.
        /// </summary>
        public void Write_Config_On_ARF50(CynoMex.ARF50Config Local_Config, string Label_ProgressBox = "Saving Config...")
        {
            Set_Config_Remote_Parameter(ref Local_Config);
            Set_Config_Slave_Serial_Number(ref Local_Config);

            _Last_Config = Local_Config;

            // The thread is created before the progress window so the window can be given it. It
            // is started before ShowDialog, so the write runs while the modal window blocks the
            // UI.
            Thread treatment_thread = new Thread(this.Write_Config_On_ARF50_Treatment_Thread);
            Progress_Window treatment_progress_window = new Progress_Window(Label_ProgressBox, treatment_thread, null);
            treatment_progress_window.Owner = Window.GetWindow(this);

            treatment_thread.Start(Local_Config);

            treatment_progress_window.ShowDialog();
        }

        /// <summary>
        /// Runs on the worker thread. Any prompt from Check_ARF50_Connection and the state change
        /// are marshalled to the UI thread with Dispatcher.Invoke. If the device is not found and
        /// the user cancels, the state stays as it was.
        /// </summary>
        private void Write_Config_On_ARF50_Treatment_Thread(object Local_Config)
        {
            if (Check_ARF50_Connection())  // Vérifie si le produit est connecté
            {
                _ARF50.SendConfig((CynoMex.ARF50Config)Local_Config);
                _ARF50.Disconnect();
                Product_State = Actualization_State.CREATED;
            }
        }

        /// <summary>
        /// Used with Dispatcher.Invoke so that Actualize_Icon runs on the UI thread.
        /// </summary>
        private delegate void Actualize_Delegate();

        /// <summary>
        /// Lets the worker thread run the connection error prompt on the UI thread and get its
        /// answer back.
        /// </summary>
        private delegate bool Message_Box_Delegate();

        /// <summary>
        /// Returns true only when the user picks OK; Cancel or closing the dialog (a false or null
        /// result) returns false, which stops the retry loop.
        /// </summary>
        private bool MessageBox_ConnectionError()
        {
            Confirm_DialogBox Child_Dialog = new Confirm_DialogBox(Serial_Number + " is not connected\nCheck product again?", true, "OK", "Cancel");
            Child_Dialog.Owner = Window.GetWindow(this);
            bool? Resulat_Display = Child_Dialog.ShowDialog();

            if (Resulat_Display == true)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Loops until the device is found or the user declines a retry, and returns whether it was
        /// found. A new manager is built on each call, so each scan starts from a fresh device
        /// list.
        /// </summary>
        private bool Check_ARF50_Connection()
        {
            CynoMex.ARF50Manager Product_Manager = new CynoMex.ARF50Manager();
            bool Connection_Fail_Flag = false;
            bool Port_Found_Flag = false;

            do
            {
                // There are three paths. With no device object but a known serial number, the
                // ports are scanned. If the stored device still passes the manager's check, it is
                // kept. Otherwise the ports are scanned again by serial number, which may replace
                // _ARF50.
                if (_ARF50 == null && Serial_Number != "")
                {
                    Port_Found_Flag = ARF50_Port_Finder(Product_Manager);
                }
                else if (Product_Manager.CheckARF50(_ARF50) == true)
                {
                    Port_Found_Flag = true;
                }
                else
                {
                    Port_Found_Flag = ARF50_Port_Finder(Product_Manager);
                }

                if (Port_Found_Flag)
                {
                    Connection_Fail_Flag = false;
                }
                else
                {
                    // Each failed attempt asks the user on the UI thread: OK repeats the whole
                    // search, and Cancel ends it with a false result.
                    Connection_Fail_Flag = (bool)this.Dispatcher.Invoke(new Message_Box_Delegate(MessageBox_ConnectionError));
                }
            }
            while (Connection_Fail_Flag);
            

            return Port_Found_Flag;
        }
        
        /// <summary>
        /// Refreshes the manager's device list and keeps the first device whose reported serial
        /// number equals this icon's serial as _ARF50.
        /// </summary>
        private bool ARF50_Port_Finder(CynoMex.ARF50Manager Local_Manager)
        {
            Local_Manager.Actualize();

            CynoMex.serialNumber Local_SerialNumber = new CynoMex.serialNumber(Serial_Number);

            bool Finding_Flag = false;

            foreach (CynoMex.ARF50 Test_Product in Local_Manager.ARF50Tab)  // Parcours des ports USB
            {
                if (Test_Product.Lastinfo.gi.serialNumber == Local_SerialNumber)
                {
                    _ARF50 = Test_Product;
                    Finding_Flag = true;
                    break;
                }
            }

            // Every slot of the manager's table is set to null after the search, whether or not a
            // match was found. The matched device stays reachable only through _ARF50.
            for (int i = 0; i < Local_Manager.ARF50Tab.Length; i++) //Purge de ports USB sur lesquels le test de connection a échoué
            {
                Local_Manager.ARF50Tab[i] = null;
            }

            return Finding_Flag;
        }

        /// <summary>
        /// Builds the role text for the CREATED tooltip. All four master variants show as MASTER,
        /// and an unknown role gives an empty string.
        /// </summary>
        private string Convert_RoleType_To_String(ARF50Type_IHM Local_Role)
        {
            switch (Local_Role)
            {
                case ARF50Type_IHM.MASTER_TRIGGER:
                case ARF50Type_IHM.MASTER_POLLING_CROSS:
                case ARF50Type_IHM.MASTER_POLLING_MIRROR:
                case ARF50Type_IHM.MASTER_POLLING_MODBUS:
                    return "MASTER";

                case ARF50Type_IHM.RF_SLAVE:
                    return ("RF SLAVE");

                case ARF50Type_IHM.IO_EXPANSION:
                    return ("I/O EXPANSION");
                default:
                    return "";
            }
        }

        /// <summary>
        /// The list overwrites slots from index 0. Slots past the end of the list keep their old
        /// values, and a list longer than the 15 slots throws IndexOutOfRangeException.
        /// </summary>
        public void Add_Local_Slave_Serial_Number(List<string> Serial_Number_List)
        {
            Add_Serial_Number_On_List(Serial_Number_List, Local_Slave_Serial_Number_List);
        }

        /// <summary>
        /// Same copy rules as the local list, but with 16 slots.
        /// </summary>
        public void Add_RF_Slave_Serial_Number(List<string> Serial_Number_List)
        {
            Add_Serial_Number_On_List(Serial_Number_List, RF_Slave_SerialNumber_List);
        }

        /// <summary>
        /// Writes in place into the array behind the public property, so the next config write
        /// picks up the new serials.
        /// </summary>
        private void Add_Serial_Number_On_List(List<string> Serial_Number_To_Add, string[] Target_List)
        {
       
            for (int i = 0; i < Serial_Number_To_Add.Count; i++)
            {
                Target_List[i] = Serial_Number_To_Add[i];
            }
        }

        /// <summary>
        /// The "Clignotement" storyboard runs only in IS_CONFIGURABLE and WAIT_SERIAL_NUMBER, the
        /// states that wait for a user action on this icon, and is stopped in every other state.
        /// </summary>
        public void Clignotement_Management()
        {
            if (Product_State == Actualization_State.IS_CONFIGURABLE || Product_State == Actualization_State.WAIT_SERIAL_NUMBER)
            {
                Storyboard _Story_Board = ((Storyboard)this.FindResource("Clignotement"));
                _Story_Board.Begin();
            }
            else
            {
                Storyboard _Story_Board = ((Storyboard)this.FindResource("Clignotement"));
                _Story_Board.Stop();
            }
        }

        /// <summary>
        /// Redraws the icon for _Product_State. The three pending-action states add a second
        /// tooltip line only when exactly one line is present, so repeated transitions do not stack
        /// lines. CREATED removes any extra lines, or rebuilds the SN/Role line if there is only
        /// one. For example, going from CREATED (one SN line) to WRITE_CONFIGURATION gives two
        /// lines, and the next CREATED leaves the SN line. Going from CHECK_LOADED_CONFIGURATION
        /// (one line) to CREATED replaces that line with SN/Role.
        /// </summary>
        private void Actualize_Icon()
        {
            if (this.ToolTip is WrapPanel)
            {
                switch (_Product_State)
                {
                    // Slave lists changed on a master: the product must be reconnected and saved,
                    // so Save is enabled along with Replace and Duplicate.
                    case Actualization_State.ACTUALIZE_SLAVE_LISTS:
                        
                        Context_Menu_Replace.IsEnabled = true;
                        Context_Menu_Duplicate.IsEnabled = true;
                        Context_Menu_Save.IsEnabled = true;

                        Warning_Panel.Visibility = System.Windows.Visibility.Visible;

                        if ((this.ToolTip as WrapPanel).Children.Count == 1)
                        {
                            (this.ToolTip as WrapPanel).Children.Add(new TextBlock()
                            {
                                Text = "Actualize slave serial number on master\nConnect ARF50-51 SN : " + Serial_Number + " and save configuration"
                            });
                        }
                        break;
                    case Actualization_State.ACTUALIZE_MODEM_PARAMETERS:
                        
                        Context_Menu_Replace.IsEnabled = true;
                        Context_Menu_Duplicate.IsEnabled = true;
                        Context_Menu_Save.IsEnabled = true;

                        Warning_Panel.Visibility = System.Windows.Visibility.Visible;

                        if ((this.ToolTip as WrapPanel).Children.Count == 1)
                        {
                            (this.ToolTip as WrapPanel).Children.Add(new TextBlock()
                            {
                                Text = "Actualize modem parameters\nConnect ARF50-51 SN : " + Serial_Number + " and save configuration"
                            });
                        }
                        break;
                    // Clears the tooltip instead of appending to it, because the state comes from
                    // a serial number without a connected device, so there is no SN/Role line to
                    // keep.
                    case Actualization_State.CHECK_LOADED_CONFIGURATION:
                        
                        Context_Menu_Replace.IsEnabled = true;
                        Context_Menu_Duplicate.IsEnabled = true;
                        Context_Menu_Save.IsEnabled = false;

                        Warning_Panel.Visibility = System.Windows.Visibility.Visible;

                        (this.ToolTip as WrapPanel).Children.Clear();
                        (this.ToolTip as WrapPanel).Children.Add(new TextBlock()
                        {
                            Text = "Check configuration\nConnect ARF50-51 SN : " + Serial_Number + "\nDouble click on icon"
                        });

                        break;
                    // Opacity and the warning panel are left as they were; only the menu and the
                    // tooltip change, and blinking starts through Clignotement_Management.
                    case Actualization_State.IS_CONFIGURABLE:
                        
                        Context_Menu_Replace.IsEnabled = false;
                        Context_Menu_Duplicate.IsEnabled = false;
                        Context_Menu_Save.IsEnabled = false;

                        (this.ToolTip as WrapPanel).Children.Clear();
                        (this.ToolTip as WrapPanel).Children.Add(new TextBlock()
                        {
                            Text = "Not Initialized\nDouble Click on the icon to start setup"
                        });
                    
                        break;
                    case Actualization_State.CREATED:
                        // Only CREATED and IS_LOCKED set the opacity, so the other states keep
                        // whatever the last of these two set.
                        this.Opacity = 1;

                        Context_Menu_Replace.IsEnabled = true;
                        Context_Menu_Duplicate.IsEnabled = true;
                        Context_Menu_Save.IsEnabled = false;

                        Warning_Panel.Visibility = System.Windows.Visibility.Hidden;

                        if ((this.ToolTip as WrapPanel).Children.Count > 1)
                        {
                            (this.ToolTip as WrapPanel).Children.RemoveRange(1, (this.ToolTip as WrapPanel).Children.Count-1);
                        }
                        else
                        {
                            (this.ToolTip as WrapPanel).Children.Clear();

                            (this.ToolTip as WrapPanel).Children.Add(new TextBlock()
                            {
                                Text = "SN : " + Serial_Number + "\nRole : " + Convert_RoleType_To_String(ARF50_Role_IHM)
                            });
                        }
                        break;
                    case Actualization_State.IS_LOCKED:
                        
                        Context_Menu_Replace.IsEnabled = false;
                        Context_Menu_Duplicate.IsEnabled = false;
                        Context_Menu_Save.IsEnabled = false;

                        this.Opacity = 0.4;

                        // Drops the device reference, so a later connection check must scan the
                        // ports by serial number.
                        _ARF50 = null;

                        Warning_Panel.Visibility = System.Windows.Visibility.Hidden;

                        (this.ToolTip as WrapPanel).Children.Clear();
                        (this.ToolTip as WrapPanel).Children.Add(new TextBlock()
                        {
                            Text = "Product is not configurable !\nPlease setup unlocked product"
                        });
                        
                        break;
                    // A write is pending. Only Save is enabled, and Open_Configuration_Window
                    // detects this state to offer saving.
                    case Actualization_State.WRITE_CONFIGURATION:
                        Context_Menu_Replace.IsEnabled = false;
                        Context_Menu_Duplicate.IsEnabled = false;
                        Context_Menu_Save.IsEnabled = true;

                        Warning_Panel.Visibility = System.Windows.Visibility.Visible;

                        if ((this.ToolTip as WrapPanel).Children.Count == 1)
                        {
                            (this.ToolTip as WrapPanel).Children.Add(new TextBlock()
                            {
                                Text = "Write configuration on product\nConnect ARF50-51 SN : " + Serial_Number + " and save configuration"
                            });
                        }
                        break;
                    // Replace and Duplicate are not changed here, so they keep their enabled state
                    // from the previous state.
                    case Actualization_State.WAIT_SERIAL_NUMBER:

                        Context_Menu_Save.IsEnabled = false;

                        Warning_Panel.Visibility = System.Windows.Visibility.Hidden;

                        (this.ToolTip as WrapPanel).Children.Clear();
                        (this.ToolTip as WrapPanel).Children.Add(new TextBlock()
                        {
                            Text = "Select a product to save loaded configuration"
                        });
                        break;
                    default:
                        break;
                }
            }
            
            // Runs even when the tooltip is not a WrapPanel, so blinking always follows the
            // current state.
            Clignotement_Management();
        }

        /// <summary>
        /// Takes over a new physical device for this icon. The serial setter passes through
        /// CREATED, and the state then ends in WRITE_CONFIGURATION, so the existing config must be
        /// saved to the new device.
        /// </summary>
        public void Replace_Product(CynoMex.ARF50 New_Product)
        {
            _ARF50 = New_Product;
            Serial_Number = _ARF50.Lastinfo.gi.serialNumber.ToString();
            Product_State = Actualization_State.WRITE_CONFIGURATION;
        }

        /// <summary>
        /// No device object is attached. Subscribers see CREATED and then
        /// CHECK_LOADED_CONFIGURATION, so ProductStateChanged fires twice.
        /// </summary>
        public void Init_With_SerialNumber(string SerialNumber)
        {
            Serial_Number = SerialNumber;
            Product_State = Actualization_State.CHECK_LOADED_CONFIGURATION;
        }

        /// <summary>
        /// Parses the config from its string form and takes the modem flag from its remote
        /// parameters; the state is left unchanged.
        /// </summary>
        public void Init_With_Configuration(string Config_Loaded)
        {
            _Config_To_Load = new CynoMex.ARF50Config(Config_Loaded);
            _Modem_Configuration = _Config_To_Load.remoteParameters.configModem;
        }

        /// <summary>
        /// The config is rebuilt from its exported form into a new object instead of keeping the
        /// caller's reference, and is then written to the device at once.
        /// </summary>
        public void Set_New_Configuration(CynoMex.ARF50Config New_Config)
        {
            _Last_Config = new CynoMex.ARF50Config(New_Config.Export());
            Write_Config_On_ARF50(_Last_Config, "Saving Config...");
        }

        #endregion

        #region Contextual menu Events

        private void Handler_Treatment_Context_Menu_Replace(object sender, RoutedEventArgs Args)
        {
            OnReplaceClicked();
        }

        private void Handler_Treatment_Context_Menu_Duplicate(object sender, RoutedEventArgs Args)
        {
            OnDuplicationClicked();
        }

        private void Handler_Treatment_Context_Menu_Save(object sender, RoutedEventArgs Args)
        {
            // Sends the last config with the default progress label; the serials and remote
            // parameters are filled into it again before sending.
            Write_Config_On_ARF50(Last_Config);
        }

        #endregion
    }
}
