/*
 * Converts between raw bytes and Intel HEX text stored one byte per character. BinToHex cuts the
 * data into records of szline bytes counted from address 0, adds an extended linear address record
 * (04) wherever a record starts on or crosses a 64 KiB boundary, and ends with an end-of-file
 * record. HexToBin splits the text into lines, lets _BreakHexLine check and apply each one to a 1
 * MiB image, and returns the covered range.
 */
using System;
using System.Linq;

namespace CynoMex
{
    /// <summary>
    /// Hex file importer and exporter functions ("intel hex object module format")
    /// </summary>
    class HEXEncoder
    {
        public static byte[] BinToHex(byte[] databin, int szline)
        {
            // szline is checked first, so a bad size throws even for null data; empty data returns
            // an empty array with no records at all.
            if (szline <= 0)
                throw new ArgumentException("Invalid hex packet size", "szline");
            if (databin == null)
                return null;
            if (databin.Length == 0)
                return new byte[0];

            string output = "";

            for (int i = 0; i < databin.Length; i += szline)
            {
                // a and b index the record's first and last byte; the last record is clipped to
                // the end of the data.
                int a = i, b = Math.Min(i + szline, databin.Length) - 1;

                if((((uint)a) & 0xFFFF0000) != (((uint)b) & 0xFFFF0000))
                {
                    // lim counts the bytes before the boundary: a = 0xFFF0 with szline 32 gives b
                    // = 0x1000F and lim = 16, so 16 bytes go out, then an 04 record for 0x0001,
                    // then the other 16 bytes.
                    int lim = 0xFFFF - (a & 0xFFFF) + 1;
                    output += HEXEncoder._BuildHex00(databin, a, lim);
                    output += HEXEncoder._BuildHex04((short)((((uint)b) & 0xFFFF0000) >> 16));
                    output += HEXEncoder._BuildHex00(databin, a + lim, (b & 0xFFFF) + 1);

                }else
                {

                    // A record starting on a boundary, index 0 included when szline is below 64
                    // KiB, gets its 04 record first.
                    if ((((uint)a) & 0x0000FFFF) == 0)
                    {
                        output += HEXEncoder._BuildHex04((short)((((uint)a) & 0xFFFF0000) >> 16));
                        output += HEXEncoder._BuildHex00(databin, a, b - a + 1);
                    }
                    else
                    {
                        output += HEXEncoder._BuildHex00(databin, a, b - a + 1);
                    }
                }
            }

            output += HEXEncoder._BuildHex01();

            // One byte per character holds here, as only hex digits, ':' and CRLF are written.
            return HEXEncoder.StringToCharbytes(output);
        }

        public static byte[] HexToBin(byte[] datahex, out int address)
        {
            // address is set before the early returns so it is assigned on every return.
            address = 0;

            if (datahex == null)
                return null;
            if (datahex.Length == 0)
                return new byte[0];

            string input = HEXEncoder.CharbytesToString(datahex);
            // Records must be separated by CRLF; with other separators several records stay in one
            // string and the length check throws.
            string[] Lines = input.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);

            // The image spans 1 MiB filled with 0xFF, so gaps between records come back as 0xFF; a
            // data byte at or beyond 1 MiB makes the write throw.
            byte[] result = new byte[1024 * 1024];
            for (int i = 0; i < result.Length; i++)
                result[i] = 0xFF;
            int rangeA = 1024 * 1024;
            int rangeB = 0;

            // whitebytes carries the upper address of the latest 02 or 04 record into the address
            // of every following data record.
            int whitebytes = 0;

            for (int i = 0; i < Lines.Length; i++)
            {
                int a, b;
                string line = Lines[i];
                int type = _BreakHexLine(line, ref result, ref whitebytes, out a, out b);

                // Lines after the end-of-file record are ignored.
                if(type == 1)//EOF
                    break;
                else if (type == 0)
                {
                    rangeA = Math.Min(rangeA, a);
                    rangeB = Math.Max(rangeB, b);
                }
            }
            address = rangeA;
            // Data starting at 0 is returned truncated to rangeB bytes; otherwise rangeA..rangeB
            // is copied, e.g. data at 0x100..0x10F gives 16 bytes and address 0x100.
            if (address == 0)
            {
                Array.Resize(ref result, rangeB);
                return result;
            }else
            {
                byte[] retult = new byte[rangeB - rangeA];
                Array.Copy(result, rangeA, retult, 0, rangeB - rangeA);
                return retult;
            }
        }

