using System;
using System.Collections.Generic;

namespace CynoMex {
  /// <summary>
  /// UU-encoding as read and written by the LPC17xx ISP bootloader : each line is a length
  /// character followed by 4 characters for each 3 bytes (a zero is written '`')
  /// </summary>
  class UUEncoder {
    public const int maxLineSize = 45;

    static char EncodeChar(int value) { return value == 0 ? '`' : (char)(value + 0x20); }
    static int DecodeChar(char c) { return (c - 0x20) & 0x3F; }

    public static string EncodeLine(byte[] data, int offset, int length) {
      char[] line = new char[1 + ((length + 2) / 3) * 4];
      int pos = 0;
      line[pos++] = EncodeChar(length);
      for(int i = 0; i < length; i += 3) {
        int b0 = data[offset + i];
        int b1 = (i + 1 < length) ? data[offset + i + 1] : 0;
        int b2 = (i + 2 < length) ? data[offset + i + 2] : 0;
        line[pos++] = EncodeChar(b0 >> 2);
        line[pos++] = EncodeChar(((b0 << 4) | (b1 >> 4)) & 0x3F);
        line[pos++] = EncodeChar(((b1 << 2) | (b2 >> 6)) & 0x3F);
        line[pos++] = EncodeChar(b2 & 0x3F);
      }
      return new string(line);
    }

    public static byte[] DecodeLine(string line) {
      if(line.Length == 0) throw new ArgumentException("Empty UU line", "line");
      int length = DecodeChar(line[0]);
      if(line.Length < 1 + ((length + 2) / 3) * 4) throw new ArgumentException("UU line too short", "line");
      byte[] data = new byte[length];
      for(int i = 0, pos = 1; i < length; i += 3, pos += 4) {
        int c0 = DecodeChar(line[pos]), c1 = DecodeChar(line[pos + 1]);
        int c2 = DecodeChar(line[pos + 2]), c3 = DecodeChar(line[pos + 3]);
        data[i] = (byte)((c0 << 2) | (c1 >> 4));
        if(i + 1 < length) data[i + 1] = (byte)((c1 << 4) | (c2 >> 2));
        if(i + 2 < length) data[i + 2] = (byte)((c2 << 6) | c3);
      }
      return data;
    }

    /// <summary>
    /// Encodes the data in lines of at most 45 bytes
    /// </summary>
    public static string[] LargeEncodeToString(byte[] data) {
      List<string> lines = new List<string>();
      for(int offset = 0; offset < data.Length; offset += maxLineSize)
        lines.Add(EncodeLine(data, offset, Math.Min(maxLineSize, data.Length - offset)));
      return lines.ToArray();
    }

    /// <summary>
    /// Decodes the lines and joins their data
    /// </summary>
    public static byte[] LargeDecode(string[] lines) {
      List<byte> data = new List<byte>();
      foreach(string line in lines) data.AddRange(DecodeLine(line));
      return data.ToArray();
    }
  }
}
