using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Microsoft.Expression.Controls;


namespace VallaZa
{
    /// <summary>
    /// Content panel for starting control setup (list of known slaves, ...)
    /// </summary>
    public partial class TriggerContent : UserControl
    {

        private ARF50_System_Manager _System_Manager;


        /// <summary>
        /// Default constructor for the content panel
        /// </summary>
        public TriggerContent()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Constructor for the content panel, require using a controller
        /// </summary>
        /// <param name="System_Manager"></param>
        public TriggerContent(ARF50_System_Manager System_Manager)
        {
            // _System_Manager is assigned before the Init calls because each binding uses it as
            // Source. This panel has no local slave list, only RF slaves and masters.
            InitializeComponent();
            _System_Manager = System_Manager;
            Init_Path_List_Box_ItemsSource();
            Init_Button_Binding();
            Init_Mask_Binding();

            //Initialisation des évènements et handlers
            this.RF_Slave_Panel.LostFocus += new RoutedEventHandler(Handler_Lost_Focus_Treatment);
            this.Master_Panel.LostFocus += new RoutedEventHandler(Handler_Lost_Focus_Treatment);
            Add_Master_Button.Click += new RoutedEventHandler(Handler_Treatment_Add_Device);
            Remove_Master_Button.Click += new RoutedEventHandler(Handler_Treatment_Remove_Device);
            Radio_Parameters_Button.Click += new RoutedEventHandler(Handler_Treatment_Radio_Parameters_Windows);
        }


        /// <summary>
        /// Initialization item's source binding for the pathlist boxes
        /// </summary>
        private void Init_Path_List_Box_ItemsSource()
        {
            //RF_Slave_Panel source binding
                Binding RF_Slave_Binding = new Binding("RF_Slave_List");
                RF_Slave_Binding.Source = _System_Manager;
                // PathListBox.ItemsSourceProperty is the same inherited dependency property the
                // polling panel reaches through ItemsControl.
                this.RF_Slave_Panel.SetBinding(PathListBox.ItemsSourceProperty, RF_Slave_Binding);
            //Master Panel source binding
                Binding Master_Binding = new Binding("Master_List");
                Master_Binding.Source = _System_Manager;
                this.Master_Panel.SetBinding(PathListBox.ItemsSourceProperty, Master_Binding);
        }

        /// <summary>
        /// Initialization is_enable properties for the buttons
        /// </summary>
        private void Init_Button_Binding()
        {
            //Setting the IsEnable property of AddDevice category button
                Binding Add_Binding = new Binding("Master_List_IsNotFull");
                Add_Binding.Source = _System_Manager;
                // The add and remove buttons enable themselves from the manager's list state, so
                // the handlers below do not check capacity themselves.
                this.Add_Master_Button.SetBinding(Button.IsEnabledProperty, Add_Binding);
            //Setting the IsEnable property of RemoveDevice category button
                Binding Remove_Binding = new Binding("Master_List_IsNotEmpty");
                Remove_Binding.Source = _System_Manager;
                this.Remove_Master_Button.SetBinding(Button.IsEnabledProperty, Remove_Binding);

            //Setting the initial value of the Check Box using the system state
                Binding Status_Binding = new Binding("System_Ready");
                Status_Binding.Source = _System_Manager;
                this.System_Status_Box.SetBinding(ControlPersoLibrary.CheckBoxPerso.ValueProperty,Status_Binding);
        }

        /// <summary>
        /// Initialization of the masking system for the master panel at the start up
        /// </summary>
        private void Init_Mask_Binding()
        {
            // Unlike the polling panel, the master mask depends on RF slaves alone: it stays
            // visible until RF_Slaves_Initialized is true.
            Binding Mask_Binding = new Binding("RF_Slaves_Initialized");
            Mask_Binding.Source = _System_Manager;
            Mask_Binding.Mode = BindingMode.OneWay;
            Mask_Binding.Converter = new VisibilityInvertedConverter();
            Mask_Master.SetBinding(Grid.VisibilityProperty, Mask_Binding);
        }

        /// <summary>
        /// Handler for lost focus on the pathlist boxes
        /// </summary>
        private void Handler_Lost_Focus_Treatment(object sender, RoutedEventArgs Args)
        {
            ((PathListBox)sender).SelectedItem = null;
        }

        /// <summary>
        /// Handler for the add a device button, use controller
        /// </summary>
        private void Handler_Treatment_Add_Device(object sender, RoutedEventArgs Args)
        {
            // Only one add button is wired to this handler, so sender is not checked.
            _System_Manager.Add_Master();
        }

        /// <summary>
        /// Handler for the remove a device button, use controller
        /// </summary>
        private void Handler_Treatment_Remove_Device(object sender, RoutedEventArgs Args)
        {
            _System_Manager.Remove_Master();
        }

        /// <summary>
        /// Stop the running loop of known slave once a machine is choosen, use controller
        /// </summary>
        public void Ending_TabItem()
        {
            // Delegates to the same Finalize_System that TabItem_Custom.Close_Item calls.
            _System_Manager.Finalize_System();
        }

        /// <summary>
        /// Handler for the opening window of Radio parameters, use panelconfigurationdisplay to achieve that
        /// </summary>
        private void Handler_Treatment_Radio_Parameters_Windows(object sender, RoutedEventArgs Args)
        {
            // Modal radio parameter dialog owned by the hosting window; ShowDialog blocks until it
            // is closed.
            PanelConfigurationDisplay PanelContainer = new PanelConfigurationDisplay();
            PanelContainer.Owner = Window.GetWindow(this);
            PanelContainer.TitlePanel = "Radio Parameters";
            PanelContainer.PanelTarget = new Remote_Panel(this._System_Manager.ARF50RemoteManager, false, false);
            PanelContainer.ShowDialog();
        }
    }
}
