// Stand-in for the ARF50-51 device, written from CynoMex's callers (TermProtocol, ISPCommand, LPCCom).
// It holds its own state and answers the Term protocol and the LPC17xx ISP protocol from it.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace ARF50Device
{
    public sealed class Device : IDisposable
    {
        public const int FlashSize = 512 * 1024;
        public const uint RamBase = 0x10000000, RamSize = 64 * 1024;
        public const uint PartId = 0x26013F37;   // LPC1768
        const int LineBytes = 45, BlockLines = 20;
        static readonly int[] SectorSizes = Enumerable.Repeat(4096, 16).Concat(Enumerable.Repeat(32768, 14)).ToArray();
        static readonly Regex TermCommand = new Regex(@"^([A-Z_]+)\((.*)\)$");

        // --- state ---
        public string SerialNumber { get; }
        public string StoredConfig { get; private set; } = "";
        List<byte> configBuffer = new List<byte>();
        public byte[] Flash { get; } = Enumerable.Repeat((byte)0xFF, FlashSize).ToArray();
        public byte[] Ram { get; } = new byte[RamSize];
        public string FirmwareVersion = "1.0 ARF50Device stand-in";
        public int ResetCount { get; private set; }
        readonly bool[] digitalIn = new bool[4], digitalOut = new bool[4];
        readonly ushort[] analogIn = new ushort[2], analogOut = new ushort[2];
        readonly ushort[] counters = new ushort[4];
        uint execTime, execTimeMin = uint.MaxValue, execTimeMax;

        // --- link ---
        PseudoTerminal pty;
        Thread thread;
        volatile bool running;
        string pending = "";

        // --- ISP ---
        bool isp, echo, unlocked;
        int syncStep;
        uint writeAddress; int writeCount, writeDone; List<string> writeLines;   // W in progress
        byte[] readData; int readOffset;                                       // R waiting for OK

        public Device(string serialNumber) { SerialNumber = serialNumber; }

        public string PortName => pty.LinkPath;

        public void Start(string linkPath)
        {
            pty = new PseudoTerminal(linkPath);
            running = true;
            thread = new Thread(Serve) { IsBackground = true, Name = "ARF50Device " + linkPath };
            thread.Start();
        }

        void Serve()
        {
            while (running)
            {
                byte[] data = pty.Read(100);
                if (data.Length > 0) Receive(Encoding.Latin1.GetString(data));
            }
        }

        void Receive(string text)
        {
            pending += text;
            int pos;
            while ((pos = pending.IndexOf('\n')) >= 0)
            {
                string line = pending.Substring(0, pos).TrimEnd('\r');
                pending = pending.Substring(pos + 1);
                HandleLine(line);
            }
            if (pending == "?")   // ISP auto-baud: the boot loader answers the single '?'
            {
                pending = "";
                isp = true; echo = true; unlocked = false; syncStep = 1;
                writeLines = null; readData = null;
                Send("Synchronized");
            }
        }

        void Send(params string[] lines) =>
            pty.Write(Encoding.Latin1.GetBytes(string.Concat(lines.Select(l => l + "\r\n"))));

        void HandleLine(string line)
        {
            if (isp && writeLines != null) { ReceiveWriteLine(line); return; }
            if (isp && readData != null) { if (line == "OK") SendReadBlock(); else readData = null; return; }
            Match m = TermCommand.Match(line);
            if (m.Success) { isp = false; HandleTerm(m.Groups[1].Value, m.Groups[2].Value.Split('\t')); return; }
            if (isp) HandleIsp(line);
        }

        #region Term protocol
        void HandleTerm(string name, string[] args)
        {
            long start = Stopwatch.GetTimestamp();
            string[] reply = TermReply(name, args);
            Send(name + "=" + string.Join("\t", reply));
            execTime = (uint)((Stopwatch.GetTimestamp() - start) * 1000000 / Stopwatch.Frequency);
            execTimeMin = Math.Min(execTimeMin, execTime);
            execTimeMax = Math.Max(execTimeMax, execTime);
        }

        string[] TermReply(string name, string[] args)
        {
            switch (name)
            {
                case "NODE_ID": return new[] { "0" };
                case "THIS_DATA": return DataDevice(SerialNumber, true);
                case "REMOTE_DATA":
                case "LOCAL_DATA": return DataDevice("0000000000", false);
                case "GET_INPUT": return Bits(digitalIn).Concat(analogIn.Select(v => v.ToString())).ToArray();
                case "GET_OUTPUT": return Bits(digitalOut).Concat(analogOut.Select(v => v.ToString())).ToArray();
                case "GLOBAL_INFO": return new[] { SerialNumber };
                case "MODE": return new[] { ConfigValue("MODE") ?? "NOT_CONFIGURED" };
                case "EXECTIME": return new[] { execTime, execTimeMin == uint.MaxValue ? 0 : execTimeMin, execTimeMax }.Select(v => v.ToString()).ToArray();
                case "MODEM_VERSION": return new[] { ConfigValue("MODEM_VERSION")?.Trim('"') ?? "" };
                case "AT_STATE": return new[] { "IDLE" };
                case "FIRMWARE_VERSION": return new[] { FirmwareVersion };
                case "EXTRACT_CONFIG_ERROR": return new[] { StoredConfig.Length == 0 ? "NO_CONFIG" : "" };
                case "DEBUG": return new[] { "" };
                case "READ_CONFIG": return ReadConfig(int.Parse(args[0]), int.Parse(args[1]));
                case "WRITE_CONFIG": return WriteConfig(int.Parse(args[0]), args[1]);
                case "COPY_CONFIGTMP_TO_CONFIG":
                    StoredConfig = Encoding.UTF8.GetString(configBuffer.ToArray());
                    return new[] { "OK" };
                case "RESET":
                    ResetCount++;
                    configBuffer.Clear();
                    execTimeMin = uint.MaxValue; execTimeMax = 0;
                    return new[] { "OK" };
                default: return new[] { "UNKNOWN_COMMAND" };
            }
        }

        static IEnumerable<string> Bits(bool[] bits) => bits.Select(b => b ? "1" : "0");

        string[] DataDevice(string serial, bool enable)
        {
            var fields = new List<string> { serial };
            fields.AddRange(Bits(digitalIn));
            fields.AddRange(analogIn.Select(v => v.ToString()));
            fields.AddRange(counters.Select(v => v.ToString()));
            fields.AddRange(Bits(digitalOut));
            fields.AddRange(analogOut.Select(v => v.ToString()));
            fields.AddRange(new[] { enable ? "1" : "0", "0", "0", "0" });
            return fields.ToArray();
        }

        // value of a parameter in the stored configuration text ("NAME:===value;;;")
        string ConfigValue(string param)
        {
            Match m = Regex.Match(StoredConfig, "(^|\n)" + param + ":===(.*?);;;");
            return m.Success ? m.Groups[2].Value : null;
        }

        string[] ReadConfig(int offset, int length)
        {
            byte[] stored = Encoding.UTF8.GetBytes(StoredConfig);
            int n = Math.Max(0, Math.Min(length, stored.Length - offset));
            return new[] { "OK", n == 0 ? "" : Convert.ToHexString(stored, offset, n) };
        }

        string[] WriteConfig(int offset, string hex)
        {
            if (offset > configBuffer.Count) return new[] { "ERROR_OFFSET" };
            configBuffer.RemoveRange(offset, configBuffer.Count - offset);
            configBuffer.AddRange(Convert.FromHexString(hex));
            return new[] { "OK" };
        }
        #endregion

        #region LPC17xx ISP
        void HandleIsp(string line)
        {
            if (echo) Send(line);
            if (syncStep == 1) { syncStep = line == "Synchronized" ? 2 : 0; Send(syncStep == 2 ? "OK" : "1"); return; }
            if (syncStep == 2) { syncStep = 0; Send(uint.TryParse(line, out _) ? "OK" : "1"); return; }
            string[] p = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (p.Length == 0) return;
            uint[] n = p.Skip(1).Select(s => uint.TryParse(s, out uint v) ? v : uint.MaxValue).ToArray();
            switch (p[0])
            {
                case "A" when n.Length == 1 && n[0] <= 1: echo = n[0] == 1; Send("0"); break;
                case "U" when n.Length == 1: unlocked = n[0] == 23130; Send(unlocked ? "0" : "16"); break;
                case "J": Send("0", PartId.ToString()); break;
                // This only checks the sector range and records nothing, so E and C below work
                // without it. The LPC17xx boot loader instead refuses E and C on sectors not
                // prepared beforehand.
                case "P" when n.Length == 2: Send(ValidSectors(n[0], n[1]) ? "0" : "7"); break;
                case "E" when n.Length == 2:
                    if (!unlocked) { Send("15"); break; }
                    if (!ValidSectors(n[0], n[1])) { Send("7"); break; }
                    Array.Fill(Flash, (byte)0xFF, SectorAddress((int)n[0]), SectorAddress((int)n[1] + 1) - SectorAddress((int)n[0]));
                    Send("0");
                    break;
                case "W" when n.Length == 2:
                    // Any address and count inside RAM is accepted. The LPC17xx boot loader
                    // instead requires a word-aligned address and a count that is a multiple of 4.
                    if (!InRam(n[0], n[1])) { Send("14"); break; }
                    Send("0");
                    writeAddress = n[0]; writeCount = (int)n[1]; writeDone = 0; writeLines = new List<string>();
                    if (writeCount == 0) writeLines = null;
                    break;
                case "C" when n.Length == 3:
                    if (!unlocked) { Send("15"); break; }
                    if (n[0] + (ulong)n[2] > FlashSize || !InRam(n[1], n[2])) { Send("14"); break; }
                    // This copies with no check on the byte count or on alignment. The LPC17xx
                    // boot loader instead accepts only 256, 512, 1024 or 4096 bytes, to a
                    // 256-byte-aligned flash address from a word-aligned RAM address.
                    Array.Copy(Ram, n[1] - RamBase, Flash, n[0], n[2]);
                    Send("0");
                    break;
                // This only replies and stays in ISP, answering further commands. The LPC17xx boot
                // loader instead starts running the code at the given address.
                case "G" when n.Length == 1 || n.Length == 2: Send(unlocked ? "0" : "15"); break;
                case "R" when n.Length == 2:
                    byte[] source = n[0] + (ulong)n[1] <= FlashSize ? Flash : InRam(n[0], n[1]) ? Ram : null;
                    if (source == null) { Send("14"); break; }
                    Send("0");
                    readData = new byte[n[1]];
                    Array.Copy(source, source == Ram ? n[0] - RamBase : n[0], readData, 0, n[1]);
                    readOffset = 0;
                    SendReadBlock();
                    break;
                default: Send("1"); break;
            }
        }

        static bool ValidSectors(uint start, uint end) => start <= end && end < SectorSizes.Length;
        static int SectorAddress(int sector) => SectorSizes.Take(sector).Sum();
        static bool InRam(uint address, uint count) => address >= RamBase && address - RamBase + (ulong)count <= RamSize;

        // data of W: blocks of at most 20 uuencoded lines, each followed by its checksum line
        void ReceiveWriteLine(string line)
        {
            int linesLeft = (writeCount - writeDone + LineBytes - 1) / LineBytes;
            if (writeLines.Count < Math.Min(BlockLines, linesLeft)) { writeLines.Add(line); return; }
            byte[] data = writeLines.SelectMany(UuDecode).ToArray();
            writeLines.Clear();
            if (data.Sum(b => (long)b).ToString() != line) { Send("RESEND"); return; }
            Array.Copy(data, 0, Ram, writeAddress - RamBase + writeDone, data.Length);
            writeDone += data.Length;
            Send("OK");
            if (writeDone >= writeCount) writeLines = null;
        }

        void SendReadBlock()
        {
            if (readOffset >= readData.Length) { readData = null; return; }
            int size = Math.Min(LineBytes * BlockLines, readData.Length - readOffset);
            var lines = new List<string>();
            for (int i = 0; i < size; i += LineBytes)
                lines.Add(UuEncode(readData, readOffset + i, Math.Min(LineBytes, size - i)));
            lines.Add(readData.Skip(readOffset).Take(size).Sum(b => (long)b).ToString());
            readOffset += size;
            Send(lines.ToArray());
        }

        static char UuChar(int v) => v == 0 ? '`' : (char)(0x20 + v);

        static string UuEncode(byte[] data, int offset, int count)
        {
            var sb = new StringBuilder().Append(UuChar(count));
            for (int i = 0; i < count; i += 3)
            {
                int v = data[offset + i] << 16 | (i + 1 < count ? data[offset + i + 1] << 8 : 0) | (i + 2 < count ? data[offset + i + 2] : 0);
                for (int shift = 18; shift >= 0; shift -= 6) sb.Append(UuChar((v >> shift) & 0x3F));
            }
            return sb.ToString();
        }

        static byte[] UuDecode(string line)
        {
            int count = (line[0] - 0x20) & 0x3F;
            var data = new List<byte>();
            for (int pos = 1; data.Count < count; pos += 4)
            {
                int v = 0;
                for (int k = 0; k < 4; k++) v = v << 6 | ((line[pos + k] - 0x20) & 0x3F);
                for (int shift = 16; shift >= 0 && data.Count < count; shift -= 8) data.Add((byte)(v >> shift));
            }
            return data.ToArray();
        }
        #endregion

        public void Dispose()
        {
            running = false;
            thread?.Join();
            pty?.Dispose();
        }
    }
}
