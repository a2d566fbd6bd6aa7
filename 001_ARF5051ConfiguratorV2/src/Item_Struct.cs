/*
 * Groups four unsigned numeric properties with an array of AT command strings, serialized as
 * AT_Command_List holding AT_Command elements.
 */
namespace VallaZa
{
    public struct Item_Struct
    {
        public uint Preambule_Property;
        public uint Baudrate_Property;
        public uint Baudrate_RF_Property;
        public uint OccupationRate_Property;
        [System.Xml.Serialization.XmlArray("AT_Command_List")]
        [System.Xml.Serialization.XmlArrayItem("AT_Command")]
        public string[] AT_Commands;
    }
}
