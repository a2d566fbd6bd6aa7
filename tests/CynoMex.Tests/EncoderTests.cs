/*
 * Checks the Intel HEX conversion in HEXEncoder and the split of data into uuencoded blocks in
 * ISPEncoder, where each block carries its lines and a decimal checksum. Data seeds Random with
 * the size, so each test gets repeatable bytes.
 */
using System;
using System.Linq;
using CynoMex;
using Xunit;

namespace CynoMex.Tests
{
    /// <summary>
    /// Intel HEX and the ISP uuencoded blocks
    /// </summary>
    public class EncoderTests
    {
        static byte[] Data(int size)
        {
            byte[] data = new byte[size];
            new Random(size).NextBytes(data);
            return data;
        }

        [Theory]
        [InlineData(64)]
        [InlineData(48)]   // a line that straddles the 64 KiB boundary
        public void Hex_round_trips_across_a_64_KiB_boundary(int lineSize)
        {
            byte[] bin = Data(70000);
            byte[] hex = HEXEncoder.BinToHex(bin, lineSize);
            // This is the Intel HEX extended linear address record for upper address 0x0001, which
            // must appear once the data crosses 64 KiB.
            Assert.Contains(":020000040001F9", System.Text.Encoding.ASCII.GetString(hex));
            int offset;
            Assert.Equal(bin, HEXEncoder.HexToBin(hex, out offset));
            // The data starts at address zero, so the returned offset is 0.
            Assert.Equal(0, offset);
        }

        [Fact]
        public void A_hex_line_with_a_bad_checksum_is_refused()
        {
            string hex = System.Text.Encoding.ASCII.GetString(HEXEncoder.BinToHex(Data(16), 16));
            string[] lines = hex.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            // The last two characters of an Intel HEX line are its checksum, and putting in a
            // different byte breaks it.
            string bad = lines[1].Substring(0, lines[1].Length - 2) + (lines[1].EndsWith("00") ? "01" : "00");
            int offset;
            var e = Assert.Throws<Exception>(() => HEXEncoder.HexToBin(System.Text.Encoding.ASCII.GetBytes(hex.Replace(lines[1], bad)), out offset));
            Assert.Equal("Invalid Hex line format, crc error", e.Message);
        }

        [Fact]
        public void Isp_blocks_give_the_bytes_back_and_a_wrong_checksum_is_not_valid()
        {
            byte[] data = Data(2000);
            ISPBlock[] blocks = ISPEncoder.Encode(data);
            Assert.Equal(ISPEncoder.GetBlockCount(data.Length), blocks.Length);
            // Each line is at most 61 characters long and uses only characters from '!' to '`',
            // the uuencode set with '`' in place of space.
            Assert.All(blocks.SelectMany(b => b.GetLines()), l => Assert.True(l.Length <= 61 && l.All(c => c > ' ' && c <= '`')));

            // Each block is rebuilt from its lines followed by its checksum, as if read back, and
            // Decode is given the original length.
            ISPBlock[] read = blocks.Select(b => ISPEncoder.CreateBlock(b.GetLines().Concat(new[] { b.GetCRC() }).ToArray())).ToArray();
            Assert.All(read, b => Assert.True(b.IsValid()));
            Assert.Equal(data, ISPEncoder.Decode(read, data.Length));

            // The checksum is a decimal number, so adding one to it gives a block that no longer
            // matches its lines.
            string[] lines = blocks[0].GetLines().Concat(new[] { (long.Parse(blocks[0].GetCRC()) + 1).ToString() }).ToArray();
            Assert.False(ISPEncoder.CreateBlock(lines).IsValid());
        }
    }
}
