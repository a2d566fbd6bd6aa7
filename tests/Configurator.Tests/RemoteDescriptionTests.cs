/*
 * Tests the shipped radio modem description XML, read from the Remote Descriptions folder beside
 * the test binaries, both through ARF50Remote_Manager and directly through XmlSerializer. The
 * constructor points Option_Class at that folder, and three of the tests then build a fresh
 * manager. The expected modem name, register names and values, baud rates, timings and AT commands
 * are those of the single XML file shipped, so changing that file means changing these asserts.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using CynoMex;
using VallaZa;
using Xunit;

namespace Configurator.Tests
{
    /// <summary>
    /// The radio modem description that ships with the program, through ARF50Remote_Manager as NewSystemCreator builds it
    /// </summary>
    public class RemoteDescriptionTests
    {
        /// <summary>
        /// xUnit builds a new class instance for every test, so this folder setting is made before
        /// each one.
        /// </summary>
        public RemoteDescriptionTests()
        {
            // as MainWindow.Init_Option_Class does
            new Option_Class().Set_RemoteDescriptionFolder(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Remote Descriptions"));
        }

        [Fact]
        public void The_shipped_description_lists_its_modem_and_its_registers_with_their_values()
        {
            var manager = new ARF50Remote_Manager();

            // Assert.Equal on sequences compares element by element, so these lists must hold
            // exactly these entries in this order.
            Assert.Equal(new[] { "Modem868" }, manager.Modem_Category_List);
            Assert.Equal(new[] { "V1.0" }, manager.Modem_Version_List);
            Assert.Equal("V1.0", manager.Modem_String_Version);
            Assert.Equal("INTERNAL", manager.Modem_Position);
            Assert.Equal(new[] { "Frequencies", "RF Power", "RF Baud Rate", "Occupation Rate" }, manager.Register_Name());
            Assert.Equal(new[] { "25 mW", "500 mW" }, manager.Register_Values("RF Power"));
            Assert.Equal(new uint[] { 9600, 19200, 38400 }, manager.Baudrate_List);
            // A power of 500 is allowed at 869.5250 but not at 869.4125, matching the
            // frequency-power table whose 869.5250 entry the last test reads as 25 and 500.
            Assert.True(manager.Check_Power_Frequency_Compatibility("869.5250", "500"));
            Assert.False(manager.Check_Power_Frequency_Compatibility("869.4125", "500"));
        }

        [Fact]
        public void Choosing_register_values_sets_the_radio_timing()
        {
            var manager = new ARF50Remote_Manager();
            // Read before the changes, so the test can check that the new period is shorter.
            decimal period = manager.Scanning_Period;

            manager.Parameter_Change_SelectedValue("RF Baud Rate", "9600 bits/s");
            manager.Parameter_Change_SelectedValue("Occupation Rate", "100 %");

            Assert.Equal(9600u, manager.Baudrate);
            Assert.Equal(30u, manager.Preambule_Time);
            Assert.Equal(100u, manager.Occupation_Rate);
            Assert.Equal("9600 bits/s", manager.Register_Current_Value("RF Baud Rate"));
            // The expected value is worked out here: 30 + 1000 / 9600 × 280 = 30 + 29.1666… ≈
            // 59.17, then multiplied by 1.
            Assert.Equal((30m + 1000m / 9600m * 280m) * 1m, manager.Scanning_Period);
            Assert.True(manager.Scanning_Period < period);
        }

        [Fact]
        public void The_remote_parameters_of_a_configuration_come_from_the_description()
        {
            var manager = new ARF50Remote_Manager();
            // Picks the second value (index 1) of every register, so each register needs at least
            // two values; the asserts below follow from those second choices.
            foreach (string register in manager.Register_Name())
                manager.Parameter_Change_SelectedValue(register, manager.Register_Values(register)[1]);

            // A fresh default ARF50Config supplies the starting remoteParameters, and the asserts
            // check the returned parameters for a master in MASTER_POLLING_MIRROR mode.
            var master = manager.Get_ARF50Config_remoteParameters(true, ARF50Type_IHM.MASTER_POLLING_MIRROR, new ARF50Config().remoteParameters);
            Assert.Equal(4800u, master.baudRate);
            Assert.Equal(10u, master.maxOccupationRate);
            Assert.Equal(48u, master.preambuleTimeMs);
            Assert.True(master.configModem);
            Assert.True(master.isInternal);
            Assert.Equal("V1.0", master.modemVersion);
            // Only the first four slots are compared; the fourth slot, past the three listed
            // rates, is 0.
            Assert.Equal(new uint[] { 9600, 19200, 38400, 0 }, master.baudRateAT.Take(4));
            Assert.Equal("ATS202=4800", master.atCommandeChangeBaudRate[0]);
            // Only the first four commands are compared, and the fourth is empty.
            Assert.Equal(new[] { "ATS200=1", "ATS201=500", "AT&W", "" }, master.atCommandeConfigAndSave.Take(4));

            // For IO_EXPANSION the same call gives no modem setup: configModem is false, the
            // version is empty and every AT command in both arrays is empty.
            var expansion = manager.Get_ARF50Config_remoteParameters(true, ARF50Type_IHM.IO_EXPANSION, new ARF50Config().remoteParameters);
            Assert.False(expansion.configModem);
            Assert.Equal("", expansion.modemVersion);
            Assert.All(expansion.atCommandeChangeBaudRate.Concat(expansion.atCommandeConfigAndSave), c => Assert.Equal("", c));
        }

        [Fact]
        public void A_description_keeps_its_dictionaries_through_a_save_and_a_load()
        {
            // Single() fails the test unless the folder holds exactly one .xml file.
            string file = Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Remote Descriptions"), "*.xml").Single();
            var serializer = new XmlSerializer(typeof(Remote_Description));
            Remote_Description description;
            using (var stream = File.OpenRead(file))
                description = (Remote_Description)serializer.Deserialize(stream);

            // Serializing to text and reading it back makes the asserts check what survives a save
            // and a load, not just the file as first read.
            var text = new StringWriter();
            serializer.Serialize(text, description);
            var back = (Remote_Description)serializer.Deserialize(new StringReader(text.ToString()));

            Assert.Equal(4, back.Parameter_Dictionary.Count);
            Assert.Equal(3, back.Parameter_Dictionary["RF Baud Rate"].Items_Dictionary.Count);
            Assert.Equal(4800u, back.Parameter_Dictionary["RF Baud Rate"].Items_Dictionary["4800 bits/s"].Baudrate_RF_Property);
            Assert.Equal(new[] { "25", "500" }, back._Frequency_Power_Dictionary["869.5250"].Authorized_Power);
        }
    }
}
