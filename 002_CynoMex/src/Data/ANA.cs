/*
 * Holds two unsigned 16-bit analog values, converts them between decimal text and numbers, and
 * clones them with a fresh array so that copies share no values.
 */
using System;

namespace CynoMex {
  /// <summary>
  /// Values of the 2 analog channels of a device
  /// </summary>
  public class ANA : ICloneable {
    public ushort[] channel = new ushort[2];

    public static ANA parse(string ch0, string ch1) {
      ANA retValue = new ANA();
      // ushort.Parse throws on text that is not a number or is outside 0 to 65535.
      retValue.channel[0] = ushort.Parse(ch0);
      retValue.channel[1] = ushort.Parse(ch1);
      return retValue;
    }

    public string[] export() {
      return new string[] { channel[0].ToString(), channel[1].ToString() };
    }

    public Object Clone() {
      ANA retValue = (ANA)this.MemberwiseClone();
      retValue.channel = (ushort[])this.channel.Clone();
      return retValue;
    }
  }
}
