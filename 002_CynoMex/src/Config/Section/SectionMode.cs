#define USE_VERSION_1_6
#if USE_VERSION_1_6


namespace CynoMex {
  #region Section
  /// <summary>
  /// Class for manage SectionMode in the Configuration File (ARM-v1.3)
  /// </summary>
  public class SectionMode : Section {
    #region Variables and Properties
    #region MODE
    const string paramNameMODE                  = "MODE";
    enumMode _MODE;
    public enumMode MODE {
      get { return _MODE; }
      set { _MODE = value; }
    }
    #endregion
    #region SERIAL_NUMBER_REMOTE
    const string paramNameSERIAL_NUMBER_REMOTE  = "SERIAL_NUMBER_REMOTE";
    serialNumber[] _SERIAL_NUMBER_REMOTE        = new serialNumber[16] {
      serialNumber.serialNumberEmpty, serialNumber.serialNumberEmpty, serialNumber.serialNumberEmpty, serialNumber.serialNumberEmpty,
      serialNumber.serialNumberEmpty, serialNumber.serialNumberEmpty, serialNumber.serialNumberEmpty, serialNumber.serialNumberEmpty,
      serialNumber.serialNumberEmpty, serialNumber.serialNumberEmpty, serialNumber.serialNumberEmpty, serialNumber.serialNumberEmpty,
      serialNumber.serialNumberEmpty, serialNumber.serialNumberEmpty, serialNumber.serialNumberEmpty, serialNumber.serialNumberEmpty
    };
    public serialNumber[] SERIAL_NUMBER_REMOTE { get { return _SERIAL_NUMBER_REMOTE; } }

    #endregion
    #region SERIAL_NUMBER_LOCAL
    const string paramNameSERIAL_NUMBER_LOCAL   = "SERIAL_NUMBER_LOCAL";
    serialNumber[] _SERIAL_NUMBER_LOCAL         = new serialNumber[15] {
      serialNumber.serialNumberEmpty, serialNumber.serialNumberEmpty, serialNumber.serialNumberEmpty, serialNumber.serialNumberEmpty,
      serialNumber.serialNumberEmpty, serialNumber.serialNumberEmpty, serialNumber.serialNumberEmpty, serialNumber.serialNumberEmpty,
      serialNumber.serialNumberEmpty, serialNumber.serialNumberEmpty, serialNumber.serialNumberEmpty, serialNumber.serialNumberEmpty,
      serialNumber.serialNumberEmpty, serialNumber.serialNumberEmpty, serialNumber.serialNumberEmpty
    };
    public serialNumber[] SERIAL_NUMBER_LOCAL { get { return _SERIAL_NUMBER_LOCAL; } }
    #endregion
    #region IO_ASSIGNEMENT
    const string paramNameIO_ASSIGNEMENT        = "IO_ASSIGNEMENT";
    enumIOAssignement _IO_ASSIGNEMENT;
    public enumIOAssignement IO_ASSIGNEMENT {
      get { return _IO_ASSIGNEMENT; }
      set { _IO_ASSIGNEMENT = value; }
    }
    #endregion
    #region ACTIVITY_ANA
    const string paramNameACTIVITY_ANA          = "ACTIVITY_ANA";
    bool[] _ACTIVITY_ANA                        = new bool[2];
    public bool[] ACTIVITY_ANA { get { return _ACTIVITY_ANA; } }
    #endregion
    #region LEVEL_ON_ANA
    const string paramNameLEVEL_ON_ANA          = "LEVEL_ON_ANA";
    uint[] _LEVEL_ON_ANA                        = new uint[2] { 2048, 2048 };
    public uint[] LEVEL_ON_ANA { get { return _LEVEL_ON_ANA; } }
    #endregion
    #region LEVEL_OFF_ANA
    const string paramNameLEVEL_OFF_ANA         = "LEVEL_OFF_ANA";
    uint[] _LEVEL_OFF_ANA                       = new uint[2] { 2047, 2047 };
    public uint[] LEVEL_OFF_ANA { get { return _LEVEL_OFF_ANA; } }
    #endregion
    #region ACTIVITY_DIGIT
    const string paramNameACTIVITY_DIGIT        = "ACTIVITY_DIGIT";
    bool[] _ACTIVITY_DIGIT                      = new bool[4];
    public bool[] ACTIVITY_DIGIT { get { return _ACTIVITY_DIGIT; } }
    #endregion
    #region RETRY
    const string paramNameRETRY                 = "RETRY";
    uint _RETRY                                 = 3;
    public uint RETRY {
      get { return _RETRY; }
      set { _RETRY = value; }
    }
    #endregion
    #endregion
    #region Parsing
    public override string GetSectionName() { return paramNameMODE; }

    protected override void SubParse(string paramList) {
      MODE = ParamENUM_MODE.parse(paramNameMODE, paramList)[0];
      {
        serialNumber[] repert = ParamSERIAL_NUMBER.parse(paramNameSERIAL_NUMBER_REMOTE, paramList);
        Section.CopyParamArray(repert, SERIAL_NUMBER_REMOTE);
      }
      {
        serialNumber[] repert = ParamSERIAL_NUMBER.parse(paramNameSERIAL_NUMBER_LOCAL, paramList);
        Section.CopyParamArray(repert, SERIAL_NUMBER_LOCAL);
      }
      IO_ASSIGNEMENT = ParamENUM_IO_ASSIGNEMENT.parse(paramNameIO_ASSIGNEMENT, paramList)[0];
      {
        bool[] repert = ParamENUM_BOOL.parse(paramNameACTIVITY_ANA, paramList);
        Section.CopyParamArray(repert, ACTIVITY_ANA);
      }
      {
        uint[] repert = ParamU_LONG.parse(paramNameLEVEL_ON_ANA, paramList);
        Section.CopyParamArray(repert, LEVEL_ON_ANA);
      }
      {
        uint[] repert = ParamU_LONG.parse(paramNameLEVEL_OFF_ANA, paramList);
        Section.CopyParamArray(repert, LEVEL_OFF_ANA);
      }
      {
        bool[] repert = ParamENUM_BOOL.parse(paramNameACTIVITY_DIGIT, paramList);
        Section.CopyParamArray(repert, ACTIVITY_DIGIT);
      }
      RETRY = ParamU_LONG.parse(paramNameRETRY, paramList)[0];
    }

    protected override string SubExport() {
      string retValue = "";
      retValue += ParamENUM_MODE.export(paramNameMODE, MODE);
      retValue += ParamSERIAL_NUMBER.export(paramNameSERIAL_NUMBER_REMOTE, SERIAL_NUMBER_REMOTE);
      retValue += ParamSERIAL_NUMBER.export(paramNameSERIAL_NUMBER_LOCAL, SERIAL_NUMBER_LOCAL);
      retValue += ParamENUM_IO_ASSIGNEMENT.export(paramNameIO_ASSIGNEMENT, IO_ASSIGNEMENT);

      retValue += ParamENUM_BOOL.export(paramNameACTIVITY_ANA, ACTIVITY_ANA);
      retValue += ParamU_LONG.export(paramNameLEVEL_ON_ANA, LEVEL_ON_ANA);
      retValue += ParamU_LONG.export(paramNameLEVEL_OFF_ANA, LEVEL_OFF_ANA);
      retValue += ParamENUM_BOOL.export(paramNameACTIVITY_DIGIT, ACTIVITY_DIGIT);
      retValue += ParamU_LONG.export(paramNameRETRY, RETRY);
      return retValue;
    }
    #endregion
  }
  #endregion
}
#endif
