/*
 * Tab content that shows the polling system's master, local-slave and RF-slave lists and lets the
 * user add or remove slaves. Almost all of its state lives in the system manager: the list views,
 * button enablement, status box and masks are bound by property name to that manager. The clicks
 * only call the manager's add and remove methods. The host is expected to call Ending_TabItem when
 * leaving the tab so the manager can finalize the system.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using CynoMex;
using ControlPersoLibrary;

namespace VallaZa
{
	/// <summary>
	/// Contenu pour l'onglet Polling.
	/// </summary>
	public partial class PollingContent : UserControl
	{

		/// <summary>
		/// Null when the parameterless constructor is used; then no bindings or handlers are set
		/// up.
		/// </summary>
		ARF50_System_Manager _System_Manager;


		/// <summary>
		/// Construction pour Blend uniquement.
		/// </summary>
		public PollingContent()
		{
			// Only initialises the markup; the control has no data or behaviour in this state.
			this.InitializeComponent();
		}



		/// <summary>
		/// The bindings must be set before the handlers, and every path string must match a public
		/// property name on the manager.
		/// </summary>
		public PollingContent(ARF50_System_Manager System_Manager)
		{
			this.InitializeComponent();

			_System_Manager = System_Manager;

			Init_Path_List_Box_ItemsSource();
			Init_Button_Binding();
			Init_Mask_Binding();


			// Clearing the selection on focus loss leaves at most one list showing a selected
			// device.
			RF_Slave_Panel.LostFocus += Handler_Lost_Focus_Treatment;
			Master_Panel.LostFocus += Handler_Lost_Focus_Treatment;
			Local_Slave_Panel.LostFocus += Handler_Lost_Focus_Treatment;


			// Both add buttons share one handler and both remove buttons share another; each
			// handler compares the sender by reference to find which list to change.
			Add_Slave_Local_Button.Click += Handler_Treatment_Add_Device;
			Add_Slave_RF_Button.Click += Handler_Treatment_Add_Device;
			Remove_Slave_Local_Button.Click += Handler_Treatment_Remove_Device;
			Remove_Slave_RF_Button.Click += Handler_Treatment_Remove_Device;
			Radio_Parameters_Button.Click += Handler_Treatment_Radio_Parameters_Windows;
		}



		private void Init_Path_List_Box_ItemsSource()
		{
			Binding _Binding;
			
			_Binding = new Binding("RF_Slave_List");
			_Binding.Source = _System_Manager;
			RF_Slave_Panel.SetBinding(ItemsControl.ItemsSourceProperty, _Binding);

			_Binding = new Binding("Local_Slave_List");
			_Binding.Source = _System_Manager;
			Local_Slave_Panel.SetBinding(ItemsControl.ItemsSourceProperty, _Binding);

			_Binding = new Binding("Master_List");
			_Binding.Source = _System_Manager;
			Master_Panel.SetBinding(ItemsControl.ItemsSourceProperty, _Binding);
		}



		/// <summary>
		/// The add buttons enable only while their list is not full, and the remove buttons only
		/// while it is not empty. The manager decides both limits.
		/// </summary>
		private void Init_Button_Binding()
		{
			Binding _Binding;


			_Binding = new Binding("RF_Slave_List_IsNotFull");
			_Binding.Source = _System_Manager;
			Add_Slave_RF_Button.SetBinding(Button.IsEnabledProperty, _Binding);

			_Binding = new Binding("RF_Slave_List_IsNotEmpty");
			_Binding.Source = _System_Manager;
			Remove_Slave_RF_Button.SetBinding(Button.IsEnabledProperty, _Binding);



			_Binding = new Binding("Local_Slave_List_IsNotFull");
			_Binding.Source = _System_Manager;
			Add_Slave_Local_Button.SetBinding(Button.IsEnabledProperty, _Binding);

			_Binding = new Binding("Local_Slave_List_IsNotEmpty");
			_Binding.Source = _System_Manager;
			Remove_Slave_Local_Button.SetBinding(Button.IsEnabledProperty, _Binding);



			_Binding = new Binding("System_Ready");
			_Binding.Source = _System_Manager;
			System_Status_Box.SetBinding(CheckBoxPerso.ValueProperty, _Binding);
		}



		/// <summary>
		/// The local-slave mask follows RF_Slaves_Initialized through an inverted visibility
		/// converter.
		/// </summary>
		private void Init_Mask_Binding()
		{

			Binding _Binding;
			MultiBinding _MultiBinding;

			_Binding = new Binding("RF_Slaves_Initialized");
			_Binding.Source = _System_Manager;
			_Binding.Mode = BindingMode.OneWay;
			_Binding.Converter = new VisibilityInvertedConverter();
			Mask_Local_Slaves.SetBinding(Grid.VisibilityProperty, _Binding);


			// The master mask combines both initialisation flags through VisibilityMultiConverter.
			_MultiBinding = new MultiBinding();

			_Binding = new Binding("RF_Slaves_Initialized");
			_Binding.Source = _System_Manager;
			_Binding.Mode = BindingMode.OneWay;

			Binding _Local_Slaves_Binding = new Binding("Local_Slaves_Initialized");
			_Local_Slaves_Binding.Source = _System_Manager;
			_Local_Slaves_Binding.Mode = BindingMode.OneWay;

			_MultiBinding.Bindings.Add(_Binding);
			_MultiBinding.Bindings.Add(_Local_Slaves_Binding);
			_MultiBinding.Converter = new VisibilityMultiConverter();
			Mask_Master.SetBinding(Grid.VisibilityProperty, _MultiBinding);
		}



		/// <summary>
		/// The cast assumes the sender is a PathListBox, which holds for the three panels
		/// subscribed in the constructor.
		/// </summary>
		private void Handler_Lost_Focus_Treatment(object sender, RoutedEventArgs Args)
		{
			((Microsoft.Expression.Controls.PathListBox)sender).SelectedItem = null;
		}



		private void Handler_Treatment_Add_Device(object sender, RoutedEventArgs Args)
		{
			if (sender.Equals(Add_Slave_Local_Button))
			{
				_System_Manager.Add_Local_Slave();
			}

			else if (sender.Equals(Add_Slave_RF_Button))
			{
				_System_Manager.Add_RF_Slave();
			}
		}



		private void Handler_Treatment_Remove_Device(object sender, RoutedEventArgs Args)
		{
			if (sender.Equals(Remove_Slave_Local_Button))
			{
				_System_Manager.Remove_Local_Slave();
			}

			else if (sender.Equals(Remove_Slave_RF_Button))
			{
				_System_Manager.Remove_RF_Slave();
			}
		}



		/// <summary>
		/// Public entry point the host calls when leaving the tab; it delegates entirely to the
		/// manager.
		/// </summary>
		public void Ending_TabItem()
		{
			_System_Manager.Finalize_System();
		}



		/// <summary>
		/// Opens a modal radio-parameters panel owned by whichever window contains this control.
		/// The Remote_Panel gets the manager's remote manager and two false flags.
		/// </summary>
		private void Handler_Treatment_Radio_Parameters_Windows(object sender, RoutedEventArgs Args)
		{
			PanelConfigurationDisplay _PanelConfigurationDisplay;


			_PanelConfigurationDisplay = new PanelConfigurationDisplay()
			{
				Owner = Window.GetWindow(this),
				TitlePanel = "Radio Parameters",
				PanelTarget = new Remote_Panel(_System_Manager.ARF50RemoteManager, false, false)
			};

			_PanelConfigurationDisplay.ShowDialog();
		}

	}

}
