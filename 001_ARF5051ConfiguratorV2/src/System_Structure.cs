/*
 * Describes one system by name, description, mode and modem settings, plus counts, serial numbers
 * and configuration strings for masters, RF slaves and local slaves.
 */
using System;
using System.Collections.Generic;

namespace VallaZa
{
    public struct System_Structure
    {
        public string System_Name;
        public string Customer_Description;
        public Mode_Enum System_Type;
        public Modem_Structure Modem_Config;
        public int Master_Count;
        public int RF_Slaves_Count;
        public int Local_Slaves_Count;
        /// <summary>
        /// Copying this struct copies only the list references, so every copy reads and changes the
        /// same lists.
        /// </summary>
        public List<String> Master_SerialNumbers;
        public List<String> RF_Slave_SerialNumbers;
        public List<String> Local_Slaves_SerialNumbers;
        public List<String> Master_Configs;
        public List<String> RF_Slave_Configs;
        public List<String> Local_Slave_Configs;
    }
}
