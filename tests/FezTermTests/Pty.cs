using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace FezTermTests
{
    /// <summary>
    /// A pseudo serial port made by socat under /dev/ttyACM*: behind it either the built board
    /// program, or this test itself playing the board through socat's standard input and output.
    /// </summary>
    public sealed class Pty : IDisposable
    {
        public static readonly string BoardExe = Path.Combine(
            Path.GetDirectoryName(typeof(Pty).Assembly.Location), "FEZ_Mini_Lync_Christmas_Lights.exe");
        private static int next = 10;

        public readonly string Link;
        private readonly Process socat;
        private bool disposed;

        public static Pty WithBoard()
        {
            return new Pty("EXEC:\"mono " + BoardExe + "\"");
        }

        public static Pty PlayedByTest()
        {
            return new Pty("STDIO");
        }

        private Pty(string otherEnd)
        {
            Link = "/dev/ttyACM" + Interlocked.Increment(ref next);
            File.Delete(Link);
            var info = new ProcessStartInfo("socat", "PTY,link=" + Link + ",raw,echo=0 " + otherEnd)
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            };
            socat = Process.Start(info);
            socat.ErrorDataReceived += (s, e) => { };
            socat.BeginErrorReadLine();
            for (int i = 0; i < 100 && !File.Exists(Link); i++) Thread.Sleep(100);
            if (!File.Exists(Link)) throw new IOException("socat made no " + Link);
        }

        /// <summary>
        /// Plays the board: sends a message to FezTerm.
        /// </summary>
        public void Send(string message)
        {
            var bytes = Encoding.UTF8.GetBytes(message);
            var input = socat.StandardInput.BaseStream;
            input.Write(bytes, 0, bytes.Length);
            input.WriteByte(255);
            input.Flush();
        }

        /// <summary>
        /// Plays the board: the next message FezTerm sent.
        /// </summary>
        public string Receive()
        {
            var read = Task.Run(() =>
            {
                var message = new MemoryStream();
                var output = socat.StandardOutput.BaseStream;
                int b;
                while ((b = output.ReadByte()) != 255)
                {
                    if (b < 0) throw new EndOfStreamException("the pty closed");
                    message.WriteByte((byte)b);
                }
                return Encoding.UTF8.GetString(message.ToArray());
            });
            // A frozen FezTerm fails the test instead of hanging it.
            if (!read.Wait(15000)) throw new TimeoutException("FezTerm sent nothing");
            return read.Result;
        }

        public void Dispose()
        {
            if (disposed) return;
            disposed = true;
            if (!socat.HasExited)
            {
                // socat removes its link and ends the board program when it is terminated.
                Process.Start("kill", socat.Id.ToString()).WaitForExit();
                // Once it has ended, waits for the standard error reader too (as BoardProcess does):
                // disposed under it, the reader could steal from the next pty's pipe.
                if (socat.WaitForExit(5000)) socat.WaitForExit();
            }
            socat.Dispose();
        }
    }
}
