// Stand-in for the board's library GHIElectronics.NETMF.USBClient, which exists only on the
// board. The USB CDC link is the process's standard input and standard output, as raw bytes.
namespace GHIElectronics.NETMF.USBClient
{
    using System;
    using System.IO;
    using System.Threading;

    public static class USBClientController
    {
        public enum State
        {
            Stopped,
            Running
        }

        private static USBC_CDC cdc;

        public static class StandardDevices
        {
            public static USBC_CDC StartCDC_WithDebugging()
            {
                cdc = new USBC_CDC(Console.OpenStandardInput(), Console.OpenStandardOutput());
                return cdc;
            }
        }

        public static State GetState()
        {
            return cdc != null && cdc.IsOpen ? State.Running : State.Stopped;
        }

        public static void Stop()
        {
            if (cdc != null)
                cdc.Close();
        }
    }

    public class USBC_CDC
    {
        private readonly Stream input;
        private readonly Stream output;
        private readonly ManualResetEvent closed = new ManualResetEvent(false);

        internal USBC_CDC(Stream input, Stream output)
        {
            this.input = input;
            this.output = output;
        }

        /// <summary>
        /// Milliseconds a Read waits at the end of input; -1 waits until the link is closed.
        /// </summary>
        public int ReadTimeout { get; set; }

        internal bool IsOpen
        {
            get { return !closed.WaitOne(0); }
        }

        public int Read(byte[] buffer, int offset, int count)
        {
            int read = IsOpen ? input.Read(buffer, offset, count) : 0;
            // At the end of input a real port has simply not received anything yet: wait.
            if (read == 0)
                closed.WaitOne(ReadTimeout);
            return read;
        }

        public int Write(byte[] buffer, int offset, int count)
        {
            output.Write(buffer, offset, count);
            output.Flush();
            return count;
        }

        internal void Close()
        {
            closed.Set();
        }
    }
}
