/*
 * Combobox row for one modem register. Setting Register_Name updates the label, and setting
 * Register_Values_List fills the box and selects the first entry. Each selection change is
 * re-raised as RegisterValueChanged with this control as the sender. Only the constructor taking a
 * manager stores it and hooks the selection handler, so the parameterless one never raises the
 * event.
 */
using System.Windows;
using System.Windows.Controls;
using CynoMex;

namespace VallaZa
{
    public partial class Remote_Register_Control : UserControl
    {
        ARF50Remote_Manager _ARF50Remote_Manager;

        #region Public fields

        string _Register_Name;
        public string Register_Name
        {
            get { return _Register_Name; }
            set { _Register_Name = value; Register_Label.Text = value; }
        }

        string[] _Register_Values_List;
        public string[] Register_Values_List
        {
            get { return _Register_Values_List; }
            // Setting SelectedIndex to 0 can raise SelectionChanged, so subscribers may see
            // RegisterValueChanged as soon as a list is assigned.
            set { _Register_Values_List = value; Registers_Value_Box.ItemsSource = _Register_Values_List; Registers_Value_Box.SelectedIndex = 0; }
        }

        public string Selected_Value
        {
            // Returns null when nothing is selected.
            get { return (string)Registers_Value_Box.SelectedItem; }
            set { Registers_Value_Box.SelectedItem = value; }
        }

        public event SelectionChangedEventHandler RegisterValueChanged;
        #endregion

        public Remote_Register_Control()
        {
            InitializeComponent();
        }

        public Remote_Register_Control(ARF50Remote_Manager Local_ARF50Remote_Manager)
        {
            InitializeComponent();

            // Store the reference to the modem manager.
            _ARF50Remote_Manager = Local_ARF50Remote_Manager;

            // Let us subscribe to the register value combo box.
            Registers_Value_Box.SelectionChanged += Handler_Treatment_SelectionChanged;
        }



        /// <summary>
        /// The original event args are passed through, but the sender becomes this control so
        /// listeners can tell which register changed.
        /// </summary>
        private void Handler_Treatment_SelectionChanged(object sender, SelectionChangedEventArgs Args)
        {
            if (RegisterValueChanged != null)
                RegisterValueChanged(this, Args);
        }
    }
}
