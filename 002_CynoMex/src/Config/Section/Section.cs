using System;

namespace CynoMex {
  /// <summary>
  /// Base class for a section of the Configuration File
  /// </summary>
  public abstract class Section {
    #region Constants
    const string beginSectionOpen   = "<<<";
    const string beginSectionClose  = ">>>";
    const string endSectionOpen     = "<<</";
    const string endSectionClose    = ">>>";
    const string endLine            = "\r\n";
    const bool addEndLine           = true;
    #endregion

    #region Abstract functions
    public abstract string GetSectionName();
    protected abstract void SubParse(string paramList);
    protected abstract string SubExport();
    #endregion

    #region Parsing
    /// <summary>
    /// Takes the first begin marker in the text and the first end marker after it. The text between
    /// them goes to SubParse, and a missing marker throws.
    /// </summary>
    public void Parse(string text) {
      string sectionName = GetSectionName();
      string beginSection = beginSectionOpen + sectionName + beginSectionClose;
      string endSection = endSectionOpen + sectionName + endSectionClose;

      int posBegin = text.IndexOf(beginSection);
      if(posBegin < 0) throw new Exception("Parsing Section :can't find '" + beginSection + "'");
      posBegin += beginSection.Length;

      int posEnd = text.IndexOf(endSection, posBegin);
      if(posEnd < 0) throw new Exception("Parsing Section :can't find '" + endSection + "'");

      SubParse(text.Substring(posBegin, posEnd - posBegin));
    }

    /// <summary>
    /// Each marker is followed by CRLF. The SubExport output sits between the markers exactly as
    /// returned.
    /// </summary>
    public string Export() {
      string sectionName = GetSectionName();
      string retValue = "";
      retValue += beginSectionOpen + sectionName + beginSectionClose;
      if(addEndLine) retValue += endLine;
      retValue += SubExport();
      retValue += endSectionOpen + sectionName + endSectionClose;
      if(addEndLine) retValue += endLine;
      return retValue;
    }

    public override string ToString() { return Export(); }
    #endregion

    #region Tools
    /// <summary>
    /// Copies only min(src, dest) elements. A shorter src leaves the rest of dest as it was, and a
    /// longer one is cut.
    /// </summary>
    public static void CopyParamArray(Array src, Array dest) {
      Array.Copy(src, dest, Math.Min(src.Length, dest.Length));
    }
    #endregion
  }
}
