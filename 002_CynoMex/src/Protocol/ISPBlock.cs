using System;

namespace CynoMex {
  class ISPEncoder : UUEncoder {

    /// <summary>
    /// Each UU line carries 45 bytes and a block holds up to 20 lines. For example, 1000 bytes give
    /// 23 lines and 2 blocks.
    /// </summary>
    public static int GetBlockCount(int size) {
      if(size == 0) return 0;  // special case for an empty firmware
      int count = ((size - 1) / 45) + 1;
      return ISPBlock.GetBlockCount(count);
    }

    /// <summary>
    /// The last line is the checksum and all the others are data lines.
    /// </summary>
    public static ISPBlock CreateBlock(string[] lines) {
      int len = lines.Length - 1;
      ISPBlock block = new ISPBlock(len);
      int i = 0;
      string[] content = new string[len];
      for(; i < len; i++) {
        content[i] = lines[i];
        block.AddLine(lines[i]);
      }
      block.SetCRC(lines[i]);

      byte[] data = LargeDecode(content);
      block.AddBytes(data);
      return block;
    }

    /// <summary>
    /// Block data is joined in order and must fill size exactly, otherwise ArgumentException is
    /// thrown.
    /// </summary>
    public static byte[] Decode(ISPBlock[] blocks, int size) {
      byte[] data = new byte[size];
      int cpt = 0;
      foreach(ISPBlock i in blocks) {
        byte[] bin = i.GetBytes();
        if(cpt + bin.Length > size) {
          throw new ArgumentException("Incorrect size buffer", "size");
        }
        Array.Copy(bin, 0, data, cpt, bin.Length);
        cpt += bin.Length;
      }
      if(cpt != size) {
        throw new ArgumentException("Buffer size doesn't match data blocks size", "size");
      }
      return data;
    }

    /// <summary>
    /// Data is cut into chunks of at most 900 bytes, one block each.
    /// </summary>
    public static ISPBlock[] Encode(byte[] data) {
      int nMax = ISPBlock.GetBlockMaxSize(45);
      int count = GetBlockCount(data.Length);
      ISPBlock[] blocks = new ISPBlock[count];
      int cpt = 0;
      int offset = 0;
      while(cpt < count || offset < data.Length) {
        int nCur = Math.Min(nMax, data.Length - offset);
        byte[] bin = new byte[nCur];
        Array.Copy(data, offset, bin, 0, nCur);
        string[] lines = LargeEncodeToString(bin);
        blocks[cpt] = new ISPBlock(lines.Length);
        blocks[cpt].AddBytes(bin);
        foreach(string buffer in lines) blocks[cpt].AddLine(buffer);
        cpt++;
        offset += nMax;
      }
      return blocks;
    }

  }

  /// <summary>
  /// The checksum is the plain sum of the data bytes, written in decimal.
  /// </summary>
  class ISPBlock {

    const string no_crc = "undifined";
    const int max_line = 20;

    string[] uu_lines;
    string uu_CRC;
    int position;

    byte[] bb_data;
    long bb_CRC;


    public static int GetBlockCount(int line_count) {
      return ((line_count - 1) / max_line) + 1;
    }

    public static int GetBlockMaxSize(int line_size) {
      return line_size * max_line;
    }

    public ISPBlock(int line_count) {
      // A block holds at most 20 lines, and AddLine beyond line_count throws.
      if(line_count > max_line) throw new ArgumentOutOfRangeException("count", "ISPBlock is limited to " + max_line + " lines");
      uu_lines = new string[line_count];
      uu_CRC = no_crc;
      bb_CRC = 0;
      position = 0;
    }

    public void AddLine(string line) { uu_lines[position++] = line; }

    public void SetCRC(string crc) { uu_CRC = crc; }

    public string[] GetLines() { return uu_lines; }

    public string GetCRC() {
      if(uu_CRC == no_crc) throw new Exception("CRC has never been initialised");
      return uu_CRC;
    }

    public bool IsValid() { return (bb_CRC.ToString() == uu_CRC); }

    public void AddBytes(byte[] data) {
      bb_data = data;
      bb_CRC = 0;
      for(int i = 0; i < data.Length; i++)
          bb_CRC += data[i];
      // A checksum already given through SetCRC is kept, so IsValid compares the received value
      // against the computed sum.
      if(uu_CRC == no_crc) uu_CRC = bb_CRC.ToString();
    }

    public int GetBytesSize() { return bb_data.Length; }

    public byte[] GetBytes() { return bb_data; }

  }
}
