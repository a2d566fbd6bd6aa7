/*
 * Wraps one string list, which XmlSerializer writes as a Power_List element containing Power_Item
 * children.
 */
using System.Collections.Generic;

namespace VallaZa
{
    public struct Frequency_Power_Element
    {
        [System.Xml.Serialization.XmlArray("Power_List")]
        [System.Xml.Serialization.XmlArrayItem("Power_Item")]
        public List<string> Authorized_Power;
    }
}
