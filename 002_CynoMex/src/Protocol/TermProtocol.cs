#define USE_VERSION_1_3
#if USE_VERSION_1_3
using System;
using System.Text;
using System.Globalization;

namespace CynoMex {
  /// <summary>
  /// Allows you to communicate with devices using the Term Protocol 
  /// </summary>
  public class TermProtocol {
    public const uint termBaudrate                 = 921600;

    const string paramSeparatorString              = "\t";
    const string openParamString                   = "(";
    const string closeParamString                  = ")";
    const string endLineString                     = "\n";
    const string cmParamSeparatorString            = "=";
    SerialCom _serialCom;

    #region Internels Tools

    private string buildCmd(string idCmd) { return buildCmd(idCmd, new string[0]); }
    private string buildCmd(string idCmd, string[] paramList) {
      string cmd = idCmd + openParamString;
      if(paramList.Length > 0) {
        int cpt = 0;
        cmd += paramList[cpt++];
        while(cpt < paramList.Length) {
          cmd += paramSeparatorString;
          cmd += paramList[cpt++];
        }
      }
      cmd += closeParamString + endLineString;
      return cmd;
    }

    private string checkCmd(string idCmd, string text) {
      if(text.Substring(0, idCmd.Length + cmParamSeparatorString.Length) != (idCmd + cmParamSeparatorString))
        throw new Exception("checkCmd : can't find : " + idCmd);

      int posEndParam = 0;
      if(-1 == (posEndParam = text.IndexOf(endLineString))) throw new Exception("checkCmd : can't find end line");

      int begin = idCmd.Length + cmParamSeparatorString.Length;
      int end = posEndParam - endLineString.Length;
      return text.Substring(begin, end - begin);
    }

    private string[] extractCmd(string idCmd, string text) {
      return checkCmd(idCmd, text).Split(paramSeparatorString.ToCharArray());
    }

    private string[] readCmd(string idCmd, int timeout, int retry) {
      string buffer = "";
      string retMessage = "";
      string[] retValue;
      do {
        try {
          buffer += _serialCom.ReadStringTimeout(timeout);
          retValue = extractCmd(idCmd, buffer);
          return retValue;
        } catch(Exception e) { retMessage = e.Message; }
        retry--;
      } while(retry > 0);
      throw new Exception(retMessage);
    }

    private string[] readCmd(string idCmd) { return readCmd(idCmd, 100, 5); }

    private string[] sendAndReadCmd(string idCmd, string[] paramList, uint retry) {
      string[] retValue = new string[0];
      string retMessage = "";
      while(retry > 0) {
        retry--;
        try {
          string buildCommand = buildCmd(idCmd, paramList);
          _serialCom.WriteString(buildCommand);
          retValue = readCmd(idCmd);
          return retValue;
        } catch(Exception e) { retMessage += e.Message + "\r\n"; }
      }
      throw new Exception(retMessage);
    }
    private string[] sendAndReadCmd(string idCmd, string[] paramList) { return sendAndReadCmd(idCmd, paramList, 3); }
    private string[] sendAndReadCmd(string idCmd) { return sendAndReadCmd(idCmd, new string[0]); }
#endregion

    #region Constructor
    public TermProtocol(string portName) {
      _serialCom = new SerialCom(portName, termBaudrate);
    }
    public void Open() {
      _serialCom.Open();
      _serialCom.RTS(false);
      _serialCom.DTR(true);
      _serialCom.DTR(false);
    }
    public void Close() {
      _serialCom.Close();
    }
    public bool IsOpen() { return _serialCom.IsOpen(); }
    #endregion
    #region Properties
    public string portName { get { return _serialCom.portName; } }

    /// <summary>
    /// Get serialCom object
    /// </summary>
    public SerialCom serialCom { get { return _serialCom; } }
    #endregion

