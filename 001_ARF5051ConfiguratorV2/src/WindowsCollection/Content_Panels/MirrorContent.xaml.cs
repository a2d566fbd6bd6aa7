using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using VallaZa;
using Microsoft.Expression.Controls;

namespace VallaZa {
    public partial class MirrorContent : UserControl {

        #region Private Attributes

        ARF50_System_Manager _System_Manager;

        #endregion

        #region Main Methods

        /// <summary>
        /// Builds the visuals only. Without a manager, no bindings or handlers are set up.
        /// </summary>
        public MirrorContent() {
            InitializeComponent();
        }

        /// <summary>
        /// Constructor of the Mirror Content Tab Item
        /// </summary>
        /// <param name="System_Manager">Link to the local system manager</param>
        public MirrorContent(ARF50_System_Manager System_Manager) {
            InitializeComponent();
            this._System_Manager = System_Manager;
            // Bindings are created only after _System_Manager is assigned, since each one uses it
            // as its Source.
            Init_Path_List_Box_ItemsSource();
            Init_Button_Binding();
            Init_Mask_Binding();
            //Event Handler Of this Class
            RF_Slave_Panel.LostFocus += new RoutedEventHandler(Handler_Lost_Focus_Treatment);
            Master_Panel.LostFocus += new RoutedEventHandler(Handler_Lost_Focus_Treatment);
            Local_Slave_Panel.LostFocus += new RoutedEventHandler(Handler_Lost_Focus_Treatment);
            Add_Slave_Button.Click += new RoutedEventHandler(Handler_Treatment_Add_Device);
            Remove_Slave_Button.Click += new RoutedEventHandler(Handler_Treatment_Remove_Device);
            Radio_Parameters_Button.Click += new RoutedEventHandler(Handler_Treatment_Radio_Parameters_Windows);
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Initialization of the ItmsSource Attribut for Path List Box in the Visual
        /// </summary>
        private void Init_Path_List_Box_ItemsSource() {
            //Can't Define in the XAML because at the initialisation Local_Slave_List and Master_List are null
            //This cause problem in the instance of PathListBox for an unknow reason
            Binding binding_RF_Slave = new Binding("RF_Slave_List");
            // An explicit Source makes these bindings independent of DataContext.
            binding_RF_Slave.Source = _System_Manager;
            RF_Slave_Panel.SetBinding(System.Windows.Controls.ItemsControl.ItemsSourceProperty, binding_RF_Slave);

            Binding binding_Local_Slave = new Binding("Local_Slave_List");
            binding_Local_Slave.Source = _System_Manager;
            Local_Slave_Panel.SetBinding(System.Windows.Controls.ItemsControl.ItemsSourceProperty, binding_Local_Slave);

            Binding binding_Master = new Binding("Master_List");
            binding_Master.Source = _System_Manager;
            Master_Panel.SetBinding(System.Windows.Controls.ItemsControl.ItemsSourceProperty, binding_Master);
        }
        /// <summary>
        /// Initialization of Add and Remove Button Binding
        /// </summary>
        private void Init_Button_Binding() {
            // Both buttons are gated by the RF list alone, even though each click changes the
            // local list as well.
            Binding binding_Add = new Binding("RF_Slave_List_IsNotFull");
            binding_Add.Source = _System_Manager;
            Add_Slave_Button.SetBinding(UIElement.IsEnabledProperty, binding_Add);

            Binding binding_Remove = new Binding("RF_Slave_List_IsNotEmpty");
            binding_Remove.Source = _System_Manager;
            Remove_Slave_Button.SetBinding(UIElement.IsEnabledProperty, binding_Remove);

            Binding binding_Status = new Binding("System_Ready");
            binding_Status.Source = _System_Manager;
            System_Status_Box.SetBinding(ControlPersoLibrary.CheckBoxPerso.ValueProperty, binding_Status);
        }

        private void Init_Mask_Binding() {
            {
                // OneWay: the mask only reads the flag, and its visibility comes from the flag
                // through the inverted converter.
                Binding binding = new Binding("RF_Slaves_Initialized");
                binding.Source = _System_Manager;
                binding.Mode = BindingMode.OneWay;
                binding.Converter = new VisibilityInvertedConverter();
                Mask_Local_Slaves.SetBinding(UIElement.VisibilityProperty, binding);
            }

            {
                // The multi converter receives the values in the order the bindings are added: RF
                // first, then local.
                MultiBinding multibinding = new MultiBinding();
                Binding binding_RF_Slaves = new Binding("RF_Slaves_Initialized");
                binding_RF_Slaves.Source = _System_Manager;
                binding_RF_Slaves.Mode = BindingMode.OneWay;
                Binding binding_Local_Slaves = new Binding("Local_Slaves_Initialized");
                binding_Local_Slaves.Source = _System_Manager;
                binding_Local_Slaves.Mode = BindingMode.OneWay;
                multibinding.Bindings.Add(binding_RF_Slaves);
                multibinding.Bindings.Add(binding_Local_Slaves);
                multibinding.Converter = new VisibilityMultiConverter();
                Mask_Master.SetBinding(UIElement.VisibilityProperty, multibinding);
            }
        }

        #endregion

        #region Event Handler

        /// <summary>
        /// Event Handler for unselect Current PathListBox
        /// </summary>
        /// <param name="sender">Object who fired the event</param>
        /// <param name="Args">Event Arguments</param>
        private void Handler_Lost_Focus_Treatment(object sender, RoutedEventArgs Args) {
            ((PathListBox)sender).SelectedItem = null;
        }
        /// <summary>
        /// Event Handler for Add Button
        /// </summary>
        /// <param name="sender">Object who fired the event</param>
        /// <param name="Args">Event Arguments</param>
        private void Handler_Treatment_Add_Device(object sender, RoutedEventArgs Args) {
            // Mirror mode changes both lists together on each click, local first, then RF. Remove
            // follows the same order.
            _System_Manager.Add_Local_Slave();
            _System_Manager.Add_RF_Slave();
        }
        /// <summary>
        /// Event Handler for Remove Button
        /// </summary>
        /// <param name="sender">Object who fired the event</param>
        /// <param name="Args">Event Arguments</param>
        private void Handler_Treatment_Remove_Device(object sender, RoutedEventArgs Args) {
            _System_Manager.Remove_Local_Slave();
            _System_Manager.Remove_RF_Slave();
        }
        /// <summary>
        /// Event Handler for the closure of the TabItem
        /// </summary>
        public void Ending_TabItem() {
            // Finalizes the shared system manager when the tab closes.
            _System_Manager.Finalize_System();
        }

        private void Handler_Treatment_Radio_Parameters_Windows(object sender, RoutedEventArgs Args) {
            //Defining control and call
            PanelConfigurationDisplay PCD = new PanelConfigurationDisplay();
            PCD.Owner = Window.GetWindow(this);
            PCD.TitlePanel = "Radio Parameters";

            // The dialog edits the manager's ARF50RemoteManager and blocks until it is closed.
            PCD.PanelTarget = new Remote_Panel(_System_Manager.ARF50RemoteManager, false, false);
            PCD.ShowDialog();
        }

        #endregion
    }
}
