using System;

namespace CynoMex {
  /// <summary>
  /// Serial number of a product, written as 10 decimal digits
  /// </summary>
  public class serialNumber : ICloneable {
    const string format = "D10";
    ulong _value;

    /// <summary>
    /// Serial number of an empty slot ("0000000000")
    /// </summary>
    public static serialNumber serialNumberEmpty { get { return new serialNumber(); } }

    public serialNumber() { _value = 0; }
    public serialNumber(string text) { parse(text); }

    /// <summary>
    /// Sets the serial number from its decimal text
    /// </summary>
    public void parse(string text) {
      ulong value;
      if(!ulong.TryParse(text.Trim(), out value) || value > 9999999999ul)
        throw new Exception("serialNumber : can't parse '" + text + "'");
      _value = value;
    }

    public override string ToString() { return _value.ToString(format); }

    public Object Clone() { return this.MemberwiseClone(); }

    #region Comparison
    public static bool operator ==(serialNumber a, serialNumber b) {
      if(ReferenceEquals(a, b)) return true;
      if(ReferenceEquals(a, null) || ReferenceEquals(b, null)) return false;
      return a._value == b._value;
    }
    public static bool operator !=(serialNumber a, serialNumber b) { return !(a == b); }
    public override bool Equals(object obj) { return this == (obj as serialNumber); }
    public override int GetHashCode() { return _value.GetHashCode(); }
    #endregion
  }
}
