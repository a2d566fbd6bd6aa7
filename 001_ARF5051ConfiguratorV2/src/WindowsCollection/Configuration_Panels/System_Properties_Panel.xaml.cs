/*
 * Panel that collects a new system's name, mode and device counts. The mode combobox is fed from
 * dictionarySystemMode, so its SelectedValue is an enumSystemMode key. Each selection change
 * enables, disables or forces the count boxes to fit the chosen mode. While in mirror mode, every
 * change to the RF slave count keeps the local slave count one below it. The public getters read
 * the boxes directly, and Selected_Mode maps the local enum onto Mode_Enum.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
namespace VallaZa
{
    /// <summary>
    /// Interaction logic for System_Properties_Panel.xaml
    /// </summary>
    public partial class System_Properties_Panel : UserControl
    {
       // Some helpers and enums.
        enum enumSystemMode
        {
            /// <summary>
            /// The code here uses these values only as combobox keys and switch cases.
            /// </summary>
            MIRROR = 101,
            PEER_TO_PEER = 102,
            MODBUS = 103,
            TRIGGER = 104
        };
        /// <summary>
        /// This dictionary is the combobox ItemsSource: each KeyValuePair displays its Value text
        /// and yields its Key as SelectedValue.
        /// </summary>
        Dictionary<enumSystemMode, string> dictionarySystemMode = new Dictionary<enumSystemMode, string>
        {
            {enumSystemMode.MIRROR, "MIRROR"},
            {enumSystemMode.PEER_TO_PEER, "PEER TO PEER"},
            {enumSystemMode.MODBUS, "MODBUS"},
            {enumSystemMode.TRIGGER, "TRIGGER"}
        };


        /////////////////////////////////////////////////////////////////////
        // Public interface.
        public string System_Name
        {
            get { return SystemName_Box.Text; }
        }

        public short Master_Number
        {
            get { return (short)Master_Number_Box.Value; }
        }

        public short RF_Slave_Number
        {
            get { return (short)RF_Slave_Number_Box.Value; }
        }

        public short Local_Slave_Number
        {
            get { return (short)Local_Slave_Number_Box.Value; }
        }

        /// <summary>
        /// Returns MIRROR whenever GetbackSystemModeFromCombobox reports no valid selection, so
        /// callers always receive one of the four modes.
        /// </summary>
        public Mode_Enum Selected_Mode
        {
            get
            {
                enumSystemMode systemMode;
                if (GetbackSystemModeFromCombobox(out systemMode))
                {
                    switch (systemMode)
                    {
                        case enumSystemMode.MIRROR: return Mode_Enum.MIRROR;
                        case enumSystemMode.PEER_TO_PEER: return Mode_Enum.PEER_TO_PEER;
                        case enumSystemMode.MODBUS: return Mode_Enum.MODBUS;
                        case enumSystemMode.TRIGGER: return Mode_Enum.TRIGGER;
                        default: return Mode_Enum.MIRROR;
                    }
                }
                else
                    return Mode_Enum.MIRROR;
            }
        }
        ////////////////////////////////////////////////////////////////

        public System_Properties_Panel(int System_Number)
        {
            // The handlers are attached before the combobox is filled, so setting SelectedIndex to
            // 0 raises SelectionChanged and applies the first mode's box rules at startup.
            InitializeComponent();

            // Let us subscribe to events.
            this.SystemMode_Box.SelectionChanged += SystemMode_Box_SelectionChanged;
            this.RF_Slave_Number_Box.ValueChanged += Handler_Treatment_RF_Slave_Number_Changed;

            //  We do fill from items source the appropriate combobox...
            SetupAndFillFromComboboxForSystemMode();

            // Let us create autommatically the system name.
            this.SystemName_Box.Text = "System" + System_Number.ToString();
        }

        private void SystemMode_Box_SelectionChanged(object sender, SelectionChangedEventArgs Args)
        {
            enumSystemMode systemMode;

            if (GetbackSystemModeFromCombobox(out systemMode))
            {
                switch (systemMode)
                {
                    // Trigger mode locks the counts at exactly one RF slave and no local slaves,
                    // while the master count stays editable.
                    case enumSystemMode.TRIGGER:    // System Mode is Trigger...
                        // No local slave and a single RF slave...
                        this.Local_Slave_Number_Box.IsEnabled = false;
                        this.Local_Slave_Number_Box.Value = 0;
                        this.RF_Slave_Number_Box.IsEnabled = false;
                        this.RF_Slave_Number_Box.Value = 1;
                        this.Master_Number_Box.IsEnabled = true;
                        break;

                    // Mirror mode locks the local slave count to the RF slave count minus one; for
                    // example, 4 RF slaves give 3 local slaves.
                    case enumSystemMode.MIRROR:     // System Mode is Mirror...
                        // We can only have 1 master...
                        this.Master_Number_Box.IsEnabled = false;
                        this.Master_Number_Box.Value = 1;

                        this.RF_Slave_Number_Box.IsEnabled = true;
                        // We force the local slave number to follow the RF slave number.
                        this.Local_Slave_Number_Box.IsEnabled = false;
                        this.Local_Slave_Number_Box.Value = this.RF_Slave_Number_Box.Value - 1;
                        break;

                    // Peer to peer allows one locked master and free slave counts.
                    case enumSystemMode.PEER_TO_PEER:   // System Mode is Peer to peer...
                        // We can only have 1 Master...
                        this.Master_Number_Box.IsEnabled = false;
                        this.Master_Number_Box.Value = 1;
                        this.RF_Slave_Number_Box.IsEnabled = true;
                        this.Local_Slave_Number_Box.IsEnabled = true;
                        break;

                    // Modbus, and any key not matched above, gets the same rules as peer to peer.
                    case enumSystemMode.MODBUS:     // System Mode is Modbus...
                    default:
                        // We can only have 1 Master...
                        this.Master_Number_Box.IsEnabled = false;
                        this.Master_Number_Box.Value = 1;
                        this.RF_Slave_Number_Box.IsEnabled = true;
                        this.Local_Slave_Number_Box.IsEnabled = true;
                        break;
                }
            }
        }

        /// <summary>
        /// This only acts in mirror mode. In the other modes the local slave count does not follow
        /// the RF slave count.
        /// </summary>
        void Handler_Treatment_RF_Slave_Number_Changed(object sender, RoutedEventArgs Args)
        {
            enumSystemMode systemMode;

            if (GetbackSystemModeFromCombobox(out systemMode))
            {
                if (systemMode == enumSystemMode.MIRROR)
                    this.Local_Slave_Number_Box.Value = this.RF_Slave_Number_Box.Value - 1;
            }
        }

        /// <summary>
        /// Setting SelectedValuePath to "Key" makes SelectedValue return an enumSystemMode rather
        /// than the display text. Setting SelectedIndex to 0 selects the first entry the dictionary
        /// enumerates.
        /// </summary>
        private void SetupAndFillFromComboboxForSystemMode()
        {
            SystemMode_Box.ItemsSource = dictionarySystemMode;
            SystemMode_Box.SelectedValuePath = "Key";
            SystemMode_Box.DisplayMemberPath = "Value";
            SystemMode_Box.SelectedIndex = 0;
        }

        /// <summary>
        /// Returns false, with Selection left at MIRROR, when nothing is selected or the value is
        /// not a dictionary key. Callers must check the result before trusting Selection.
        /// </summary>
        private bool GetbackSystemModeFromCombobox(out enumSystemMode Selection)
        {
            // set an default value to no break compiler.
            Selection = enumSystemMode.MIRROR;

            // Retrieve the system mode sector...
            Object valueFromSelectedItem = SystemMode_Box.SelectedValue;

            // Check against null sector...
            if (valueFromSelectedItem == null)
                return false;

            // Cast the enum sector...
            enumSystemMode SelectedItem = (enumSystemMode)valueFromSelectedItem;

            // Check against dictionary key values...
            if (!dictionarySystemMode.ContainsKey(SelectedItem))
                return false;

            Selection = SelectedItem;

            return true;
        }
    }
}
