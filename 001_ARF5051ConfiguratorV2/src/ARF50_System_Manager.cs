using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Collections.ObjectModel;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media.Animation;


using CynoMex;

using ControlPersoLibrary;

using Microsoft.Expression.Controls;

namespace VallaZa
{
    /// <summary>
    /// Holds one system's three product lists: masters, RF slaves and local slaves. It also holds
    /// each list's per-mode minimum and maximum. It decides which single product may be configured
    /// next, in the order RF slaves, then local slaves, then masters. Every flag raises
    /// PropertyChanged for bindings.
    /// </summary>
    public class ARF50_System_Manager : INotifyPropertyChanged
    {
        #region Fields Declaration

        private Mode_Enum _System_Type;
        private string _System_Name;
        private bool _System_Ready;

        private ARF50Remote_Manager _ARF50RemoteManager;

        private ObservableCollection<Product_Icon> _Master_List;
        /// <summary>
        /// IsNotEmpty means the count is above the minimum, so a product can be removed. IsNotFull
        /// means the count is below the maximum, so one can be added. Example: in MIRROR mode one
        /// RF slave gives IsNotEmpty false, and sixteen give IsNotFull false.
        /// </summary>
        private bool _Master_List_IsNotEmpty;
        private bool _Master_List_IsNotFull;
        private bool _Masters_Initialized;
        private int _Master_List_Maximum_Product;
        private int _Master_List_Minimum_Product;
        /// <summary>
        /// Index of the first product in the list whose state is below CREATED, written by
        /// Check_Product_Initialization. It is only meaningful while the matching _Initialized flag
        /// is false. When the whole list is created it keeps its old value.
        /// </summary>
        private int _1stMaster_NotCreated_Position;

        private ObservableCollection<Product_Icon> _RF_Slave_List;
        private bool _RF_Slave_List_IsNotEmpty;
        private bool _RF_Slave_List_IsNotFull;
        private bool _RF_Slaves_Initialized;
        private int _RF_Slave_List_Maximum_Product;
        private int _RF_Slave_List_Minimum_Product;
        private int _1stRf_Slave_NotCreated_Position;

        private ObservableCollection<Product_Icon> _Local_Slave_List;
        private bool _Local_Slave_List_IsNotEmpty;
        private bool _Local_Slave_List_IsNotFull;
        private bool _Local_Slaves_Initialized;
        private int _Local_Slave_List_Maximum_Product;
        private int _Local_Slave_List_Minimum_Product;
        private int _1stLocal_Slave_NotCreated_Position;

        #endregion

        #region Properties Declaration

        /// <summary>
        /// Fixed at construction. Init_System and Add_Master both switch on it.
        /// </summary>
        public Mode_Enum System_Type
        {
            get { return _System_Type; }
        }

        public string System_Name
        {
            get { return _System_Name; }
        }

        /// <summary>
        /// Flag permettant de savoir si le système est prêt à l'emploi
        /// </summary>
        public bool System_Ready
        {
            get
            {
                return _System_Ready;
            }
            set
            {
                _System_Ready = value;
                OnPropertyChanged("System_Ready");
            }
        }

        public ARF50Remote_Manager ARF50RemoteManager
        {
            get { return _ARF50RemoteManager; }
        }

        /// <summary>
        /// Exposed for binding. Add and remove through Add_/Remove_ methods so that capacity,
        /// initialization and readiness flags are recomputed.
        /// </summary>
        public ObservableCollection<Product_Icon> Master_List
        {
            get { return _Master_List; }
        }

        public bool Master_List_IsNotEmpty
        {
            get
            {
                return _Master_List_IsNotEmpty;
            }
            private set
            {
                _Master_List_IsNotEmpty = value;
                OnPropertyChanged("Master_List_IsNotEmpty");
            }
        }

        public bool Master_List_IsNotFull
        {
            get
            {
                return _Master_List_IsNotFull;
            }
            private set
            {
                _Master_List_IsNotFull = value;
                OnPropertyChanged("Master_List_IsNotFull");
            }
        }

        public bool Masters_Initialized
        {
            get
            {
                return _Masters_Initialized;
            }
            set
            {
                _Masters_Initialized = value;
                OnPropertyChanged("Masters_Initialized");
                // Readiness depends on the lists, so System_Ready is also announced, although its
                // stored value is only changed by Check_System_Ready.
                OnPropertyChanged("System_Ready");
            }
        }

        public ObservableCollection<Product_Icon> RF_Slave_List
        {
            get { return _RF_Slave_List; }
        }

        public bool RF_Slave_List_IsNotEmpty
        {
            get
            {
                return _RF_Slave_List_IsNotEmpty;
            }
            private set
            {
                _RF_Slave_List_IsNotEmpty = value;
                OnPropertyChanged("RF_Slave_List_IsNotEmpty");
            }
        }

        public bool RF_Slave_List_IsNotFull
        {
            get
            {
                return _RF_Slave_List_IsNotFull;
            }
            set
            {
                _RF_Slave_List_IsNotFull = value;
                OnPropertyChanged("RF_Slave_List_IsNotFull");
            }
        }

        public bool RF_Slaves_Initialized
        {
            get
            {
                return _RF_Slaves_Initialized;
            }
            set
            {
                _RF_Slaves_Initialized = value;
                OnPropertyChanged("RF_Slaves_Initialized");
                OnPropertyChanged("System_Ready");
            }
        }

        public ObservableCollection<Product_Icon> Local_Slave_List
        {
            get { return _Local_Slave_List; }
        }

        public bool Local_Slave_List_IsNotEmpty
        {
            get
            {
                return _Local_Slave_List_IsNotEmpty;
            }
            set
            {
                _Local_Slave_List_IsNotEmpty = value;
                OnPropertyChanged("Local_Slave_List_IsNotEmpty");
            }
        }

        public bool Local_Slave_List_IsNotFull
        {
            get
            {
                return _Local_Slave_List_IsNotFull;
            }
            set
            {
                _Local_Slave_List_IsNotFull = value;
                OnPropertyChanged("Local_Slave_List_IsNotFull");
            }
        }

        public bool Local_Slaves_Initialized
        {
            get
            {
                return _Local_Slaves_Initialized;
            }
            set
            {
                _Local_Slaves_Initialized = value;
                OnPropertyChanged("Local_Slaves_Initialized");
                OnPropertyChanged("System_Ready");
            }
        }

        #endregion

        #region Event Handler Declaration

        public event PropertyChangedEventHandler PropertyChanged;  
        
        #endregion

        #region Methods Declaration

        protected void OnPropertyChanged(string PropertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(PropertyName));
        }

        #endregion

        #region ARF50_System_Manager

