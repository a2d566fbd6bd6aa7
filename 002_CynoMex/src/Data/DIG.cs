/*
 * Holds four digital channel states, converts them to and from "1"/"0" text, and clones them with
 * a fresh array so that copies never share states.
 */
using System;

namespace CynoMex {
  /// <summary>
  /// State of the 4 digital channels of a device
  /// </summary>
  public class DIG : ICloneable {
    public bool[] channel = new bool[4];

    public static DIG parse(string ch0, string ch1, string ch2, string ch3) {
      DIG retValue = new DIG();
      string[] paramList = { ch0, ch1, ch2, ch3 };
      // Only the exact text "1" gives true. Anything else, such as "true", " 1", "0" or null,
      // gives false without throwing.
      for(int i = 0; i < paramList.Length; i++) retValue.channel[i] = paramList[i] == "1";
      return retValue;
    }

    public string[] export() {
      string[] retValue = new string[channel.Length];
      for(int i = 0; i < channel.Length; i++) retValue[i] = channel[i] ? "1" : "0";
      return retValue;
    }

    public Object Clone() {
      DIG retValue = (DIG)this.MemberwiseClone();
      retValue.channel = (bool[])this.channel.Clone();
      return retValue;
    }
  }
}
