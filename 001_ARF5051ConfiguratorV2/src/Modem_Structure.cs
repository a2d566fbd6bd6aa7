/*
 * Describes a modem by two version strings and a list of register name/value pairs, all held as
 * strings.
 */
using System.Collections.Generic;

namespace VallaZa
{
    public struct Modem_Structure
    {
        public string Modem_Version;
        public string Firmware_Version;
        public List<Register_Structure> Value_List;
    }

    public struct Register_Structure
    {
        public string Register_Name;
        public string Register_Value;
    }

}
