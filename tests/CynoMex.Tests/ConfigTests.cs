/*
 * Exercises the ARF50Config text format and the record types used with it. Export writes sections
 * of KEY:===value;;; entries, and constructing an ARF50Config from that text parses it back, so
 * most tests compare a second Export with the first. Setting the type property decides the mode
 * section that GetConfig returns and which parameter tabs exist. dataDevice and serialNumber are
 * checked on their own for field counts, padding and comparison.
 */
using System;
using System.Linq;
using CynoMex;
using Xunit;

namespace CynoMex.Tests
{
    /// <summary>
    /// The configuration text format and the records of the Term protocol
    /// </summary>
    public class ConfigTests
    {
        [Fact]
        public void A_default_configuration_exports_and_imports_back_to_the_same_text()
        {
            string text = new ARF50Config().Export();
            // String values are written in quotes, so the default empty modem version shows up as
            // a pair of quotes.
            Assert.Contains("MODEM_VERSION:===\"\";;;", text);
            Assert.Equal(text, new ARF50Config(text).Export());
        }

        [Fact]
        public void Every_value_survives_export_then_import()
        {
            var config = new ARF50Config();
            config.type = ARF50Type.MASTER_TRIGGER;
            var trigger = config.ARF50Config_parameters_tab.OfType<ARF50Config_triggerParameters>().Single();
            // 4294967296 is 2^32, one past the largest 32-bit unsigned value, so a serial number
            // has to hold more than 32 bits.
            trigger.serialNumberRemote[3] = new serialNumber("4294967296");
            trigger.activityAna[1] = true;
            trigger.levelOnAna[0] = 4095;
            // The value contains the format's own ;;; and :=== marks, along with ,,, and a
            // backslash, and it still has to read back unchanged.
            config.remoteParameters.modemVersion = "a,,,b;;;c:===d\\";
            config.remoteParameters.atCommandeChangeBaudRate[2] = "+++,";
            config.inputOutputParameters.typeAI[0] = enumAnaType.CURRENT4_20_mA;
            config.inputOutputParameters.edgeTypeCpt[3] = enumEdgeType.BOTH;
            config.modbusParameters.slaveId = 247;

            var back = new ARF50Config(config.Export());
            var backTrigger = back.ARF50Config_parameters_tab.OfType<ARF50Config_triggerParameters>().Single();
            Assert.Equal(ARF50Type.MASTER_TRIGGER, back.type);
            Assert.True(backTrigger.serialNumberRemote[3] == new serialNumber("4294967296"));
            // Slots that were never set keep the empty serial number through the round trip, and
            // unset string entries come back as "".
            Assert.True(backTrigger.serialNumberRemote[4] == serialNumber.serialNumberEmpty);
            Assert.True(backTrigger.activityAna[1]);
            Assert.Equal(4095u, backTrigger.levelOnAna[0]);
            Assert.Equal("a,,,b;;;c:===d\\", back.remoteParameters.modemVersion);
            Assert.Equal("+++,", back.remoteParameters.atCommandeChangeBaudRate[2]);
            Assert.Equal("", back.remoteParameters.atCommandeChangeBaudRate[3]);
            Assert.Equal(enumAnaType.CURRENT4_20_mA, back.inputOutputParameters.typeAI[0]);
            Assert.Equal(enumEdgeType.BOTH, back.inputOutputParameters.edgeTypeCpt[3]);
            Assert.Equal(247u, back.modbusParameters.slaveId);
            Assert.Equal(config.Export(), back.Export());
        }

