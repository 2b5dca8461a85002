using System;

namespace MelteBex.Common.Core.Units
{
    /// <summary>
    /// Represents a Mass.
    /// </summary>
    public struct Mass : IUnit
    {
        #region Fields

        /// <summary>
        /// The mass value in kilograms.
        /// </summary>
        private double? _kilograms;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Mass"/> struct.
        /// </summary>
        /// <param name="valueInkilograms">The mass in kilograms.</param>
        public Mass(double valueInkilograms)
        {
            // The nullable field lets new Mass() be told apart from a constructed zero mass.
            _kilograms = valueInkilograms;
        }

        #endregion

        #region Public Static Methods

        /// <summary>
        /// Determines whether the Mass is valid.
        /// </summary>
        /// <param name="mass">The mass.</param>
        /// <returns>True if the mass has been correctly instantiated,
        ///  otherwise false.</returns>
        public static bool IsValid(Mass mass)
        {
            // False only for new Mass() or default(Mass). A constructed zero or negative mass
            // counts as valid.
            return mass._kilograms.HasValue;
        }

        /// <summary>
        /// Parses a mass string into a Mass object.
        /// </summary>
        /// <param name="massString">The mass string.</param>
        /// <returns>A Mass object containing the value from the mass string.</returns>
        public static Mass Parse(string massString)
        {
            return Parse(massString, null);
        }

        public static Mass Parse(string massString, UnitFormatInfo formatInfoProvider)
        {
            Mass result;

            if (!TryParse(massString, formatInfoProvider, out result))
                throw new FormatException(string.Format("'{0}' is not a valid mass.", massString));

            return result;
        }

        /// <summary>
        /// Attempts to parse a mass string into a Mass object.
        /// </summary>
        /// <param name="massString">The mass string.</param>
        /// <param name="result">The resultant Mass object.</param>
        /// <returns>
        /// True is the string was valid and the parse succeeded, otherwise false.
        /// </returns>
        public static bool TryParse(string massString, out Mass result)
        {
            return TryParse(massString, null, out result);
        }

        public static bool TryParse(string massString, UnitFormatInfo formatInfoProvider, out Mass result)
        {
            double value;

            // The string is a plain number in the given units, kilograms with none.
            if (double.TryParse(massString, out value))
            {
                result = CreateMass(value, formatInfoProvider);
                return true;
            }

            result = new Mass();
            return false;
        }

        /// <summary>
        /// Creates a Mass object based on a mass value in a given set of units.
        /// </summary>
        /// <param name="value">The mass value to be translated.</param>
        /// <param name="units">The units to be used when creating the mass.</param>
        /// <returns>A Mass object.</returns>
        public static Mass CreateMass(double value, UnitFormatInfo units)
        {
            // With no units object, the value is taken as already being in kilograms.
            if (null == units)
            {
                return new Mass(value);
            }

            double valueInKilograms;

            // Each case scales to kilograms, the only unit stored. Example: 10 pounds is 10 ×
            // 0.453592 = 4.53592 kg, and 3 short tons is 3 × 907.185 = 2721.555 kg.
            switch (units.MassUnits)
            {
                case UnitsOfMass.MetricTons:
                {
                    valueInKilograms = value * UnitFormatInfo.METRIC_TONS_TO_KILOGRAMS;
                    break;
                }
                case UnitsOfMass.Pounds:
                {
                    valueInKilograms = value * UnitFormatInfo.POUNDS_TO_KILOGRAMS;
                    break;
                }
                case UnitsOfMass.ShortTons:
                {
                    valueInKilograms = value * UnitFormatInfo.SHORT_TONS_TO_KILOGRAMS;
                    break;
                }
                case UnitsOfMass.LongTons:
                {
                    valueInKilograms = value * UnitFormatInfo.LONG_TONS_TO_KILOGRAMS;
                    break;
                }
                // Kilograms, and any value outside the enum, pass through unscaled.
                default:
                {
                    valueInKilograms = value;
                    break;
                }
            }

            return new Mass(valueInKilograms);
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the Mass in kilograms.
        /// </summary>
        /// <value>The Mass in kilograms.</value>
        public  double InKilograms
        {
            // Throws InvalidOperationException when IsValid is false.
            get { return _kilograms.Value; }
        }

        /// <summary>
        /// Gets the Mass in pounds.
        /// </summary>
        /// <value>The Mass in pounds.</value>
        public  double InPounds    {
            get { return _kilograms.Value / UnitFormatInfo.POUNDS_TO_KILOGRAMS; }
        }

        #endregion
    }
}
