namespace RgbStrip
{
    /// <summary>
    /// Structure defining a LED. 
    /// Red, Green, Blue are any values from 0 - 255 to specify RGB color.
    /// Position is a zero-based value for the LED location in the strip.
    /// To set the LED to off, set color to (0,0,0).
    /// </summary>
    public struct RgbLed
    {
        /// <summary>
        /// All fields are readonly, so an LED cannot change after construction; replace it with a
        /// new value instead.
        /// </summary>
        private readonly byte _red;
        private readonly byte _grn;
        private readonly byte _blu;
        private readonly int _pos;

        /// <summary>
        /// Default Constructor
        /// </summary>
        /// <param name="red">Red value for LED (0-255)</param>
        /// <param name="green">Green value for LED (0-255)</param>
        /// <param name="blue">Blue value for LED (0-255)</param>
        public RgbLed( byte red, byte green, byte blue )
	    {
            _red = red;
            _grn = green;
            _blu = blue;
            // This constructor always targets position 0, the first LED in the strip.
            _pos = 0;
	    }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="red">Red value for LED (0-255)</param>
        /// <param name="green">Green value for LED (0-255)</param>
        /// <param name="blue">Blue value for LED (0-255)</param>
        /// <param name="position">position value for LED (0-24)</param>
        public RgbLed( byte red, byte green, byte blue, int position )
        {
            _red = red;
            _grn = green;
            _blu = blue;
            // The position is not checked here; RgbStrip.Add and AddRange reject values outside 0
            // to 24.
            _pos = position;
        }

        /// <summary>
        /// Red value propery (0-255)
        /// </summary>
        public byte Red
        {
            get { return _red; }
        }

        /// <summary>
        /// Green value propery (0-255)
        /// </summary>
        public byte Green
        {
            get { return _grn; }
        }

        /// <summary>
        /// Blue value propery (0-255)
        /// </summary>
        public byte Blue
        {
            get { return _blu; }
        }

        /// <summary>
        /// Position value propery (0-24) for 25 inch strip
        /// </summary>
        public int Position
        {
            get { return _pos; }
        }
    }
}
