using System;

namespace MelteBex.Common.Core.Units
{
    /// <summary>
    /// Represents an area.
    /// </summary>
    public struct Area : IUnit
    {
        #region Fields

        /// <summary>
        /// The area value in millimetres squared.
        /// </summary>
        private double? _millimetresSquared;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Area"/> struct.
        /// </summary>
        /// <param name="valueInMillimetresSquared">The area in millimetres squared.</param>
        public Area(double valueInMillimetresSquared)
        {
            // Only this constructor gives the nullable field a value. A parameterless new Area()
            // or default(Area) leaves it null.
            _millimetresSquared = valueInMillimetresSquared;
        }

        #endregion

        #region Public Static Methods

        /// <summary>
        /// Determines whether the area is valid.
        /// </summary>
        /// <param name="area">The area.</param>
        /// <returns>True if the area has been correctly instantiated,
        ///  otherwise false.</returns>
        public static bool IsValid(Area area)
        {
            // False only for new Area() or default(Area). A constructed zero, negative or NaN area
            // counts as valid.
            return area._millimetresSquared.HasValue;
        }

        /// <summary>
        /// Parses an area string into an Area object.
        /// </summary>
        /// <param name="areaString">The area string.</param>
        /// <returns>An area object conatining the value from the area string.</returns>
        public static Area Parse(string areaString)
        {
            return Parse(areaString, null);
        }

        public static Area Parse(string areaString, UnitFormatInfo formatInfoProvider)
        {
            Area result;

            if (!TryParse(areaString, formatInfoProvider, out result))
                throw new FormatException(string.Format("'{0}' is not a valid area.", areaString));

            return result;
        }

        /// <summary>
        /// Attempts to parse an area string into an Area object.
        /// </summary>
        /// <param name="areaString">The area string.</param>
        /// <param name="result">The resultant area object.</param>
        /// <returns>
        /// True is the string was valid and the parse succeeded, otherwise false.
        /// </returns>
        public static bool TryParse(string areaString, out Area result)
        {
            return TryParse(areaString, null, out result);
        }

        public static bool TryParse(string areaString, UnitFormatInfo formatInfoProvider, out Area result)
        {
            double value;

            // The string is a plain number in the given units, square millimetres with none.
            if (double.TryParse(areaString, out value))
            {
                result = CreateArea(value, formatInfoProvider);
                return true;
            }

            result = new Area();
            return false;
        }

        /// <summary>
        /// Creates an Area object based on an area value in a given set of units.
        /// </summary>
        /// <param name="value">The area value to be translated.</param>
        /// <param name="units">The units to be used when creating the area.</param>
        /// <returns>An Area object.</returns>
        public static Area CreateArea(double value, UnitFormatInfo units)
        {
            // With no units object, the value is taken as already being in square millimetres.
            if(null == units)
            {
                return new Area(value);
            }

            double valueInMillimetresSquared;

            // Each case scales to square millimetres, the only unit stored. Example: 2.5 square
            // metres is 2.5 × 1,000,000 = 2,500,000 mm².
            switch (units.AreaUnits)
            {
                case UnitsOfArea.SquareCentimetres:
                {
                    valueInMillimetresSquared = value * UnitFormatInfo.SQUARE_CENTIMETRES_TO_SQUARE_MILLIMETRES;
                    break;
                }
                case UnitsOfArea.SquareMetres:
                {
                    valueInMillimetresSquared = value * UnitFormatInfo.SQUARE_METRES_TO_SQUARE_MILLIMETRES;
                    break;
                }
                case UnitsOfArea.SquareKilometres:
                {
                    valueInMillimetresSquared = value * UnitFormatInfo.SQUARE_KILOMETRES_TO_SQUARE_MILLIMETRES;
                    break;
                }
                case UnitsOfArea.SquareInches:
                {
                    // One square inch is 25.4 × 25.4 = 645.16 mm².
                    valueInMillimetresSquared = value * UnitFormatInfo.SQUARE_INCHES_TO_SQUARE_MILLIMETRES;
                    break;
                }
                case UnitsOfArea.SquareFeet:
                {
                    valueInMillimetresSquared = value * UnitFormatInfo.SQUARE_FEET_TO_SQUARE_MILLIMETRES;
                    break;
                }
                case UnitsOfArea.SquareYards:
                {
                    valueInMillimetresSquared = value * UnitFormatInfo.SQUARE_YARDS_TO_SQUARE_MILLIMETRES;
                    break;
                }
                case UnitsOfArea.SquareMiles:
                {
                    valueInMillimetresSquared = value * UnitFormatInfo.SQUARE_MILES_TO_SQUARE_MILLIMETRES;
                    break;
                }
                // SquareMillimetres, and any value outside the enum, pass through unscaled.
                default:
                {
                    valueInMillimetresSquared = value;
                    break;
                }
            }

            return new Area(valueInMillimetresSquared);
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the Area in millimetres squared.
        /// </summary>
        /// <value>The Area in millimetres squared.</value>
        public double InMillimetresSquared
        {
            // Throws InvalidOperationException when IsValid is false, so check IsValid first where
            // the value may be default.
            get { return _millimetresSquared.Value; }
        }

        /// <summary>
        /// Gets the Area in feet squared.
        /// </summary>
        /// <value>The Area in feet squared.</value>
        public double InFeetSquared 
        {
            get { return _millimetresSquared.Value / UnitFormatInfo.SQUARE_FEET_TO_SQUARE_MILLIMETRES; }
        }

        /// <summary>
        /// Gets the Area in inches squared.
        /// </summary>
        /// <value>The Area in inches squared.</value>
        public double InInchesSquared
        {
            get { return _millimetresSquared.Value / UnitFormatInfo.SQUARE_INCHES_TO_SQUARE_MILLIMETRES; }
        }

        #endregion
    }
}
