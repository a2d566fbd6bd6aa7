/*
 * Drives the CynoMex classes ARF50Manager, ARF50 and LPCCom against ARF50Device.Device, a device
 * that listens on a port name and exposes its flash, stored configuration and reset count. xUnit
 * builds a new instance for each test, so each test gets its own device, started on a fresh port
 * name in the constructor and stopped in Dispose. The tests connect, act and disconnect, then
 * check the device's state.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using CynoMex;
using Xunit;

namespace CynoMex.Tests
{
    /// <summary>
    /// The device operations, through CynoMex as the configurator calls it, against the ARF50 stand-in
    /// </summary>
    public class DeviceOperationsTests : IDisposable
    {
        const string Serial = "0012345678";
        readonly ARF50Device.Device device = new ARF50Device.Device(Serial);
        /// <summary>
        /// The GUID in the name keeps tests that run in parallel from opening the same port.
        /// </summary>
        readonly string port = Path.Combine(Path.GetTempPath(), "arf50-" + Guid.NewGuid().ToString("N"));

        public DeviceOperationsTests() { device.Start(port); }
        public void Dispose() { device.Dispose(); }

        static byte[] Image(int size)
        {
            // Seeding with the size makes the bytes repeatable, so two calls with the same size
            // return equal arrays.
            var random = new Random(size);
            byte[] image = new byte[size];
            random.NextBytes(image);
            return image;
        }

        [Fact]
        public void Find_a_product_then_keep_it_while_its_serial_is_unchanged_and_drop_it_otherwise()
        {
            var manager = new ARF50Manager();
            ARF50 added = null, removed = null;
            manager.AddARF50Event += a => added = a;
            manager.RemoveARF50Event += a => removed = a;

            // CheckSerialCom finds the product on the port, adds it to ARF50Tab and raises
            // AddARF50Event with that same object, whose Lastinfo is already filled in from the
            // device.
            Assert.True(manager.CheckSerialCom(port));
            Assert.Same(added, manager.ARF50Tab.Single());
            Assert.Equal(Serial, added.Lastinfo.gi.serialNumber.ToString());
            Assert.Equal(Serial, added.Lastinfo.thisDataDevice.id_SERIAL_NUMBER.ToString());
            added.Disconnect();

            // A second check while the same serial answers keeps the product and raises no
            // removal.
            Assert.True(manager.CheckARF50(added));
            Assert.Null(removed);
            added.Disconnect();

            using (var other = new ARF50Device.Device("0000000042"))
            {
                // The first device is stopped and a device with a different serial takes over the
                // port. The check then returns false, raises RemoveARF50Event and empties
                // ARF50Tab.
                device.Dispose();
                other.Start(port);
                Assert.False(manager.CheckARF50(added));
            }
            Assert.Same(added, removed);
            Assert.Empty(manager.ARF50Tab);
        }

        [Fact]
        public void A_port_that_does_not_answer_holds_no_product()
        {
            var manager = new ARF50Manager();
            Assert.True(manager.CheckSerialCom(port));
            ARF50 found = manager.ARF50Tab.Single();
            found.Disconnect();
            // With nothing listening, both the check of a known product and a new scan of the port
            // fail.
            device.Dispose();
            Assert.False(manager.CheckARF50(found));
            Assert.False(manager.CheckSerialCom(port));
            Assert.Empty(manager.ARF50Tab);
        }

        [Fact]
        public void Read_the_device_information()
        {
            var arf50 = new ARF50(port);
            arf50.Connect();
            ARF50Info raised = null;
            arf50.UpdateARF50InfoEvent += info => raised = info;
            arf50.UpdateARF50Info();
            arf50.Disconnect();

            Assert.NotNull(raised);
            Assert.Equal(Serial, raised.gi.serialNumber.ToString());
            Assert.Equal(Serial, raised.thisDataDevice.id_SERIAL_NUMBER.ToString());
            // A fresh device reports an empty remote slot at index 15 and the mode NOT_CONFIGURED.
            // Only the first word of the firmware string is checked.
            Assert.Equal("0000000000", raised.remoteData[15].id_SERIAL_NUMBER.ToString());
            Assert.Equal("NOT_CONFIGURED", raised.mode);
            Assert.Equal("1.0", raised.firmwareVersion.Split(' ')[0]);
            Assert.Equal(Serial, arf50.Lastinfo.gi.serialNumber.ToString());

            // Lastinfo hands out a copy, so changes to its nested device data and remote slots
            // leave the product's own record as it was.
            ARF50Info copy = arf50.Lastinfo;
            copy.thisDataDevice.CPT[0]++;
            copy.remoteData[15].enable = true;
            Assert.NotEqual(copy.thisDataDevice.CPT[0], arf50.Lastinfo.thisDataDevice.CPT[0]);
            Assert.False(arf50.Lastinfo.remoteData[15].enable);
        }

        [Fact]
        public void Write_a_configuration_then_read_it_back()
        {
            var arf50 = new ARF50(port);
            arf50.Connect();
            // Before any configuration has been sent, ReadConfig fails with a parse error.
            Assert.StartsWith("Parsing Section", Assert.Throws<Exception>(() => arf50.ReadConfig()).Message);

            var config = new ARF50Config();
            config.type = ARF50Type.MASTER_POLLING_MIRROR;
            config.remoteParameters.modemVersion = "V2,,;;:===x";
            config.remoteParameters.atCommandeConfigAndSave[0] = "AT+PW=10";
            // The modem version and the AT command push the text past 512 characters, so sending
            // and reading are tested beyond that length.
            Assert.True(config.Export().Length > 512);

            arf50.SendConfig(config);
            Assert.Equal(config.Export(), arf50.ReadConfig().Export());
            // The device stores exactly the exported text, and after an info update it reports the
            // polling mode set by the type.
            Assert.Equal(config.Export(), device.StoredConfig);
            arf50.UpdateARF50Info();
            Assert.Equal("POLLING", arf50.Lastinfo.mode);

            arf50.Reset();
            Assert.Equal(1, device.ResetCount);
            arf50.Disconnect();
        }

        [Fact]
        public void Update_the_firmware_from_a_hex_file_and_a_bin_file()
        {
            byte[] image = Image(70000);
            // The 70000 bytes run past 64 KiB, so the HEX stream needs an extended address record.
            byte[] hex = HEXEncoder.BinToHex(image, 64);
            var com = new LPCCom(port);
            com.Open();
            com.EraseFlash();
            com.WriteFlashHex(hex);
            com.Close();
            Assert.Equal(image, device.Flash.Take(image.Length));
            // Flash beyond the image must still read 0xFF after the erase.
            Assert.All(device.Flash.Skip(image.Length), b => Assert.Equal(0xFF, b));

            byte[] bin = Image(5000);
            com.Open();
            // This write comes without a fresh erase, and the comparison below leaves bytes 28 to
            // 31 unchecked.
            com.WriteFlashBin(bin);
            com.Close();
            Assert.Equal(bin.Take(28), device.Flash.Take(28));
            Assert.Equal(bin.Skip(32), device.Flash.Skip(32).Take(bin.Length - 32));
        }

        [Fact]
        public void Write_then_read_the_flash_through_the_open_port_of_the_product()
        {
            byte[] image = Image(9000);
            var arf50 = new ARF50(port);
            arf50.Connect();
            arf50.SetHex(Encoding.ASCII.GetString(HEXEncoder.BinToHex(image, 64)));
            string hex = arf50.GetHex();
            arf50.Disconnect();

            int offset;
            // GetHex returns the whole flash, so the decoded length is FlashSize and the result
            // matches the device's flash, not only the image.
            byte[] read = HEXEncoder.HexToBin(Encoding.ASCII.GetBytes(hex), out offset);
            Assert.Equal(0, offset);
            Assert.Equal(ARF50Device.Device.FlashSize, read.Length);
            Assert.Equal(image, read.Take(image.Length));
            Assert.Equal(device.Flash, read);
        }
    }
}
