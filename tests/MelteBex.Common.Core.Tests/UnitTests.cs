/*
 * Tests the unit value types Length, Area, Volume and Mass, which hold millimetres, square
 * millimetres, cubic millimetres and kilograms. A value is created from a number in the units a
 * UnitFormatInfo names, read out in other units by dividing by fixed factors, and parsed from
 * text, where Length also reads feet-and-inch marks. A default-constructed value counts as
 * undefined: it is invalid, throws on conversion and prints as empty. The last test takes the
 * Length type converter from TypeDescriptor and round-trips text through it.
 */
using System;
using System.ComponentModel;
using MelteBex.Common.Core.Units;
using Xunit;

namespace MelteBex.Common.Core.Tests
{
    public class UnitTests
    {
        /// <summary>
        /// Imperial info reads plain numbers as inches, square inches, cubic inches or pounds.
        /// </summary>
        private static readonly UnitFormatInfo Imperial = UnitFormatInfo.ImperialUnitInfo;

        [Fact]
        public void FormatInfosCarryTheirUnits()
        {
            var metric = UnitFormatInfo.MetricUnitInfo;

            Assert.Equal(new object[] { UnitsOfLength.Millimetres, UnitsOfArea.SquareMillimetres, UnitsOfVolume.CubicMillimetres, UnitsOfMass.Kilograms },
                new object[] { metric.LengthUnits, metric.AreaUnits, metric.VolumeUnits, metric.MassUnits });
            Assert.Equal(new object[] { UnitsOfLength.Inches, UnitsOfArea.SquareInches, UnitsOfVolume.CubicInches, UnitsOfMass.Pounds },
                new object[] { Imperial.LengthUnits, Imperial.AreaUnits, Imperial.VolumeUnits, Imperial.MassUnits });
            // GetFormat follows the IFormatProvider pattern: it returns the info itself for its
            // own type and null for any other.
            Assert.Same(metric, metric.GetFormat(typeof(UnitFormatInfo)));
            Assert.Null(metric.GetFormat(typeof(string)));
        }

        [Theory]
        [InlineData(UnitsOfLength.Metres, 2, 2000)]
        [InlineData(UnitsOfLength.Feet, 2, 609.6)]
        [InlineData(UnitsOfLength.Miles, 1, 1609344)]
        [InlineData(UnitsOfLength.Millimetres, 5, 5)]
        public void CreateLengthStoresMillimetres(UnitsOfLength units, double value, double millimetres)
        {
            // Feet: 2 × 304.8 = 609.6 mm; a mile is 1,609,344 mm; results are compared to six
            // decimal places.
            Assert.Equal(millimetres, Length.CreateLength(value, new UnitFormatInfo { LengthUnits = units }).InMillimetres, 6);
        }

        [Fact]
        public void CreateAreaVolumeMassStoreBaseUnits()
        {
            Assert.Equal(2500000, Area.CreateArea(2.5, new UnitFormatInfo { AreaUnits = UnitsOfArea.SquareMetres }).InMillimetresSquared, 6);
            Assert.Equal(92903.04, Area.CreateArea(1, new UnitFormatInfo { AreaUnits = UnitsOfArea.SquareFeet }).InMillimetresSquared, 6);
            Assert.Equal(2000000, Volume.CreateVolume(2, new UnitFormatInfo { VolumeUnits = UnitsOfVolume.Litres }).InMillimetresCubed, 6);
            Assert.Equal(3785411.78, Volume.CreateVolume(1, new UnitFormatInfo { VolumeUnits = UnitsOfVolume.GallonsUS }).InMillimetresCubed, 6);
            // A short ton here is 907.185 kg, so 3 × 907.185 = 2721.555.
            Assert.Equal(2721.555, Mass.CreateMass(3, new UnitFormatInfo { MassUnits = UnitsOfMass.ShortTons }).InKilograms, 6);
            // With no format info, the number is taken as kilograms.
            Assert.Equal(7, Mass.CreateMass(7, null).InKilograms);
        }

        [Fact]
        public void UndefinedValuesAreInvalidAndThrowOnConversion()
        {
            // A zero length is valid, while a default-constructed one is not.
            Assert.False(Length.IsValid(new Length()));
            Assert.False(Area.IsValid(new Area()));
            Assert.False(Volume.IsValid(new Volume()));
            Assert.False(Mass.IsValid(new Mass()));
            Assert.True(Length.IsValid(new Length(0)));
            Assert.Throws<InvalidOperationException>(() => new Length().InFeet);
            Assert.Throws<InvalidOperationException>(() => new Mass().InPounds);
        }