        /// <summary>
        /// Constructeur du manager de système ARF50
        /// </summary>
        public ARF50_System_Manager()
        {
            // Default system: MIRROR, one master, one RF slave and no local slave. Load_System in
            // the main window builds this before filling it.
            _System_Type = Mode_Enum.MIRROR;
            _System_Name = "";
            _ARF50RemoteManager = new ARF50Remote_Manager();


            // Provisional values. Every Add_Device during Init_System recomputes all six capacity
            // flags from the real counts and limits.
            Master_List_IsNotFull = true;
            Master_List_IsNotEmpty = true;

            RF_Slave_List_IsNotEmpty = true;
            RF_Slave_List_IsNotFull = true;

            Local_Slave_List_IsNotEmpty = true;
            Local_Slave_List_IsNotFull = true;

            _Master_List = new ObservableCollection<Product_Icon>();
            _RF_Slave_List = new ObservableCollection<Product_Icon>();
            _Local_Slave_List = new ObservableCollection<Product_Icon>();

            System_Ready = false;

            // Any property change on the remote manager marks every CREATED product in all lists
            // as ACTUALIZE_MODEM_PARAMETERS.
            ARF50RemoteManager.PropertyChanged += new PropertyChangedEventHandler(Handler_Treatment_Modem_Configuration_Changed);

            // Must run last: Add_Device needs the lists, the limits set by Init_System and the
            // remote manager.
            Init_System(1,1,0);
        }

        /// <summary>
        /// Constructeur du manager de système ARF50
        /// </summary>
        /// <param name="Mode">Mode de fonctionnement du système ARF50</param>
        /// <param name="System_Name">Nom du système ARF50</param>
        /// <param name="ARF50RemoteManager">Instance du manager ARF50Remote</param>
        /// <param name="Master_Number">Nombre de masters à créer</param>
        /// <param name="RF_Slave_Number">Nombre de slaves RF à créer</param>
        /// <param name="Local_Slave_Number">Nombre de slaves locales à créer</param>
        public ARF50_System_Manager(Mode_Enum Mode, String System_Name, ARF50Remote_Manager ARF50RemoteManager, int Master_Number, int RF_Slave_Number = 1, int Local_Slave_Number = 0)
        {
            _System_Type = Mode;
            _System_Name = System_Name;
            // The caller's remote manager is shared, not copied, so its changes reach this system
            // through the handler below.
            _ARF50RemoteManager = ARF50RemoteManager;

            Master_List_IsNotFull = true;
            Master_List_IsNotEmpty = true;

            RF_Slave_List_IsNotEmpty = true;
            RF_Slave_List_IsNotFull = true;

            Local_Slave_List_IsNotEmpty = true;
            Local_Slave_List_IsNotFull = true;

            _Master_List = new ObservableCollection<Product_Icon>();
            _RF_Slave_List = new ObservableCollection<Product_Icon>();
            _Local_Slave_List = new ObservableCollection<Product_Icon>();

            System_Ready = false;

            ARF50RemoteManager.PropertyChanged += new PropertyChangedEventHandler(Handler_Treatment_Modem_Configuration_Changed);

            Init_System(Master_Number, RF_Slave_Number, Local_Slave_Number);
        }

        /// <summary>
        /// Initialisation du système en fonction du mode
        /// </summary>
        /// <param name="Master_Number">Nombre de masters à créer</param>
        /// <param name="RF_Slave_Number">Nombre de slaves RF à créer</param>
        /// <param name="Local_Slave_Number">Nombre de slaves locales à créer</param>
        private void Init_System(int Master_Number, int RF_Slave_Number, int Local_Slave_Number)
        {
            // Limits are set before the lists are filled, because each Add_Device compares the
            // counts against them. A mode not listed here leaves all lists empty and all limits at
            // zero.
            switch(_System_Type)
            {
                // MIRROR, PEER_TO_PEER and MODBUS share the same limits: exactly one master, 1 to
                // 16 RF slaves and 0 to 15 local slaves. They differ only in the master type.
                case Mode_Enum.MIRROR:
                    _Master_List_Maximum_Product = 1;
                    _Master_List_Minimum_Product = 1;
                    _RF_Slave_List_Maximum_Product = 16;
                    _RF_Slave_List_Minimum_Product = 1;
                    _Local_Slave_List_Maximum_Product = 15;
                    _Local_Slave_List_Minimum_Product = 0;

                    Init_List_Product(_Master_List, ARF50Type_IHM.MASTER_POLLING_MIRROR, Master_Number);
                    Init_List_Product(_RF_Slave_List, ARF50Type_IHM.RF_SLAVE, RF_Slave_Number);
                    Init_List_Product(_Local_Slave_List, ARF50Type_IHM.IO_EXPANSION, Local_Slave_Number);
                    break;

                case Mode_Enum.PEER_TO_PEER:
                    _Master_List_Maximum_Product = 1;
                    _Master_List_Minimum_Product = 1;
                    _RF_Slave_List_Maximum_Product = 16;
                    _RF_Slave_List_Minimum_Product = 1;
                    _Local_Slave_List_Maximum_Product = 15;
                    _Local_Slave_List_Minimum_Product = 0;

                    Init_List_Product(_Master_List, ARF50Type_IHM.MASTER_POLLING_CROSS, Master_Number);
                    Init_List_Product(_RF_Slave_List, ARF50Type_IHM.RF_SLAVE, RF_Slave_Number);
                    Init_List_Product(_Local_Slave_List, ARF50Type_IHM.IO_EXPANSION, Local_Slave_Number);
                    break;

                case Mode_Enum.MODBUS:
                    _Master_List_Maximum_Product = 1;
                    _Master_List_Minimum_Product = 1;
                    _RF_Slave_List_Maximum_Product = 16;
                    _RF_Slave_List_Minimum_Product = 1;
                    _Local_Slave_List_Maximum_Product = 15;
                    _Local_Slave_List_Minimum_Product = 0;

                    Init_List_Product(_Master_List, ARF50Type_IHM.MASTER_POLLING_MODBUS, Master_Number);
                    Init_List_Product(_RF_Slave_List, ARF50Type_IHM.RF_SLAVE, RF_Slave_Number);
                    Init_List_Product(_Local_Slave_List, ARF50Type_IHM.IO_EXPANSION, Local_Slave_Number);
                    break;

                // TRIGGER allows 1 to 16 masters and exactly one RF slave. Local_Slave_Number is
                // ignored, so the local list stays empty.
                case Mode_Enum.TRIGGER:
                    _Master_List_Maximum_Product = 16;
                    _Master_List_Minimum_Product = 1;
                    _RF_Slave_List_Maximum_Product = 1;
                    _RF_Slave_List_Minimum_Product = 1;
                    _Local_Slave_List_Maximum_Product = 0;
                    _Local_Slave_List_Minimum_Product = 0;

                    Init_List_Product(_Master_List, ARF50Type_IHM.MASTER_TRIGGER, Master_Number);
                    Init_List_Product(_RF_Slave_List, ARF50Type_IHM.RF_SLAVE, RF_Slave_Number);
                    break;
            }
        }