    #region Specific functions
    /// <summary>
    /// Create a NODE_ID command with the right parameter, send the command and read the response
    /// </summary>
    public byte GetNodeId() {
      string[] retMessage = sendAndReadCmd("NODE_ID");
      if(retMessage.Length != 1) throw new Exception("getNodeId : wrong number of return param");

      byte retValue;
      if(!byte.TryParse(retMessage[0], out retValue)) throw new Exception("getNodeId : can't parse nodeId");
      return retValue;
    }

    /// <summary>
    /// Create a THIS_DATA command with the right parameter, send the command and read the response
    /// </summary>
    public dataDevice GetThisData() {
      string[] retMessage = sendAndReadCmd("THIS_DATA");
      return dataDevice.parse(retMessage);
    }

    /// <summary>
    /// Create a REMOTE_DATA command with the right parameter, send the command and read the response
    /// </summary>
    public dataDevice GetRemoteData(int index) {
      const string idCommand = "REMOTE_DATA";
      string[] retMessage = sendAndReadCmd(idCommand, new string[1] { index.ToString() });
      return dataDevice.parse(retMessage);
    }

    /// <summary>
    /// Create a LOCAL_DATA command with the right parameter, send the command and read the response
    /// </summary>
    public dataDevice GetLocalData(int index) {
      const string idCommand = "LOCAL_DATA";
      string[] retMessage = sendAndReadCmd(idCommand, new string[1] { index.ToString() });
      return dataDevice.parse(retMessage);
    }

    /// <summary>
    /// Create a GET_INPUT command with the right parameter, send the command and read the response
    /// </summary>
    public void GetInput(out DIG DI, out ANA AI) {
      string[] retMessage = sendAndReadCmd("GET_INPUT");
      int paramCpt = 0;
      DI = DIG.parse(
        retMessage[paramCpt++],
        retMessage[paramCpt++],
        retMessage[paramCpt++],
        retMessage[paramCpt++]);
      AI = ANA.parse(
        retMessage[paramCpt++],
        retMessage[paramCpt++]);
    }

    /// <summary>
    /// Create a GET_OUTPUT command with the right parameter, send the command and read the response
    /// </summary>
    public void GetOutput(out DIG DO, out ANA AO) {
      string[] retMessage = sendAndReadCmd("GET_OUTPUT");
      int paramCpt = 0;
      DO = DIG.parse(
        retMessage[paramCpt++],
        retMessage[paramCpt++],
        retMessage[paramCpt++],
        retMessage[paramCpt++]);
      AO = ANA.parse(
        retMessage[paramCpt++],
        retMessage[paramCpt++]);
    }

    /// <summary>
    /// Create a GLOBAL_INFO command with the right parameter, send the command and read the response
    /// </summary>
    public globalInfo GetGlobalInfo() {
      string[] retMessage = sendAndReadCmd("GLOBAL_INFO");
      return globalInfo.parse(retMessage);
    }

    /// <summary>
    /// Create a MODE command with the right parameter, send the command and read the response
    /// </summary>
    public string GetMode() {
      string[] retMessage = sendAndReadCmd("MODE");
      if(retMessage.Length != 1) throw new Exception("Mode : wrong number of return param");
      return retMessage[0];
    }

    /// <summary>
    /// Create a EXECTIME command with the right parameter, send the command and read the response
    /// </summary>
    public void GetExecTime(out uint execTime, out uint execTimeMin, out uint execTimeMax) {
      string[] retMessage = sendAndReadCmd("EXECTIME");
      // Checking return message
      if(retMessage.Length != 3) throw new Exception("execTime : wrong number of return param");
      if(!uint.TryParse(retMessage[0], out execTime)) throw new Exception("execTime : can't parse execTime (first param)");
      if(!uint.TryParse(retMessage[1], out execTimeMin)) throw new Exception("execTime : can't parse execTimeMin (second param)");
      if(!uint.TryParse(retMessage[2], out execTimeMax)) throw new Exception("execTime : can't parse execTimeMax (third param)");
    }

    public string GetModemVersion() {
      string[] retMessage = sendAndReadCmd("MODEM_VERSION");
      return retMessage[0];
    }

