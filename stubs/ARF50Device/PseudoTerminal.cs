// Stand-in for the ARF50-51 device: the pseudo-terminal it serves on (Linux libc).
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace ARF50Device
{
    /// <summary>
    /// A pseudo-terminal whose slave side is reached through a link, as a serial port would be.
    /// The slave side is kept open here, so that the other side can close and reopen it.
    /// </summary>
    public sealed class PseudoTerminal : IDisposable
    {
        const int O_RDWR = 2, O_NOCTTY = 0x100, TCSANOW = 0, POLLIN = 1;

        [DllImport("libc", SetLastError = true)] static extern int posix_openpt(int flags);
        [DllImport("libc", SetLastError = true)] static extern int grantpt(int fd);
        [DllImport("libc", SetLastError = true)] static extern int unlockpt(int fd);
        [DllImport("libc", SetLastError = true)] static extern int ptsname_r(int fd, byte[] buf, nint len);
        [DllImport("libc", SetLastError = true)] static extern int open(string path, int flags);
        [DllImport("libc", SetLastError = true)] static extern int close(int fd);
        [DllImport("libc", SetLastError = true)] static extern nint read(int fd, byte[] buf, nint count);
        [DllImport("libc", SetLastError = true)] static extern unsafe nint write(int fd, byte* buf, nint count);
        [DllImport("libc", SetLastError = true)] static extern int poll(ref PollFd fds, nuint nfds, int timeout);
        [DllImport("libc", SetLastError = true)] static extern int tcgetattr(int fd, byte[] termios);
        [DllImport("libc")] static extern void cfmakeraw(byte[] termios);
        [DllImport("libc", SetLastError = true)] static extern int tcsetattr(int fd, int action, byte[] termios);

        [StructLayout(LayoutKind.Sequential)]
        struct PollFd { public int fd; public short events; public short revents; }

        readonly int master, slave;
        public string LinkPath { get; }
        public string SlavePath { get; }

        public PseudoTerminal(string linkPath)
        {
            master = Check(posix_openpt(O_RDWR | O_NOCTTY), "posix_openpt");
            Check(grantpt(master), "grantpt");
            Check(unlockpt(master), "unlockpt");
            byte[] name = new byte[256];
            if (ptsname_r(master, name, name.Length) != 0) throw new IOException("ptsname_r failed");
            SlavePath = Encoding.ASCII.GetString(name, 0, Array.IndexOf(name, (byte)0));
            slave = Check(open(SlavePath, O_RDWR | O_NOCTTY), "open " + SlavePath);
            byte[] termios = new byte[256];   // larger than struct termios on every Linux ABI
            Check(tcgetattr(slave, termios), "tcgetattr");
            cfmakeraw(termios);
            Check(tcsetattr(slave, TCSANOW, termios), "tcsetattr");
            LinkPath = linkPath;
            File.Delete(linkPath);   // a link left by an earlier run
            File.CreateSymbolicLink(linkPath, SlavePath);
        }

        static int Check(int ret, string what)
        {
            if (ret < 0) throw new IOException(what + " failed, errno " + Marshal.GetLastPInvokeError());
            return ret;
        }

        /// <summary>Reads what the other side wrote, waiting at most timeoutMs; empty when nothing came.</summary>
        public byte[] Read(int timeoutMs)
        {
            PollFd fd = new PollFd { fd = master, events = POLLIN };
            if (poll(ref fd, 1, timeoutMs) <= 0 || (fd.revents & POLLIN) == 0) return Array.Empty<byte>();
            byte[] buf = new byte[4096];
            nint n = read(master, buf, buf.Length);
            if (n <= 0) return Array.Empty<byte>();
            Array.Resize(ref buf, (int)n);
            return buf;
        }

        public unsafe void Write(byte[] data)
        {
            fixed (byte* p = data)
            {
                int done = 0;
                while (done < data.Length)
                {
                    nint n = write(master, p + done, data.Length - done);
                    if (n < 0) throw new IOException("write failed, errno " + Marshal.GetLastPInvokeError());
                    done += (int)n;
                }
            }
        }

        public void Dispose()
        {
            close(slave);
            close(master);
            try { File.Delete(LinkPath); } catch (IOException) { }
        }
    }
}