        private void Init_List_Product(ObservableCollection<Product_Icon> Product_List, ARF50Type_IHM Product_Type, int Number_Product)
        {
            // Number_Product is not checked against the list maximum. Zero or a negative value
            // adds nothing.
            for (int i = 0; i < Number_Product; i++)
            {
                Add_Device(Product_List, Product_Type);
            }
        }

        public void Finalize_System()
        {
            // Cleared directly rather than through Remove_Device, so the capacity, initialization
            // and readiness flags keep their last values.
            _Local_Slave_List.Clear();
            _RF_Slave_List.Clear();
            _Master_List.Clear();
        }

        /// <summary>
        /// Ajoute un device ARF50 à une liste de device
        /// </summary>
        /// <param name="Product_List">La liste où doit être inséré le device</param>
        /// <param name="Product_Type">Le type du device à ajouter</param>
        private void Add_Device(ObservableCollection<Product_Icon> Product_List, ARF50Type_IHM Product_Type)
        {
            // Every add ends by recomputing capacity, then initialization, then readiness, then
            // the unlocked product. Activate_Product_Configuration indexes the lists with the
            // positions written by the initialization check, so that order must stay. UNKNOWN gets
            // an empty prefix, so its label is just the index.
            String Icon_Label = "";

            switch (Product_Type)
            {
                case ARF50Type_IHM.MASTER_POLLING_CROSS:
                case ARF50Type_IHM.MASTER_POLLING_MIRROR:
                case ARF50Type_IHM.MASTER_POLLING_MODBUS:
                case ARF50Type_IHM.MASTER_TRIGGER:
                    Icon_Label = "Master ";
                    break;

                case ARF50Type_IHM.RF_SLAVE:
                    Icon_Label = "Slave ";
                    break;

                case ARF50Type_IHM.IO_EXPANSION:
                    Icon_Label = "Exp. ";
                    break;
            }

            // The count is read before the add, so labels are zero-based. The first master is
            // "Master 0" and the second is "Master 1".
            Product_List.Add(new Product_Icon(Product_Type, _ARF50RemoteManager)
            {
                Margin = new Thickness(10, 10, 10, 10),
                Height = 100,
                Width = 100,
                Icon_Label = Icon_Label + Product_List.Count
            });

            /* Seul le premier élément de la liste des produits peut voir ses attributs changer (règle d'ergonomie) */
            if (Product_List.Count >= 2)
            {
                // Duplicating is offered only on the first product, and only once there is at
                // least one other product to copy to.
                Product_List[0].Context_Menu_Duplicate.Visibility = Visibility.Visible;
            }
            else
            {
                Product_List[0].Context_Menu_Duplicate.Visibility = Visibility.Collapsed;
            }

            // Handlers go to the icon just added, which is always at the last index.
            Product_List[Product_List.Count - 1].SerialNumberLoaded += new Product_Icon.ARF50PropertyEventHandler(ARF50_System_Manager_SerialNumberLoaded);
            Product_List[Product_List.Count - 1].MouseDoubleClick += new MouseButtonEventHandler(Handler_Open_Product_Configuration);
            Product_List[Product_List.Count - 1].DuplicationClicked += new Product_Icon.ARF50PropertyEventHandler(Handler_DuplicationClicked_Treatment);
            Product_List[Product_List.Count - 1].ProductStateChanged += new Product_Icon.ARF50PropertyEventHandler(Handler_ProductStateChanged_Treatment);
            Product_List[Product_List.Count - 1].ReplaceClicked += new Product_Icon.ARF50PropertyEventHandler(Handler_Replace_Product_Treatment);

            /* Vérifie le capacité des listes de produits après cet ajout */
            Check_Lists_Capacity();

            /* Vérifie l'état d'initialisation des listes de produits après cet ajout */
            Check_Lists_Initialization();

            /* Vérifie si le système est prêt à l'emploi */
            Check_System_Ready();

            /* Autoriser la configuration des produits */
            Activate_Product_Configuration();
        }

        /// <summary>
        /// Supprime un device ARF50 d'une liste de device
        /// </summary>
        /// <param name="Product_List">La liste où doit être supprimé le device</param>
        private void Remove_Device(ObservableCollection<Product_Icon> Product_List)
        {
            /* On s'assure qu'il existe au moins 1 produit dans la liste */
            if (Product_List.Count > 0)
            {
                // Always removes the last product, so the remaining labels stay consecutive. On an
                // empty list nothing is removed, but all checks still run.
                Product_List.RemoveAt(Product_List.Count - 1);
            }

            /* On s'assure que seul le premier master peut changer ses attributs */
            if (Product_List.Count == 1)
            {
                // A single remaining product has nothing to duplicate to. When the list is empty,
                // neither branch touches index 0.
                Product_List[0].Context_Menu_Duplicate.Visibility = Visibility.Collapsed;
            }
            else if (Product_List.Count > 1)
            {
                Product_List[0].Context_Menu_Duplicate.Visibility = Visibility.Visible;
            }

            /* Vérifie le capacité des listes de produits après cet ajout */
            Check_Lists_Capacity();

            /* Vérifie l'état d'initialisation des listes de produits après cet ajout */
            Check_Lists_Initialization();

            /* Vérifie si le système est prêt à l'emploi */
            Check_System_Ready();

            /* Autoriser la configuration des produits */
            Activate_Product_Configuration();
        }

        #region Add-Remove Handling

        /// <summary>
        /// Ajoute un master à la liste des produits
        /// </summary>
        public void Add_Master()
        {
            // RF_SLAVE remains only if the mode matches no case, in which case a slave-type icon
            // goes into the master list.
            ARF50Type_IHM Master_Product_Type = ARF50Type_IHM.RF_SLAVE;

            switch(_System_Type)
            {
                case Mode_Enum.MIRROR:
                    Master_Product_Type = ARF50Type_IHM.MASTER_POLLING_MIRROR;
                    break;

                case Mode_Enum.PEER_TO_PEER:
                    Master_Product_Type = ARF50Type_IHM.MASTER_POLLING_CROSS;
                    break;

                case Mode_Enum.TRIGGER:
                    Master_Product_Type = ARF50Type_IHM.MASTER_TRIGGER;
                    break;

                case Mode_Enum.MODBUS:
                    Master_Product_Type = ARF50Type_IHM.MASTER_POLLING_MODBUS;
                    break;
            }

            Add_Device(_Master_List, Master_Product_Type);
        }

        /// <summary>
        /// Supprime un master de la liste des produits
        /// </summary>
        public void Remove_Master()
        {
            Remove_Device(_Master_List);
        }

        /// <summary>
        /// Ajoute un slave RF à la liste des produits
        /// </summary>
        public void Add_RF_Slave()
        {
            Add_Device(_RF_Slave_List, ARF50Type_IHM.RF_SLAVE);
        }

