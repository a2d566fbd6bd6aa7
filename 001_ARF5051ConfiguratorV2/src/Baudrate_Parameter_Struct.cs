/*
 * Holds an AT command prefix and two string arrays, which XmlSerializer writes under the
 * Firmware_Value_List and AT_Value_List element names.
 */
namespace VallaZa
{
    public struct Baudrate_Parameter_Struct
    {
        public string AT_Command_Start;
        [System.Xml.Serialization.XmlArrayItem("Firmware_Value")]
        [System.Xml.Serialization.XmlArray("Firmware_Value_List")]
        public string[] Firmware_Values;
        [System.Xml.Serialization.XmlArrayItem("AT_Value")]
        [System.Xml.Serialization.XmlArray("AT_Value_List")]
        public string[] AT_Values;
    }
  
}
