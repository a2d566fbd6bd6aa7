using System;

namespace CynoMex {
    /// <summary>
    /// Provides Flash and Ram address space and validity informations depending
    /// on supported devices
    /// </summary>
    public class LPCDevice {

        /// <summary>
        /// 16 sectors of 4 KiB (64 KiB) followed by 14 of 32 KiB (448 KiB). That makes 30 sectors
        /// and 512 KiB, ending at 0x80000.
        /// </summary>
        private static ushort[] sector_size = { 
	        4096, 4096, 4096, 4096, 4096, 4096, 4096, 4096,
	        4096, 4096, 4096, 4096, 4096, 4096, 4096, 4096,
            32768, 32768, 32768, 32768, 32768, 32768,
            32768, 32768, 32768, 32768, 32768, 32768, 32768, 32768
        };

        public const UInt64 BaseRamAddress = 0x10000000ul;
        public const UInt64 BaseFlashAddress = 0UL;

        public static UInt32 GetSectorSize(int sector) {
            if (sector < 0 || sector >= sector_size.Length)
                throw new ArgumentOutOfRangeException("Sector number must be less than 30", "sector");

	        return sector_size[sector];
        }

        /// <summary>
        /// Sum of the sizes of all lower sectors. Sector 16 gives 0x10000 and sector 17 gives
        /// 0x18000. Sector 30 is accepted and gives 0x80000, the end of the table.
        /// </summary>
        public static UInt64 GetSectorAddress(int sector) {
	        UInt64 address = 0;
	        for (int i = 0; i < sector; i++)
		        address += GetSectorSize(i);

	        return address;
        }

        /// <summary>
        /// Linear scan: 0x0FFF is in sector 0, 0x1000 in sector 1, and 0x10000 in sector 16.
        /// 0x80000 and above throws.
        /// </summary>
        public static int GetAddressSector(UInt64 address) {
            if (address < 0)
                throw new ArgumentOutOfRangeException("Not a valid Flash memory address", "address");

	        UInt64 addrSectorBottom = 0;
	        for (int i = 0; i < sector_size.Length; i++) {
		        addrSectorBottom += sector_size[i];
		        if (addrSectorBottom > address)
			        return i;
	        }

            throw new ArgumentOutOfRangeException("Not a valid Flash memory address", "address");
        }

        /// <summary>
        /// Sector counts must agree with Flash through the sector table. For example, 22 sectors =
        /// 16*4 + 6*32 = 256 KiB, and 18 sectors = 128 KiB. Argument order follows the Options
        /// constructor.
        /// </summary>
        static Options[] cards = { 
            new Options("LPC1769", 0x26113F37, 120, 512, 64, 30, 1, 7, 2, true, true, 100),
            new Options("LPC1768", 0x26013F37, 100, 512, 64, 30, 1, 7, 2, true, true, 100),
            new Options("LPC1767", 0x26012837, 100, 512, 64, 30, 1, 0, 0, true, true, 100),
            new Options("LPC1766", 0x26013F33, 100, 256, 64, 22, 1, 7, 2, true, true, 100),
            new Options("LPC1765", 0x26013733, 100, 256, 64, 22, 0, 7, 2, true, true, 100),
            new Options("LPC1764", 0x26011922, 100, 128, 32, 18, 1, 1, 2, false, false, 100),
            new Options("LPC1759", 0x25113737, 120, 512, 64, 30, 0, 7, 2, true, true, 80),
            new Options("LPC1758", 0x25013F37, 100, 512, 64, 30, 1, 7, 2, true, true, 80),
            new Options("LPC1756", 0x25011723, 100, 256, 32, 22, 0, 7, 2, true, true, 80),
            new Options("LPC1754", 0x25011722, 100, 128, 32, 18, 0, 7, 1, false, true, 80),
            new Options("LPC1752", 0x25001121, 100, 64, 16, 16, 0, 1, 1, false, false, 80),
            new Options("LPC1751", 0x25001118, 100, 32, 8, 8, 0, 1, 1, false, false, 80)
        };

        /// <summary>
        /// Returns LPCDevice.Options associated to associated to the card type
        /// </summary>
        public static Options GetOptions(string cardtype) {
            // Exact, case-sensitive name match; the first entry wins.
            foreach (Options opt in cards)
                if (opt.Name == cardtype)
                    return opt;

            throw new ArgumentException("Card type not implemented", "cardtype");
        }

        /// <summary>
        /// Returns LPCDevice.Options associated to the card identifiant (return from MCU)
        /// </summary>
        public static Options GetOptions(long identifiant) {
            // Matched against the Id returned by the chip; the first entry wins.
            foreach (Options opt in cards)
                if (opt.Id == identifiant)
                    return opt;

            throw new ArgumentException("Card identifiant not found", "identifiant");
        }

        /// <summary>
        /// Tells if the given sector is a flash sector.
        /// Sector is always valid if the card type given can not be used
        /// </summary>
        /// <param name="name">See GetOptions</param>
        public static bool IsValidSector(string name, int sector) {
            // An unknown name falls back to the 30-sector table limit. GetOptions signals that
            // with ArgumentException.
            try {
                if (sector >= GetOptions(name).Sector)
                    return false;
            } catch (ArgumentException) {
                if (sector >= sector_size.Length)
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Tells if the given address is an internal flash address.
        /// Value is always true if the card type given can not be used
        /// </summary>
        /// <param name="name">See GetOptions</param>
        public static bool IsFlashAddress(string name, UInt64 address) {
            try {
                if (address < 0)
                    return false;
                // Flash is in KiB, so 512 gives a limit of 0x80000.
                if (address > (ulong) (GetOptions(name).Flash * 1024L))
                    return false;
            } catch (ArgumentException) {
                // 0x80000 is the 512 KiB total of the sector table.
                if (address > 0x80000)
                    return false;
            }

            return true;
        }


        /// <summary>
        /// Contains caracteristics of an ARM device
        /// </summary>
        public struct Options {

            /// <summary>
            /// Commercial name of the device
            /// Ex: LPC17xx, LPC23xx
            /// </summary>
            public string Name;

            /// <summary>
            /// Identifiant returns by the chip before flashing
            /// </summary>
            public long Id;

            /// <summary>
            /// Maximal frequency of the internal clock (in MHz)
            /// </summary>
            public int Cpu;

            /// <summary>
            /// Flash memory capacity (in Kbytes)
            /// </summary>
            public int Flash;

            /// <summary>
            /// RAM memory capacity (in Kbytes)
            /// </summary>
            public int Sram;

            /// <summary>
            /// Number of flash sectors
            /// </summary>
            public int Sector;

            /// <summary>
            /// Number of ethernet controller
            /// </summary>
            public int Ethernet;

            /// <summary>
            /// Number of Usb controller
            /// </summary>
            public int Usb;

            /// <summary>
            /// Number of CAN controller
            /// </summary>
            public int Can;

            /// <summary>
            /// Integrated I2S controller?
            /// </summary>
            public bool I2s;

            /// <summary>
            /// Integrated D/A converter?
            /// </summary>
            public bool Dac;

            /// <summary>
            /// Number of I/Os (JTAG excluded)
            /// </summary>
            public int Pin;

            public Options(string name, long id, int cpu, int flash, int sram, int sector, int eth, int usb, int can, bool i2s, bool dac, int pin) {
                Name = name;
                Id = id;
                Cpu = cpu;
                Flash = flash;
                Sram = sram;
                Sector = sector;
                Ethernet = eth;
                Usb = usb;
                Can = can;
                I2s = i2s;
                Dac = dac;
                Pin = pin;
            }
        }

    }
}