        /// <summary>
        /// Supprime un slave RF de la liste des produits
        /// </summary>
        public void Remove_RF_Slave()
        {
            Remove_Device(_RF_Slave_List);
        }

        /// <summary>
        /// Ajoute un slave local à la liste des produits
        /// </summary>
        public void Add_Local_Slave()
        {
            Add_Device(Local_Slave_List, ARF50Type_IHM.IO_EXPANSION);
        }

        /// <summary>
        /// Supprime un slave local de la liste des produits
        /// </summary>
        public void Remove_Local_Slave()
        {
            Remove_Device(_Local_Slave_List);
        }
        #endregion

        /// <summary>
        /// Vérifie les différentes listes de produits
        /// </summary>
        private void Check_Lists_Capacity()
        {
            /* Vérifie les capacités de la liste des masters */
            Check_Master_List_Capacity();

            /* Verifie les capacités de la liste des RF slaves */
            Check_RF_Slave_List_Capacity();

            /* Verifie les capacités de la liste des slaves locales */
            Check_Local_Slave_List_Capacity();
        }

         /// <summary>
        /// Vérifie l'initialisation des différentes listes de produits
        /// </summary>
        private void Check_Lists_Initialization()
        {
            // Each check also refreshes the first-not-created position that
            // Activate_Product_Configuration uses. An empty list counts as initialized.
            Masters_Initialized = Check_Product_Initialization(Master_List, ref _1stMaster_NotCreated_Position);
            RF_Slaves_Initialized = Check_Product_Initialization(RF_Slave_List, ref _1stRf_Slave_NotCreated_Position);
            Local_Slaves_Initialized = Check_Product_Initialization(Local_Slave_List, ref _1stLocal_Slave_NotCreated_Position);
        }

        /// <summary>
        /// Vérifie la liste des masters
        /// </summary>
        private void Check_Master_List_Capacity()
        {
            /* Vérifie la capacité haute de la liste des masters */
            if (_Master_List.Count >= _Master_List_Maximum_Product)
            {
                // Full at the maximum: a TRIGGER system with 16 masters can take no more.
                Master_List_IsNotFull = false;
            }
            else
            {
                Master_List_IsNotFull = true;
            }

            /* Vérifie la capacité bass de la liste des masters */
            if (_Master_List.Count <= _Master_List_Minimum_Product)
            {
                // Not removable at the minimum: a single master with a minimum of 1 cannot be
                // removed.
                Master_List_IsNotEmpty = false;
            }
            else
            {
                Master_List_IsNotEmpty = true;
            }
        }

        /// <summary>
        /// Vérifie la liste des RF slaves
        /// </summary>
        private void Check_RF_Slave_List_Capacity()
        {
            /* Vérifie la capacité haute de la liste des RF slaves */
            if (_RF_Slave_List.Count >= _RF_Slave_List_Maximum_Product)
            {
                RF_Slave_List_IsNotFull = false;
            }
            else
            {
                RF_Slave_List_IsNotFull = true;
            }

            /* Vérifie la capacité bass de la liste des RF slaves */
            if (_RF_Slave_List.Count <= _RF_Slave_List_Minimum_Product)
            {
                RF_Slave_List_IsNotEmpty = false;
            }
            else
            {
                RF_Slave_List_IsNotEmpty = true;
            }
        }

        /// <summary>
        /// Vérifie la liste des Local slaves
        /// </summary>
        private void Check_Local_Slave_List_Capacity()
        {
            /* Vérifie la capacité haute de la liste des slaves locales */
            if (_Local_Slave_List.Count >= _Local_Slave_List_Maximum_Product)
            {
                Local_Slave_List_IsNotFull = false;
            }
            else
            {
                Local_Slave_List_IsNotFull = true;
            }

            /* Vérifie la capacité bass de la liste des slaves locales */
            if (_Local_Slave_List.Count <= _Local_Slave_List_Minimum_Product)
            {
                Local_Slave_List_IsNotEmpty = false;
            }
            else
            {
                Local_Slave_List_IsNotEmpty = true;
            }
        }

