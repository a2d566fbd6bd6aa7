/*
 * Lets the user pick a modem category and version held by an ARF50Remote_Manager, with the
 * category and version selections bound two-way and the description, baud rate and scanning period
 * shown one-way. Picking a version rebuilds a grid with one Remote_Register_Control per register
 * name. Each register edit is checked for frequency and power compatibility, passed to the
 * manager, and then reported through RegistersReady. Treatment_Ending reports whether the version
 * selection or the modem configuration checkbox changed since construction.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Media.Animation;
using ControlPersoLibrary;
using System.ComponentModel;
using CynoMex;

namespace VallaZa
{
	/// <summary>
	/// Description for Remote_Panel.
	/// </summary>
	public partial class Remote_Panel : System.Windows.Controls.UserControl
	{
		/// <summary>
		/// The argument is true only when every register control in the grid has a non-null
		/// selected value.
		/// </summary>
		public delegate void StatusRegisters(bool Value);

		private ARF50Remote_Manager _ARF50RemoteManager;

		public event StatusRegisters RegistersReady;

		public ARF50Remote_Manager ARF50RemoteManager
		{
			get { return _ARF50RemoteManager; }
		}
		public bool Modem_Configuration
		{
			// IsChecked is a nullable bool, so the cast expects the box to hold true or false.
			get	{ return (bool)Modem_Configuration_Box.IsChecked; }
		}

		/// <summary>
		/// Set by a version change or a checkbox click, and read by Treatment_Ending.
		/// </summary>
		bool Modification_Catcher;

		public Remote_Panel(ARF50Remote_Manager ARF50RemoteManager, bool Parameters_Only_Read, bool Configuration_Modem = false)
		{
			// Required to initialize variables
			InitializeComponent();

			_ARF50RemoteManager = ARF50RemoteManager;

			// The handler is attached before the bindings are made, so a selection that comes from
			// binding SelectedItem also builds the register grid; the modification flag that it
			// sets is cleared at the end of the constructor.
			Version_Selection_ComboBox.SelectionChanged += this.Handler_Treatment_Modem_Selection_Changed;

			Binding_Value_Initialization();

			// In read-only mode every selector is disabled and only the modem configuration
			// checkbox stays active; its clicks are then the only way to mark the panel as
			// modified.
			if (Parameters_Only_Read)
			{
				Modem_Selection_ComboBox.IsEnabled		= false;
				Version_Selection_ComboBox.IsEnabled	= false;
				Registers_Container.IsEnabled			= false;

				Modem_Configuration_Box.Visibility	= Visibility.Visible;
				Modem_Configuration_Box.IsChecked	= Configuration_Modem;
				Modem_Configuration_Box.Click		+= Handler_Treatment_Changing;
			}

			Modification_Catcher	= false;
		}

		private void Binding_Value_Initialization()
		{
			Modem_Selection_ComboBox.ItemsSource = _ARF50RemoteManager.Modem_Category_List;

			Binding Binding_Version_List	= new Binding("Modem_Version_List");
			Binding Binding_Modem_Category	= new Binding("Modem_Category");
			Binding Binding_Modem_Version	= new Binding("Modem_Version");
			Binding Binding_Modem_Info		= new Binding("Modem_Information");
			Binding Binding_Baud_Rate		= new Binding("Baudrate");
			Binding Binding_Period			= new Binding("Scanning_Period");

			Binding_Version_List.Source		= _ARF50RemoteManager;
			Binding_Modem_Category.Source	= _ARF50RemoteManager;
			// TwoWay makes the user's category and version choices write back into the manager,
			// which the version list and the register names follow.
			Binding_Modem_Category.Mode		= BindingMode.TwoWay;
			Binding_Modem_Version.Source	= _ARF50RemoteManager;
			Binding_Modem_Version.Mode		= BindingMode.TwoWay;
			Binding_Modem_Info.Source		= _ARF50RemoteManager;
			Binding_Modem_Info.Mode			= BindingMode.OneWay;
			Binding_Baud_Rate.Source		= _ARF50RemoteManager;
			// This custom numeric format adds a unit, so 9600 shows as "9600 bits/s"; the period
			// format gives one decimal, so 12.34 shows as "12.3 ms".
			Binding_Baud_Rate.StringFormat	= "0 bits/s";
			Binding_Period.Source			= _ARF50RemoteManager;
			Binding_Period.StringFormat		= "0.0 ms";
			Binding_Period.Mode				= BindingMode.OneWay;

			Version_Selection_ComboBox.SetBinding(ItemsControl.ItemsSourceProperty, Binding_Version_List);
			Modem_Selection_ComboBox.SetBinding(Selector.SelectedItemProperty, Binding_Modem_Category);
			Version_Selection_ComboBox.SetBinding(Selector.SelectedItemProperty, Binding_Modem_Version);
			Modem_Description_Box.SetBinding(TextBlock.TextProperty, Binding_Modem_Info);
			Baudrate_Box.SetBinding(TextBlock.TextProperty, Binding_Baud_Rate);
		
			Scanning_Period_Box.SetBinding(TextBlock.TextProperty, Binding_Period);
		}

		public bool Treatment_Ending()
			{ return Modification_Catcher; }

		private void Handler_Treatment_Modem_Selection_Changed(object sender, SelectionChangedEventArgs Args)
		{
			Remote_Registers_Initialization();
			Modification_Catcher = true;
		}

		private void Remote_Registers_Initialization()
		{
			// With fewer than four registers each gets its own column (2 registers give 2
			// columns); four or more are laid out three per row, so 7 registers take 3 rows.
			if (_ARF50RemoteManager.Register_Name().Length < 4)
				Registers_Container.Columns = _ARF50RemoteManager.Register_Name().Length;
			else
				Registers_Container.Columns = 3;

			// Clearing first stops a new version from adding its controls after those of the
			// previous version.
			Registers_Container.Children.Clear();
			foreach (string ParameterName in _ARF50RemoteManager.Register_Name())
			{
				Registers_Container.Children.Add(new Remote_Register_Control(_ARF50RemoteManager)
				{
					Register_Name			= ParameterName,
					Register_Values_List	= _ARF50RemoteManager.Register_Values(ParameterName),
					Selected_Value			= _ARF50RemoteManager.Register_Current_Value(ParameterName),
					HorizontalAlignment		= HorizontalAlignment.Center,
					VerticalAlignment		= VerticalAlignment.Center
				});
			}

			// Handlers are subscribed only after each control has its initial Selected_Value, so
			// filling in the grid does not trigger compatibility checks or updates to the manager.
			foreach (var item in Registers_Container.Children)
				if (item is Remote_Register_Control)
					((Remote_Register_Control)item).RegisterValueChanged += this.Handler_Treatment_Remote_Control_Event;
		}

		/// <summary>
		/// Frequency and power are compared as the text before the first space of each selected
		/// value. If the other control is missing or has no value, Split on null throws, the empty
		/// catch swallows it, and that value stays null, so the compatibility check is skipped.
		/// </summary>
		private void Handler_Treatment_Remote_Control_Event(object sender, SelectionChangedEventArgs Args)
		{
			Remote_Register_Control Sender_Reg = (Remote_Register_Control)sender;
			string Frequence_Value	= null;
			string Power_Value		= null;

			if (Sender_Reg.Register_Name == "Frequencies")
			{
				Frequence_Value = ((string)(Sender_Reg.Selected_Value)).Split(' ')[0];

				try
				{
					Power_Value = ((string)(Find_Register_Control("RF Power").Selected_Value)).Split(' ')[0];
				}
				catch { }
			}

			if (Sender_Reg.Register_Name == "RF Power")
			{
				Power_Value = ((string)(Sender_Reg.Selected_Value)).Split(' ')[0];
				try
				{
					Frequence_Value = ((string)(Find_Register_Control("Frequencies").Selected_Value)).Split(' ')[0];
				}
				catch { }
			}

			// On an incompatible pair the user is warned and the RF Power selection is cleared.
			// When the sender is the RF Power control itself, the manager is then given that
			// cleared value.
			if (Power_Value != null && (Frequence_Value != null) && !_ARF50RemoteManager.Check_Power_Frequency_Compatibility(Frequence_Value, Power_Value))
			{
				Confirm_DialogBox Local_DialogBox = new Confirm_DialogBox("Please select an other RF power value to be conformed.", false, "OK", "Cancel")
				{
					Owner					= Window.GetWindow(this),
					WindowStartupLocation	= WindowStartupLocation.CenterOwner
				};
				Local_DialogBox.ShowDialog();
				
				try
				{	Find_Register_Control("RF Power").Selected_Value = null;}
				catch { }
			}
			_ARF50RemoteManager.Parameter_Change_SelectedValue(Sender_Reg.Register_Name, Sender_Reg.Selected_Value);

			Check_List_Item();
		}

		/// <summary>
		/// Ready means that no register control has a null value, so an empty grid reports true.
		/// </summary>
		private void Check_List_Item()
		{
			bool Boolean_Variable = true;
			foreach (var item in Registers_Container.Children)
				if (item is Remote_Register_Control)
					if (((Remote_Register_Control)item).Selected_Value == null)
					{
						Boolean_Variable = false;
						break;
					}

			if (RegistersReady != null) 
				RegistersReady(Boolean_Variable);
		}

		/// <summary>
		/// A new, detached control is returned instead of null when no name matches; callers read
		/// its value inside try blocks.
		/// </summary>
		private Remote_Register_Control Find_Register_Control(string Register_Name)
		{
			foreach (Remote_Register_Control Child in Registers_Container.Children)
				if (Child.Register_Name == Register_Name)
					return Child;
			return new Remote_Register_Control();
		}

		/// <summary>
		/// Any click marks the panel as modified. When the box ends up unchecked, a warning is
		/// shown, but the dialog result is ignored and the box stays unchecked.
		/// </summary>
		private void Handler_Treatment_Changing(object sender, RoutedEventArgs Args)
		{
			Modification_Catcher = true;
			
			if (!Modem_Configuration)	
			{
				 Confirm_DialogBox Local_DialogBox = new Confirm_DialogBox("If you disable modem configuration,\nthe system may be not run correctly.", false, "OK", "Cancel")
				{
					Owner					= Window.GetWindow(this),
				};
				Local_DialogBox.ShowDialog(); 
			}
		}
	}
}
