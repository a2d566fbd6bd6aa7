using System;
using Microsoft.Win32;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace CynoMex
{
    /// <summary>
    /// Class to detect and control serial port available on computer
    /// </summary>
    public class ARF50Manager
    {
        /// <summary>
        /// Delegate for adding ARF50
        /// </summary>
        public delegate void AddARF50EventHandler(ARF50 arf50);
        /// <summary>
        /// Event called when adding a ARF50 en the management table
        /// </summary>
        public event AddARF50EventHandler AddARF50Event;

        /// <summary>
        /// Delegate for removing ARF50
        /// </summary>
        public delegate void RemoveARF50EventHandler(ARF50 arf50);
        /// <summary>
        /// Event called when removing a ARF50 in the management table
        /// </summary>
        public event RemoveARF50EventHandler RemoveARF50Event;

        /// <summary>
        /// List of ARF50s detected from serial port on computer
        /// </summary>
        List<ARF50> ARF50List = new List<ARF50>();
        /// <summary>
        /// Current ARF50s available on computer 
        /// </summary>
        public ARF50[] ARF50Tab
        {
            // Returns a copy taken under the lock, so callers can loop over it while check threads
            // add or remove entries.
            get
            {
                lock (ARF50List)
                    return ARF50List.ToArray();
            }
        }

        /// <summary>
        /// Function to test if a ARF50 is connected
        /// </summary>
        /// <param name="arf50">ARF50 to test</param>
        /// <returns>'true' if the ARF50 is connected</returns>
        public bool CheckARF50(ARF50 arf50)
        {
            // The serial number is read before reconnecting, so a different unit answering on the
            // same port counts as a disconnection.
            serialNumber lastserialnumber = arf50.Lastinfo.gi.serialNumber;
            try
            {
                // Any failure in Connect, UpdateARF50Info or the serial check leads to the catch:
                // the unit is disconnected, dropped from the list, RemoveARF50Event is raised and
                // false is returned.
                arf50.Connect();
                arf50.UpdateARF50Info();
                if (arf50.Lastinfo.gi.serialNumber != lastserialnumber)
                    throw new Exception("the serialNumber has changed on port " + arf50.portName + " : "
                    + arf50.Lastinfo.gi.serialNumber.ToString() + "!=" + lastserialnumber.ToString());
            }
            catch (Exception exc)
            {
                Console.Out.WriteLine("ARF50-51 on " + arf50.portName + " disconnected : " + exc.Message);
                arf50.Disconnect();
                // Several check threads can remove entries at the same time, so list changes are
                // locked.
                lock (ARF50List)
                    ARF50List.Remove(arf50);
                if (RemoveARF50Event != null)
                    RemoveARF50Event(arf50);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Function to test if a ARF50 is plugged on the serial port
        /// </summary>
        /// <param name="portName">Name of the port</param>
        /// <returns>'true' if the ARF50 is connected on the serial port</returns>
        public bool CheckSerialCom(string portName)
        {
            // A new ARF50 is added and announced only when both Connect and UpdateARF50Info
            // succeed. On failure it is disconnected and never listed.
            ARF50 arf50 = new ARF50(portName);
            try
            {
                arf50.Connect();
                arf50.UpdateARF50Info();
                lock (ARF50List)
                    ARF50List.Add(arf50);
                if (AddARF50Event != null)
                    AddARF50Event(arf50);
            }
            catch (Exception exc)
            {
                arf50.Disconnect();
                Console.Out.WriteLine("no ARF50-51 on " + portName + " : " + exc.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Update the serial port and ARF50 list
        /// </summary>
        public void Actualize()
        {
            List<string> serialpFromRegistrylist = new List<string>();

            // Only values whose name contains "\Device\Silabser" are kept. The value data is the
            // port name used for probing.
            RegistryKey serialpFromRegistryKey = Registry.LocalMachine.OpenSubKey("HARDWARE").OpenSubKey("DEVICEMAP").OpenSubKey("SERIALCOMM");
            if (serialpFromRegistryKey != null)
            {
                string[] valueNames = serialpFromRegistryKey.GetValueNames();
                foreach (string s in valueNames)
                {
                    if (s.Contains(("\\Device\\Silabser")))
                        serialpFromRegistrylist.Add((string)serialpFromRegistryKey.GetValue(s));
                }
            }
            // Serializes whole passes, so two Actualize calls cannot probe the same ports at once.
            lock (this)
            {
                // Snapshot taken before any thread starts. Ports added during this pass are not
                // rechecked until the next call.
                ARF50[] previousdetectedARF50 = ARF50Tab;
                lock (serialpFromRegistrylist)
                {
                    List<Thread> threads = new List<Thread>();
                    foreach (string port in serialpFromRegistrylist)
                    {
                        // A port already held by a known ARF50 is not probed again. Known units
                        // are checked through CheckARF50 below instead.
                        bool newport = true;
                        foreach (ARF50 arf50 in previousdetectedARF50)
                        {
                            if (arf50.portName == port)
                                newport = false;
                        }
                        if (newport)
                        {
                            Thread th = new Thread(new ParameterizedThreadStart(CheckSerialPortComProcess));
                            th.Start(port);
                            threads.Add(th);
                        }
                    }
                    foreach (ARF50 arf50 in previousdetectedARF50)
                    {
                        Thread th = new Thread(new ParameterizedThreadStart(CheckARF50Process));
                        th.Start(arf50);
                        threads.Add(th);
                    }
                    // Each port is probed on its own thread so one slow port does not delay the
                    // others. Join makes Actualize return only after every probe has finished.
                    foreach (Thread th in threads)
                    {
                        th.Join();
                    }
                }
            }
        }


        private void CheckSerialPortComProcess(object o)
        {
            if (o is string)
                CheckSerialCom(o as string);
        }

        /// <summary>
        /// Exceptions are caught here so that a failing check cannot end its thread with an
        /// unhandled exception.
        /// </summary>
        private void CheckARF50Process(object o)
        {
            if (o is ARF50)
            {
                try
                {
                    CheckARF50(o as ARF50);
                }
                catch (Exception exc)
                {
                    System.Console.Out.WriteLine("!!!" + exc.Message + "!!!");
                }
            }
        }
    }
}
