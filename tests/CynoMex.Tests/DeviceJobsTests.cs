using System;
using System.IO;
using System.Linq;
using CynoMex;
using Xunit;

namespace CynoMex.Tests
{
    public class DeviceJobsTests : IDisposable
    {
        const string Serial = "0012345678";
        readonly ARF50Device.Device device = new ARF50Device.Device(Serial);
        readonly string port = Path.Combine(Path.GetTempPath(), "arf50-" + Guid.NewGuid().ToString("N"));

        public DeviceJobsTests() { device.Start(port); }
        public void Dispose() { device.Dispose(); }

        [Fact]
        public void Read_device_information()
        {
            var arf50 = new ARF50(port);
            arf50.Connect();
            ARF50Info raised = null;
            arf50.UpdateARF50InfoEvent += info => raised = info;
            arf50.UpdateARF50Info();
            arf50.Disconnect();
            Assert.NotNull(raised);
            Assert.Equal(Serial, arf50.Lastinfo.gi.serialNumber.ToString());
            Assert.Equal(Serial, raised.thisDataDevice.id_SERIAL_NUMBER.ToString());
            Assert.StartsWith("1.0", raised.firmwareVersion);
        }
    }
}
