/*
 * Wraps a TermProtocol link to one device so that every use of it from several threads goes
 * through one mutex, taken with WaitOne and released in a finally. Connect and Disconnect call
 * IsConnected first, which takes and releases that mutex itself, and only then take it again for
 * the open or close. UpdateARF50Info reads a full ARF50Info snapshot under the protocol mutex,
 * stores it under a second mutex and raises UpdateARF50InfoEvent, while Lastinfo hands out a clone
 * of the stored snapshot. GetHex and SetHex reuse the protocol's serial port through LPCCom to
 * read or write flash as hex text.
 */
using System.Threading;

namespace CynoMex
{
    public class ARF50
    {
        /// <summary>
        /// Device link shared by every method; it is only touched while m_termProtocol is held.
        /// </summary>
        private TermProtocol _termProtocol;
        /// <summary>
        /// Serialises all access to _termProtocol, even the read-only IsConnected and portName.
        /// </summary>
        private Mutex m_termProtocol = new Mutex();
        /// <summary>
        /// Guards _lastInfo apart from the protocol mutex, so Lastinfo only takes m_lastInfo and
        /// does not wait while UpdateARF50Info talks to the device.
        /// </summary>
        private Mutex m_lastInfo = new Mutex();
        /// <summary>
        /// Starts as an empty ARF50Info, so Lastinfo returns default values before the first
        /// update.
        /// </summary>
        private ARF50Info _lastInfo = new ARF50Info();

        public ARF50(string portName)
        {
            _termProtocol = new TermProtocol(portName);
        }

        public bool IsConnected()
        {
            // Stays false only if the wait does not succeed; the finally frees the mutex even when
            // IsOpen throws, so later callers are not blocked.
            bool res = false;
            if (this.m_termProtocol.WaitOne())
            {
                try
                {
                    res = _termProtocol.IsOpen();
                }
                finally
                {
                    this.m_termProtocol.ReleaseMutex();
                }
            }
            return res;
        }

        public void Connect()
        {
            // Does nothing when the port already reports open; otherwise Open runs with the mutex
            // held.
            if (!this.IsConnected() && this.m_termProtocol.WaitOne())
            {
                try
                {
                    _termProtocol.Open();
                }
                finally
                {
                    this.m_termProtocol.ReleaseMutex();
                }
            }
        }

        public void Disconnect()
        {
            // Close is only called when the port reports open, so a second Disconnect does
            // nothing.
            if (this.IsConnected() && this.m_termProtocol.WaitOne())
            {
                try
                {
                    _termProtocol.Close();
                }
                finally
                {
                    this.m_termProtocol.ReleaseMutex();
                }
            }
        }

        public string portName
        {
            get
            {
                // The empty string is returned only when the wait does not succeed.
                string res = "";
                if (this.m_termProtocol.WaitOne())
                {
                    try
                    {
                        res = _termProtocol.portName;
                    }
                    finally
                    {
                        this.m_termProtocol.ReleaseMutex();
                    }
                }
                return res;
            }
        }

        // ********************** UPDATE INFO **********************

