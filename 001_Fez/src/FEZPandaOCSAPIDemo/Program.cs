/*
 * Runs a command server on the board. Main builds one RGB strip driver and one FezTermHost, hooks
 * the host's message and stop events, starts it, and then blocks until the host stops. Each
 * received text line goes through HandleCommands, and the reply string is written back to the
 * host. LED commands such as "3away" set one strip position, chosen as the leading digit minus
 * one, and push the whole 25-LED frame over SPI. Other commands return version, time, help, system
 * or directory text. The command "exit" makes the handler answer "bye" and stop the host, and the
 * host's Stopped event then releases Main.
 */
using System;
using System.Reflection;
using System.Threading;
using Microsoft.SPOT;
using Microsoft.SPOT.Hardware;
using Fez.IO;
using RgbStrip;

/// <summary>
/// @file Program.cs
/// @mainpage FEZPandaOCSAPIDemo: push buttons on Office Communications (Server|Client) 2007
/// with a Panda II Command Server
/// 
/// Converted to RGB LED strip and dedicated to Microsoft Lync.
/// Converted to SPI LEDs and FEZ Mini compatible for Microsoft Lync.
/// Originally ported to work with the x-trremeFEZ and FEZ Mini
/// Santa Hat and Panda II Command Server.
/// Requires Office Communications Server or Client 2007 SDK.
/// </summary>

namespace FEZPandaOCSAPIDemo
{
    /// <summary>
    /// @brief Main Program class
    /// </summary>
    public class Program
    {
        /// <summary>
        /// Only term_Stopped signals this. Main waits on it after Start, so Main does not return
        /// until the host raises Stopped.
        /// </summary>
        private static AutoResetEvent are = new AutoResetEvent(false);
        private static FezTermHost term;

        /// <summary>
        /// Passed to the FezTermHost constructor as its only argument.
        /// </summary>
        static readonly Byte newLine = 255;
        /// <summary>
        /// One strip is shared by all LED commands. It keeps each position's last color, so setting
        /// one LED leaves the others as they were until ledsoff clears them.
        /// </summary>
        static RgbStrip.RgbStrip s;

        public static void Main()
        {
            // The default constructor uses SPI module 0 and holds 25 black LEDs. It is created
            // before Start because the message handler uses it.
            s = new RgbStrip.RgbStrip();

            term = new FezTermHost( newLine );
            // Subscribing before Start means any message or stop raised after Start reaches these
            // handlers.
            term.MessageReceived += new MessageFunc(term_MessageReceived);
            term.Stopped += new Fez.IO.Action(term_Stopped);
            term.Start();

            //Wait for the thread to exit
            are.WaitOne();
            // Reached only after term_Stopped has set the event.
            Debug.Print("Main exited.");
        }

        static void term_Stopped()
        {
            // Releases the WaitOne in Main, letting Main print and return.
            are.Set();
        }

        static void term_MessageReceived( string value )
        {
            // A null message gets no reply at all, not even an error text.
            if( value == null )
                return;

            string returnStr = HandleCommands( value );

            // Only the exit command yields "bye". Sending "bye" itself falls to the default branch
            // and returns "'bye' is an unknown command sent to the Fez", so it does not stop the
            // host.
            if ( returnStr == "bye" )
            {
                // The farewell is written before Stop is called, while the host is still started.
                term.WriteMessage( "bye" );
                term.Stop();
            }
            else
            {
                term.WriteMessage( returnStr );
            }
        }

