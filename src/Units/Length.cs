namespace MelteBex.Common.Core.Units
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using System.Globalization;
    using System.Text.RegularExpressions;

    /// <summary>
    /// Represents a length property that can be measured by some specific units.
    /// </summary>
    [TypeConverter(typeof(LengthConverter))]
    public struct Length : IUnit, IFormattable, IEquatable<Length>, IComparable<Length>
    {
        /// <summary>
        /// Regex used to parse an inch-feet string.
        /// </summary>
        private static readonly Regex IMPERIAL_REGEX = new Regex("^(?<Sign>-){0,1}(?:(?:(?<Feet>\\d+)[ ]*(?:'|ft)){0,1}[ ]*(?<Inches>\\d*(?![/\\w])){0,1}" +
            "(?:[ ,\\-]){0,1}(?<Fraction>(?<Numer>\\d*)\\/(?<Denom>\\d*)){0,1}(?<Decimal>\\.\\d*){0,1}(?:\\x22| in))|(?:(?<Feet>\\d+)[ ]*(?:'|ft)[ ]*){1}");

        /// <summary>
        /// Length value in millimetres.
        /// </summary>
        private double? _millimetres;

        /// <summary>
        /// Constructs a length on initialization.
        /// </summary>
        /// <param name="valueInMillimetres"></param>
        public Length(double valueInMillimetres)
        {
            // Any double, including zero or a negative value, makes the length defined. Only
            // default(Length) leaves the value unset, and that is what marks a length as
            // undefined.
            _millimetres = valueInMillimetres;
        }

        #region Properties

        /// <summary>
        /// Length converted to millimetres.
        /// </summary>
        [Display(AutoGenerateField = false,
        AutoGenerateFilter = false)]
        public double InMillimetres { get { return this._millimetres.Value; } }

        /// <summary>
        /// Length converted to feet.
        /// </summary>
        [Display(AutoGenerateField = false,
        AutoGenerateFilter = false)]
        public double InFeet { get { return this._millimetres.Value / UnitFormatInfo.FEET_TO_MILLIMETRES; } }

        /// <summary>
        /// Length converted to inches.
        /// </summary>
        [Display(AutoGenerateField = false,
        AutoGenerateFilter = false)]
        public double InInches { get { return this._millimetres.Value / UnitFormatInfo.INCHES_TO_MILLIMETRES; } }

        /// <summary>
        /// Determines if the current length have a valid value.
        /// </summary>
        [Display(AutoGenerateField = false,
        AutoGenerateFilter = false)]
        public bool IsValidLength { get { return _millimetres.HasValue;} }
        #endregion

        /// <summary>
        /// Determines if the length parameter has an undefined value.
        /// </summary>
        /// <param name="length">Length to verify.</param>
        /// <returns>True if the length is not undefined. False otherwise.</returns>
        public static bool IsValid(Length length)
        {
            // Check this before reading InMillimetres. Reading Value on an unset nullable throws
            // InvalidOperationException.
            return length._millimetres.HasValue;
        }

        /// <summary>
        /// Returns a length from a string.
        /// </summary>
        /// <param name="lengthString">String representing a length</param>
        /// <returns>Resulting length.</returns>
        public static Length Parse(string lengthString)
        {
            return Parse(lengthString, null);
        }

        /// <summary>
        /// Returns a length from a string using a specific formatting.
        /// </summary>
        /// <param name="lengthString">String representing a length</param>
        /// <param name="formatInfoProvider">
        /// Formatting details, as the length units, the presence of unit symbol etc.
        /// </param>
        /// <returns>Resulting length.</returns>
        public static Length Parse(string lengthString, UnitFormatInfo formatInfoProvider)
        {
            Length result;

            if (!TryParse(lengthString, formatInfoProvider, out result))
                throw new FormatException(string.Format("'{0}' is not a valid length.", lengthString));

            return result;
        }

        /// <summary>
        /// Returns a value indicating whether a string can be parsed 
        /// to get a Length.
        /// </summary>
        /// <param name="lengthString">String to be parsed.</param>
        /// <param name="result">Resulting length.</param>
        /// <returns>True if can be parsed. False otherwise.</returns>
        public static bool TryParse(string lengthString, out Length result)
        {
            return TryParse(lengthString, null, out result);
        }
        
        /// <summary>
        /// Returns a value indicating whether a string can be parsed 
        /// to get a Length using a specified format.
        /// </summary>
        /// <param name="lengthString">String to be parsed.</param>
        /// <param name="result">Resulting length.</param>
        /// <param name="formatInfoProvider">Parsing pattern.</param>
        /// <returns>True if can be parsed. False otherwise.</returns>
        public static bool TryParse(string lengthString, UnitFormatInfo formatInfoProvider, out Length result)
        {
            result = new Length();

            if (lengthString == null)
                return false;

            lengthString = lengthString.Trim();
            double value;

            // Feet and inches, such as 5' 6-1/2", whatever units are given. The second branch of
            // the regex is not anchored, so only a match of the whole string counts.
            Match match = IMPERIAL_REGEX.Match(lengthString);
            if (match.Success && match.Index == 0 && match.Length == lengthString.Length)
            {
                double inches = ReadGroup(match, "Feet") * 12 + ReadGroup(match, "Inches") + ReadGroup(match, "Decimal");

                if (match.Groups["Denom"].Length > 0)
                    inches += ReadGroup(match, "Numer") / ReadGroup(match, "Denom");

                if (match.Groups["Sign"].Success)
                    inches = -inches;

                result = new Length(inches * UnitFormatInfo.INCHES_TO_MILLIMETRES);
                return true;
            }

            // A number followed by "mm", as ToString writes it, is in millimetres whatever units
            // are given.
            if (lengthString.EndsWith("mm", StringComparison.Ordinal) &&
                double.TryParse(lengthString.Substring(0, lengthString.Length - 2), out value))
            {
                result = new Length(value);
                return true;
            }

            // A plain number is in the given units.
            if (double.TryParse(lengthString, out value))
            {
                result = CreateLength(value, formatInfoProvider);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Reads the number held by a group of an imperial match.
        /// </summary>
        /// <param name="match">The match of IMPERIAL_REGEX.</param>
        /// <param name="groupName">The name of the group.</param>
        /// <returns>The group's number, or zero where the group holds no number.</returns>
        private static double ReadGroup(Match match, string groupName)
        {
            double value;
            return double.TryParse(match.Groups[groupName].Value, NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : 0;
        }

        /// <summary>
        /// Creates a length using the specifed valued, with its value in the specified units.
        /// </summary>
        /// <param name="value">Length numeric value.</param>
        /// <param name="units">Length units.</param>
        /// <returns>The resulting length.</returns>
        public static Length CreateLength(double value, UnitFormatInfo units)
        {
            // A null format info means the value is already in millimetres and is stored
            // unchanged.
            if (units == null)
                return new Length(value);

            double lenMM = 0;

            // Every length is held in millimetres, so each unit's value is multiplied by its
            // factor to millimetres. For example, 2 feet becomes 2 times FEET_TO_MILLIMETRES.
            switch (units.LengthUnits)
            {
                case UnitsOfLength.Centimetres:
                    lenMM = value * UnitFormatInfo.CENTIMETRES_TO_MILLIMETRES;
                    break;
                case UnitsOfLength.Metres:
                    lenMM = value * UnitFormatInfo.METRES_TO_MILLIMETRES;
                    break;
                case UnitsOfLength.Kilometres:
                    lenMM = value * UnitFormatInfo.KILOMETRES_TO_MILLIMETRES;
                    break;
                case UnitsOfLength.Inches:
                    lenMM = value * UnitFormatInfo.INCHES_TO_MILLIMETRES;
                    break;
                case UnitsOfLength.Feet:
                    lenMM = value * UnitFormatInfo.FEET_TO_MILLIMETRES;
                    break;
                case UnitsOfLength.Yards:
                    lenMM = value * UnitFormatInfo.YARDS_TO_MILLIMETRES;
                    break;
                case UnitsOfLength.Miles:
                    lenMM = value * UnitFormatInfo.MILES_TO_MILLIMETRES;
                    break;
                // Any unit without its own case is taken to be millimetres already and is stored
                // unchanged.
                default:
                    lenMM = value;
                    break;
            }

            return new Length(lenMM);
        }

        #region Overriden Methods
        /// <summary>
        /// Converts this instance to its equivalent string representation.
        /// </summary>
        /// <returns>A string that this instance represents.</returns>
        public override string ToString()
        {
            // The format and provider are ignored by the overload below, so passing null changes
            // nothing.
            return this.ToString(null, null);
        }

        /// <summary>
        /// Converts this instance to its equivalent string representation using
        /// the specified format.
        /// </summary>
        /// <param name="format">Format to use for the string representation.</param>
        /// <param name="formatProvider">
        /// An object that provides culture-specific formatting information.
        /// </param>
        /// <returns>A string that this instance represents.</returns>
        public string ToString(string format, IFormatProvider formatProvider)
        {
            // The value is rounded to one decimal with Math.Round's default to-even midpoint rule:
            // 1234.56 gives "1234.6mm" and 2.25 gives "2.2mm". string.Format uses the current
            // culture, so the decimal separator follows it. The format and provider arguments are
            // not used.
            if (_millimetres.HasValue)
                return string.Format("{0}mm", Math.Round(this._millimetres.Value, 1));

            // An undefined length formats as an empty string rather than throwing.
            return string.Empty;
        }

        /// <summary>
        /// Determines whether this instance has the same value of another object.
        /// </summary>
        /// <param name="obj">The object to compare with this instance.</param>
        /// <returns>True if the values are the same. False otherwise.</returns>
        public override bool Equals(object obj)
        {
            // Null or any non-Length object gives false. A boxed Length is unboxed and compared by
            // value.
            return obj is Length && Equals((Length)obj);
        }

        /// <summary>
        /// Returns the hash code for this object.
        /// </summary>
        /// <returns>The hash code.</returns>
        public override int GetHashCode()
        {
            // An undefined length hashes to zero, as an unset nullable does.
            return this._millimetres.GetHashCode();
        }
        #endregion
        #region Implementation of IEquatable
        /// <summary>
        /// Determines whether this instance has the same value of another object.
        /// </summary>
        /// <param name="other">The value to be compared with this instance.</param>
        /// <returns>True if the values are the same. False otherwise.</returns>
        public bool Equals(Length other)
        {
            // An undefined length is never equal to anything, including another undefined length
            // or itself.
            if (!this.IsValidLength || !other.IsValidLength)
                return false;

            // This is an exact double comparison, so values that differ only by rounding error,
            // such as 0.1 + 0.2 and 0.3, are not equal.
            return (this._millimetres.Value.Equals(other.InMillimetres));
        }
#endregion Implementation of IEquatable
        #region Implementation of IComparable
        /// <summary>
        /// Compares this object to another length.
        /// </summary>
        /// <param name="other">Other length to use as comparer.</param>
        /// <returns>
        /// A value that indicates the relative order of the objects being compared. 
        /// The return value has the following meanings: 
        /// Value Meaning: Less than zero - This object is less than the other parameter.
        /// Zero - This object is equal to other. 
        /// Greater than zero - This object is greater than other. 
        /// </returns>
        public int CompareTo(Length other)
        {
            // Nullable.Compare orders undefined lengths before every defined one and treats two
            // undefined lengths as equal. So CompareTo can return zero where Equals returns false.
            return Nullable.Compare(this._millimetres, other._millimetres);
        }
        #endregion Implementation of IComparable
    }
}
