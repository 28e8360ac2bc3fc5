using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace BoardTests
{
    /// <summary>
    /// The built board program under mono as its own process: commands go to its standard input,
    /// replies come from its standard output, each ended by byte 255; the SPI lines and debug
    /// output come from its standard error.
    /// </summary>
    public sealed class BoardProcess : IDisposable
    {
        public static readonly string ExePath = Path.Combine(
            AppDomain.CurrentDomain.BaseDirectory, "FEZ_Mini_Lync_Christmas_Lights.exe");

        public readonly Process Process;
        private readonly BlockingCollection<string> errLines = new BlockingCollection<string>();

        public BoardProcess(IDictionary<string, string> environment = null)
        {
            var info = new ProcessStartInfo("mono", "\"" + ExePath + "\"")
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            };
            if (environment != null)
                foreach (var pair in environment)
                    info.EnvironmentVariables[pair.Key] = pair.Value;
            Process = Process.Start(info);
            Process.ErrorDataReceived += (s, e) => { if (e.Data != null) errLines.Add(e.Data); };
            Process.BeginErrorReadLine();
        }

        public string Send(string command)
        {
            var bytes = Encoding.UTF8.GetBytes(command);
            var input = Process.StandardInput.BaseStream;
            input.Write(bytes, 0, bytes.Length);
            input.WriteByte(255);
            input.Flush();

            var reply = new MemoryStream();
            var output = Process.StandardOutput.BaseStream;
            int b;
            while ((b = output.ReadByte()) != 255)
            {
                if (b < 0) throw new EndOfStreamException("board output ended");
                reply.WriteByte((byte)b);
            }
            return Encoding.UTF8.GetString(reply.ToArray());
        }

        /// <summary>
        /// The next standard error line that starts with the prefix, within ten seconds.
        /// </summary>
        public string NextErrLine(string prefix)
        {
            string line;
            while (errLines.TryTake(out line, 10000))
                if (line.StartsWith(prefix)) return line;
            throw new TimeoutException("no line starting with " + prefix);
        }

        /// <summary>
        /// The 75 bytes of the next SPI line.
        /// </summary>
        public byte[] NextSpi()
        {
            var hex = NextErrLine("SPI").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            var bytes = new byte[hex.Length - 1];
            for (int i = 1; i < hex.Length; i++) bytes[i - 1] = Convert.ToByte(hex[i], 16);
            return bytes;
        }

        public void Dispose()
        {
            if (!Process.HasExited) Process.Kill();
            // Waits for the standard error reader to end too: disposed under it, its pipe's number
            // could be reused by the next board's standard output, and the reader would steal from it.
            Process.WaitForExit();
            Process.Dispose();
        }
    }
}
