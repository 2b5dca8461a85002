using System;

namespace MelteBex.Common.Core.Units
{
    /// <summary>
    /// Represents a volume.
    /// </summary>
    public struct Volume : IUnit
    {
        #region Fields

        /// <summary>
        /// The volume value in millimetres cubed.
        /// </summary>
        private double? _millimetresCubed;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Volume"/> struct.
        /// </summary>
        /// <param name="valueInMillimetresCubed">The volume in millimetres cubed.</param>
        public Volume(double valueInMillimetresCubed)
        {
            // Only this constructor gives the nullable field a value. A parameterless new Volume()
            // or default(Volume) leaves it null.
            _millimetresCubed = valueInMillimetresCubed;
        }

        #endregion

        #region Public Static Methods

        /// <summary>
        /// Determines whether the volume is valid.
        /// </summary>
        /// <param name="volume">The volume.</param>
        /// <returns>True if the volume has been correctly instantiated,
        ///  otherwise false.</returns>
        public static bool IsValid(Volume volume)
        {
            // False only for new Volume() or default(Volume). A constructed zero or negative
            // volume counts as valid.
            return volume._millimetresCubed.HasValue;
        }

        /// <summary>
        /// Parses a volume string into  a Volume object.
        /// </summary>
        /// <param name="volumeString">The volume string.</param>
        /// <returns>A Volume object containing the value from the volume string.</returns>
        public static Volume Parse(string volumeString)
        {
            return Parse(volumeString, null);
        }

        /// <summary>
        /// Parses a volume string into  a Volume object.
        /// </summary>
        /// <param name="volumeString">The volume string.</param>
        /// <param name="formatInfoProvider">The unit format information.</param>
        /// <returns>A Volume object containing the value from the volume string.</returns>
        public static Volume Parse(string volumeString, UnitFormatInfo formatInfoProvider)
        {
            Volume result;

            if (!TryParse(volumeString, formatInfoProvider, out result))
                throw new FormatException(string.Format("'{0}' is not a valid volume.", volumeString));

            return result;
        }

        /// <summary>
        /// Attempts to parse a volume string into  a Volume object.
        /// </summary>
        /// <param name="volumeString">The volume string.</param>
        /// <param name="result">The resultant Volume object.</param>
        /// <returns>
        /// True is the string was valid and the parse succeeded, otherwise false.
        /// </returns>
        public static bool TryParse(string volumeString, out Volume result)
        {
            return TryParse(volumeString, null, out result);
        }

        public static bool TryParse(string volumeString, UnitFormatInfo formatInfoProvider, out Volume result)
        {
            double value;

            // The string is a plain number in the given units, cubic millimetres with none.
            if (double.TryParse(volumeString, out value))
            {
                result = CreateVolume(value, formatInfoProvider);
                return true;
            }

            result = new Volume();
            return false;
        }

        /// <summary>
        /// Creates a Volume object based on a volume value in a given set of units.
        /// </summary>
        /// <param name="value">The volume value to be translated.</param>
        /// <param name="units">The units to be used when creating the volume.</param>
        /// <returns>A Volume object.</returns>
        public static Volume CreateVolume(double value, UnitFormatInfo units)
        {
            // With no units object, the value is taken as already being in cubic millimetres.
            if (null == units)
            {
                return new Volume(value);
            }

            double valueInMillimetresCubed;

            // Each case scales to cubic millimetres, the only unit stored. Example: 2 litres is 2
            // × 1,000,000 = 2,000,000 mm³.
            switch (units.VolumeUnits)
            {
                case UnitsOfVolume.CubicCentimetres:
                    {
                        valueInMillimetresCubed = value * UnitFormatInfo.CUBIC_CENTIMETRES_TO_CUBIC_MILLIMETRES;
                        break;
                    }
                // One cubic metre is 1000³ = 1,000,000,000 mm³, so large building volumes become
                // very large stored numbers.
                case UnitsOfVolume.CubicMetres:
                    {
                        valueInMillimetresCubed = value * UnitFormatInfo.CUBIC_METRES_TO_CUBIC_MILLIMETRES;
                        break;
                    }
                case UnitsOfVolume.CubicInches:
                    {
                        // Example: 25.4³ = 16,387.064 mm³ per cubic inch.
                        valueInMillimetresCubed = value * UnitFormatInfo.CUBIC_INCHES_TO_CUBIC_MILLIMETRES;
                        break;
                    }
                case UnitsOfVolume.CubicFeet:
                    {
                        valueInMillimetresCubed = value * UnitFormatInfo.CUBIC_FEET_TO_CUBIC_MILLIMETRES;
                        break;
                    }
                case UnitsOfVolume.Millilitres:
                    {
                        valueInMillimetresCubed = value * UnitFormatInfo.MILLILITRES_TO_CUBIC_MILLIMETRES;
                        break;
                    }
                case UnitsOfVolume.Litres:
                    {
                        valueInMillimetresCubed = value * UnitFormatInfo.LITRES_TO_CUBIC_MILLIMETRES;
                        break;
                    }
                // Imperial and US gallons have separate factors. The same number read as imperial
                // gallons comes out about 1.2 times larger than read as US gallons.
                case UnitsOfVolume.Gallons:
                    {
                        valueInMillimetresCubed = value * UnitFormatInfo.GALLONS_TO_CUBIC_MILLIMETRES;
                        break;
                    }
                case UnitsOfVolume.GallonsUS:
                    {
                        valueInMillimetresCubed = value * UnitFormatInfo.GALLONS_US_TO_CUBIC_MILLIMETRES;
                        break;
                    }
                // CubicMillimetres, and any value outside the enum, pass through unscaled.
                default:
                    {
                        valueInMillimetresCubed = value;
                        break;
                    }
            }

            return new Volume(valueInMillimetresCubed);
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the Volume in millimetres cubed.
        /// </summary>
        /// <value>The Volume in millimetres cubed.</value>
        public double InMillimetresCubed
        {
            // Throws InvalidOperationException when IsValid is false.
            get { return _millimetresCubed.Value; }
        }

        /// <summary>
        /// Gets the Volume in feet cubed.
        /// </summary>
        /// <value>The Volume in feet cubed.</value>
        public double InFeetCubed 
        {
            get { return _millimetresCubed.Value / UnitFormatInfo.CUBIC_FEET_TO_CUBIC_MILLIMETRES; }
        }

        /// <summary>
        /// Gets the Volume in inches cubed.
        /// </summary>
        /// <value>The Volume in inches cubed.</value>
        public double InInchesCubed
        {
            get { return _millimetresCubed.Value / UnitFormatInfo.CUBIC_INCHES_TO_CUBIC_MILLIMETRES; }
        }

        #endregion
    }
}
