/*
 * Builds a catalogue of modem description XML files found in Option_Class.RemoteDescriptionFolder,
 * grouped by the part of each file name before the first underscore (category) and the part after
 * it (version), and loads the chosen file with XmlSerializer into a Remote_Description. Setting
 * Modem_Category picks that category's first version, and setting Modem_Version reloads the
 * description, so every other member reads whichever file was loaded last. Baudrate, occupation
 * rate and preamble time can be set directly or copied from items chosen through
 * Parameter_Change_SelectedValue, and each change notifies bound views, including the derived
 * Scanning_Period. Get_ARF50Config_remoteParameters then copies these values and the AT command
 * lists into a remote configuration.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using CynoMex;

namespace VallaZa
{
    public class ARF50Remote_Manager : INotifyPropertyChanged
    {
        private Remote_Description _Remote_Description;
        /// <summary>
        /// Maps each category to a map of version to full file path; it is filled by
        /// Init_List_Product and is not cleared anywhere in this class.
        /// </summary>
        private Dictionary<string, Dictionary<string, string>> _FileName_Dictionnary = new Dictionary<string, Dictionary<string, string>>();

        public event PropertyChangedEventHandler PropertyChanged;

        private uint _Occupation_Rate;
        public uint Occupation_Rate
        {
            get
            {
                return _Occupation_Rate;
            }
            set
            {
                _Occupation_Rate = value;
                OnPropertyChanged("Occupation_Rate");
                // Scanning_Period is computed from this value, so bindings to it are told to
                // refresh as well; the other two scanning inputs do the same.
                OnPropertyChanged("Scanning_Period");

            }
        }

        private uint _Preambule_Time;
        public uint Preambule_Time
        {
            get
            {
                return _Preambule_Time;
            }
            set
            {
                _Preambule_Time = value;
                OnPropertyChanged("Preambule_Time");
                OnPropertyChanged("Scanning_Period");
            }
        }

        public ObservableCollection<uint> Baudrate_List
        {
            get
            {
                // A new collection is built on every read from the loaded description's strings;
                // Convert.ToUInt32 throws on a non-numeric entry, and nothing here catches a
                // missing description either.
                ObservableCollection<uint> Result = new ObservableCollection<uint>();
                foreach (string Item in _Remote_Description.Baudrate_Parameter)
                {
                    Result.Add(Convert.ToUInt32(Item));
                }

                return Result;
            }
        }

        private uint _Baudrate;
        public uint Baudrate
        {
            get
            {
                return _Baudrate;
            }
            set
            {
                _Baudrate = value;
                OnPropertyChanged("Baudrate");
                OnPropertyChanged("Scanning_Period");
            }
        }

        public ObservableCollection<string> Modem_Category_List
        {
            get
            {
                ObservableCollection<string> Result = new ObservableCollection<string>();
                foreach (string Item in _FileName_Dictionnary.Keys)
                {
                    Result.Add(Item);
                }
                return Result;
            }
        }

        private string _Modem_Category;
        public string Modem_Category
        {
            get
            {
                return _Modem_Category;
            }
            set
            {
                _Modem_Category = value;
                // The version list is announced before its first entry is picked, and picking it
                // loads that version's description; a category that is not a key makes
                // Modem_Version_List throw KeyNotFoundException, and a category with no versions
                // makes [0] throw.
                OnPropertyChanged("Modem_Version_List");
                Modem_Version = Modem_Version_List[0];
                OnPropertyChanged("Modem_Category");
            }

        }

        public ObservableCollection<string> Modem_Version_List
        {
            get
            {
                ObservableCollection<string> Result = new ObservableCollection<string>();
                foreach (string Item in _FileName_Dictionnary[Modem_Category].Keys)
                {
                    Result.Add(Item);
                }
                return Result;
            }
        }

        private string _Modem_Version;
        public string Modem_Version
        {
            get
            {
                return _Modem_Version;
            }
            set
            {
                _Modem_Version = value;
                // The file for the current category and this version is loaded before notifying,
                // so Modem_Information is read from the new description.
                Load_Product_Description();
                OnPropertyChanged("Modem_Version");
                OnPropertyChanged("Modem_Information");
            }
        }

        public string Modem_String_Version
        {
            get
            {
                // Any exception, such as no description having been loaded, yields an empty string
                // instead.
                try
                {
                    return _Remote_Description.Firmware_Version;
                }
                catch { return ""; }
            }
        }

        public string Modem_Position
        {
            get
            {
                try
                {
                    string Modem_position = _Remote_Description.Modem_Position;
                    // A null position is returned as an empty string, as is any exception, so
                    // callers can call Equals on the result.
                    if (Modem_position != null)
                    {
                        return Modem_position;
                    }
                }
                catch { }
                return "";
            }
        }

        public string Modem_Information
        {
            get
            {
                try
                {
                    return _Remote_Description.Modem_Information;
                }
                catch { return ""; }
            }
        }

        public decimal Scanning_Period
        {
            get
            {
                return Scanning_Period_Calculation();
            }
        }

        private void OnPropertyChanged(string Property_Name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(Property_Name));
            }
        }

        public ARF50Remote_Manager()
        {
            // The catalogue must be built first because both list properties read it; with no
            // usable description file, Modem_Category_List[0] throws and construction fails.
            Init_List_Product();
            Modem_Category = Modem_Category_List[0];
            // The category setter has already selected and loaded the first version, so this
            // assignment loads the same file again.
            Modem_Version = Modem_Version_List[0];
            // Defaults used until a parameter item overrides them; with these values
            // Scanning_Period is about 2026.67, as traced in Scanning_Period_Calculation.
            Occupation_Rate = 10;
            Baudrate = 2400;
            Preambule_Time = 86;
        }

        private void Init_List_Product()
        {
            try
            {
                // Only the folder's top level is listed; any exception from here on, including a
                // missing folder, ends the scan and keeps the entries added so far.
                string[] Files = Directory.GetFiles(Option_Class.RemoteDescriptionFolder);

                foreach (string Item in Files)
                {
                    // The extension test is case-sensitive, so a file ending in .XML is skipped.
                    if (Path.GetExtension(Item) == ".xml")
                    {
                        string Filename = Path.GetFileNameWithoutExtension(Item);
                        // For a name like A_B_C the category is A and the version B, and the rest
                        // is ignored; a name with no underscore makes [1] throw, which ends the
                        // scan.
                        string[] Filname_Sep = Filename.Split('_');

                        string Product_Name = Filname_Sep[0];
                        string Product_Version = Filname_Sep[1];

                        if (!_FileName_Dictionnary.Keys.Contains(Product_Name))
                        { _FileName_Dictionnary.Add(Product_Name, new Dictionary<string, string>()); }
                        // A second file with the same category and version makes Add throw, which
                        // also ends the scan.
                        _FileName_Dictionnary[Product_Name].Add(Product_Version, Item);


                    }
                }
            }
            catch
            {
            }
        }

        public string[] Get_Modem_Name_List()
        {
            Dictionary<string, Dictionary<string, string>>.KeyCollection list_name = _FileName_Dictionnary.Keys;

            return list_name.ToArray();
        }

        private void Load_Product_Description()
        {
            try
            {
                // Opens the path stored for the current category and version; if anything fails,
                // _Remote_Description keeps its previous content, which is null before the first
                // successful load.
                FileStream Stream = new FileStream(_FileName_Dictionnary[Modem_Category][Modem_Version], FileMode.Open);
                XmlSerializer Serializer = new XmlSerializer(typeof(Remote_Description));
                _Remote_Description = (Remote_Description)Serializer.Deserialize(Stream);
                Stream.Close();
            }
            catch
            {

            }
        }

        public string[] Register_Name()
        {
            Dictionary<string, Parameter_Struct>.KeyCollection Register_Name_Collection = _Remote_Description.
                Parameter_Dictionary.Keys;

            return Register_Name_Collection.ToArray();
        }

        public string[] Baudrate_Values_List()
        {
            return _Remote_Description.Baudrate_Parameter;
        }

        public string[] Register_Values(string Register_Name)
        {
            Dictionary<string, Item_Struct>.KeyCollection Items_Value_List =
                _Remote_Description.Parameter_Dictionary[Register_Name].Items_Dictionary.Keys;

            return Items_Value_List.ToArray();
        }

        public string Register_Current_Value(string Register_Name)
        {
            return _Remote_Description.Parameter_Dictionary[Register_Name].Selected_Value;
        }

        public void Parameter_Change_SelectedValue(string Register_Name, string New_Value)
        {
            // The entry is read, changed and stored back, so the dictionary holds the new
            // Selected_Value whether Parameter_Struct is a value type or a reference type.
            Parameter_Struct Buffer = _Remote_Description.Parameter_Dictionary[Register_Name];
            Buffer.Selected_Value = New_Value;
            _Remote_Description.Parameter_Dictionary[Register_Name] = Buffer;

            // Each flag marks the parameter as driving one scanning input; the chosen item's value
            // goes through the property setter so Scanning_Period refreshes. A New_Value missing
            // from Items_Dictionary throws here, after Selected_Value has already been stored.
            if (_Remote_Description.Parameter_Dictionary[Register_Name].OccupationRate_Property_Definition)
            {
                Occupation_Rate = _Remote_Description.Parameter_Dictionary[Register_Name].
                    Items_Dictionary[New_Value].OccupationRate_Property;
            }

            if (_Remote_Description.Parameter_Dictionary[Register_Name].Baudrate_Property_Definition)
            {
                Baudrate =
                    _Remote_Description.Parameter_Dictionary[Register_Name].Items_Dictionary[New_Value].Baudrate_RF_Property;
            }

            if (_Remote_Description.Parameter_Dictionary[Register_Name].Preambule_Property_Definition)
            {
                Preambule_Time =
                    _Remote_Description.Parameter_Dictionary[Register_Name].Items_Dictionary[New_Value].Preambule_Property;
            }
            // An empty property name tells bindings that every property of this object may have
            // changed.
            OnPropertyChanged("");
        }

        public string[] CommandBaudrateAT()
        {
            Dictionary<string, Parameter_Struct>.ValueCollection Parm_Values = _Remote_Description.
                Parameter_Dictionary.Values;
            // Only the first parameter flagged as baudrate, in dictionary enumeration order,
            // supplies commands, taken from its selected item; with none flagged, an empty array
            // is returned.
            foreach (Parameter_Struct Item in Parm_Values)
            {
                if (Item.Baudrate_Property_Definition)
                {
                    return Item.Items_Dictionary[Item.Selected_Value].AT_Commands;
                }
            }
            return new string[0];
        }

        public string[] CommandConfigAndSave()
        {
            List<string> Commands_List = new List<string>();
            Dictionary<string, Parameter_Struct>.ValueCollection Parm_Values = _Remote_Description.
                Parameter_Dictionary.Values;
            // Gathers the selected item's commands for every parameter not flagged as baudrate,
            // skipping any whose selected value has no item, then appends the description-wide
            // commands last.
            foreach (Parameter_Struct Item in Parm_Values)
            {
                if (Item.Baudrate_Property_Definition == false)
                {
                    try
                    {

                        Commands_List.AddRange(Item.Items_Dictionary[Item.Selected_Value].AT_Commands);
                    }
                    catch
                    {
                    }
                }
            }
            Commands_List.AddRange(_Remote_Description.AT_Commands);
            return Commands_List.ToArray();
        }

        public decimal Scanning_Period_Calculation()
        {
            decimal Result = 0;
            try
            {

                // With the constructor defaults: 1000/2400 ≈ 0.41667, times 10 times 28 ≈ 116.67,
                // plus preamble 86 ≈ 202.67, times 100/10 = 10 gives ≈ 2026.67. A baudrate or
                // occupation rate of 0 throws DivideByZeroException, so 0 is returned.
                decimal Time_Res = (decimal)1000 / (decimal)_Baudrate;
                Result = ((decimal)_Preambule_Time + (Time_Res * 10 * 28)) * (100 / (decimal)_Occupation_Rate);
                return Result;
            }
            catch
            {
                return 0;
            }
        }

        public bool Check_Power_Frequency_Compatibility(string Frequency_Value, string Power_Value)
        {
            // An empty frequency table means no restriction is defined, so every pair passes;
            // otherwise an unknown frequency throws KeyNotFoundException.
            if (_Remote_Description.Frequency_Table.Count == 0) { return true; }
            return _Remote_Description._Frequency_Power_Dictionary[Frequency_Value].Authorized_Power.Contains(Power_Value);
        }

        public ARF50Config_remoteParameters Get_ARF50Config_remoteParameters(bool Modem_Configuration, ARF50Type_IHM Product_Role, ARF50Config_remoteParameters RemoteConfig)
        {
            ARF50Config_remoteParameters Remote_Config = RemoteConfig;
            // The same Baudrate value is written to both the line and RF baudrate fields.
            Remote_Config.baudRate = Baudrate;
            Remote_Config.baudRateRF = Baudrate;
            Remote_Config.configModem = Modem_Configuration;
            Remote_Config.maxOccupationRate = Occupation_Rate;
            Remote_Config.preambuleTimeMs = Preambule_Time;
            // The match is exact and case-sensitive; a missing position gives an empty string and
            // therefore false.
            Remote_Config.isInternal = Modem_Position.Equals("INTERNAL");

            // Copies the baudrate choices in order into the fixed-size array, padding with 0 and
            // dropping extras; an array of length 4 with choices 1200 and 2400 becomes 1200, 2400,
            // 0, 0.
            for (int i = 0; i < Remote_Config.baudRateAT.Length; i++)
            {
                if (i < Baudrate_List.Count)
                {
                    Remote_Config.baudRateAT[i] = Baudrate_List[i];
                }
                else
                {
                    Remote_Config.baudRateAT[i] = 0;
                }
            }

            // Without modem configuration, or for an IO expansion product, every modem field is
            // blanked and configModem is forced to false even when true was passed in.
            if (!Modem_Configuration || Product_Role == ARF50Type_IHM.IO_EXPANSION)
            {
                Remote_Config.modemVersion = "";
                Remote_Config.configModem = false;
                for (int i = 0; i < Remote_Config.atCommandeChangeBaudRate.Length; i++)
                {
                    Remote_Config.atCommandeChangeBaudRate[i] = "";
                }
                for (int i = 0; i < Remote_Config.atCommandeConfigAndSave.Length; i++)
                {
                    Remote_Config.atCommandeConfigAndSave[i] = "";
                }
            }
            else
            {
                Remote_Config.modemVersion = Modem_String_Version;
                // Both command arrays are filled in order, padded with empty strings or cut to
                // their lengths; each call to CommandBaudrateAT or CommandConfigAndSave rebuilds
                // its list from the loaded description.
                for (int i = 0; i < Remote_Config.atCommandeChangeBaudRate.Length; i++)
                {
                    if (i < CommandBaudrateAT().Length)
                    {
                        Remote_Config.atCommandeChangeBaudRate[i] = CommandBaudrateAT()[i];
                    }
                    else
                    {
                        Remote_Config.atCommandeChangeBaudRate[i] = "";
                    }
                }

                for (int i = 0; i < Remote_Config.atCommandeConfigAndSave.Length; i++)
                {
                    if (i < CommandConfigAndSave().Length)
                    {
                        Remote_Config.atCommandeConfigAndSave[i] = CommandConfigAndSave()[i];
                    }
                    else
                    {
                        Remote_Config.atCommandeConfigAndSave[i] = "";
                    }
                }
            }
            return Remote_Config;
        }
    }

}