        /// <summary>
        /// All three polling types share the polling-mirror tab and differ only in IO_ASSIGNEMENT.
        /// SLAVE has no master tab, which the null row encodes and the Where filter drops.
        /// </summary>
        [Theory]
        [InlineData(ARF50Type.MASTER_TRIGGER, enumMode.TRIGGER, enumIOAssignement.MIRROR, typeof(ARF50Config_triggerParameters))]
        [InlineData(ARF50Type.MASTER_POLLING_MIRROR, enumMode.POLLING, enumIOAssignement.MIRROR, typeof(ARF50Config_pollingMirrorParameters))]
        [InlineData(ARF50Type.MASTER_POLLING_CROSS, enumMode.POLLING, enumIOAssignement.CROSS, typeof(ARF50Config_pollingMirrorParameters))]
        [InlineData(ARF50Type.MASTER_POLLING_MODBUS, enumMode.POLLING, enumIOAssignement.MODBUS, typeof(ARF50Config_pollingMirrorParameters))]
        [InlineData(ARF50Type.SLAVE, enumMode.SLAVE, enumIOAssignement.MIRROR, null)]
        public void The_type_sets_the_mode_and_the_parameter_tabs(ARF50Type type, enumMode mode, enumIOAssignement io, Type masterTab)
        {
            var config = new ARF50Config();
            config.type = type;
            Assert.Equal(type, config.type);
            Assert.Equal(mode, config.GetConfig().sectionMode.MODE);
            Assert.Equal(io, config.GetConfig().sectionMode.IO_ASSIGNEMENT);
            Type[] expected = new[] { masterTab, typeof(ARF50Config_remoteParameters), typeof(ARF50Config_inputOutputParameters), typeof(ARF50Config_modbusParameters) }
                .Where(t => t != null).ToArray();
            // For every type, the remote, input/output and Modbus tabs follow the master tab in
            // that order.
            Assert.Equal(expected, config.ARF50Config_parameters_tab.Select(p => p.GetType()).ToArray());
            // The type is rebuilt from the exported text alone.
            Assert.Equal(type, new ARF50Config(config.Export()).type);
        }

        [Fact]
        public void A_text_that_lacks_a_section_or_a_value_is_refused()
        {
            string text = new ARF50Config().Export();
            string noModbus = text.Substring(0, text.IndexOf("<<<MODBUS_PROTOCOL>>>"));
            Assert.Equal("Parsing Section :can't find '<<<MODBUS_PROTOCOL>>>'", Assert.Throws<Exception>(() => new ARF50Config(noModbus)).Message);
            // The default text is in SLAVE mode, and changing only that value to MASTER gives text
            // the parser rejects.
            Assert.Throws<Exception>(() => new ARF50Config(text.Replace("MODE:===SLAVE", "MODE:===MASTER")));
            // An unquoted value is refused too. ThrowsAny is used because the exception type is
            // not fixed here.
            Assert.ThrowsAny<Exception>(() => new ARF50Config(text.Replace("MODEM_VERSION:===\"\"", "MODEM_VERSION:===")));
        }

        [Fact]
        public void A_device_record_of_21_fields_round_trips_and_another_count_is_refused()
        {
            // There are 21 fields: the first is a ten-digit serial number and the second is the
            // enable flag.
            string[] fields = { "0000012345", "1", "0", "1", "1", "4095", "17", "1", "2", "3", "65535", "0", "1", "0", "0", "2048", "0", "1", "3", "255", "12" };
            dataDevice data = dataDevice.parse(fields);
            Assert.Equal("0000012345", data.id_SERIAL_NUMBER.ToString());
            Assert.True(data.enable);
            Assert.Equal(fields, data.export());
            // The clone exports the same fields, and export with a separator joins them into one
            // string.
            Assert.Equal(string.Join("\t", fields), ((dataDevice)data.Clone()).export("\t"));
            Assert.Equal("dataDevice : wrong number of params", Assert.Throws<Exception>(() => dataDevice.parse(fields.Skip(1).ToArray())).Message);
        }

        [Fact]
        public void Serial_numbers_compare_by_number_and_print_ten_digits()
        {
            // Serial numbers compare by numeric value, so leading zeros do not matter, while
            // ToString pads to ten digits.
            Assert.True(new serialNumber("42") == new serialNumber("0000000042"));
            Assert.True(new serialNumber("42") != new serialNumber("43"));
            Assert.Equal("0000000042", new serialNumber("42").ToString());
            Assert.Equal("0000000000", serialNumber.serialNumberEmpty.ToString());
            Assert.Throws<Exception>(() => new serialNumber("12345678901"));
            Assert.Throws<Exception>(() => new serialNumber("SN"));
        }
    }
}
