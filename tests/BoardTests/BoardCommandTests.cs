/*
 * Each test starts the board program as its own process through BoardProcess, sends one command as
 * UTF-8 ended by byte 255, and compares the reply read up to the next 255. The LED tests also read
 * the SPI line that the strip's write prints to standard error. A fresh process for each test
 * keeps one test's LED state and standard error lines out of the next.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Xunit;

namespace BoardTests
{
    public class BoardCommandTests
    {
        [Fact]
        public void VerRepliesTheAssemblyName()
        {
            using (var board = new BoardProcess())
                Assert.StartsWith("FEZ_Mini_Lync_Christmas_Lights, Version=1.0.0.0", board.Send("ver"));
        }

        [Fact]
        public void TimeRepliesTheBoardClock()
        {
            using (var board = new BoardProcess())
            {
                // The board sends its clock as text. Parsing it with the current culture relies on
                // both processes running on the same machine, and the one-minute window allows for
                // start-up and the round trip.
                var time = DateTime.Parse(board.Send("time"), CultureInfo.CurrentCulture);
                Assert.InRange(time, DateTime.Now.AddMinutes(-1), DateTime.Now.AddMinutes(1));
            }
        }

        [Fact]
        public void HelpAndQuestionMarkListTheCommands()
        {
            using (var board = new BoardProcess())
            {
                var help = board.Send("help");
                // Each help line ends with \r\n, and the text for "?" must match it byte for byte.
                Assert.Contains("?        - Help\r\n", help);
                Assert.Contains("ping     - Ping host\r\n", help);
                Assert.Equal(help, board.Send("?"));
            }
        }

        [Fact]
        public void InfoReadsTheBatteryVoltage()
        {
            // Battery.ReadVoltage reads FEZ_BATTERY_MV on each call, so the value put into the
            // child's environment comes back as the last line of info.
            var env = new Dictionary<string, string> { { "FEZ_BATTERY_MV", "4321" } };
            using (var board = new BoardProcess(env))
            {
                var info = board.Send("info");
                // False holds on a little-endian machine, since IsBigEndian is the negation of
                // BitConverter.IsLittleEndian.
                Assert.StartsWith("Is Big Endian: False\r\nOEM String: ", info);
                Assert.EndsWith("\r\nBattery voltage: 4321", info);
            }
        }

        [Fact]
        public void PingReplies()
        {
            using (var board = new BoardProcess())
                Assert.Equal("reply from FezTermHost.", board.Send("ping"));
        }

        [Fact]
        public void DirRepliesTheListing()
        {
            using (var board = new BoardProcess())
            {
                var dir = board.Send("dir");
                Assert.StartsWith(" Volume in drive C is OS\r\n", dir);
                Assert.EndsWith("11 Dir(s)  373,516,726,272 bytes free", dir);
            }
        }

        [Fact]
        public void BeepHighRepliesOk()
        {
            using (var board = new BoardProcess())
                Assert.Equal("OK", board.Send("beephigh"));
        }

        [Fact]
        public void StatusCodeSetsItsLed()
        {
            using (var board = new BoardProcess())
            {
                Assert.Equal("Set LED 3 to Busy (Red)", board.Send("3busy"));
                // The line holds 75 bytes, three for each of 25 LEDs. LED n starts at byte 3 × (n
                // − 1), so LED 3 is bytes 6 to 8.
                var spi = board.NextSpi();
                Assert.Equal(75, spi.Length);
                Assert.Equal(new byte[] { 255, 20, 0 }, new[] { spi[6], spi[7], spi[8] });
            }
        }

        [Fact]
        public void UpperCaseCommandIsAccepted()
        {
            using (var board = new BoardProcess())
            {
                // With the same layout, LED 2 is bytes 3 to 5. The upper-case command must act as
                // its lower-case form.
                Assert.Equal("Set LED 2 to Away (Yellow)", board.Send("2AWAY"));
                var spi = board.NextSpi();
                Assert.Equal(new byte[] { 255, 255, 0 }, new[] { spi[3], spi[4], spi[5] });
            }
        }

        [Fact]
        public void LedsOffSendsAllZeros()
        {
            using (var board = new BoardProcess())
            {
                // The SPI line from 5ooo is taken first, so the next NextSpi returns the line from
                // ledsoff.
                board.Send("5ooo");
                board.NextSpi();
                Assert.Equal("Turned String of Lights Off", board.Send("ledsoff"));
                Assert.Equal(new byte[75], board.NextSpi());
            }
        }

        [Fact]
        public void UnknownCommandEchoesTheTextAsTyped()
        {
            // Send encodes the text as UTF-8, and no UTF-8 byte is 255, so the non-ASCII
            // characters can't end the reply early. The reply must quote them unchanged.
            using (var board = new BoardProcess())
                Assert.Equal("'Grüße an Fez' is an unknown command sent to the Fez", board.Send("Grüße an Fez"));
        }

        [Fact]
        public void ExitSaysByeAndEndsTheProgram()
        {
            using (var board = new BoardProcess())
            {
                Assert.Equal("bye", board.Send("exit"));
                // Main exited. is read from the debug output on standard error before the process
                // is required to end.
                board.NextErrLine("Main exited.");
                Assert.True(board.Process.WaitForExit(10000));
            }
        }
    }
}