        private bool Check_Product_Initialization(ObservableCollection<Product_Icon> Checked_List, ref int Position)
        {
            foreach (Product_Icon Local_Product in Checked_List)
            {
                // Ordered comparison on Actualization_State. Any state ordered below CREATED
                // counts as not created.
                if (Local_Product.Product_State < Actualization_State.CREATED)
                {
                    /* Sauvegarde de la position du prochain produit non créé */
                    Position = Checked_List.IndexOf(Local_Product);

                    // Stops at the first match, so Position is the lowest such index. If no match
                    // is found, Position is left untouched.
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Réaction à la mise à jour du numéro de série d'un device ARF50
        /// </summary>
        /// <param name="sender">Le device à l'origine de l'événement</param>
        void ARF50_System_Manager_SerialNumberLoaded(Product_Icon sender)
        {
            /* Vérifie l'initialisation des listes de produit */
            Check_Lists_Initialization();

            /* Autoriser la configuration des produits */
            Activate_Product_Configuration();

            // Only slave serial numbers trigger an update of the masters. A master's own serial
            // number changes nothing here.
            switch (sender.ARF50_Role_IHM)
            {
                /* Cas d'un slave ioexp */
                case ARF50Type_IHM.IO_EXPANSION:

                    /* Ajout du numéro de série aux masters */
                    foreach(Product_Icon Product in Master_List)
                    {
                        // Each master receives the full list of CREATED local-slave serials, not
                        // just the new one.
                        Product.Add_Local_Slave_Serial_Number(Get_Serial_Numbers_On_List(Local_Slave_List));
                    }

                    /* Indique aux masters qu'ils doivent récupérer les ID des slaves sur le système ARF50 */
                    Set_Operation_To_Do_On_Products(Master_List.ToList<Product_Icon>(), Actualization_State.ACTUALIZE_SLAVE_LISTS);

                    break;

                /* Cas d'un slave RF */
                case ARF50Type_IHM.RF_SLAVE:

                    /* Ajout du numéro de série aux masters */
                    foreach (Product_Icon Product in Master_List)
                    {
                        Product.Add_RF_Slave_Serial_Number(Get_Serial_Numbers_On_List(RF_Slave_List));
                    }

                    /* Indique aux masters qu'ils doivent récupérer les ID des slaves sur le système ARF50 */
                    Set_Operation_To_Do_On_Products(Master_List.ToList<Product_Icon>(), Actualization_State.ACTUALIZE_SLAVE_LISTS);

                    break;
            }
        }

        /// <summary>
        /// Autoriser la modification de la configuration des produits à l'origine de l'événement de mise à jour de la serie
        /// </summary>
        private void Activate_Product_Configuration()
        {
            // Unlocks exactly one product: the first not-created one in the first incomplete list,
            // taken in the order RF slaves, local slaves, masters. Every later not-created product
            // in that list and in the lists after it is locked. Example: RF slaves [CREATED, new,
            // new] and locals [new] leave RF 1 configurable, while RF 2 and local 0 are locked.
            // When all three lists are initialized, nothing changes.
            List<Product_Icon> Product_List = new List<Product_Icon>();

            if (!RF_Slaves_Initialized)
            {
                if (_RF_Slave_List[_1stRf_Slave_NotCreated_Position].Config_To_Load != null)
                {
                    // A product that already has a loaded configuration waits for its serial
                    // number instead of being configured by hand.
                    _RF_Slave_List[_1stRf_Slave_NotCreated_Position].Product_State = Actualization_State.WAIT_SERIAL_NUMBER;
                }
                else
                {
                    _RF_Slave_List[_1stRf_Slave_NotCreated_Position].Product_State = Actualization_State.IS_CONFIGURABLE;
                }

                for (int i = _1stRf_Slave_NotCreated_Position + 1; i < _RF_Slave_List.Count; i++)
                {
                    if (_RF_Slave_List[i].Product_State < Actualization_State.CREATED)
                    {
                        Product_List.Add(_RF_Slave_List[i]);
                    }
                }

                // Whole lists are added, but the final loop only locks products still below
                // CREATED.
                Product_List.AddRange(Local_Slave_List);
                Product_List.AddRange(Master_List);
            }

            else if (!Local_Slaves_Initialized)
            {
                if (_Local_Slave_List[_1stLocal_Slave_NotCreated_Position].Config_To_Load != null)
                {
                    _Local_Slave_List[_1stLocal_Slave_NotCreated_Position].Product_State = Actualization_State.WAIT_SERIAL_NUMBER;
                }
                else
                {
                    _Local_Slave_List[_1stLocal_Slave_NotCreated_Position].Product_State = Actualization_State.IS_CONFIGURABLE;
                }

                for (int i = _1stLocal_Slave_NotCreated_Position + 1; i < _Local_Slave_List.Count; i++)
                {
                    if (_Local_Slave_List[i].Product_State < Actualization_State.CREATED)
                    {
                        Product_List.Add(_Local_Slave_List[i]);
                    }
                }

                Product_List.AddRange(Master_List);

            }

            else if (!Masters_Initialized)
            {
                if (_Master_List[_1stMaster_NotCreated_Position].Config_To_Load != null)
                {
                    _Master_List[_1stMaster_NotCreated_Position].Product_State = Actualization_State.WAIT_SERIAL_NUMBER;
                }
                else
                {
                    _Master_List[_1stMaster_NotCreated_Position].Product_State = Actualization_State.IS_CONFIGURABLE;
                }

                for (int i = _1stMaster_NotCreated_Position + 1; i < _Master_List.Count; i++)
                {
                    if (_Master_List[i].Product_State < Actualization_State.CREATED)
                    {
                        Product_List.Add(_Master_List[i]);
                    }
                }
            }

            // Products at or past CREATED are never locked, so finished devices stay usable.
            foreach (Product_Icon Local_Product in Product_List)
            {
                if(Local_Product.Product_State < Actualization_State.CREATED)
                {
                    Local_Product.Product_State = Actualization_State.IS_LOCKED;
                }
            }
        }

        #region Mouse Double Clicking Handler
      
        /// <summary>
        /// Récupérer le produit sur lequel un double clic est activé
        /// </summary>
        private void Handler_Open_Product_Configuration(object sender, MouseButtonEventArgs Args)
        {
            // Only a left-button double-click opens the product.
            if (Args.ChangedButton == MouseButton.Left)
            {
                Double_Clicking_Treatment((Product_Icon)sender);
            }
        }

        /// <summary>
        /// Récupérer le numéro de série du produit sélectionner pour le configurer
        /// </summary>
        /// <param name="Local_Product"></param>
        private void Double_Clicking_Treatment(Product_Icon Local_Product)
        {
            /* Retrait du Handler ProductStateHandler */
            Local_Product.ProductStateChanged -= new Product_Icon.ARF50PropertyEventHandler(Handler_ProductStateChanged_Treatment);

            // State machine for one product. After choosing a serial number or writing to the
            // device, the method calls itself with the new state to continue. The
            // ProductStateChanged handler is detached for the duration, so that intermediate state
            // changes do not each trigger a readiness check.
            switch (Local_Product.Product_State)
            {
                /*******************************************/
                /*** Device non configuré                ***/
                /*******************************************/
                case Actualization_State.IS_CONFIGURABLE:
                // Both states first need a serial number. If the selection is cancelled, nothing
                // changes and there is no re-entry.
                case Actualization_State.WAIT_SERIAL_NUMBER:
                    /* appel de la fonction de sélection de numéro de série */
                    if (Open_SerialNumber_Selection_Window(Local_Product, true))
                    {
                        // A product with a loaded configuration moves to
                        // CHECK_LOADED_CONFIGURATION, so the next pass writes that configuration
                        // instead of initializing a fresh one.
                        if (Local_Product.Config_To_Load != null)
                        {
                            Local_Product.Product_State = Actualization_State.CHECK_LOADED_CONFIGURATION;
                        }
                        else
                        {
                            /* Initialisation et configuration du device */
                            Local_Product.Initialize_ARF50Config();
                        }

                        /* repasse dans le gestionnaire de double clic avec le nouveau state */
                        Double_Clicking_Treatment(Local_Product);
                    }
                    break;

                /*******************************************/
                /*** Device configuré                    ***/
                /*******************************************/
                case Actualization_State.CREATED:
                    /* Ouverture du configurateur en fonction du type de ARF50 */
                    Local_Product.Open_Configuration_Window(Local_Product.Last_Config);

                    /* Gestion des duplications d'une configuration à plusieurs device */
                    Check_Config_Duplication(Local_Product);

                    /* Vérifie si le Système est prêt à l'emploi */
                    Check_System_Ready();

                    break;

                /***********************************************/
                /*** Ecriture de la configuration chargée    ***/
                /***********************************************/
                case Actualization_State.CHECK_LOADED_CONFIGURATION:
                    Confirm_DialogBox Dialog = new Confirm_DialogBox("The configuration will be saved", false, "OK", "Cancel");
                    Dialog.Owner = Window.GetWindow(Local_Product);

                    Local_Product.Write_Config_On_ARF50(Local_Product.Config_To_Load, "Saving Config...");

                    /* Vérifie si le Système est prêt à l'emploi */
                    Check_System_Ready();

                    break;

                /*************************************************/
                /*** Ecriture d'une configuration sur le device ***/
                /*************************************************/
                case Actualization_State.WRITE_CONFIGURATION:
                    Local_Product.Write_Config_On_ARF50(Local_Product.Last_Config, "Saving Config...");

                    /* Vérifie si le Système est prêt à l'emploi */
                    Check_System_Ready();

                    break;

                /******************************************************/
                /*** Ecriture des paramètres modems sur le device     ***/
                /******************************************************/
                case Actualization_State.ACTUALIZE_MODEM_PARAMETERS:
                    Local_Product.Write_Config_On_ARF50(Local_Product.Last_Config, "Saving modem parameters...");
                    // Re-enter only if the write moved the state. Otherwise the call would land in
                    // this same case again without end.
                    if (Local_Product.Product_State != Actualization_State.ACTUALIZE_MODEM_PARAMETERS)
                    {
                        Double_Clicking_Treatment(Local_Product);
                    }

                    break;
                
                /******************************************************/
                /*** Ecriture de la liste des ID slaves sur un master ***/
                /******************************************************/
                case Actualization_State.ACTUALIZE_SLAVE_LISTS:
                    Local_Product.Write_Config_On_ARF50(Local_Product.Last_Config, "Saving slave ID...");
                    // This re-entry is unconditional, so the write must leave
                    // ACTUALIZE_SLAVE_LISTS or this case repeats.
                    Double_Clicking_Treatment(Local_Product);

                    break;
            }

            /* Repassage du Handler ProductStateHandler */
            Local_Product.ProductStateChanged += new Product_Icon.ARF50PropertyEventHandler(Handler_ProductStateChanged_Treatment);
        }

        /// <summary>
        /// Ouvre la fenêtre de sélection d'un numéro de série
        /// </summary>
        /// <param name="ARF50_Icon">Product_Icon à l'origine de l'ouverture de fenêtre de sélection d'un numéro de série</param>
        private bool Open_SerialNumber_Selection_Window(Product_Icon ARF50_Icon, bool Init_Product)
        {
            SerialNumberSelectionDialogBox Serial_Number_Selection_Dialog_Box = new SerialNumberSelectionDialogBox(this, ARF50_Icon.Icon_Label);
            Serial_Number_Selection_Dialog_Box.Owner = Window.GetWindow(ARF50_Icon);

            var Result = Serial_Number_Selection_Dialog_Box.ShowDialog();

            // Result == true already excludes null.
            if ((Result == true) && (Result != null))
            {
                // true means the first assignment of a device. false means a replacement, which
                // keeps the existing configuration. Handler_Replace_Product_Treatment then writes
                // that configuration.
                if(Init_Product)
                {
                    ARF50_Icon.Init_ARF50(Serial_Number_Selection_Dialog_Box.Product_Selected);
                }
                else
                {
                    ARF50_Icon.Replace_Product(Serial_Number_Selection_Dialog_Box.Product_Selected);
                }

                return true;
            }

            return false;
        }
        #endregion

        #region Product Serial Number Informations

        /// <summary>
        /// Récupérer les numéros de série du système.
        /// </summary>
        /// <returns>Liste des numéros de série des produits du système.</returns>
        public List<string> Get_All_Serial_Numbers()
        {
            // The order is masters, RF slaves, local slaves.
            List<string> List_Serial_Number = new List<string>();

            List_Serial_Number.AddRange(Get_Master_Serial_Numbers());
            List_Serial_Number.AddRange(Get_RF_Slave_Serial_Numbers());
            List_Serial_Number.AddRange(Get_Local_Slave_Serial_Numbers());

            return List_Serial_Number;
        }

        /// <summary>
        /// Récupérer les numéros de série des produits masters du système.
        /// </summary>
        /// <returns>Liste des numéros de série des produits masters du système.</returns>
        public List<string> Get_Master_Serial_Numbers()
        {
            return Get_Serial_Numbers_On_List(Master_List);
        }

        /// <summary>
        /// Récupérer les numéros de série des produits RF slave du système.
        /// </summary>
        /// <returns>Liste des numéros de série des produits RF slave du système.</returns>
        public List<string> Get_RF_Slave_Serial_Numbers()
        {
            return Get_Serial_Numbers_On_List(RF_Slave_List);
        }

        /// <summary>
        /// Récupérer les numéros de série des produits slave locales du système.
        /// </summary>
        /// <returns>Liste des numéros de série des produits slave locales du système.</returns>
        public List<string> Get_Local_Slave_Serial_Numbers()
        {
            return Get_Serial_Numbers_On_List(Local_Slave_List);
        }

        /// <summary>
        /// Récupérer les numéros de série des produits d'une liste donnée.
        /// </summary>
        /// <param name="List_Product">Liste de produits.</param>
        /// <returns>Numéros de série de la liste des produits.</returns>
        private List<string> Get_Serial_Numbers_On_List(ObservableCollection<Product_Icon> List_Product)
        {
            List<string> Serial_Numbers_List = new List<string>();

            foreach (Product_Icon Product in List_Product)
            {
                // Only CREATED products contribute, so entry i of the result is not necessarily
                // product i. The Load_ methods assign serials by position.
                if (Product.Product_State == Actualization_State.CREATED)
                {
                    Serial_Numbers_List.Add(Product.Serial_Number);
                }
            }

            return Serial_Numbers_List;
        }
        #endregion

        #region Product Configs Informations

        /// <summary>
        /// Récupérer les configs des produits ARF50 de type master.
        /// </summary>
        /// <returns>Liste des configs des produits ARF50 de type master.</returns>
        public List<ARF50Config> Get_Master_ARF50Configs()
        {
            return Get_ARF50Config_On_List(Master_List);
        }

        /// <summary>
        /// Récupérer les configs des produits ARF50 de type slave rf.
        /// </summary>
        /// <returns>Liste des configs des produits ARF50 de type slave rf.</returns>
        public List<ARF50Config> Get_RF_Slave_ARF50Configs()
        {
            return Get_ARF50Config_On_List(RF_Slave_List);
        }

        /// <summary>
        /// Récupérer les configs des produits ARF50 de type slave locale.
        /// </summary>
        /// <returns>Liste des configs des produits ARF50 de type slave locale.</returns>
        public List<ARF50Config> Get_Local_Slave_ARF50Configs()
        {
            return Get_ARF50Config_On_List(Local_Slave_List);
        }

        /// <summary>
        /// Récupérer les configurations des produits d'une liste donnée.
        /// </summary>
        /// <param name="List_Product">Liste de produits.</param>
        /// <returns>Configurations de la liste des produits.</returns>
        private List<ARF50Config> Get_ARF50Config_On_List(ObservableCollection<Product_Icon> List_Product)
        {
            List<ARF50Config> List_config = new List<ARF50Config>();

            foreach (Product_Icon Product in List_Product)
            {
                if (Product.Product_State == Actualization_State.CREATED)
                {
                    try
                    {
                        // If reading Last_Config throws, that product is silently left out.
                        List_config.Add(Product.Last_Config);
                    }
                    catch { }
                }
            }

            return List_config;
        }

        /// <summary>
        /// Télécharger (en XML) la configuration des produits ARF50 de type master.
        /// </summary>
        /// <returns>Liste des configurations (en XML) des produits ARF50 de type master.</returns>
        public List<string> Get_Master_Configs()
        {
            return Get_Config_On_List(Master_List);
        }

        /// <summary>
        /// Télécharger (en XML) la configuration des produits ARF50 de type slave rf.
        /// </summary>
        /// <returns>Liste des configurations (en XML) des produits ARF50 de type slave rf.</returns>
        public List<string> Get_RF_Slave_Configs()
        {
            return Get_Config_On_List(RF_Slave_List);
        }

        /// <summary>
        /// Télécharger (en XML) la configurations des produits ARF50 de type slave locale.
        /// </summary>
        /// <returns>Liste des configurations (en XML) des produits ARF50 de type slave locale.</returns>
        public List<string> Get_Local_Slave_Configs()
        {
            return Get_Config_On_List(Local_Slave_List);
        }

        /// <summary>
        /// Récupérer les configurations (en XML) des produits d'une liste donnée.
        /// </summary>
        /// <param name="List_Product">Liste de produits.</param>
        /// <returns>Configurations (en XML) de la liste des produits.</returns>
        private List<string> Get_Config_On_List(ObservableCollection<Product_Icon> List_Product)
        {
            List<string> List_config = new List<string>();

            foreach (Product_Icon Product in List_Product)
            {
                if (Product.Product_State == Actualization_State.CREATED)
                {
                    try
                    {
                        // Products whose configuration cannot be read or converted are skipped, so
                        // the list can be shorter than the number of created products.
                        List_config.Add(Product.Last_Config.GetConfig().ToString());
                    }
                    catch { }
                }
            }

            return List_config;

        }
        #endregion

        #region Product State Updatting

        /// <summary>
        /// Permet de déterminer l'action à réaliser sur une liste de produit
        /// </summary>
        /// <param name="Product_List"></param>
        /// <param name="Operation_To_Do"></param>
        private void Set_Operation_To_Do_On_Products(List<Product_Icon> Product_List, Actualization_State Operation_To_Do)
        {
            foreach (Product_Icon Product in Product_List)
            {
                // Only finished products receive the operation. Products still being set up keep
                // their current state.
                if (Product.Product_State == Actualization_State.CREATED)
                {
                    Product.Product_State = Operation_To_Do;
                }
            }
        }

        #endregion

        /// <summary>
        /// Trt changement de config de modem
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="Args"></param>
        private void Handler_Treatment_Modem_Configuration_Changed(object sender, PropertyChangedEventArgs Args)
        {
            /* Création d'une concaténation des listes de produits */
            List<Product_Icon> Product_List = new List<Product_Icon>();

            // Any property change on the remote manager, whatever its name, re-flags all three
            // lists.
            Product_List.AddRange((Master_List).ToList<Product_Icon>());
            Product_List.AddRange((RF_Slave_List).ToList<Product_Icon>());
            Product_List.AddRange((Local_Slave_List).ToList<Product_Icon>());

            Set_Operation_To_Do_On_Products(Product_List, Actualization_State.ACTUALIZE_MODEM_PARAMETERS);
        }

        #region Handling Duplication Config

        /// <summary>
        /// Permet de définir s'il faut proposer au client la duplication d'une config
        /// </summary>
        /// <param name="Local_Product"></param>
        private void Check_Config_Duplication(Product_Icon Local_Product)
        {
            // Duplication is offered only for local slaves, RF slaves and trigger masters, and
            // only while some product in that list is not yet CREATED. Polling masters never offer
            // it.
            ObservableCollection<Product_Icon> duplicated_list = new ObservableCollection<Product_Icon>();

            bool make_duplication = false;
            string message_dialog = "";

            /* Vérifie le type du produit sur lequel est réalisé la config */
            switch (Local_Product.ARF50_Role_IHM)
            {
                case ARF50Type_IHM.IO_EXPANSION:
                    if(Local_Slaves_Initialized == false)
                    {
                        make_duplication = true;
                        duplicated_list = Local_Slave_List;
                        message_dialog = "Do you want to duplicate configuration to all Local Slaves ?";
                    }

                    break;

                case ARF50Type_IHM.RF_SLAVE:
                    if(RF_Slaves_Initialized == false)
                    {
                        make_duplication = true;
                        duplicated_list = RF_Slave_List;
                        message_dialog = "Do you want to duplicate configuration to all RF Slaves ?";
                    }

                    break;
                
                case ARF50Type_IHM.MASTER_TRIGGER:
                    if(Masters_Initialized == false)
                    {
                        make_duplication = true;
                        duplicated_list = Master_List;
                        message_dialog = "Do you want to duplicate configuration to all Masters ?";
                    }

                    break;
            }

            if (make_duplication)
            {
                Confirm_DialogBox confirm_dialog_box = new Confirm_DialogBox(message_dialog, true, "OK", "Cancel");
                confirm_dialog_box.Owner = Window.GetWindow(Local_Product);

                bool? OK_Selected = confirm_dialog_box.ShowDialog();

                // OK_Selected == true already excludes null.
                if ((OK_Selected == true) && (OK_Selected != null))
                {
                    Config_Duplication_Treatment(Local_Product, duplicated_list);
                }
            }
        }

        /// <summary>
        /// Traitement algo config duplication
        /// </summary>
        /// <param name="Local_Product"></param>
        private void Config_Duplication_Treatment(Product_Icon Local_Product, ObservableCollection<Product_Icon> Local_List)
        {
            DuplicationConfiguration_DialogBox Duplication_Config_Dialog_Box = new DuplicationConfiguration_DialogBox(Local_Product, Local_List);
            Duplication_Config_Dialog_Box.Owner = Window.GetWindow(Local_Product);

            var result = Duplication_Config_Dialog_Box.ShowDialog();

            if ((result == true) && (result != null))
            {
                // Each chosen product goes through serial selection. Only those that end up
                // CREATED receive the source's Last_Config, so a cancelled selection skips that
                // product.
                foreach (Product_Icon product in Duplication_Config_Dialog_Box.Product_To_Duplicate)
                {
                    Open_SerialNumber_Selection_Window(product, true);

                    if (product.Product_State == Actualization_State.CREATED)
                    {
                        product.Set_New_Configuration(Local_Product.Last_Config);
                    }
                }
            }
        }

        /// <summary>
        /// Traitement à suivre en cas de clic pour dupliquer une configuration
        /// </summary>
        /// <param name="sender"></param>
        private void Handler_DuplicationClicked_Treatment(Product_Icon sender) 
        {
            // Same role and initialization filter as Check_Config_Duplication, but without the
            // confirmation prompt.
            switch (sender.ARF50_Role_IHM)
            {
                case ARF50Type_IHM.IO_EXPANSION:
                    if (Local_Slaves_Initialized == false)
                    {
                        Config_Duplication_Treatment(sender, Local_Slave_List);
                    }

                    break;

                case ARF50Type_IHM.RF_SLAVE:
                    if (RF_Slaves_Initialized == false)
                    {
                        Config_Duplication_Treatment(sender, RF_Slave_List);
                    }

                    break;

                case ARF50Type_IHM.MASTER_TRIGGER:
                    if (Masters_Initialized == false)
                    {
                        Config_Duplication_Treatment(sender, Master_List);
                    }

                    break;
            }
        }

        #endregion

        #region Handling Replace Product

        private void Handler_Replace_Product_Treatment(Product_Icon sender)
        {
            if (Open_SerialNumber_Selection_Window(sender, false))
            {
                // The new device receives the configuration of the one it replaces.
                sender.Write_Config_On_ARF50(sender.Last_Config, "Saving Config...");
            }
        }

        #endregion

        #region Handling Check System

        /// <summary>
        /// Traitement envoyé au Dispatcher IHM
        /// </summary>
        private delegate void IHM_Actualization_Delegate();

        /// <summary>
        /// Déclenchement du Dispatcher IHM
        /// </summary>
        /// <param name="sender"></param>
        private void Handler_ProductStateChanged_Treatment(Product_Icon sender)
        {
            /* En provenance d'un thread autre que IHM le systeme ne peut faire de binding. Donc déclenchement d'un thread avec priorité IHM */
            sender.Dispatcher.Invoke(new IHM_Actualization_Delegate(Check_System_Ready), new object[] { });
        }

        /// <summary>
        /// Vérifie si le système est prêt à l'emploi
        /// </summary>
        private void Check_System_Ready()
        {
            /* Création d'une concaténation des listes de produits */
            List<Product_Icon> Product_List = new List<Product_Icon>();

            // Ready only when every product in all three lists is CREATED. The owner of the notice
            // is taken from Master_List[0], so at least one master must exist.
            Product_List.AddRange((Master_List).ToList<Product_Icon>());
            Product_List.AddRange((Local_Slave_List).ToList<Product_Icon>());
            Product_List.AddRange((RF_Slave_List).ToList<Product_Icon>());

            bool Ready = true;

            /* Verification de l'état de configuration de chaque device */
            foreach (Product_Icon Product in Product_List)
            {
                if(Product.Product_State != Actualization_State.CREATED)
                {
                   Ready = false;
                   break;
                }
            }

            /* Le système vient de devenir prêt : information de l'utilisateur */
            if ((Ready) && (!System_Ready))
            {
                // Shown only on the transition from not ready to ready, because System_Ready is
                // updated afterwards.
                Confirm_DialogBox ok_dialog = new Confirm_DialogBox("System is ready to use", false, "OK", "Cancel");
                ok_dialog.Owner = Window.GetWindow(Master_List[0]);
                ok_dialog.ShowDialog();
            }

            // Set on every call, so PropertyChanged fires even when the value does not change.
            System_Ready = Ready;
        }
        #endregion

        /// <summary>
        /// Charger une liste de numéros de série sur une liste de produits
        /// </summary>
        /// <param name="Serial_Number_List"></param>
        /// <param name="Product_List"></param>
        private void Load_Serial_Numbers_On_List(List<string> Serial_Number_List, ObservableCollection<Product_Icon> Product_List)
        {
            // Serials are assigned by position from index 0. The list must not be longer than
            // Product_List or indexing throws. A shorter list leaves the remaining products
            // untouched.
            for (int i = 0; i < Serial_Number_List.Count; i++)
            {
                Product_List[i].Init_With_SerialNumber(Serial_Number_List[i]);
            }
        }

        /// <summary>
        /// Charger des numéros de série sur les produits ARF50 de type master.
        /// </summary>
        /// <param name="Master_Serial_Numbers_List">Liste des numéros de série des produits ARF50 de type master à charger.</param>
        public void Load_Master_Serial_Numbers(List<string> Master_Serial_Numbers_List)
        {
            Load_Serial_Numbers_On_List(Master_Serial_Numbers_List, Master_List);
        }

        /// <summary>
        /// Charger des numéros de série sur les produits ARF50 de type slave locale.
        /// </summary>
        /// <param name="Local_Slave_Serial_Numbers_List">Liste des numéros de série des produits ARF50 de type slave locale à charger.</param>
        public void Load_Local_Slave_Serial_Numbers(List<string> Local_Slave_Serial_Numbers_List)
        {
            Load_Serial_Numbers_On_List(Local_Slave_Serial_Numbers_List, Local_Slave_List);
        }

        /// <summary>
        /// Charger des numéros de série sur les produits ARF50 de type slave RF.
        /// </summary>
        /// <param name="RF_Slave_Serial_Numbers_List">Liste des numéros de série des produits ARF50 de type slave RF à charger.</param>
        public void Load_RF_Slave_Serial_Numbers(List<string> RF_Slave_Serial_Numbers_List)
        {
            Load_Serial_Numbers_On_List(RF_Slave_Serial_Numbers_List, RF_Slave_List);
        }

        /// <summary>
        /// Charger des configs sur une liste de Product_Icon (quelle que soit leurs types)
        /// </summary>
        /// <param name="Config_List">Liste des configs de Product_Icon à charger.</param>
        /// <param name="Product_List">Produits sur lequel les Config_List doivent être chargées.</param>
        private void Load_Product_Configs_On_List(List<string> Config_List, ObservableCollection<Product_Icon> Product_List)
        {
            // Same positional rule as for serial numbers. Afterwards
            // Activate_Product_Configuration re-evaluates which product is unlocked.
            for (int i = 0; i < Config_List.Count;i++)
            {
                Product_List[i].Init_With_Configuration(Config_List[i]);
            }

            Activate_Product_Configuration();
        }

        /// <summary>
        /// Charger des configs sur les produits ARF50 de type master.
        /// </summary>
        /// <param name="Master_Configs_List">Liste des configs des produits ARF50 de type master à charger.</param>
        public void Load_Master_Configs(List<string> Master_Configs_List)
        {
            Load_Product_Configs_On_List(Master_Configs_List, Master_List);
        }

        /// <summary>
        /// Charger des configs sur les produits ARF50 de type slave locale.
        /// </summary>
        /// <param name="Local_Slave_Configs_List">Liste des configs des produits ARF50 de type slave locale à charger.</param>
        public void Load_Local_Slave_Configs(List<string> Local_Slave_Configs_List)
        {
            Load_Product_Configs_On_List(Local_Slave_Configs_List, Local_Slave_List);
        }

        /// <summary>
        /// Charger des configs sur les produits ARF50 de type slave RF.
        /// </summary>
        /// <param name="RF_Slave_Configs_List">Liste des configs des produits ARF50 de type slave RF à charger.</param>
        public void Load_RF_Slave_Configs(List<string> RF_Slave_Configs_List)
        {
            Load_Product_Configs_On_List(RF_Slave_Configs_List, RF_Slave_List);
        }

        #endregion
    }
}
