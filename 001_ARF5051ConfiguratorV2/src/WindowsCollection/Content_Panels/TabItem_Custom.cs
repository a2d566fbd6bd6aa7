using System.Windows.Controls;
using System.Windows;
using VallaZa;

namespace VallaZa {
    /// <summary>
    /// Tab hosting one system manager; its content panel depends on System_Type.
    /// </summary>
    public class TabItem_Custom : TabItem {
        #region Members

        ARF50_System_Manager _System_Manager;

        #endregion

        #region Properties

        public ARF50_System_Manager System_Manager {
            get { return _System_Manager; }
        }

        #endregion

        #region Main Methods

        /// <summary>
        /// Constructor of this class
        /// </summary>
        /// <param name="System_Manager">Link of the system manager</param>
        public TabItem_Custom(ARF50_System_Manager System_Manager) {
            // Assigned before the header is built, since the header title reads _System_Manager.
            _System_Manager = System_Manager;
            Init_Content(System_Manager);

            TabItem_Header Header = new TabItem_Header(this);           
            Header.Title = _System_Manager.System_Name;
            base.Header = Header;
        }

        /// <summary>
        /// Initialization of the content of the TabItem
        /// </summary>
        /// <param name="System_Manager">Link of the system manager</param>
        public void Init_Content(ARF50_System_Manager System_Manager) {
            // A System_Type not listed here leaves Content unset and the tab empty.
            switch (System_Manager.System_Type) {
                case Mode_Enum.MIRROR :
                    Content = new MirrorContent(System_Manager); 
                    break;
                case Mode_Enum.PEER_TO_PEER :
                    Content = new PollingContent(System_Manager);
                    break;
                case Mode_Enum.TRIGGER:
                    Content = new TriggerContent(System_Manager);
                    break;
                case Mode_Enum.MODBUS:
                    Content = new ModbusContent(System_Manager);
                    break;
            }   
        }

        /// <summary>
        /// Method for closing properly the active TabItem
        /// </summary>
        /// <returns>Returns true if closing is valid</returns>
        public bool Close_Item() {
            bool Valid = true;

            if (!_System_Manager.System_Ready) { //Asking true before closing if the system is not ready
                Confirm_DialogBox confirm_box = new Confirm_DialogBox("The system is not totaly configure.\nAre you sure to quit?",true,"Quit","Cancel");
                confirm_box.Owner = Window.GetWindow(this);
                // Only an explicit false from ShowDialog cancels; any other result lets the close
                // go ahead.
                if (confirm_box.ShowDialog() == false) 
                    Valid = false;
            }
            if(Valid) {
                // Assumes the tab sits directly in a TabControl, or the cast fails. The tab is
                // removed before Finalize_System runs.
                TabControl Parent = (TabControl)this.Parent;
                Parent.Items.Remove(this);
                _System_Manager.Finalize_System();
            }
            return Valid;
        }
        #endregion
    }
}