        [Fact]
        public void LengthEqualityOrderingAndText()
        {
            Assert.True(new Length(1.5).Equals(new Length(1.5)));
            // Two undefined lengths are not equal, yet CompareTo ranks them equal to each other
            // and below any defined length, even -5 mm.
            Assert.False(new Length().Equals(new Length()));
            Assert.True(new Length(1).CompareTo(new Length(2)) < 0);
            Assert.True(new Length().CompareTo(new Length(-5)) < 0);
            Assert.Equal(0, new Length().CompareTo(new Length()));
            // Text is millimetres rounded to one decimal with an "mm" suffix, so 1234.56 gives
            // "1234.6mm"; an undefined length gives an empty string.
            Assert.Equal("1234.6mm", new Length(1234.56).ToString());
            Assert.Equal(string.Empty, new Length().ToString());
        }

        [Fact]
        public void ConversionsDivideByTheirFactors()
        {
            // 304.8 mm is 1 foot and 12 inches; each conversion factor is checked to nine
            // decimals.
            Assert.Equal(1, new Length(304.8).InFeet, 9);
            Assert.Equal(12, new Length(304.8).InInches, 9);
            Assert.Equal(1, new Area(92903.04).InFeetSquared, 9);
            Assert.Equal(1, new Area(645.16).InInchesSquared, 9);
            Assert.Equal(1, new Volume(28316846.592).InFeetCubed, 9);
            Assert.Equal(1, new Volume(16387.064).InInchesCubed, 9);
            Assert.Equal(10, Mass.CreateMass(10, Imperial).InPounds, 9);
        }

        [Theory]
        [InlineData("5' 6\"", false, 1676.4)]
        [InlineData("5ft 6 in", false, 1676.4)]
        [InlineData("6\"", false, 152.4)]
        [InlineData("6 1/2\"", false, 165.1)]
        [InlineData(" 5' 6-1/2\" ", false, 1689.1)]
        [InlineData("6.5\"", false, 165.1)]
        [InlineData("-2' 3\"", false, -685.8)]
        [InlineData("5'", true, 1524)]
        [InlineData("1234.6mm", true, 1234.6)]
        [InlineData("2", true, 50.8)]
        [InlineData("2", false, 2)]
        public void LengthParsesImperialMillimetreAndPlainForms(string text, bool imperial, double millimetres)
        {
            // Worked: 5' 6" is 66 in × 25.4 = 1676.4 mm; a leading minus negates the whole value,
            // so -27 in = -685.8 mm; a plain "2" is inches with imperial info but millimetres with
            // none.
            Assert.Equal(millimetres, Length.Parse(text, imperial ? Imperial : null).InMillimetres, 6);
        }

        [Theory]
        [InlineData(null)]
        [InlineData("")]
        [InlineData("abc")]
        [InlineData("5' 6")]
        public void LengthRejectsUnreadableText(string text)
        {
            Length result;

            // Inches need their mark: "5' 6" fails just like null, empty text and letters.
            Assert.False(Length.TryParse(text, out result));
            // A failed TryParse leaves the result undefined.
            Assert.False(Length.IsValid(result));
            Assert.Throws<FormatException>(() => Length.Parse(text));
        }

        [Fact]
        public void AreaVolumeMassParseInGivenUnits()
        {
            Assert.Equal(2, Area.Parse("2", Imperial).InInchesSquared, 9);
            Assert.Equal(3, Area.Parse("3").InMillimetresSquared);
            Assert.Equal(1, Volume.Parse("1", Imperial).InInchesCubed, 9);
            // 10 lb gives 4.53592 kg, so a pound is 0.453592 kg.
            Assert.Equal(4.53592, Mass.Parse("10", Imperial).InKilograms, 9);
            Assert.Equal(10, Mass.Parse("10").InKilograms);
        }

        [Fact]
        public void AreaVolumeMassRejectUnreadableText()
        {
            Area area;
            Volume volume;
            Mass mass;

            Assert.False(Area.TryParse("abc", out area) || Area.IsValid(area));
            Assert.False(Volume.TryParse(null, out volume) || Volume.IsValid(volume));
            Assert.False(Mass.TryParse("", Imperial, out mass) || Mass.IsValid(mass));
            Assert.Throws<FormatException>(() => Area.Parse("abc"));
            Assert.Throws<FormatException>(() => Volume.Parse("abc"));
            Assert.Throws<FormatException>(() => Mass.Parse("abc"));
        }

        [Fact]
        public void ConverterTurnsTextIntoLengthAndBack()
        {
            // Text parsed here goes through Length.Parse with no format info, and converting back
            // gives the millimetre ToString form.
            var converter = TypeDescriptor.GetConverter(typeof(Length));

            var length = (Length)converter.ConvertFrom("5' 6\"");

            Assert.Equal(1676.4, length.InMillimetres, 6);
            Assert.Equal("1676.4mm", converter.ConvertToString(length));
        }
    }
}
