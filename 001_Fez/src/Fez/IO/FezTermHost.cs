/*
 * Exchanges delimiter-terminated UTF-8 text messages with a host over a USB CDC serial port. Start
 * blocks until the USB client is running, then a background thread reads lines and raises
 * MessageReceived for each. WriteMessage sends text plus the delimiter. Stop clears the running
 * flag, stops the USB controller, drops message subscribers and raises Stopped.
 */
namespace Fez.IO
{
    using System;
    using System.Collections;
    using System.Text;
    using System.Threading;
    using GHIElectronics.NETMF.USBClient;
    using Microsoft.SPOT;

    public class FezTermHost
    {
        public event MessageFunc MessageReceived;
        public event Action Stopped;
        /// <summary>
        /// Holds 0 or 1 and is swapped with Interlocked, so concurrent Start or Stop calls act only
        /// once.
        /// </summary>
        private int isRunning = 0;
        private USBC_CDC port;
        private byte delim;

        public FezTermHost(byte delim)
        {
            this.delim = delim;
        }

        public bool IsRunning { get { return isRunning == 1; } }

        public void Start()
        {
            // Only the caller that moves the flag from 0 to 1 initializes the port.
            if (Interlocked.CompareExchange(ref isRunning, 1, 0) == 0) InitCDC();
        }

        public void Stop()
        {
            if (Interlocked.CompareExchange(ref isRunning, 0, 1) == 1)
            {
                USBClientController.Stop();
                MessageReceived = null;
                Debug.Print("FezTerm Stopped.");
                var m = this.Stopped;
                if (m != null) m();
            }
        }

        private void InitCDC()
        {
            Debug.Print("Hit Break All in VS to reattach debugger to port, then Run Continue.");
            port = USBClientController.StandardDevices.StartCDC_WithDebugging();

            port.ReadTimeout = -1;
            // Polls every 600 ms, so Start does not return until the device is connected.
            while (true)
            {
                if (USBClientController.GetState() != USBClientController.State.Running)
                {
                    Debug.Print("waiting to connect.");
                    Thread.Sleep(600);
                }
                else
                {
                    Debug.Print("CDC connected.");
                    break;
                }
            }

            new Thread(ReadLoop).Start();
        }

        private void ReadLoop()
        {
            while (isRunning == 1)
            {
                var inMessage = ReadLine();
                // Copying the handler first keeps a concurrent Stop from nulling it between the
                // check and the call.
                var mr = MessageReceived;
                if (mr != null) mr(inMessage);
            }
        }

        private string ReadLine()
        {
            var list = new ArrayList();
            var buf = new byte[1];

            // The delimiter is consumed but not kept, so bytes 'h', 'i', delim yield "hi". A read
            // returning zero also ends the line.
            while (port.Read(buf, 0, 1) > 0)
            {
                if (buf[0] == delim) break;
                list.Add(buf[0]);
            }

            var resultBytes = new byte[list.Count];
            for (int ii = 0; ii < resultBytes.Length; ii++)
            {
                resultBytes[ii] = (byte)list[ii];
            }

            var chars = System.Text.Encoding.UTF8.GetChars(resultBytes);

            return new string(chars);
        }

        public int WriteMessage(string message)
        {
            if (message == null) throw new ArgumentNullException("message");
            if (isRunning != 1) return 0;

            var bytes = Encoding.UTF8.GetBytes(message);
            port.Write(bytes, 0, bytes.Length);
            port.Write(new byte[] {delim}, 0, 1);
            // Counts the delimiter too, so "hi" returns 3.
            return bytes.Length + 1;
        }
    }
}
