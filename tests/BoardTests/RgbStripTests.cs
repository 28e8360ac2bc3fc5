/*
 * Tests RgbStrip directly in the test process. Each strip starts empty and LEDs are added by
 * position. Push's SPI line is captured from Console.Error and compared with an expected line of
 * 25 three-byte groups.
 */
using System;
using System.IO;
using RgbStrip;
using Xunit;

namespace BoardTests
{
    /// <summary>
    /// The strip's rules, in this process: Push's SPI line is read from standard error.
    /// </summary>
    public class RgbStripTests
    {
        private static string PushedLine(RgbStrip.RgbStrip strip)
        {
            // Console.Error is swapped for a StringWriter and restored in finally, so a Push that
            // throws leaves no capture in place for other tests. Trim removes the line end that
            // WriteLine adds.
            var saved = Console.Error;
            var err = new StringWriter();
            Console.SetError(err);
            try { strip.Push(); }
            finally { Console.SetError(saved); }
            return err.ToString().Trim();
        }

        private static string Hex(int position, string rgb)
        {
            var line = "SPI";
            // For example, Hex(24, "01 02 03") is SPI, then 24 groups of 00 00 00, then 01 02 03.
            for (int i = 0; i < 25; i++) line += i == position ? " " + rgb : " 00 00 00";
            return line;
        }

        [Fact]
        public void AddRefusesPositionsOutsideTheStrip()
        {
            var strip = new RgbStrip.RgbStrip();
            // Valid positions run from 0 to 24. -1 and 25 are refused, and the LED at 24 is the
            // last group pushed, its bytes in constructor order.
            Assert.False(strip.Add(new RgbLed(1, 2, 3, -1)));
            Assert.False(strip.Add(new RgbLed(1, 2, 3, 25)));
            Assert.True(strip.Add(new RgbLed(1, 2, 3, 24)));
            Assert.Equal(Hex(24, "01 02 03"), PushedLine(strip));
        }

        [Fact]
        public void AddRangeChecksEveryEntry()
        {
            var strip = new RgbStrip.RgbStrip();
            Assert.False(strip.AddRange(null));

            var leds = new RgbLed[25];
            // Every other entry is null, and this one out-of-range position makes the whole call
            // return false.
            leds[7] = new RgbLed(9, 8, 7, 25);
            Assert.False(strip.AddRange(leds));

            // Stored by Position, not by index.
            leds[7] = new RgbLed(9, 8, 7, 3);
            Assert.True(strip.AddRange(leds));
            Assert.Equal(Hex(3, "09 08 07"), PushedLine(strip));

            // An array shorter than the strip adds the LEDs it holds.
            strip = new RgbStrip.RgbStrip();
            Assert.True(strip.AddRange(new[] { new RgbLed(4, 5, 6, 0) }));
            Assert.Equal(Hex(0, "04 05 06"), PushedLine(strip));
        }
    }
}