        public delegate void UpdateARF50InfoEventHandler(ARF50Info arf50info);
        /// <summary>
        /// Raised at the end of each successful UpdateARF50Info, on the calling thread and outside
        /// both mutexes, with the same object stored in _lastInfo.
        /// </summary>
        public event UpdateARF50InfoEventHandler UpdateARF50InfoEvent;
        public void UpdateARF50Info()
        {
            // A new object is filled on each call, so snapshots from earlier calls are not
            // overwritten.
            ARF50Info info = new ARF50Info();

            if (this.m_termProtocol.WaitOne())
            {
                try
                {
                    // récupère les informations
                    _termProtocol.GetExecTime(out info.execTime, out info.execTimeMin, out info.execTimeMax);
                    info.gi = _termProtocol.GetGlobalInfo();
                    info.mode = _termProtocol.GetMode();
                    info.thisDataDevice = _termProtocol.GetThisData();

                    // Bounds come from the arrays ARF50Info creates, 16 entries each, so the index
                    // runs 0 to 15.
                    for (int i = 0; i < info.remoteData.Length; i++)
                    {
                        info.remoteData[i] = _termProtocol.GetRemoteData(i);
                    }
                    for (int i = 0; i < info.localData.Length; i++)
                    {
                        info.localData[i] = _termProtocol.GetLocalData(i);
                    }

                    info.nodeId = _termProtocol.GetNodeId();
                    // GetInput and GetOutput fill DI/AI and DO/AO through out parameters,
                    // replacing the instances made by the ARF50Info constructor.
                    _termProtocol.GetInput(out info.DI, out info.AI);
                    _termProtocol.GetOutput(out info.DO, out info.AO);

                    info.modemVersion = _termProtocol.GetModemVersion();
                    info.atState = _termProtocol.GetAtState();
                    info.firmwareVersion = _termProtocol.GetFirmwareVersion();
                    info.extractConfigError = _termProtocol.GetExtractConfigError();
                    info.debug = _termProtocol.GetDebug();
                }
                finally
                {
                    this.m_termProtocol.ReleaseMutex();
                }
            }

            // If any protocol call throws, the finally frees the mutex and the exception leaves
            // before this point, so _lastInfo keeps the previous snapshot and no event is raised.
            if (this.m_lastInfo.WaitOne())
            {
                this._lastInfo = info;
                this.m_lastInfo.ReleaseMutex();
            }

            // envoi l'evenement
            if (UpdateARF50InfoEvent != null)
            {
                UpdateARF50InfoEvent(info);
            }
        }
        public ARF50Info Lastinfo
        {
            get
            {
                ARF50Info res = new ARF50Info();
                if (this.m_lastInfo.WaitOne())
                {
                    // The clone is taken under the mutex, matching the write in UpdateARF50Info,
                    // and callers get their own copy rather than the instance handlers received.
                    res = (ARF50Info)this._lastInfo.Clone();
                    this.m_lastInfo.ReleaseMutex();
                }
                return res;
            }

        }

        public void Reset()
        {
            if (this.m_termProtocol.WaitOne())
            {
                try
                {
                    _termProtocol.Reset();
                }
                finally
                {
                    this.m_termProtocol.ReleaseMutex();
                }
            }
        }

        public ARF50Config ReadConfig()
        {
            // This empty config is returned only when the wait does not succeed; an error from
            // ReadConfig or parsing propagates after the mutex is released.
            ARF50Config config = new ARF50Config();
            if (this.m_termProtocol.WaitOne())
            {
                try
                {
                    config = new ARF50Config(_termProtocol.ReadConfig());
                }
                finally
                {
                    this.m_termProtocol.ReleaseMutex();
                }
            }
            return config;
        }

        public void SendConfig(ARF50Config config)
        {
            if (this.m_termProtocol.WaitOne())
            {
                try
                {
                    // The config is turned into its text form with Export before being written.
                    _termProtocol.WriteConfigAndCheck(config.Export());
                }
                finally
                {
                    this.m_termProtocol.ReleaseMutex();
                }
            }
        }


        public string GetHex()
        {
            string res = "";
            if (this.m_termProtocol.WaitOne())
            {
                try
                {
                    // LPCCom runs over the port TermProtocol uses; holding the protocol mutex
                    // keeps protocol traffic off the port during the flash transfer.
                    LPCCom com = new LPCCom(_termProtocol.serialCom);
                    byte[] bytes = com.ReadFlashHex();
                    res = System.Text.Encoding.ASCII.GetString(bytes);
                }
                finally
                {
                    this.m_termProtocol.ReleaseMutex();
                }
            }
            return res;
        }

        public void SetHex(string hex)
        {
            if (this.m_termProtocol.WaitOne())
            {
                try
                {
                    LPCCom com = new LPCCom(_termProtocol.serialCom);
                    // Encoding.ASCII replaces characters outside ASCII with '?', so the hex text
                    // must be plain ASCII.
                    byte[] bytes = System.Text.Encoding.ASCII.GetBytes(hex);
                    com.WriteFlashHex(bytes);
                }
                finally
                {
                    this.m_termProtocol.ReleaseMutex();
                }
            }
        }
    }
}
