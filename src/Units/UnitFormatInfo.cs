using System;

namespace MelteBex.Common.Core.Units
{
    /// <summary>
    /// Defines  the units of Length.
    /// </summary>
    public enum UnitsOfLength
    {
        /// <summary>
        /// Millimetres.
        /// </summary>
        Millimetres,

        /// <summary>
        /// Centimetres.
        /// </summary>
        Centimetres,

        /// <summary>
        /// Metres.
        /// </summary>
        Metres,

        /// <summary>
        /// Kilometres.
        /// </summary>
        Kilometres,

        /// <summary>
        /// Inches.
        /// </summary>
        Inches,

        /// <summary>
        /// Feet.
        /// </summary>
        Feet,

        /// <summary>
        /// Yards.
        /// </summary>
        Yards,

        /// <summary>
        /// Miles.
        /// </summary>
        Miles
    }

    /// <summary>
    /// Defines  the units of Area.
    /// </summary>
    public enum UnitsOfArea
    {
        /// <summary>
        /// Millimetres squared.
        /// </summary>
        SquareMillimetres,

        /// <summary>
        /// Centimetres.
        /// </summary>
        SquareCentimetres,

        /// <summary>
        /// Metres.
        /// </summary>
        SquareMetres,

        /// <summary>
        /// Kilometres.
        /// </summary>
        SquareKilometres,

        /// <summary>
        /// Inches.
        /// </summary>
        SquareInches,

        /// <summary>
        /// Feet.
        /// </summary>
        SquareFeet,

        /// <summary>
        /// Yards.
        /// </summary>
        SquareYards,

        /// <summary>
        /// Miles.
        /// </summary>
        SquareMiles
    }

    /// <summary>
    /// Defines  the units of Volume.
    /// </summary>
    public enum UnitsOfVolume
    {
        /// <summary>
        /// Millimetres cubed.
        /// </summary>
        CubicMillimetres,

        /// <summary>
        /// Centimetres cubed.
        /// </summary>
        CubicCentimetres,

        /// <summary>
        /// Metres cubed.
        /// </summary>
        CubicMetres,

        /// <summary>
        /// Inches cubed.
        /// </summary>
        CubicInches,

        /// <summary>
        /// Feet cubed.
        /// </summary>
        CubicFeet,

        /// <summary>
        /// Millilitres (UK/Imperial).
        /// </summary>
        Millilitres,

        /// <summary>
        /// Litres (UK/Imperial).
        /// </summary>
        Litres,

        /// <summary>
        /// Gallons (UK/Imperial).
        /// </summary>
        Gallons,

        /// <summary>
        /// Gallons (US).
        /// </summary>
        GallonsUS
    }

    /// <summary>
    /// Defines  the units of Mass.
    /// </summary>
    public enum UnitsOfMass
    {
        /// <summary>
        /// Kilograms.
        /// </summary>
        Kilograms,

        /// <summary>
        /// Metric Tons (1000 kg).
        /// </summary>
        MetricTons,

        /// <summary>
        /// Pounds.
        /// </summary>
        Pounds,

        /// <summary>
        /// Short Tons (US) (2000 lb)
        /// </summary>
        ShortTons,

        /// <summary>
        /// Long Tons (UK/Imperial) (2240 lb)
        /// </summary>
        LongTons
    }

    /// <summary>
    /// Provides formatting information for the units objects used in  MelteBex.
    /// </summary>
    public sealed class UnitFormatInfo : IFormatProvider
    {
        #region Constants

        // Unit Conversion
        internal static readonly double CENTIMETRES_TO_MILLIMETRES = 10d;

        /// <summary>
        /// Every length factor converts into millimetres. The area and volume factors below are
        /// built by squaring and cubing these, so changing a length factor changes them too.
        /// </summary>
        internal static readonly double METRES_TO_MILLIMETRES = 1000d;

        internal static readonly double KILOMETRES_TO_MILLIMETRES = 1000000d;

        /// <summary>
        /// Inch, foot, yard and mile are the international definitions: 25.4 mm, and then 12, 36
        /// and 63,360 times 25.4 mm.
        /// </summary>
        internal static readonly double INCHES_TO_MILLIMETRES = 25.4d;

