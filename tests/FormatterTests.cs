/*
 * Tests the volts formatter used in the sample program: picking a metric prefix, rounding,
 * padding, parsing typed text, and copying. Every test formats and parses in the invariant culture
 * held in one shared arguments object, so commas group thousands and points mark decimals. Parsing
 * is checked only after a value has been formatted, because the expected results of bare numbers
 * depend on the scale last shown.
 */
using System;
using System.Globalization;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.DAQmx.SystemDesigner.Controls.TableCommon;
using Xunit;

namespace NationalInstruments.DAQmx.SystemDesigner.Controls.Tests
{
    /// <summary>
    /// Formatting, parsing and copying through <see cref="DoubleValueFormatter"/>.
    /// </summary>
    public class FormatterTests
    {
        private static readonly ValuePresenterArgs Args = new ValuePresenterArgs(CultureInfo.InvariantCulture);

        /// <summary>
        /// Builds a five-significant-digit volts formatter by default, leaving the prefix free so
        /// each value picks its own.
        /// </summary>
        private static DoubleValueFormatter Volts(int digits = 5, bool showTrailingZeros = true, MetricValueFormat format = MetricValueFormat.ValueOnly)
        {
            return new DoubleValueFormatter(DoubleFormattingMode.SignificantDigits, digits, showTrailingZeros, new MetricUnits(Units.Volts), NumericAttributeFormattingConstants.DoNotConsiderNumberOfDigitsBeforeDecimal, format);
        }

        [Fact]
        public void SignificantDigitsPicksThePrefix()
        {
            // 0.0025 V takes the milli prefix and becomes 2.5; five significant digits give four
            // decimals, so 2.5000 mV.
            Assert.Equal("2.5000 mV", Volts().FormatValueWithUnit(0.0025, Args));
            Assert.Equal("12.345 KV", Volts().FormatValueWithUnit(12345.0, Args));
            // Plain Format is expected to give the scaled number without the unit text.
            Assert.Equal("2.5000", Volts().Format(0.0025, Args));
            // Without trailing zeros, 2.5000 is cut to 2.5.
            Assert.Equal("2.5 mV", Volts(5, false, MetricValueFormat.ValueWithPrefix).FormatValueWithUnit(0.0025, Args));
            Assert.Equal("2.5 V", Volts(5, false, MetricValueFormat.ValueWithPrefix).FormatValueWithUnit(2.5, Args));
            // A default-constructed formatter is expected to write three decimals with an
            // exponent: 12345.6 becomes 12.346E+03.
            Assert.Equal("12.346E+03", new DoubleValueFormatter().FormatValueWithUnit(12345.6, Args));
            Assert.Equal("NAN", new DoubleValueFormatter().Format(double.NaN, Args));
        }

        [Fact]
        public void SignificantDigitsRoundsSignsAndPadsZero()
        {
            // 999.996 rounds to 1000.0 at five digits, which moves it up to the kilo prefix as
            // 1.0000 KV.
            Assert.Equal("1.0000 KV", Volts().FormatValueWithUnit(999.996, Args));
            Assert.Equal("-2.5000 mV", Volts().FormatValueWithUnit(-0.0025, Args));
            // Zero keeps the base unit and still pads to four decimals.
            Assert.Equal("0.0000 V", Volts().FormatValueWithUnit(0.0, Args));
        }

