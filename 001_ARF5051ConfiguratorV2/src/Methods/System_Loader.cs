/*
 * Saves and reloads a whole system configuration as XML through System_Structure. Save_System
 * copies the manager's name, type, modem registers, device counts, per-device configs and serial
 * numbers into a System_Structure and serializes it to a newly created file. Load_System and
 * PreLoad_System both read through Deserialization_System, which turns any open or parse failure
 * into a false result instead of an exception. Load_System builds a fresh ARF50_System_Manager
 * from the saved counts and modem settings, then pushes the configs into it, and the serial
 * numbers too if asked. PreLoad_System only extracts summary fields for display. Modem registers
 * travel as name/value pairs, converted in each direction by Create_Modem_Structure and
 * Create_Remote_Manager.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Xml.Serialization;

namespace VallaZa
{
    public class System_Loader
    {
        //  We need an explicite constructor ...
        public System_Loader() { }


        //  XML load and save method for a whole system ...

        public void Save_System(string FilePath, ARF50_System_Manager System_To_Save, string Customer_Description)
        {
            // Create an XmlSerializer capable of serializing System_Structure objects.
            XmlSerializer Serializer = new XmlSerializer(typeof(System_Structure));

            // Create a new FileStream object.
            FileStream FileOut = new FileStream(FilePath, FileMode.Create);

            // Create an instance of System_Structure to fill in with the data of the system to save.
            System_Structure Current_Content = new System_Structure
            {
                Customer_Description = Customer_Description,
                System_Name = System_To_Save.System_Name,
                System_Type = System_To_Save.System_Type,
                Modem_Config = Create_Modem_Structure(System_To_Save.ARF50RemoteManager),
                Master_Count = System_To_Save.Master_List.Count,
                RF_Slaves_Count = System_To_Save.RF_Slave_List.Count,
                Local_Slaves_Count = System_To_Save.Local_Slave_List.Count,
                Master_Configs = System_To_Save.Get_Master_Configs(),
                RF_Slave_Configs = System_To_Save.Get_RF_Slave_Configs(),
                Local_Slave_Configs = System_To_Save.Get_Local_Slave_Configs(),
                Master_SerialNumbers = System_To_Save.Get_Master_Serial_Numbers(),
                RF_Slave_SerialNumbers = System_To_Save.Get_RF_Slave_Serial_Numbers(),
                Local_Slaves_SerialNumbers = System_To_Save.Get_Local_Slave_Serial_Numbers()
            };

            // Serialize the base Object to a file.
            Serializer.Serialize(FileOut, Current_Content);

            // Close the output stream.
            FileOut.Close();
        }

        /// <summary>
        /// Returns false and leaves Local_System_Manager untouched when the file cannot be read. On
        /// success the caller's reference is replaced by a new manager, so the object it pointed to
        /// before is no longer the one the caller holds.
        /// </summary>
        public bool Load_System(string FilePath, bool Load_SerialNumber, ref ARF50_System_Manager Local_System_Manager)
        {
            System_Structure System_Open = new System_Structure();

            if (Deserialization_System(FilePath, ref System_Open))
            {
                // We simply replace the reference pointer ...
                Local_System_Manager = new ARF50_System_Manager(System_Open.System_Type,
                                        System_Open.System_Name,
                                        Create_Remote_Manager(System_Open.Modem_Config),
                                        System_Open.Master_Count,
                                        System_Open.RF_Slaves_Count,
                                        System_Open.Local_Slaves_Count);

                // The manager is constructed with the saved counts first, and only then is each
                // device group handed its saved config list.
                Local_System_Manager.Load_Master_Configs(System_Open.Master_Configs);
                Local_System_Manager.Load_RF_Slave_Configs(System_Open.RF_Slave_Configs);
                Local_System_Manager.Load_Local_Slave_Configs(System_Open.Local_Slave_Configs);
                // When Load_SerialNumber is false, the serial numbers stored in the file are
                // ignored and only the configuration is restored.
                if (Load_SerialNumber == true)
                {
                    Local_System_Manager.Load_Master_Serial_Numbers(System_Open.Master_SerialNumbers);
                    Local_System_Manager.Load_RF_Slave_Serial_Numbers(System_Open.RF_Slave_SerialNumbers);
                    Local_System_Manager.Load_Local_Slave_Serial_Numbers(System_Open.Local_Slaves_SerialNumbers);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// On success this returns five strings in a fixed order: type label, master count, RF
        /// slave count, local slave count and customer description. On failure it returns the
        /// single element "File Problem", so callers can tell the two cases apart by array length.
        /// </summary>
        public string[] PreLoad_System(string FilePath)
        {
            // This label stays empty if System_Type matches none of the four cases below.
            string System_Type_Label = "";
            System_Structure System_Open = new System_Structure();

            if (Deserialization_System(FilePath, ref System_Open))
            {
                // Setup system type text.
                switch (System_Open.System_Type)
                {
                    case Mode_Enum.MIRROR: System_Type_Label = "Mirror"; break;
                    case Mode_Enum.PEER_TO_PEER: System_Type_Label = "Peer to peer"; break;
                    case Mode_Enum.TRIGGER: System_Type_Label = "Trigger"; break;
                    case Mode_Enum.MODBUS: System_Type_Label = "Modbus"; break;
                }
                // Send back system info.
                return new string[] { System_Type_Label, System_Open.Master_Count.ToString(), System_Open.RF_Slaves_Count.ToString(), System_Open.Local_Slaves_Count.ToString(), System_Open.Customer_Description };
            }
            else
                return new string[] { "File Problem" };
        }

        /// <summary>
        /// Every exception from opening or deserializing is caught and reported as false.
        /// System_Open is only reassigned when Deserialize returns, so on failure the caller keeps
        /// its own instance.
        /// </summary>
        private bool Deserialization_System(string FilePath, ref System_Structure System_Open)
        {
            bool Statement = true;
            // Create an XmlSerializer capable of serializing System_Structure objects.
            XmlSerializer Serializer = new XmlSerializer(typeof(System_Structure));
            // This starts as null so the finally block closes only a stream that was actually
            // opened; if the FileStream constructor throws, there is nothing to close.
            FileStream FileIn = null;
            try
            {
                // Create a new FileStream object.
                FileIn = new FileStream(FilePath, FileMode.Open);
                // Deserialize the object from the file.
                System_Open = (System_Structure)Serializer.Deserialize(FileIn);
            }
            catch
            {
                Statement = false;
            }
            finally
            {
                // Close the input stream.
                FileIn?.Close();
            }

            return Statement;
        }

        //  Return a new Remote manager build from the serialized data ...
        private ARF50Remote_Manager Create_Remote_Manager(Modem_Structure Modem_Configuration)
        {
            // The field names cross over here: the saved Modem_Version feeds Modem_Category and
            // Firmware_Version feeds Modem_Version. This mirrors Create_Modem_Structure, so a save
            // followed by a load puts each value back where it came from.
            ARF50Remote_Manager Return_Value = new ARF50Remote_Manager
            {
                Modem_Category = Modem_Configuration.Modem_Version,
                Modem_Version = Modem_Configuration.Firmware_Version
            };

            foreach (Register_Structure Modem_Register in Modem_Configuration.Value_List)
            {
                // Saved registers are reapplied by name in list order, so a name that appears
                // twice ends up with its later value applied last.
                Return_Value.Parameter_Change_SelectedValue(Modem_Register.Register_Name, Modem_Register.Register_Value);
            }
            return Return_Value;
        }

        //  Create serialized data from modem manager...
        private Modem_Structure Create_Modem_Structure(ARF50Remote_Manager Modem_Manager)
        {
            Modem_Structure Return_Value = new Modem_Structure
            {
                Modem_Version = Modem_Manager.Modem_Category,
                Firmware_Version = Modem_Manager.Modem_Version,
                Value_List = new List<Register_Structure>()
            };

            // One entry is written per name that Register_Name() returns, each paired with that
            // register's value at save time.
            foreach (string Register_Key in Modem_Manager.Register_Name())
            {
                Return_Value.Value_List.Add(new Register_Structure
                {
                    Register_Name = Register_Key,
                    Register_Value = Modem_Manager.Register_Current_Value(Register_Key)
                });
            }
            return Return_Value;
        }
    }
}
