/*
 * Tab content for a Modbus system that binds three path list boxes, the add and remove buttons, a
 * status checkbox and two masks to properties of one ARF50_System_Manager. Only the constructor
 * taking the manager sets up bindings and handlers; the parameterless one just loads the XAML. Add
 * and remove clicks call the manager directly. The buttons' enabled state is never set here,
 * because it follows the manager's IsNotFull and IsNotEmpty properties through bindings. The radio
 * parameters button opens a modal editor on the manager's modem settings.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.ComponentModel.DataAnnotations;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Markup;

using ControlPersoLibrary;
using Microsoft.Expression.Controls;


namespace VallaZa
{
    /// <summary>
    /// Interaction logic for ModbusContent.xaml
    /// </summary>
    public partial class ModbusContent : UserControl
    {
        /// <summary>
        /// This is the Source of every binding and the target of every add and remove call. It
        /// stays null when the parameterless constructor is used.
        /// </summary>
        ARF50_System_Manager _System_Manager;

        public ModbusContent()
        {
            InitializeComponent();
        }

        public ModbusContent(ARF50_System_Manager System_Manager)
        {
            InitializeComponent();

            _System_Manager = System_Manager;

            // The bindings must be created after _System_Manager is assigned, since each one uses
            // it as its Source.
            Init_Path_List_Box_ItemsSource();
            Init_Button_Binding();
            Init_Mask_Binding();

            RF_Slave_Panel.LostFocus += Handler_Lost_Focus_Treatment;
            Master_Panel.LostFocus += Handler_Lost_Focus_Treatment;
            Local_Slave_Panel.LostFocus += Handler_Lost_Focus_Treatment;

            Add_Slave_Local_Button.Click += Handler_Treatment_Add_Device;
            Add_Slave_RF_Button.Click += Handler_Treatment_Add_Device;
            Remove_Slave_Local_Button.Click += Handler_Treatment_Remove_Device;
            Remove_Slave_RF_Button.Click += Handler_Treatment_Remove_Device;

            Radio_Parameters_Button.Click += Handler_Treatment_Radio_Parameters_Windows;
        }

        /// <summary>
        /// Each panel's ItemsSource is bound by property name on the manager, so a renamed property
        /// only shows up as a runtime binding failure, not a compile error.
        /// </summary>
        private void Init_Path_List_Box_ItemsSource()
        {
            //  There, we do init binding data context for Modbus's slave remote list display...

            Binding Local_RF_Slaves_Binding = new Binding("RF_Slave_List");
            Local_RF_Slaves_Binding.Source = _System_Manager;
            this.RF_Slave_Panel.SetBinding(ItemsControl.ItemsSourceProperty, Local_RF_Slaves_Binding);

            Binding Local_Slaves_Binding = new Binding("Local_Slave_List");
            Local_Slaves_Binding.Source = _System_Manager;
            this.Local_Slave_Panel.SetBinding(ItemsControl.ItemsSourceProperty, Local_Slaves_Binding);

            //  Display the master but cannot edit or interract ...

            Binding Local_Master_Binding = new Binding("Master_List");
            Local_Master_Binding.Source = _System_Manager;
            this.Master_Panel.SetBinding(ItemsControl.ItemsSourceProperty, Local_Master_Binding);
        }

        /// <summary>
        /// Each add button is enabled while its list is not full, and each remove button while its
        /// list is not empty.
        /// </summary>
        private void Init_Button_Binding()
        {
            Binding Local_RF_IsNotFull_Binding = new Binding("RF_Slave_List_IsNotFull");
            Local_RF_IsNotFull_Binding.Source = _System_Manager;
            this.Add_Slave_RF_Button.SetBinding(Button.IsEnabledProperty, Local_RF_IsNotFull_Binding);

            Binding Local_RF_IsNotEmpty_Binding = new Binding("RF_Slave_List_IsNotEmpty");
            Local_RF_IsNotEmpty_Binding.Source = _System_Manager;
            this.Remove_Slave_RF_Button.SetBinding(Button.IsEnabledProperty, Local_RF_IsNotEmpty_Binding);

            Binding Local_Slave_IsNotFull_Binding = new Binding("Local_Slave_List_IsNotFull");
            Local_Slave_IsNotFull_Binding.Source = _System_Manager;
            this.Add_Slave_Local_Button.SetBinding(Button.IsEnabledProperty, Local_Slave_IsNotFull_Binding);

            Binding Local_Slave_IsNotEmpty_Binding = new Binding("Local_Slave_List_IsNotEmpty");
            Local_Slave_IsNotEmpty_Binding.Source = _System_Manager;
            this.Remove_Slave_Local_Button.SetBinding(Button.IsEnabledProperty, Local_Slave_IsNotEmpty_Binding);

            // System_Ready drives the custom checkbox's ValueProperty, so the status box tracks
            // readiness without any code here.
            Binding Local_System_Ready_Binding = new Binding("System_Ready");
            Local_System_Ready_Binding.Source = _System_Manager;
            this.System_Status_Box.SetBinding(CheckBoxPerso.ValueProperty, Local_System_Ready_Binding);

            }



        private void Init_Mask_Binding()
        {
            // The local slave mask's visibility comes from RF_Slaves_Initialized passed through
            // VisibilityInvertedConverter, which decides the resulting Visibility.
            Binding RF_Slaves_Binding = new Binding("RF_Slaves_Initialized");
            RF_Slaves_Binding.Source = _System_Manager;
			// OneWay because the flag is only read for display.
			RF_Slaves_Binding.Mode = BindingMode.OneWay;
            RF_Slaves_Binding.Converter = new VisibilityInvertedConverter();
            Mask_Local_Slaves.SetBinding(Grid.VisibilityProperty, RF_Slaves_Binding);

            // The master mask depends on both initialization flags together;
            // VisibilityMultiConverter receives them in the order added, RF first and then local.
            MultiBinding Master_MultiBindings = new MultiBinding();
            Binding RF_Slaves_Configured_Binding = new Binding("RF_Slaves_Initialized");
            RF_Slaves_Configured_Binding.Source = _System_Manager;
			RF_Slaves_Configured_Binding.Mode = BindingMode.OneWay;

            Binding Local_Slaves_Configured_Binding = new Binding("Local_Slaves_Initialized");
            Local_Slaves_Configured_Binding.Source = _System_Manager;
			Local_Slaves_Configured_Binding.Mode = BindingMode.OneWay;
			
            Master_MultiBindings.Bindings.Add(RF_Slaves_Configured_Binding);
            Master_MultiBindings.Bindings.Add(Local_Slaves_Configured_Binding);
			
            Master_MultiBindings.Converter = new VisibilityMultiConverter();
            Mask_Master.SetBinding(Grid.VisibilityProperty, Master_MultiBindings);
        }

        /// <summary>
        /// Clears the selection when a panel loses focus. The "as" cast relies on the sender being
        /// a PathListBox, which holds for the three subscriptions made in the constructor.
        /// </summary>
        private void Handler_Lost_Focus_Treatment(object sender, RoutedEventArgs Args)
        {
            (sender as PathListBox).SelectedItem = null;
        }

        /// <summary>
        /// One handler serves both add buttons; the sender is compared with each button, so at most
        /// one branch runs per click.
        /// </summary>
        private void Handler_Treatment_Add_Device(object sender, RoutedEventArgs Args)
        {
            if (sender.Equals(Add_Slave_Local_Button))
            {
                _System_Manager.Add_Local_Slave();
            }

            if (sender.Equals(Add_Slave_RF_Button))
            {
                _System_Manager.Add_RF_Slave();
            }
        }

        /// <summary>
        /// Same sender matching as the add handler, calling the matching remove method on the
        /// manager.
        /// </summary>
        private void Handler_Treatment_Remove_Device(object sender, RoutedEventArgs Args)
        {
            if (sender.Equals(Remove_Slave_Local_Button))
            {
                _System_Manager.Remove_Local_Slave();
            }

            if (sender.Equals(Remove_Slave_RF_Button))
            {
                _System_Manager.Remove_RF_Slave();
            }

        }
		/// <summary>
		/// Forwards to the manager's Finalize_System; the owner of this control decides when to
		/// call it.
		/// </summary>
		public void Ending_TabItem()
		{
			_System_Manager.Finalize_System();
		}


        /// <summary>
        /// Owner is set to the window hosting this control, and ShowDialog blocks until the modal
        /// editor closes.
        /// </summary>
        private void Handler_Treatment_Radio_Parameters_Windows(object sender, RoutedEventArgs Args)
        {
            PanelConfigurationDisplay Parameters_Panel = new PanelConfigurationDisplay
            {
                Owner = Window.GetWindow(this),
                TitlePanel = "Radio Parameters",
                PanelTarget = new Remote_Panel(_System_Manager.ARF50RemoteManager, false, false)
            };

            Parameters_Panel.ShowDialog();
        }
    }
}
