/*
 * Shows a Modbus parameter object's baud rate and slave ID in two editable boxes and writes the
 * edited values back into that same object when Treatment_Ending is called. The constructor fills
 * the boxes before it attaches the change handlers, so the initial values do not count as edits,
 * and it clears the flag last. Treatment_Ending then returns true only if the user changed either
 * box.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.ComponentModel;
using ControlPersoLibrary;

using CynoMex;
using System.Windows.Media.Effects;
using System.Windows.Interop;

namespace VallaZa
{
	/// <summary>
	/// Description for Modbus_Panel.
	/// </summary>
	public partial class Modbus_Panel : System.Windows.Controls.UserControl
	{
		ARF50Config_modbusParameters _Config_ModbusParameters;

		string[] _Baudrate_Value = new string[] {"1200", "2400","4800","9600","19200","38400","57600","115200","230400","460800","921600"};
		bool Modification_Catcher;

		public Modbus_Panel(ARF50Config_modbusParameters Config_ModbusParameters)
		{
			// Required to initialize variables
			InitializeComponent();

			_Config_ModbusParameters = Config_ModbusParameters;

			Boxes_Initialization();

			Init_Boxes_Event();

			Modification_Catcher = false;
		}

		private void Boxes_Initialization()
		{
			BaudRate_Box.ItemsSource		= _Baudrate_Value;
			// The stored rate is matched as text against the fixed list; a rate not in the list
			// (for example 300) gives -1, which leaves nothing selected.
			BaudRate_Box.SelectedIndex		= BaudRate_Box.Items.IndexOf(_Config_ModbusParameters.baudRate.ToString());
			Slave_ID_Box.Value				= (Decimal)_Config_ModbusParameters.slaveId;
		}

		private void Init_Boxes_Event()
		{
			BaudRate_Box.SelectionChanged			+= Handler_Treatment_Changing;
			Slave_ID_Box.ValueChanged				+= Handler_Treatment_Changing;
		}

		public bool Treatment_Ending()
		{
			// With nothing selected, SelectedItem is null and Convert.ToUInt32 of a null object
			// returns 0.
			_Config_ModbusParameters.baudRate	= Convert.ToUInt32(BaudRate_Box.SelectedItem);
			_Config_ModbusParameters.slaveId	= (uint)Slave_ID_Box.Value;

			return Modification_Catcher;
		}

		/// <summary>
		/// Any change to either box marks the panel as modified; the flag is never reset after
		/// construction.
		/// </summary>
		private void Handler_Treatment_Changing(object sender, RoutedEventArgs Args)
			{ Modification_Catcher = true; }
		
	}
}
