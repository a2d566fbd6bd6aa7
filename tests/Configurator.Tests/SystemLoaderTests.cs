/*
 * Checks System_Loader.PreLoad_System, which reads a System_Structure saved with XmlSerializer and
 * returns its summary as strings. A valid file gives the system type as text, the master, RF slave
 * and local slave counts, then the customer description. A file with another XML root, or a path
 * with no file, gives the single entry "File Problem".
 */
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using VallaZa;
using Xunit;

namespace Configurator.Tests
{
    /// <summary>
    /// The summary that the load dialog shows of a saved system
    /// </summary>
    public class SystemLoaderTests
    {
        [Fact]
        public void A_saved_system_gives_its_summary_and_another_file_a_file_problem()
        {
            string file = Path.GetTempFileName();
            try
            {
                var system = new System_Structure
                {
                    System_Name = "Plant",
                    Customer_Description = "Pumping station",
                    System_Type = Mode_Enum.TRIGGER,
                    Modem_Config = new Modem_Structure { Modem_Version = "Modem868", Firmware_Version = "V1.0", Value_List = new List<Register_Structure>() },
                    Master_Count = 1,
                    RF_Slaves_Count = 3,
                    Local_Slaves_Count = 2
                };
                using (var stream = File.Create(file))
                    new XmlSerializer(typeof(System_Structure)).Serialize(stream, system);

                // System_Name and the modem settings are not part of the summary, and TRIGGER
                // comes back as "Trigger".
                Assert.Equal(new[] { "Trigger", "1", "3", "2", "Pumping station" }, new System_Loader().PreLoad_System(file));

                File.WriteAllText(file, "<Remote_Description/>");
                Assert.Equal(new[] { "File Problem" }, new System_Loader().PreLoad_System(file));
                // The suffixed path is never created, so the finally block only has to delete the
                // temp file.
                Assert.Equal(new[] { "File Problem" }, new System_Loader().PreLoad_System(file + ".missing"));
            }
            finally { File.Delete(file); }
        }
    }
}
