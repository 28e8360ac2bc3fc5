namespace FezTerm
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.IO.Ports;
    using System.Text;
    using System.Threading;

    /// <summary>
    /// The PC end of the board's terminal link, the counterpart of the board's FezTermHost: each
    /// message is UTF-8 text ended by the delimiter byte.
    /// </summary>
    public class FezTermClient
    {
        public event Action<string> MessageReceived;
        public event Action<Exception> TermError;
        private volatile bool isRunning = false;
        private SerialPort port;
        private byte delim;

        public FezTermClient(SerialPort port, byte delim)
        {
            this.port = port;
            this.delim = delim;
        }

        public bool IsOpen { get { return port.IsOpen; } }

        public void Start()
        {
            port.Open();
            // Reads give up now and then, so that Close ends the reader even when nothing arrives.
            port.ReadTimeout = 200;
            isRunning = true;
            new Thread(ReadLoop) { IsBackground = true }.Start();
        }

        public void Close()
        {
            isRunning = false;
            port.Close();
        }

        private void ReadLoop()
        {
            var list = new List<byte>();
            while (isRunning)
            {
                int read;
                try
                {
                    read = port.ReadByte();
                    if (read < 0) throw new IOException("The port " + port.PortName + " has closed.");
                }
                catch (TimeoutException)
                {
                    continue;
                }
                catch (Exception ex)
                {
                    // A closed or vanished port ends the reader; Close itself is not an error.
                    if (isRunning) RaiseTermError(ex);
                    return;
                }

                if (read != delim)
                {
                    list.Add((byte)read);
                    continue;
                }

                // Decoding the whole message at once keeps multi-byte UTF-8 characters intact.
                var inMessage = Encoding.UTF8.GetString(list.ToArray());
                list.Clear();
                try
                {
                    var mr = MessageReceived;
                    if (mr != null) mr(inMessage);
                }
                catch (Exception ex)
                {
                    RaiseTermError(ex);
                }
            }
        }

        private void RaiseTermError(Exception ex)
        {
            var te = TermError;
            if (te != null) te(ex);
        }

        public void WriteMessage(string message)
        {
            var bytes = Encoding.UTF8.GetBytes(message);
            // Presence events and typed commands write from different threads; a message and its
            // delimiter go out together.
            lock (port)
            {
                port.Write(bytes, 0, bytes.Length);
                port.Write(new byte[] { delim }, 0, 1);
            }
        }
    }
}