        internal static readonly double FEET_TO_MILLIMETRES = 304.8d;

        internal static readonly double YARDS_TO_MILLIMETRES = 914.4d;

        internal static readonly double MILES_TO_MILLIMETRES = 1609344d;

        /// <summary>
        /// Static readonly fields are initialised in textual order. Each derived factor must
        /// therefore stay below the factors it uses, or it would read them as 0.
        /// </summary>
        internal static readonly double SQUARE_CENTIMETRES_TO_SQUARE_MILLIMETRES = CENTIMETRES_TO_MILLIMETRES * CENTIMETRES_TO_MILLIMETRES;
        /// <summary>
        /// Example: 1000 × 1000 = 1,000,000 mm² per square metre.
        /// </summary>
        internal static readonly double SQUARE_METRES_TO_SQUARE_MILLIMETRES = METRES_TO_MILLIMETRES * METRES_TO_MILLIMETRES;
        internal static readonly double SQUARE_KILOMETRES_TO_SQUARE_MILLIMETRES = KILOMETRES_TO_MILLIMETRES * KILOMETRES_TO_MILLIMETRES;
        internal static readonly double SQUARE_INCHES_TO_SQUARE_MILLIMETRES = INCHES_TO_MILLIMETRES * INCHES_TO_MILLIMETRES;
        /// <summary>
        /// Example: 304.8 × 304.8 = 92,903.04 mm² per square foot.
        /// </summary>
        internal static readonly double SQUARE_FEET_TO_SQUARE_MILLIMETRES = FEET_TO_MILLIMETRES * FEET_TO_MILLIMETRES;
        internal static readonly double SQUARE_YARDS_TO_SQUARE_MILLIMETRES = YARDS_TO_MILLIMETRES * YARDS_TO_MILLIMETRES;
        internal static readonly double SQUARE_MILES_TO_SQUARE_MILLIMETRES = MILES_TO_MILLIMETRES * MILES_TO_MILLIMETRES;

        /// <summary>
        /// Each cubic factor is the square factor times one more length factor. Example: 10 × 10 ×
        /// 10 = 1000 mm³ per cubic centimetre.
        /// </summary>
        internal static readonly double CUBIC_CENTIMETRES_TO_CUBIC_MILLIMETRES = SQUARE_CENTIMETRES_TO_SQUARE_MILLIMETRES * CENTIMETRES_TO_MILLIMETRES;
        internal static readonly double CUBIC_METRES_TO_CUBIC_MILLIMETRES = SQUARE_METRES_TO_SQUARE_MILLIMETRES * METRES_TO_MILLIMETRES;
        internal static readonly double CUBIC_KILOMETRES_TO_CUBIC_MILLIMETRES = SQUARE_KILOMETRES_TO_SQUARE_MILLIMETRES * KILOMETRES_TO_MILLIMETRES;
        internal static readonly double CUBIC_INCHES_TO_CUBIC_MILLIMETRES = SQUARE_INCHES_TO_SQUARE_MILLIMETRES * INCHES_TO_MILLIMETRES;
        /// <summary>
        /// Example: 92,903.04 × 304.8 = 28,316,846.592 mm³ per cubic foot.
        /// </summary>
        internal static readonly double CUBIC_FEET_TO_CUBIC_MILLIMETRES = SQUARE_FEET_TO_SQUARE_MILLIMETRES * FEET_TO_MILLIMETRES;
        /// <summary>
        /// A millilitre is one cubic centimetre, so this matches that factor's 1000. A litre is
        /// 1000 times that.
        /// </summary>
        internal static readonly double MILLILITRES_TO_CUBIC_MILLIMETRES = 1000;
        internal static readonly double LITRES_TO_CUBIC_MILLIMETRES = 1000000;
        internal static readonly double GALLONS_TO_CUBIC_MILLIMETRES = 4546091.88;
        internal static readonly double GALLONS_US_TO_CUBIC_MILLIMETRES = 3785411.78;

        /// <summary>
        /// Mass factors convert into kilograms. Each is its own literal, and none is derived from
        /// another.
        /// </summary>
        internal static readonly double METRIC_TONS_TO_KILOGRAMS = 1000;
        internal static readonly double POUNDS_TO_KILOGRAMS = 0.453592;
        internal static readonly double SHORT_TONS_TO_KILOGRAMS = 907.185;
        internal static readonly double LONG_TONS_TO_KILOGRAMS = 1016.05;