        /// <summary>
        /// Checks one record and applies it, returning 0 for data, 1 for end of file and other
        /// codes the caller ignores; start and end give the written range of a data record and 0
        /// otherwise.
        /// </summary>
        private static int _BreakHexLine(string hex, ref byte[] destarr, ref int highaddr, out int start, out int end)
        {
            if (hex[0] != ':')
                throw new Exception("Invalid Hex line format, missing ':'");
            int bytct = byte.Parse(hex.Substring(1, 2), System.Globalization.NumberStyles.HexNumber);
            // A record is ':' plus count, address and type (8 digits), 2 digits per data byte and
            // a 2-digit checksum.
            if (9 + bytct * 2 + 2 != hex.Length)
                throw new Exception("Invalid Hex line format, data size missmatch");
            int crc_received = byte.Parse(hex.Substring(hex.Length-2, 2), System.Globalization.NumberStyles.HexNumber);
            int crc = 0;
            // All byte pairs from the count through the checksum must sum to 0 modulo 256.
            for(int i = 1; i < hex.Length; i+=2)
            {
                crc += byte.Parse(hex.Substring(i, 2), System.Globalization.NumberStyles.HexNumber);
            }
            if (((crc) & 0xFF) != 0)
                throw new Exception("Invalid Hex line format, crc error");

            // The cast to ushort keeps address fields from 8000 up positive, e.g. FFFF becomes
            // 65535.
            int addr = ((ushort)(short.Parse(hex.Substring(3, 4), System.Globalization.NumberStyles.HexNumber))) + highaddr;
            int fnct = byte.Parse(hex.Substring(7, 2), System.Globalization.NumberStyles.HexNumber);

            switch (fnct)
            {
                case (0x00)://Data record
                    {
                        if (bytct == 0)
                        {
                            end = 0;
                            start = 0;
                            return 0;
                        }
                        for (int i = 0; i < bytct; i++)
                        {
                            destarr[i + addr] = byte.Parse(hex.Substring(9 + i * 2, 2), System.Globalization.NumberStyles.HexNumber);
                        }
                        start = addr;
                        end = addr + bytct;
                        return 0;
                    }
                case (0x01)://End of file record
                    {
                        if(bytct != 0)
                            throw new Exception("Invalid Hex 01 command, data size missmatch");
                        end = 0;
                        start = 0;
                        return 1;
                    }
                case (0x02)://Extended segment address record
                    {
                        if (bytct != 2)
                            throw new Exception("Invalid Hex 02 command, data size missmatch");
                        // 02 shifts the segment by 4 and 04 below shifts by 16, so 1000 and 0001
                        // both give 0x10000; either replaces the previous upper address.
                        highaddr = ((ushort)(short.Parse(hex.Substring(9, 4), System.Globalization.NumberStyles.HexNumber))) << 4;
                        end = 0;
                        start = 0;
                        return 2;
                    }
                case (0x04)://Extended linear address record
                    {
                        if (bytct != 2)
                            throw new Exception("Invalid Hex 04 command, data size missmatch");
                        highaddr = ((ushort)(short.Parse(hex.Substring(9, 4), System.Globalization.NumberStyles.HexNumber))) << 16;
                        end = 0;
                        start = 0;
                        return 3;
                    }
                case (0x03)://Start segment address record (not exploited..)
                    {
                        end = 0;
                        start = 0;
                        return 3;
                    }
                case (0x05)://Start linear address record (not exploited..)
                    {
                        end = 0;
                        start = 0;
                        return 5;
                    }
                default:
                    {
                        throw new Exception("Invalid Hex line format, unknown function code");
                    }

            }
        }

        /// <summary>
        /// Only the low 16 bits of start fit the address field, which is why BinToHex emits 04
        /// records for the upper half.
        /// </summary>
        private static string _BuildHex00(byte[] bin, int start, int length)
        {
            byte[] data = new byte[4 + length + 1];
            data[0] = ((byte)(length));
            data[1] = ((byte)((start & 0xFF00) >> 8));
            data[2] = ((byte)(start & 0x00FF));
            data[3] = 0x00;
            Array.Copy(bin, start, data, 4, length);
            int crc = 0;
            for (int i = 0; i < data.Length - 1; i++)
            {
                crc += data[i];
            }
            // Two's complement of the byte sum, so the whole record sums to 0 modulo 256.
            data[4 + length] = ((byte)((256 - (crc & 0x0FF)) & 0xFF));
            return ":" + HEXEncoder.BinbytesToString(data) + "\r\n";
        }

        private static string _BuildHex01()
        {
             byte[] data = new byte[] { 0, 0, 0, 1, 0xFF };
             return ":" + HEXEncoder.BinbytesToString(data) + "\r\n";
        }

        private static string _BuildHex04(short highaddr)
        {
            byte[] data = new byte[7];
            data[0] = 2;
            data[1] = 0x00;
            data[2] = 0x00;
            data[3] = 4;
            data[4] = ((byte)((highaddr & 0xFF00) >> 8));
            data[5] = ((byte)(highaddr & 0x00FF));
            int crc = 0;
            for (int i = 0; i < data.Length - 1; i++)
            {
                crc += data[i];
            }
            // For highaddr 1 the sum is 7 and the checksum 0xF9, giving :020000040001F9.
            data[6] = ((byte)((256 - (crc & 0x0FF)) & 0xFF));
            return ":" + HEXEncoder.BinbytesToString(data) + "\r\n";
        }

        protected static string BinbytesToString(byte[] data)
        {
            string result = "";
            for(int i=0;i<data.Length;i++)
            {
                result += data[i].ToString("X02");
            }
            return result;
        }
        protected static byte[] StringToCharbytes(string message)
        {
            char[] chararr = message.ToCharArray();
            byte[] result = new byte[chararr.Length];
            // Each character is cut to its low byte.
            for (int i = 0; i < chararr.Length; i++)
                result[i] = (byte)chararr[i];
            return result;
        }
        protected static string CharbytesToString(byte[] data)
        {
            char[] chararr = new char[data.Length];
            for (int i = 0; i < data.Length; i++)
                chararr[i] = (char)data[i];

            return new string(chararr);
        }
    }
}
