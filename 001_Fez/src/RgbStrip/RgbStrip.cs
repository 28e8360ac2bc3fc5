using System;
using System.Threading;
using Microsoft.SPOT.Hardware;

namespace RgbStrip
{
    /// <summary>
    /// Object for access to 25 inch Addressable RGB LED Strip
    /// </summary>
    public class RgbStrip : IDisposable
    {
        #region Private members

        /// <summary>
        /// 25 inch RGB LED Strip length.
        /// </summary>
        private const int STRIPLEN = 25;

        /// <summary>
        /// Object used to setup and configure the SPI module and data labeled
        /// for specific FEZ models.
        /// </summary>
        private SPI.Configuration _cfg;

        /// <summary>
        /// SPI object for communication to the LEDs.
        /// </summary>
        private SPI _spi;

        /// <summary>
        /// Data array channeled through the SPI to the LEDs.
        /// </summary>
        private byte[] _data;

        /// <summary>
        /// Array of LEDs in strip.
        /// </summary>
        private RgbLed[] _leds;

        #region Properties

        /// <summary>
        /// Read-only property get returns length of RGB LED test.
        /// </summary>
        public int StripLength
        {
            // Always 25, fixed by the constant; callers such as TurnOff loop over this rather than
            // the array length.
            get { return STRIPLEN; }
        }

        #endregion
        
        #endregion

        #region Constructors

        /// <summary>
        /// Default Constructor
        /// </summary>
        public RgbStrip()
        {
            // Passes module value zero, so the default strip uses the first SPI module enumeration
            // value.
            this.Init( 0 );
        }

        /// <summary>
        /// Constructor wraps the Init method
        /// </summary>
        /// <param name="module">SPI_module to use</param>
        public RgbStrip( SPI.SPI_module module )
        {            
            this.Init( module );
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Add an RgbLed to the strip
        /// </summary>
        /// <param name="led">RgbLed to be added</param>
        /// <returns>true on success, false on failure</returns>
        public bool Add( RgbLed led )
        {
            // Positions outside 0 to 24 are rejected here so the array index below can never
            // throw.
            if( !( led.Position < STRIPLEN && led.Position >= 0 ) )
                return false;

            // A later Add at the same position replaces the earlier LED; nothing is merged.
            _leds[ led.Position ] = led;

            // Refresh only rebuilds the byte buffer; nothing reaches the strip until Push is
            // called.
            this.Refresh();
            return true;
        }

        /// <summary>
        /// Add an array of RgbLeds to the strip
        /// </summary>
        /// <param name="leds">Array of RgbLed to be added</param>
        /// <returns>true on success, false on failure</returns>
        public bool AddRange( RgbLed[] leds )
        {
            if ( leds == null )
                return false;

            // Reads every entry of the array, whatever its length.
            for( int i = 0; i < leds.Length; i++ )
            {
                if( !(  leds[ i ].Position < STRIPLEN && leds[ i ].Position >= 0 ) )
                    return false;

                // Each LED is stored by its Position, as Add stores it.
                _leds[ leds[ i ].Position ] = leds[ i ];
            }

            // Only runs when every entry passed, but entries before a failing one are already
            // copied in, so a false return can leave the strip partly updated.
            this.Refresh();

            return true;
        }

        /// <summary>
        /// Clear all values and array(s).
        /// </summary>
        public void Clear()
        {
            // Drops all stored LEDs without writing to SPI, so the physical strip keeps showing
            // its last pushed colours.
            _leds = new RgbLed[ STRIPLEN ];
            _data = new byte[ STRIPLEN * 3 ];
        }

        /// <summary>
        /// IDisposable implementation
        /// </summary>
        public void Dispose()
        {
            // The SPI object is not nulled, so Push after Dispose still calls into a disposed
            // port.
            if ( _spi != null )
                _spi.Dispose();
        }

        /// <summary>
        /// Private initialization method.
        /// </summary>
        /// <param name="module">SPI module to be used for communication</param>
        private void Init( SPI.SPI_module module )
        {
            _leds = new RgbLed[ STRIPLEN ];
            _data = new byte[ STRIPLEN * 3 ];

            // Chip select on pin 43, idle clock low, sampling on the rising edge, 2000 kHz clock;
            // the meaning of pin 43 depends on the board.
            _cfg = new SPI.Configuration( (Cpu.Pin)43, false, 0, 0, false, true, 2000, module );
            _spi = new SPI( _cfg );
        }

        /// <summary>
        /// Push data in array of LEDs in upper and lower stripes to be latched.
        /// </summary>
        public void Push()
        {
            if( _spi == null )
                return;
            
            // Refresh runs before every write so the buffer always matches the LED array at send
            // time.
            this.Refresh();

            _spi.Write( _data );
        }

        /// <summary>
        /// Push data in array of LEDs in upper and lower stripes to be latched.
        /// </summary>
        /// <param name="pause">Amount of milliseconds to pause before continuing.</param>
        public void Push( int pause )
        {
            if( _spi == null )
                return;

            this.Refresh();

            _spi.Write( _data );

            // Any pause below 1 ms, including zero or negative, is raised to 1 ms.
            if( pause < 1 )
                pause = 1;

            Thread.Sleep( pause );
        }

        /// <summary>
        /// Refresh the LED data array based on current RgbLed array.
        /// </summary>
        private void Refresh()
        {
            if( _leds == null )
                return;

            // Allocates a fresh 75-byte buffer each time; for example LED 2 occupies bytes 6, 7
            // and 8.
            _data = new byte[ STRIPLEN * 3 ];

            for( int i = 0; i < STRIPLEN; i++ ) //3 bytes per led
            {
                // Byte order per LED is red, green, blue; slots never added hold the default
                // struct, so they send 0,0,0.
                _data[ ( i * 3 ) ]     = _leds[ i ].Red;
                _data[ ( i * 3 ) + 1 ] = _leds[ i ].Green;
                _data[ ( i * 3 ) + 2 ] = _leds[ i ].Blue;
            }
        }
        #endregion
    }
}
