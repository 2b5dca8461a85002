namespace MelteBex.Common.Core.Units
{
    using System;
    using System.ComponentModel;
    using System.Globalization;

    /// <summary>
    /// Converts a string into a <see cref="Length"/>. A length is turned back into a string by
    /// the base class, through <see cref="Length.ToString()"/>.
    /// </summary>
    public class LengthConverter : TypeConverter
    {
        #region Overriden Methods

        /// <summary>
        /// Determines whether this converter can convert an object of the given type into a length.
        /// </summary>
        /// <param name="context">The format context.</param>
        /// <param name="sourceType">The type to convert from.</param>
        /// <returns>True for a string, otherwise what the base class answers.</returns>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        /// <summary>
        /// Converts the given object into a length.
        /// </summary>
        /// <param name="context">The format context.</param>
        /// <param name="culture">The culture to use.</param>
        /// <param name="value">The object to convert.</param>
        /// <returns>The length that a string represents.</returns>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            var lengthString = value as string;

            if (lengthString != null)
            {
                return Length.Parse(lengthString);
            }

            return base.ConvertFrom(context, culture, value);
        }

        #endregion
    }
}