        /// <summary>
        /// Maps one command line to its reply text. LED cases also change the strip before
        /// returning.
        /// </summary>
        private static string HandleCommands( string cmd )
        {
            // Matching ignores case, so "1BUSY" and "1busy" take the same case. The default reply
            // quotes cmd in its original casing.
            string sCommand = cmd.ToLower();

            switch( sCommand )
            {
                case "exit":
                    return "bye";
                case "v":
                case "ver":
                    return Assembly.GetExecutingAssembly().FullName;
                case "time":
                    return DateTime.Now.ToString();
                case "?":
                case "h":
                case "help":
                    return GetHelp();
                case "info":
                    return GetSystemInfo();
                case "beephigh":    
                    return "OK";

                    #region LED1
                // RgbLed arguments are red, green, blue, position. LED n uses position n-1, so
                // "1available" writes (0,255,0) at index 0.
                case "1available":
                    // Add stores the LED and rebuilds the 75-byte buffer without writing it. Push
                    // rebuilds it again and writes it over SPI, so the change shows only after
                    // Push.
                    s.Add( new RgbLed( 0, 255, 0, 0 ) );
                    s.Push();
                    return "Set LED 1 to Available (Green)";
                case "1busy":
                    // Busy mixes full red with green 20, unlike dnd's (255,0,0), so the two states
                    // differ on the strip.
                    s.Add( new RgbLed( 255, 20, 0, 0 ) );
                    s.Push();
                    return "Set LED 1 to Busy (Red)";
                case "1away":
                    s.Add( new RgbLed( 255, 255, 0, 0 ) );
                    s.Push();
                    return "Set LED 1 to Away (Yellow)";
                case "1na":
                    s.Add( new RgbLed( 255, 255, 255, 0 ) );
                    s.Push();
                    return "Set LED 1 to NA (White)";
                case "1off":
                    s.Add( new RgbLed( 0, 0, 0, 0 ) );
                    s.Push();
                    return "Set LED 1 to Off ";
                case "1dnd":
                    s.Add( new RgbLed( 255, 0, 0, 0 ) );
                    s.Push();
                    return "Set LED 1 to DND (Dark Red) ";
                case "1ooo":
                    s.Add( new RgbLed( 255, 0, 255, 0 ) );
                    s.Push();
                    return "Set LED 1 to Out of Office (Purple)";
                #endregion

                #region LED2
                case "2available":
                    // These are the same seven states as LED 1, moved to position 1. The color
                    // triples are identical across all five LED groups.
                    s.Add( new RgbLed( 0, 255, 0, 1 ) );
                    s.Push();
                    return "Set LED 2 to Available (Green)";
                case "2busy":
                    s.Add( new RgbLed( 255, 20, 0, 1 ) );
                    s.Push();
                    return "Set LED 2 to Busy (Red)";
                case "2away":
                    s.Add( new RgbLed( 255, 255, 0, 1 ) );
                    s.Push();
                    return "Set LED 2 to Away (Yellow)";
                case "2na":
                    s.Add( new RgbLed( 255, 255, 255, 1 ) );
                    s.Push();
                    return "Set LED 2 to NA (White)";
                case "2off":
                    s.Add( new RgbLed( 0, 0, 0, 1 ) );
                    s.Push();
                    return "Set LED 2 to Off ";
                case "2dnd":
                    s.Add( new RgbLed( 255, 0, 0, 1 ) );
                    s.Push();
                    return "Set LED 2 to DND (Dark Red) ";
                case "2ooo":
                    s.Add( new RgbLed( 255, 0, 255, 1 ) );
                    s.Push();
                    return "Set LED 2 to Out of Office (Purple)";
                #endregion

                #region LED3
                case "3available":
                    s.Add( new RgbLed( 0, 255, 0, 2 ) );
                    s.Push();
                    return "Set LED 3 to Available (Green)";
                case "3busy":
                    s.Add( new RgbLed( 255, 20, 0, 2 ) );
                    s.Push();
                    return "Set LED 3 to Busy (Red)";
                case "3away":
                    s.Add( new RgbLed( 255, 255, 0, 2 ) );
                    s.Push();
                    return "Set LED 3 to Away (Yellow)";
                case "3na":
                    s.Add( new RgbLed( 255, 255, 255, 2 ) );
                    s.Push();
                    return "Set LED 3 to NA (White)";
                case "3off":
                    s.Add( new RgbLed( 0, 0, 0, 2 ) );
                    s.Push();
                    return "Set LED 3 to Off ";
                case "3dnd":
                    s.Add( new RgbLed( 255, 0, 0, 2 ) );
                    s.Push();
                    return "Set LED 3 to DND (Dark Red) ";
                case "3ooo":
                    s.Add( new RgbLed( 255, 0, 255, 2 ) );
                    s.Push();
                    return "Set LED 3 to Out of Office (Purple)";
                #endregion

                #region LED4
                case "4available":
                    s.Add( new RgbLed( 0, 255, 0, 3 ) );
                    s.Push();
                    return "Set LED 4 to Available (Green)";
                case "4busy":
                    s.Add( new RgbLed( 255, 20, 0, 3 ) );
                    s.Push();
                    return "Set LED 4 to Busy (Red)";
                case "4away":
                    s.Add( new RgbLed( 255, 255, 0, 3 ) );
                    s.Push();
                    return "Set LED 4 to Away (Yellow)";
                case "4na":
                    s.Add( new RgbLed( 255, 255, 255, 3 ) );
                    s.Push();
                    return "Set LED 4 to NA (White)";
                case "4off":
                    s.Add( new RgbLed( 0, 0, 0, 3 ) );
                    s.Push();
                    return "Set LED 4 to Off ";
                case "4dnd":
                    s.Add( new RgbLed( 255, 0, 0, 3 ) );
                    s.Push();
                    return "Set LED 4 to DND (Dark Red) ";
                case "4ooo":
                    s.Add( new RgbLed( 255, 0, 255, 3 ) );
                    s.Push();
                    return "Set LED 4 to Out of Office (Purple)";
                #endregion

                #region LED5
                case "5available":
                    s.Add( new RgbLed( 0, 255, 0, 4 ) );
                    s.Push();
                    return "Set LED 5 to Available (Green)";
                case "5busy":
                    s.Add( new RgbLed( 255, 20, 0, 4 ) );
                    s.Push();
                    return "Set LED 5 to Busy (Red)";
                case "5away":
                    s.Add( new RgbLed( 255, 255, 0, 4 ) );
                    s.Push();
                    return "Set LED 5 to Away (Yellow)";
                case "5na":
                    s.Add( new RgbLed( 255, 255, 255, 4 ) );
                    s.Push();
                    return "Set LED 5 to NA (White)";
                case "5off":
                    s.Add( new RgbLed( 0, 0, 0, 4 ) );
                    s.Push();
                    return "Set LED 5 to Off ";
                case "5dnd":
                    s.Add( new RgbLed( 255, 0, 0, 4 ) );
                    s.Push();
                    return "Set LED 5 to DND (Dark Red) ";
                case "5ooo":
                    s.Add( new RgbLed( 255, 0, 255, 4 ) );
                    s.Push();
                    return "Set LED 5 to Out of Office (Purple)";
                #endregion
                // Turns off every strip position, not only positions 0 to 4 used by the numbered
                // commands.
                case "ledsoff":
                    TurnOff();
                    return "Turned String of Lights Off";                                  
                case "ping":
                    return "reply from FezTermHost.";
                case "dir":
                case "ls":
                    return GetDir();
                default:
                    // Any other text, including an empty line, is echoed in quotes, and nothing on
                    // the strip changes.
                    return "'" + cmd + "' is an unknown command sent to the Fez";
            }
        }