        [Fact]
        public void DigitsOfPrecisionKeepsPrefixAndDecimals()
        {
            var milli = new DoubleValueFormatter(DoubleFormattingMode.DigitsOfPrecision, 3, true, new MetricUnits(MetricPrefix.Milli, Units.Volts));
            Assert.Equal("2.500 mV", milli.FormatValueWithUnit(0.0025, Args));

            // Two decimals and a width of three before the point turn 2.5 into 002.50.
            var padded = new DoubleValueFormatter(DoubleFormattingMode.DigitsOfPrecision, 2, true, new MetricUnits(Units.Amps), 3);
            Assert.Equal("002.50 A", padded.FormatValueWithUnit(2.5, Args));

            var none = new DoubleValueFormatter(DoubleFormattingMode.None, 5, true, new MetricUnits(Units.Volts));
            Assert.Equal("0.0025 V", none.FormatValueWithUnit(0.0025, Args));

            milli.UpdateDigitsOfPrecisionFormat(MetricPrefix.Micro, 1, NumericAttributeFormattingConstants.DoNotConsiderNumberOfDigitsBeforeDecimal);
            // Switching to micro with one decimal turns 0.0025 V into 2500 uV, with a thousands
            // separator: 2,500.0 uV.
            Assert.Equal("2,500.0 uV", milli.FormatValueWithUnit(0.0025, Args));

            var significant = Volts();
            significant.UpdateDigitsOfPrecisionFormat(MetricPrefix.Micro, 1, NumericAttributeFormattingConstants.DoNotConsiderNumberOfDigitsBeforeDecimal);
            // On a significant-digits formatter the same update leaves the output unchanged.
            Assert.Equal("2.5000 mV", significant.FormatValueWithUnit(0.0025, Args));
        }

        [Fact]
        public void ParseReadsTypedText()
        {
            var formatter = Volts();
            // The parses below rely on this call: bare 2.5 is expected back as 0.0025, in the
            // milli scale this value was shown in.
            formatter.FormatValueWithUnit(0.0025, Args);
            Assert.Equal(0.0025, formatter.Parse<double>("2.5", Args));
            Assert.Equal(2.5, formatter.Parse<double>("2.5 V", Args));
            Assert.Equal(0.0025, formatter.Parse<double>("2.5 mV", Args));
            Assert.Equal(0.0025, formatter.Parse<double>("2.5 m", Args));
            Assert.Throws<FormatException>(() => formatter.Parse<double>("2.5 V x", Args));
            // Text left over after the unit makes even TryParse throw, while plain non-numeric
            // text only returns false.
            Assert.Throws<FormatException>(() => formatter.TryParse<double>("2.5 V x", Args, out _));

            double value;
            Assert.True(formatter.TryParse("2.5", Args, out value));
            Assert.Equal(0.0025, value);
            Assert.False(formatter.TryParse("abc", Args, out value));
            Assert.Throws<FormatException>(() => formatter.Parse<double>("abc", Args));
        }

        [Fact]
        public void ParseWithPrefixOnShowTakesTheNumberAsShown()
        {
            var formatter = Volts(5, false, MetricValueFormat.ValueWithPrefix);
            // With the prefix shown as part of the value, a bare number is taken as written (2.5
            // V), and only text with a unit is scaled.
            formatter.FormatValueWithUnit(0.0025, Args);
            Assert.Equal(2.5, formatter.Parse<double>("2.5", Args));
            Assert.Equal(0.0025, formatter.Parse<double>("2.5 mV", Args));
        }

        [Fact]
        public void CopiesFormatAndParseAsTheSource()
        {
            var source = new DoubleValueFormatter(DoubleFormattingMode.DigitsOfPrecision, 3, true, new MetricUnits(MetricPrefix.Milli, Units.Volts));
            // Three ways of copying are checked: the class's Duplicate, the interface's Duplicate,
            // and DeepCopy into a default formatter.
            var copies = new INumericValueFormatter[] { source.Duplicate(), ((INumericValueFormatter)source).Duplicate(), new DoubleValueFormatter() };
            copies[2].DeepCopy(source);
            foreach (DoubleValueFormatter copy in copies)
            {
                Assert.Equal("2.500 mV", copy.FormatValueWithUnit(0.0025, Args));
                Assert.Equal(0.0025, copy.Parse<double>("2.5", Args));
            }

            // Changing the source's units afterwards must not reach the copy, so each copy holds
            // its own units.
            source.Units.DeepCopy(new MetricUnits(Units.Amps));
            Assert.Equal("2.500 mV", ((DoubleValueFormatter)copies[0]).FormatValueWithUnit(0.0025, Args));
        }
    }
}