    public string GetAtState() {
      string[] retMessage = sendAndReadCmd("AT_STATE");
      return retMessage[0];
    }

    public string GetFirmwareVersion() {
      string[] retMessage = sendAndReadCmd("FIRMWARE_VERSION");
      return retMessage[0];
    }

    public string GetExtractConfigError() {
      string[] strBuffer = sendAndReadCmd("EXTRACT_CONFIG_ERROR");
      string retValue = "";
      foreach(string iter in strBuffer) retValue += iter + "\r\n";
      return retValue;
    }

    public string GetDebug() {
      string[] strBuffer = sendAndReadCmd("DEBUG");
      string retValue = "";
      foreach(string iter in strBuffer) retValue += iter + "\r\n";
      return retValue;
    }

    private string ReadConfig(int offset, int len) {
      string[] retMessage = sendAndReadCmd("READ_CONFIG", new string[] { offset.ToString(), len.ToString() });

      if(retMessage.Length != 2) throw new Exception("readConfig : wrong number of return param");
      if(retMessage[0] != "OK") throw new Exception("readConfig : first param not \"OK\" : " + retMessage[0]);
      if(retMessage[1].Length % 2 != 0) throw new Exception("readConfig : second param length is not a modulo 2 ");

      byte[] hexValue = new byte[retMessage[1].Length / 2];
      for(int cpt = 0; cpt < retMessage[1].Length; cpt += 2) {
        try { hexValue[cpt / 2] = byte.Parse(retMessage[1].Substring(cpt, 2), NumberStyles.HexNumber); } 
        catch(Exception) { throw new Exception("readConfig : second param , can't parse hexa to byte"); }
      }
      return (Encoding.UTF8.GetString(hexValue));
    }
    public string ReadConfig() {
      string retValue = "";
      int offset = 0;
      string buffer;
      do {
        buffer = ReadConfig(offset, 512);
        retValue += buffer;
        offset += 512;
      } while((buffer.Length >= 512) && (retValue.Length < 32768));
      return retValue;
    }

    public void CopyConfigTmpToConfig() {
      string[] res = sendAndReadCmd("COPY_CONFIGTMP_TO_CONFIG");
      if(res.Length != 1) throw new Exception("CopyConfigTmpToConfig : wrong number of return param");
      if(res[0] != "OK") throw new Exception("CopyConfigTmpToConfig : first param not \"OK\" : " + res[0]);
    }

    public void Reset() {
      string[] res = sendAndReadCmd("RESET");
      if(res.Length != 1) throw new Exception("Reset : wrong number of return param");
      if(res[0] != "OK") throw new Exception("Reset : first param not \"OK\" : " + res[0]);
    }

    #endregion

    #region Prog ARM
    public void WriteConfigAndCheck(string config) {
      WriteConfig(config);
      string readedConfig = ReadConfig();
      if(config != readedConfig) throw new Exception("WriteConfigAndCheck : miss match between read & write config");
    }

    private void WriteConfig(string config) {
      int offset = 0;
      while(offset < config.Length) {
        int len = 512;    // depend of USB INT OUT buffer of TermProtocol & maxFileSize   of TermProtocol
        if((config.Length - offset) < len) len = config.Length - offset;
        string strTmp = config.Substring(offset, len);
        WriteConfig(offset, strTmp);
        offset += len;
      }
      CopyConfigTmpToConfig();
    }

    private void WriteConfig(int offset, string config) {
      byte[] byteConfig = Encoding.UTF8.GetBytes(config);
      string hexConfig = "";
      foreach(byte b in byteConfig) hexConfig += b.ToString("X2");
      const string idCommand = "WRITE_CONFIG";
      {
        string[] retMessage = sendAndReadCmd(idCommand, new string[] { offset.ToString(), hexConfig });
        if(retMessage.Length != 1) throw new Exception("writeConfig : wrong number of return param");
        if(retMessage[0] != "OK") throw new Exception("writeConfig : first param not \"OK\" : " + retMessage[0]);
      }
    }
    #endregion
  }
}
#endif