        /// <summary>
        /// Returns one fixed multi-line string with CRLF line breaks. No file system is read, so
        /// the output never changes.
        /// </summary>
        private static string GetDir()
        {
          string f = " Volume in drive C is OS\r\n" +
                     " Volume Serial Number is 3895-9268\r\n\r\n" +
                     " Directory of C:\\Program Files (x86)\\GHI Electronics\\GHI NETMF v4.1 SDK\r\n\r\n" +
                     "10/15/2010  10:33 PM    <DIR>          .\r\n" +
                     "10/15/2010  10:33 PM    <DIR>          ..\r\n" +
                     "10/15/2010  10:33 PM    <DIR>          Assemblies\r\n" +
                     "10/15/2010  10:33 PM    <DIR>          CANxtra\r\n" +
                     "10/15/2010  10:33 PM    <DIR>          ChipworkX\r\n" +
                     "10/15/2010  10:33 PM    <DIR>          Embedded Master\r\n" +
                     "10/15/2010  10:33 PM    <DIR>          EMX\r\n" +
                     "10/15/2010  10:33 PM    <DIR>          FEZ\r\n" +
                     "10/15/2010  10:33 PM    <DIR>          Installation\r\n" +
                     "10/15/2010  11:10 AM            71,294 Release Notes.rtf\r\n" +
                     "10/15/2010  10:33 PM    <DIR>          USB Drivers\r\n" +
                     "10/15/2010  10:33 PM    <DIR>          USBizi\r\n" +
                     "               1 File(s)         71,294 bytes\r\n" +
                     "              11 Dir(s)  373,516,726,272 bytes free";

          return f;
        }

        private static string GetSystemInfo()
        {
            // Builds four lines separated by CRLF. Battery.ReadVoltage is called on each info
            // request, so the voltage is read fresh each time.
            string sInfo = "Is Big Endian: " + SystemInfo.IsBigEndian;
            sInfo += "\r\nOEM String: " + SystemInfo.OEMString;
            sInfo += "\r\nMF Version: " + SystemInfo.Version;
            sInfo += "\r\nBattery voltage: " + Battery.ReadVoltage();
            return sInfo;
        }

        private static string GetHelp()
        {
            // The help text starts with a blank line and lists only some commands. The LED and
            // ledsoff commands and the h and help aliases are not listed.
            string sHelp = "\r\n" +
            "?        - Help\r\n" +
            "info     - System info\r\n" +
            "v        - Version\r\n" +
            "time     - Get time\r\n" +
            "exit     - Quit session. Host returns bye.\r\n" +
            "dir      - Directory listing\r\n" +
            "ls       - Directory listing\r\n" +
            "ping     - Ping host\r\n" +
            "beep     - beep\r\n";

            return sHelp;
        }
        /// <summary>
        /// Sets all StripLength (25) positions to black, writes them out, then resets the stored
        /// arrays.
        /// </summary>
        private static void TurnOff()
        {
            // Each Add rebuilds the whole byte buffer, so this loop does 25 full rebuilds before
            // the single Push.
            for( int i = 0; i < s.StripLength; i++ )
            {
                s.Add( new RgbLed( 0, 0, 0, i ) );
            }

            s.Push();
            // Clear runs after Push, so the zero frame is written first. It then leaves the stored
            // LEDs black, so a later "2busy" lights only LED 2.
            s.Clear();
        }

    }
}
