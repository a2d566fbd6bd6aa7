using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;


namespace VallaZa
{
    /// <summary>
    /// Copying this struct copies only references, so every copy shares the same arrays and
    /// dictionaries.
    /// </summary>
    public struct Remote_Description
    {
        /// <summary>
        /// Stored as the "Modem" attribute of the element, not as a child element.
        /// </summary>
        [XmlAttribute("Modem")]

        public string Modem_Name;
        public string Modem_Information;
        public string Firmware_Version;
        public string Modem_Position;



        // this list is used for list object baudrate which is selected in end_device configurations whe are link to selected modem 
        [XmlArray("Baudrate_Parameter_List"),XmlArrayItem("Baudrate_Parameter")]
        public string[] Baudrate_Parameter;

        /// <summary>
        /// XmlSerializer cannot handle a Dictionary, so this is skipped and saved through
        /// ParameterXML instead.
        /// </summary>
        [XmlIgnore]
        public Dictionary<string, Parameter_Struct> Parameter_Dictionary;

        [XmlArray("Parameter_List"), XmlArrayItem("Parameter")]
        public Dictionary_Serialization.XmlDictionaryEntryCollection<string, Parameter_Struct> ParameterXML
        {
            get { return Dictionary_Serialization.XmlDictionaryEntryCollection<string, Parameter_Struct>.GetEntries(this.Parameter_Dictionary); }
            // Replaces the dictionary with a new one holding a copy of the loaded entries, so
            // later changes to the assigned collection do not reach it.
            set { this.Parameter_Dictionary = new Dictionary<string, Parameter_Struct>(value.Dictionary); }
        }

        [XmlArray("AT_Command_List"), XmlArrayItem("AT_Command")]
        public string[] AT_Commands;

        /// <summary>
        /// Same pattern as Parameter_Dictionary; it is saved only through Frequency_Table.
        /// </summary>
        [XmlIgnore]
        public Dictionary<string, Frequency_Power_Element> _Frequency_Power_Dictionary;

        [XmlArray("Frequency_Power_List"), XmlArrayItem("Frequency_Power_Item")]
        public Dictionary_Serialization.XmlDictionaryEntryCollection<string, Frequency_Power_Element> Frequency_Table
        {
            get { return Dictionary_Serialization.XmlDictionaryEntryCollection<string, Frequency_Power_Element>.GetEntries(this._Frequency_Power_Dictionary); }
            set { this._Frequency_Power_Dictionary = new Dictionary<string, Frequency_Power_Element>(value.Dictionary); }
        }

        

    }
    /// <summary>
    /// This structure define how parameter must be describe
    /// Description : translation of description layout
    /// Items_Dictionary : items used to populate comboboxes
    /// Selected value : Parameter value with box value regarding to items.
    /// </summary>
    public struct Parameter_Struct
    {
        public string Description;
       

        

        // This field defined if current register is used to configure to preambule
        public Boolean Preambule_Property_Definition;

        // This field defined if current register is used to configure to Baudrate
        public Boolean Baudrate_Property_Definition;

        // This field defined if current register is used to configure to Baudrate_RF

        public Boolean Baudrate_RF_Property_Definition;

        // This field defined if current register is used to configure to Occupation Rate
        public Boolean OccupationRate_Property_Definition;

        /// <summary>
        /// Not written to the XML file, so after loading it is null until a value is chosen at run
        /// time.
        /// </summary>
        [XmlIgnore]
        public string Selected_Value;

        [XmlIgnore]
        public Dictionary<string, Item_Struct> Items_Dictionary;

        [XmlArray("Item_List"),XmlArrayItem("Item")]
        public Dictionary_Serialization.XmlDictionaryEntryCollection<string, Item_Struct> ItemsXML
        {
            get { return Dictionary_Serialization.XmlDictionaryEntryCollection<string, Item_Struct>.GetEntries(this.Items_Dictionary); }
            // Same copying rule as ParameterXML, applied to the combobox items.
            set { this.Items_Dictionary = new Dictionary<string, Item_Struct>(value.Dictionary); }
        }
    }
}
