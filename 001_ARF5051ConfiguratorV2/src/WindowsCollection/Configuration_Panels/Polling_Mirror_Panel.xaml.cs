/*
 * Lists the local and remote serial numbers from a polling-mirror parameter object in two list
 * boxes and skips slots equal to serialNumberEmpty. The panel is display only: Treatment_Ending
 * has an empty body, so nothing is written back to the parameter object.
 */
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
	/// Description for Polling_Mirror_Panel.
	/// </summary>
	public partial class Polling_Mirror_Panel : System.Windows.Controls.UserControl
	{
		ARF50Config_pollingMirrorParameters _Config_PollingMirrorParameters;

		public Polling_Mirror_Panel(ARF50Config_pollingMirrorParameters Config_PollingMirrorParameters)
		{
			// Required to initialize variables
			InitializeComponent();

			_Config_PollingMirrorParameters = Config_PollingMirrorParameters;

			Initialize_Boxes();
		}

		private void Initialize_Boxes()
		{
			// Entries are shown through ToString, and only the filled slots appear, so a list
			// index does not match the slot index in the array.
			foreach (serialNumber SN_Local in _Config_PollingMirrorParameters.serialNumberLocal)
				if (SN_Local != serialNumber.serialNumberEmpty)
					Local_Slave_ListBox.Items.Add(SN_Local.ToString());

			foreach (serialNumber SN_Remote in _Config_PollingMirrorParameters.serialNumberRemote)
				if (SN_Remote != serialNumber.serialNumberEmpty)
					RF_Slave_ListBox.Items.Add(SN_Remote.ToString());
		}

		public void Treatment_Ending()
		{
		}
	}
}
