using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Text;
using System.Threading;

namespace CynoMex {
  /// <summary>
  /// Serial port used by the Term Protocol and by the LPC ISP commands
  /// </summary>
  public class SerialCom {
    const int readByteTimeoutMs = 10;
    const int pollMs = 1;
    SerialPort _port;
    Queue<byte> _received = new Queue<byte>();   // bytes read from the port and not yet handed on

    public SerialCom(string portName, uint baudrate) {
      _port = new SerialPort(portName, (int)baudrate, Parity.None, 8, StopBits.One);
      _port.Encoding = Encoding.UTF8;
      _port.ReadTimeout = readByteTimeoutMs;
    }

    #region Port
    public string portName { get { return _port.PortName; } }

    public int BaudRate {
      get { return _port.BaudRate; }
      set { _port.BaudRate = value; }
    }

    public void Open() { _port.Open(); }
    public void Close() { if(_port.IsOpen) _port.Close(); }
    public bool IsOpen() { return _port.IsOpen; }

    public void CleanBuffers() {
      _received.Clear();
      _port.DiscardInBuffer();
      _port.DiscardOutBuffer();
    }
    #endregion

    #region Modem control lines
    // a port without modem-control lines (pseudo-terminal, some USB-serial bridges) refuses them :
    // the line is then left as it is
    public void RTS(bool value) {
      try { _port.RtsEnable = value; } catch(IOException) { } catch(InvalidOperationException) { }
    }

    public void DTR(bool value) {
      try { _port.DtrEnable = value; } catch(IOException) { } catch(InvalidOperationException) { }
    }
    #endregion

    #region Read / Write
    public void WriteString(string text) { _port.Write(text); }

    /// <summary>
    /// Reads one byte, -1 if nothing came
    /// </summary>
    public int ReadByte() {
      if(_received.Count == 0) {
        try { _received.Enqueue((byte)_port.ReadByte()); } catch(TimeoutException) { return -1; }
        ReadAvailable();
      }
      return _received.Dequeue();
    }

    /// <summary>
    /// Returns what arrived within the time (sooner once a line has ended), "" if nothing
    /// </summary>
    public string ReadStringTimeout(int ms) {
      List<byte> res = new List<byte>();
      DateTime end = DateTime.Now.AddMilliseconds(ms);
      while(DateTime.Now < end) {
        ReadAvailable();
        if(_received.Count > 0) {
          res.AddRange(_received);
          _received.Clear();
          if(res[res.Count - 1] == (byte)'\n') break;
        } else SleepMs(pollMs);
      }
      return _port.Encoding.GetString(res.ToArray());
    }

    // reads at once all that the port holds (one read a byte is slow)
    void ReadAvailable() {
      int count = _port.BytesToRead;
      if(count <= 0) return;
      byte[] buffer = new byte[count];
      count = _port.Read(buffer, 0, count);
      for(int i = 0; i < count; i++) _received.Enqueue(buffer[i]);
    }

    public static void SleepMs(int ms) { Thread.Sleep(ms); }
    #endregion
  }
}
