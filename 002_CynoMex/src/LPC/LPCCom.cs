using System;
using System.Text;

namespace CynoMex {
  public class LPCCom {
    readonly static int time_sleep   = 10;

    const string default_name        = "LPC17xx";
    public const int ISPBaudrate     = 230400; // normal 230400, micro 115200
    ISPCommand isp;
    SerialCom com;
    int lastBaudrate                 = -1;

    public LPCCom(SerialCom c) {
      com = c;
      isp = new ISPCommand(com);
    }
    public LPCCom(string name, uint baudrate): this(new SerialCom(name, baudrate)) {}
    public LPCCom(string name): this(name, ISPBaudrate) {}

    public void Open() { com.Open(); }
    public void Close() { com.Close(); }

    public void Reset() {
      com.DTR(true);
      com.DTR(false);
    }

    /// <summary>
    /// RTS is set before the reset pulse so the device restarts with the requested level. Entering
    /// saves the current baud rate and switches to ISPBaudrate. Leaving restores it only if an
    /// enter happened before.
    /// </summary>
    public void DownloadMode(bool value) {
      com.RTS(value);
      Reset();
      if(value) {
        SerialCom.SleepMs(time_sleep);
        lastBaudrate = com.BaudRate;
        com.BaudRate = ISPBaudrate;
        isp.Synchronise();
      } else if(lastBaudrate > 0) com.BaudRate = lastBaudrate;
    }

    private void HackBootSector() {
      // This code is executed only when reading sector 0, 1 or 2 from microcontroler
      // Writing or reading from these areas is impossible, they are locked by
      // a mecchanism of the ISP.
      // Put this code in RAM
      byte[] data = { 0x02, 0x48, 0x4F, 0xF0,                 // mov.w r48 #15 This part replace the 16 first byte of boot sector with Startup_MCI
                      0x01, 0x01, 0x01, 0x60, 0x70, 0x47,     // hand assemble
                      0x00, 0x00,
                      0x40, 0xC0, 0x0F, 0x40 };               // Startup_MCI address
      // The code is placed 512 bytes into RAM and run from there.
      ulong address = LPCDevice.BaseRamAddress + 512;
      isp.WriteToRAM(address, data);
      // Execute the code
      isp.Go(address);
    }

    #region Commands
    public byte[] ReadFlash(ulong address, ulong size) {
      try {
        DownloadMode(true);
        // Download mode is entered and left even for an empty read.
        if(size == 0) return new byte[0];
        if(address < 512) HackBootSector();   // hack for reading boot sector
                                              // the data must be 4 bytes aligned
        uint sizeToRead = (((uint)(size - 1) / 4) + 1) * 4;
        byte[] data = isp.ReadMemory(address, sizeToRead);
        Array.Resize(ref data, (int)size);
        return data;
      } finally { DownloadMode(false); }
    }

    public byte[] ReadFlash(uint sector, ulong size) {
      ulong address = LPCDevice.GetSectorAddress((int)sector);
      return ReadFlash(address, size);
    }

    public byte[] ReadFlash(uint sector) {
      ulong sizeToRead = LPCDevice.GetSectorSize((int)sector);
      return ReadFlash(sector, sizeToRead);
    }

    public byte[] ReadFlashBin() {
      string name = GetDeviceName();
      // Flash is given in kilobytes, so 512 gives 524288 bytes.
      ulong size = (ulong)(LPCDevice.GetOptions(name).Flash * 1024);
      return ReadFlash(LPCDevice.BaseFlashAddress, size);
    }

    public byte[] ReadFlashHex() { 
      byte[] bin = ReadFlashBin();
      return HEXEncoder.BinToHex(bin, 64);
    }
    public void WriteFlash(ulong address, byte[] data) {
      try {
        DownloadMode(true);
        if(data.Length == 0) return;
        ulong ram = 0x10000200;
        int len = data.Length;
        // One page is used per started 4096 bytes, so 5000 bytes give 2 pages. Pages are written
        // from the last down to the first through the same RAM buffer. The tail of a partial page
        // is padded with 0xFF.
        int pages = (len / 4096);
        if(len % 4096 != 0) pages++;
        while(pages-- > 0) {
          int bSize = 4096;
          int offset = pages * bSize;
          byte[] block = new byte[bSize];
          for(int i = 0; i < block.Length; i++) block[i] = 0xFF;  // replace hole by FF

          if(offset + bSize > data.Length) Array.Copy(data, offset, block, 0, data.Length - offset);
          else Array.Copy(data, offset, block, 0, bSize);
          isp.WriteToRAM(ram, block);
          isp.CopyRAMToFlash(address + (ulong)offset, ram, (uint)bSize);
        } // while(pages-- > 0)
      } finally { DownloadMode(false); }
    }

    public void WriteFlash(uint sector, byte[] data) {
      ulong address = LPCDevice.GetSectorAddress((int)sector);
      WriteFlash(address, data);
    }

    public void WriteFlashBin(ulong address, byte[] data) {
      if(data.Length == 0) return;
      if(data.Length > 31) {
        // For data at address 0 whose eighth word is zero, that word is set so the first eight
        // words sum to zero modulo 2^32. ~(sum - 1) equals -sum, so a sum of 0x10 gives
        // 0xFFFFFFF0.
        if((address == 0) && (BitConverter.ToUInt32(data, 28) == 0)) {  // This part fix the bad CRC of older bootstrap1.4
          uint finalChecksum = 0;
          for(int i = 0; i < 28; i += 4) finalChecksum += BitConverter.ToUInt32(data, i);
          finalChecksum = (uint)~(finalChecksum - 1);
          Array.Copy(BitConverter.GetBytes(finalChecksum), 0, data, 28, 4);
        }
      }

      // Every sector from the first to the last byte written is erased before writing.
      uint beginSector = (uint)LPCDevice.GetAddressSector(address);
      uint lastSector = (uint)LPCDevice.GetAddressSector(address + (ulong)data.Length - 1);
      EraseFlash(beginSector, lastSector);
      WriteFlash(address, data);
    }

    public void WriteFlashBin(byte[] data) {
      WriteFlashBin(LPCDevice.BaseFlashAddress, data);
    }

    public void WriteFlashHex(byte[] data) {
      int offset = 0;
      byte[] bin = HEXEncoder.HexToBin(data, out offset);
      WriteFlashBin((ulong)offset, bin);
    }

    public void EraseFlash(uint startSector, uint endSector) {
      try {
        DownloadMode(true);
        isp.EraseSectors(startSector, endSector);
      } finally { DownloadMode(false); }
    }
    public void EraseFlash() {
      LPCDevice.Options opts = GetOptions();
      // opts.Sector is used as a sector count, so the last index is Sector - 1.
      EraseFlash(0, (uint)(opts.Sector - 1));
    }
    #endregion

    #region Chip identification
    public string GetDeviceName() {
      try {
        DownloadMode(true);
        string number = isp.ReadPartIdentification();
        return LPCDevice.GetOptions(long.Parse(number)).Name;
      } finally { DownloadMode(false); }
    }

    public LPCDevice.Options GetOptions() {
      try {
        DownloadMode(true);
        string number = isp.ReadPartIdentification();
        return LPCDevice.GetOptions(long.Parse(number));
      } finally { DownloadMode(false); }
    }
    #endregion
  }

  /// <summary>
  /// Exposes DownloadMode so the lines can be driven by hand.
  /// </summary>
  class LPCCom_Test : LPCCom {
    public LPCCom_Test(string name, uint baudrate): base(name, baudrate) { }
    public void SetModeDownload(bool download) {
      DownloadMode(download);
    }
  }
}
