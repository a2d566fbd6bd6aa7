#define USE_VERSION_1_0
#if USE_VERSION_1_0

using System.Collections.Generic;
using System;

namespace CynoMex {
  public class dataDevice : ICloneable {
    public serialNumber id_SERIAL_NUMBER = new serialNumber(); 
    public bool enable;
    public DIG DI = new DIG();
    public ANA AI = new ANA();
    public ushort[] CPT = new ushort[4];
    public DIG DO = new DIG();
    public ANA AO = new ANA();
    public byte comState;
    public byte errorImage;
    public ushort errorCpt;

    /// <summary>
    /// Export a dataDevice class to a string 
    /// </summary>
    public string export(string separator) {
      string retValue = "";
      string[] exportTable = export();
      foreach (string iter in exportTable) {
        retValue += iter;
        retValue += separator;
      }
      return retValue.Substring(0, retValue.Length - separator.Length);
    }

    /// <summary>
    /// Export a dataDevice class to a string[] 
    /// </summary>
    public string[] export() {
      List<string> retValue = new List<string>();
      retValue.Add(id_SERIAL_NUMBER.ToString());
      retValue.AddRange(DI.export());
      retValue.AddRange(AI.export());
      retValue.Add(CPT[0].ToString());
      retValue.Add(CPT[1].ToString());
      retValue.Add(CPT[2].ToString());
      retValue.Add(CPT[3].ToString());
      retValue.AddRange(DO.export());
      retValue.AddRange(AO.export());
      retValue.Add(enable ? "1" : "0");
      retValue.Add(comState.ToString());
      retValue.Add(errorImage.ToString());
      retValue.Add(errorCpt.ToString());
      return retValue.ToArray();
    }

    /// <summary>
    /// Sets a dataDevice from the specified string 
    /// </summary>
    public static dataDevice parse(string[] paramList) {
      if (paramList.Length != 21) throw new Exception("dataDevice : wrong number of params");

      int paramCpt = 0;
      dataDevice retValue = new dataDevice();
      retValue.id_SERIAL_NUMBER.parse(paramList[paramCpt++]);
      retValue.DI = DIG.parse(
        paramList[paramCpt++],
        paramList[paramCpt++],
        paramList[paramCpt++],
        paramList[paramCpt++]);
      retValue.AI = ANA.parse(
        paramList[paramCpt++],
        paramList[paramCpt++]);
      retValue.CPT = new ushort[4] {
        ushort.Parse(paramList[paramCpt++]),
        ushort.Parse(paramList[paramCpt++]),
        ushort.Parse(paramList[paramCpt++]),
        ushort.Parse(paramList[paramCpt++]),
      };
      retValue.DO = DIG.parse(
        paramList[paramCpt++],
        paramList[paramCpt++],
        paramList[paramCpt++],
        paramList[paramCpt++]);
      retValue.AO = ANA.parse(
        paramList[paramCpt++],
        paramList[paramCpt++]);
      retValue.enable = paramList[paramCpt++] == "1";
      retValue.comState = byte.Parse(paramList[paramCpt++]);
      retValue.errorImage = byte.Parse(paramList[paramCpt++]);
      retValue.errorCpt = ushort.Parse(paramList[paramCpt++]);
      return retValue;
    }

    /// <summary>
    /// Implements the ICloneable interface (used to recursively copy the data)
    /// </summary>
    public Object Clone() {
      dataDevice retValue = (dataDevice)this.MemberwiseClone();
      retValue.id_SERIAL_NUMBER = (serialNumber)this.id_SERIAL_NUMBER.Clone();
      retValue.DI = (DIG)this.DI.Clone();
      retValue.AI = (ANA)this.AI.Clone();
      retValue.CPT = (ushort[])this.CPT.Clone();
      retValue.DO = (DIG)this.DO.Clone();
      retValue.AO = (ANA)this.AO.Clone();
      return retValue;
    }
  }
}
#endif
