using System;

namespace CynoMex {
  /// <summary>
  /// Global informations of a device (GLOBAL_INFO command of the Term Protocol)
  /// </summary>
  public class globalInfo : ICloneable {
    public serialNumber serialNumber = new serialNumber();

    /// <summary>
    /// Sets a globalInfo from the parameters of the GLOBAL_INFO reply (first one : serial number)
    /// </summary>
    public static globalInfo parse(string[] paramList) {
      if(paramList.Length < 1) throw new Exception("globalInfo : wrong number of params");
      globalInfo retValue = new globalInfo();
      retValue.serialNumber.parse(paramList[0]);
      return retValue;
    }

    public Object Clone() {
      globalInfo retValue = (globalInfo)this.MemberwiseClone();
      retValue.serialNumber = (serialNumber)this.serialNumber.Clone();
      return retValue;
    }
  }
}
