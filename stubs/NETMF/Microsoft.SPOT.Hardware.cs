// Stand-in for the board's library Microsoft.SPOT.Hardware (NETMF), which exists only on the
// board. Only the members the board program calls are here; the SPI bus is a line on standard
// error, and the system information describes the machine the stand-in runs on.
namespace Microsoft.SPOT.Hardware
{
    using System;
    using System.Text;

    public static class Cpu
    {
        public enum Pin
        {
        }
    }

    public class SPI : IDisposable
    {
        public enum SPI_module
        {
        }

        public class Configuration
        {
            public Configuration(Cpu.Pin chipSelectPin, bool chipSelectActiveState, uint chipSelectSetupTime,
                uint chipSelectHoldTime, bool clockIdleState, bool clockEdge, uint clockRateKHz, SPI_module module)
            {
                // The stand-in has no bus to set up; the strip is a line on standard error.
            }
        }

        public SPI(Configuration config)
        {
        }

        /// <summary>
        /// Prints "SPI" and the bytes in hex as one line on standard error: the strip's stand-in.
        /// </summary>
        public void Write(byte[] data)
        {
            var line = new StringBuilder("SPI");
            foreach (byte b in data)
                line.Append(' ').Append(b.ToString("X2"));
            Console.Error.WriteLine(line.ToString());
        }

        public void Dispose()
        {
        }
    }

    public static class SystemInfo
    {
        public static bool IsBigEndian
        {
            get { return !BitConverter.IsLittleEndian; }
        }

        public static string OEMString
        {
            get { return Environment.OSVersion.ToString(); }
        }

        public static Version Version
        {
            get { return Environment.Version; }
        }
    }

    public static class Battery
    {
        /// <summary>
        /// Millivolts from the environment variable FEZ_BATTERY_MV, read on each call; 0 when unset.
        /// </summary>
        public static int ReadVoltage()
        {
            string mv = Environment.GetEnvironmentVariable("FEZ_BATTERY_MV");
            return string.IsNullOrEmpty(mv) ? 0 : int.Parse(mv);
        }
    }
}
