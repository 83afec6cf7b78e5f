/*
 * Checks how metric units build their text, scale values and choose prefixes; how they compare and
 * copy; how a physical value keeps one range per unit; how a selector list guards its selection;
 * and which version numbers the assembly carries. Each test builds its own objects, so no state
 * passes from one test to another.
 */
using System.Diagnostics;
using System.Linq;
using NationalInstruments.Controls;
using NationalInstruments.DAQmx.SystemDesigner.Controls.TableCommon;
using Xunit;

namespace NationalInstruments.DAQmx.SystemDesigner.Controls.Tests
{
    /// <summary>
    /// <see cref="MetricUnits"/>, <see cref="PhysicalValue"/>, <see cref="SelectorList"/> and the build identity.
    /// </summary>
    public class UnitsAndValuesTests
    {
        [Fact]
        public void MetricUnitsDescribeTheUnits()
        {
            var volts = new MetricUnits(MetricPrefix.Milli, Units.Volts);
            // The units text repeats the base unit in parentheses, while the formatted text
            // carries the prefix.
            Assert.Equal("V (V)", volts.Units);
            Assert.Equal("V", volts.UnitsLabel);
            Assert.Equal("mV", volts.FormattedUnits);
            Assert.Equal("V", volts.BaseUnits);
            Assert.Equal("######", volts.LargestUnits);
            // The milli prefix gives a multiplier of 1000, so 0.0025 V is shown as 2.5.
            Assert.Equal(1000, volts.ValueMultiplier);
            Assert.True(volts.HasUnits);
            Assert.False(new MetricUnits(Units.None).HasUnits);

            // The units are volts per amp; the third argument pins the prefix.
            var perAmp = new MetricUnits(Units.Volts, Units.Amps, false, MetricPrefix.Milli);
            Assert.Equal("V/A (V/A)", perAmp.Units);
            Assert.Equal("mV/A", perAmp.FormattedUnits);
            var pinned = new MetricUnits(Units.Volts, Units.Amps, true, MetricPrefix.Milli);
            // With the pin set, the milli prefix on the numerator is expected as kilo on the
            // denominator, V/KA, while femto stays on the numerator.
            Assert.Equal("V/KA", pinned.FormattedUnits);
            Assert.Equal("fV/A", new MetricUnits(Units.Volts, Units.Amps, true, MetricPrefix.Femto).FormattedUnits);
            Assert.Equal("V/A", pinned.BaseUnits);
        }

        [Fact]
        public void MetricUnitsChooseOnlySupportedPrefixes()
        {
            var all = new MetricUnits(Units.Volts);
            // 12345 at five digits scales to 12.345 and picks kilo.
            Assert.Equal(12.345, all.ScaleValueAndForceMetrixPrefix(12345, 5), 9);
            Assert.Equal("KV", all.FormattedUnits);

            // Once only micro and kilo are allowed, 0.0025 stays unscaled and the units stay in
            // volts.
            all.UpdateSupportedEntryPrefixes(new[] { MetricPrefix.Micro, MetricPrefix.Kilo });
            Assert.Equal(0.0025, all.ScaleValueAndForceMetrixPrefix(0.0025, 5));
            Assert.Equal("V", all.FormattedUnits);

            var large = new MetricUnits(Units.Volts, new[] { MetricPrefix.Kilo, MetricPrefix.Mega });
            // With only kilo and mega allowed, 5 V is scaled to 0.005 KV.
            Assert.Equal(0.005, large.ScaleValueAndForceMetrixPrefix(5, 5), 12);
            Assert.Equal("KV", large.FormattedUnits);

            // An exponent of -6 is expected to force micro, even though it is not in the allowed
            // list; 4 is expected to give plain volts.
            large.ForceMetricPrefixFromExponent(-6);
            Assert.Equal("uV", large.FormattedUnits);
            large.ForceMetricPrefixFromExponent(4);
            Assert.Equal("V", large.FormattedUnits);
        }