        #endregion

        /// <summary>
        /// The metric format info.
        /// </summary>
        private static UnitFormatInfo _metricUnitInfo = null;

        /// <summary>
        /// The imperial format info.
        /// </summary>
        private static UnitFormatInfo _imperialUnitInfo = null;

        #region Private Members

        /// <summary>
        /// The units of length.
        /// </summary>
        private UnitsOfLength _lengthUnits;

        /// <summary>
        /// The units of area.
        /// </summary>
        private UnitsOfArea _areaUnits;

        /// <summary>
        /// The units of volume.
        /// </summary>
        private UnitsOfVolume _volumeUnits;

        /// <summary>
        /// The units of mass.
        /// </summary>
        private UnitsOfMass _massUnits;

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the length units.
        /// </summary>
        /// <value>The length units.</value>
        public UnitsOfLength LengthUnits
        {
            set
            {
                _lengthUnits = value;
            }
            get
            {
                return _lengthUnits;
            }
        }

        /// <summary>
        /// Gets or sets the area units.
        /// </summary>
        /// <value>The area units.</value>
        public UnitsOfArea AreaUnits
        {
            get
            {
                return _areaUnits;
            }
            set
            {
                _areaUnits = value;
            }
        }

        /// <summary>
        /// Gets or sets the volume units.
        /// </summary>
        /// <value>The volume units.</value>
        public UnitsOfVolume VolumeUnits
        {
            get
            {
                return _volumeUnits;
            }
            set
            {
                _volumeUnits = value;
            }
        }

        /// <summary>
        /// Gets or sets the mass units.
        /// </summary>
        /// <value>The mass units.</value>
        public UnitsOfMass MassUnits
        {
            get
            {
                return _massUnits;
            }
            set
            {
                _massUnits = value;
            }
        }

        /// <summary>
        /// Gets the metric UnitFormatInfo object.
        /// </summary>
        /// <value>The  metric UnitFormatInfo object.</value>
        public static UnitFormatInfo MetricUnitInfo
        {
            get
            {
                if (null == _metricUnitInfo)
                {
                    // Built on first access, after which the same instance is returned every time.
                    // Its setters are public, so a change made through it is seen by every later
                    // caller.
                    _metricUnitInfo = new UnitFormatInfo
                    {
                        _lengthUnits = UnitsOfLength.Millimetres,
                        _areaUnits = UnitsOfArea.SquareMillimetres,
                        _volumeUnits = UnitsOfVolume.CubicMillimetres,
                        _massUnits = UnitsOfMass.Kilograms
                    };
                }

                return _metricUnitInfo;
            }
        }

        /// <summary>
        /// Gets the imperial UnitFormatInfo object.
        /// </summary>
        /// <value>The  imperial UnitFormatInfo object.</value>
        public static UnitFormatInfo ImperialUnitInfo
        {
            get
            {
                if (null == _imperialUnitInfo)
                {
                    // Inches are used for length, area and volume, and pounds for mass.
                    _imperialUnitInfo = new UnitFormatInfo
                    {
                        _lengthUnits    = UnitsOfLength.Inches,
                        _areaUnits      = UnitsOfArea.SquareInches,
                        _volumeUnits    = UnitsOfVolume.CubicInches,
                        _massUnits      = UnitsOfMass.Pounds
                    };
                }

                return _imperialUnitInfo;
            }
        }

        #endregion

        #region IFormatProvider Members

        /// <summary>
        /// Returns an object that provides formatting services for the specified type.
        /// </summary>
        /// <param name="formatType">An object that specifies the type of format object to return.</param>
        /// <returns>An instance of the object specified by <paramref name="formatType"/>, if the <see cref="T:System.IFormatProvider"/> implementation can supply that type of object; otherwise, <strong>null</strong>.</returns>
        public object GetFormat(Type formatType)
        {
            // Only a request for UnitFormatInfo itself gets this instance. Any other type,
            // including null, gets null.
            return formatType != typeof(UnitFormatInfo) ? null : this;
        }

        #endregion
    }
}