        [Fact]
        public void MetricUnitsEquality()
        {
            var volts = new MetricUnits(Units.Volts);
            // Comparing with a bare unit ignores the prefix, so milli-volts equal volts.
            Assert.True(volts.Equals(Units.Volts));
            Assert.False(volts.Equals(Units.Amps));
            Assert.False(volts.Equals(Units.Ohms));
            Assert.True(new MetricUnits(MetricPrefix.Milli, Units.Volts).Equals(Units.Volts));

            Assert.Equal(volts, new MetricUnits(Units.Volts));
            // Comparing two unit objects counts the prefix, the pin flag and the order of the
            // allowed prefixes.
            Assert.NotEqual(volts, new MetricUnits(MetricPrefix.Milli, Units.Volts));
            Assert.NotEqual(new MetricUnits(Units.Volts, Units.Amps, false), new MetricUnits(Units.Volts, Units.Amps, true));
            Assert.NotEqual(new MetricUnits(Units.Volts, new[] { MetricPrefix.Milli, MetricPrefix.Unit }), new MetricUnits(Units.Volts, new[] { MetricPrefix.Unit, MetricPrefix.Milli }));
        }

        [Fact]
        public void MetricUnitsCopies()
        {
            var source = new MetricUnits(Units.Volts, Units.Amps, true, MetricPrefix.Milli, new[] { MetricPrefix.Milli });
            // Both Duplicate and DeepCopy into a unitless target must equal the source.
            var duplicate = source.Duplicate();
            var target = new MetricUnits(Units.None);
            target.DeepCopy(source);
            Assert.Equal(source, duplicate);
            Assert.Equal(source, target);
            Assert.Equal("V/KA", target.FormattedUnits);

            // Forcing a new prefix on the source afterwards must not change the duplicate.
            source.ForceMetricPrefixFromExponent(3);
            Assert.Equal("V/KA", duplicate.FormattedUnits);
        }

        [Fact]
        public void PhysicalValueHoldsARangePerUnit()
        {
            // The range passed to the constructor belongs to hertz, and SetRange adds a second
            // range for volts.
            var value = new PhysicalValue(5, new Range<double>(1, 20), Units.Hertz);
            value.SetRange(new Range<double>(0, 10), Units.Volts);
            // With no argument, GetRange returns the range of the value's own unit, hertz from 1
            // to 20.
            Assert.Equal(20, value.GetRange().Maximum);
            // A unit with no range stored gets an unbounded one, from negative to positive
            // infinity.
            Assert.Equal(double.NegativeInfinity, value.GetRange(Units.Amps).Minimum);
            Assert.Equal(double.PositiveInfinity, value.GetRange(Units.Amps).Maximum);

            var copy = new PhysicalValue(0, new Range<double>(2, 3), Units.Ohms);
            // DeepCopy replaces the copy's value, unit and ranges, so its old ohms range is gone
            // and reads as unbounded.
            copy.DeepCopy(value);
            Assert.Equal(5, copy.Value);
            Assert.Equal(Units.Hertz, copy.Units);
            Assert.Equal(1, copy.GetRange().Minimum);
            Assert.Equal(10, copy.GetRange(Units.Volts).Maximum);
            Assert.Equal(double.PositiveInfinity, copy.GetRange(Units.Ohms).Maximum);
        }

        [Fact]
        public void SelectorListKeepsItsSelection()
        {
            var items = new[] { "dB", "dBm", "dBV" };
            Assert.Equal("dBV", new SelectorList(items, 2).SelectedItem);
            // An index past the end, 3 of 3, falls back to the first item, as does an item not in
            // the list.
            Assert.Equal("dB", new SelectorList(items, 3).SelectedItem);
            Assert.Equal(1, new SelectorList(items, "dBm").SelectedIndex);
            Assert.Equal(0, new SelectorList(items, "V").SelectedIndex);

            var list = new SelectorList(items, "dBV");
            // Setting an unknown item or an index out of range later keeps the current selection.
            list.SelectedItem = "V";
            Assert.Equal("dBV", list.SelectedItem);
            list.SelectedItem = "dB";
            Assert.Equal(0, list.SelectedIndex);
            list.SelectedIndex = 7;
            Assert.Equal("dBV", list.SelectedItem);
        }

        [Fact]
        public void AssemblyCarriesTheBuildIdentity()
        {
            var assembly = typeof(MetricUnits).Assembly;
            // The version and the file version come from the assembly attributes fed by
            // NIAssemblyInfo; the file version is read from the file on disk.
            Assert.Equal("9.0.0.0", assembly.GetName().Version.ToString());
            Assert.Equal("9.8.0.49949", FileVersionInfo.GetVersionInfo(assembly.Location).FileVersion);
        }
    }
}
