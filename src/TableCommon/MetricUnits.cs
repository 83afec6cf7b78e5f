namespace NationalInstruments.DAQmx.SystemDesigner.Controls.TableCommon
{
   using System;
   using System.Collections.Generic;
   using System.Linq;
   using System.Text.RegularExpressions;

   /// <summary>
   /// Defines the units and supported metric prefixes for the value.
   /// </summary>
   public sealed class MetricUnits : IUnits, IEquatable<Units>
   {
      /// <summary>
      /// Contains the list of prefixes that should be presented to the user in all combos
      /// </summary>
      internal static readonly IList<MetricPrefix> AllEntryPrefixes = Enum.GetValues(typeof(MetricPrefix)).Cast<MetricPrefix>().ToList();

      /// <summary>
      /// Every Units value used as numerator or denominator must have an entry here, since
      /// Initialize indexes this dictionary directly and throws on a missing key.
      /// </summary>
      internal static readonly IDictionary<Units, IUnitsInformation> UnitsInformation = new Dictionary<Units, IUnitsInformation>
                                                                                             {
                                                                                                {TableCommon.Units.None, new UnitsInformation(string.Empty, string.Empty, new List<MetricPrefix> { MetricPrefix.Unit })},
                                                                                                {TableCommon.Units.Amps, new UnitsInformation("A", "A", AllEntryPrefixes)},
                                                                                                {TableCommon.Units.Volts, new UnitsInformation("V", "V", AllEntryPrefixes)}
                                                                                             };

      private MetricPrefix _metricPrefix = MetricPrefix.Unit;
      private string _unitNumeratorString;
      private string _unitDenominatorString;
      private string _unitString;
      private string _unitLabel;
      private string _largestUnitString;
      private IList<MetricPrefix> _supportedEntryPrefixes;
      private string _formattedUnits;
      private string _baseUnits;
      private Units _unitNumerator;
      private Units _unitDenominator;
      private bool _pinNumerator;

      /// <summary>
      /// Initializes a new instance of the <see cref="MetricUnits"/> class.
      /// </summary>
      public MetricUnits(Units units, IEnumerable<MetricPrefix> supportedEntryPrefixes = null)
      : this(MetricPrefix.Unit, units, supportedEntryPrefixes)
      {
      }

      /// <summary>
      /// Initializes a new instance of the <see cref="MetricUnits"/> class.
      /// </summary>
      public MetricUnits(MetricPrefix prefix, Units units, IEnumerable<MetricPrefix> supportedEntryPrefixes = null)
          : this(units, TableCommon.Units.None, false, prefix, supportedEntryPrefixes)
      {
      }

      /// <summary>
      /// Initializes a new instance of the <see cref="MetricUnits"/> class.
      /// </summary>
      public MetricUnits(Units unitNumerator, Units unitDenominator, bool pinNumerator)
      : this(unitNumerator, unitDenominator, pinNumerator, MetricPrefix.Unit)
      {
      }

      /// <summary>
      /// Initializes a new instance of the <see cref="MetricUnits"/> class.
      /// </summary>
      public MetricUnits(MetricUnits other)
      : this(other._unitNumerator, other._unitDenominator, other._pinNumerator, other._metricPrefix, other._supportedEntryPrefixes)
      {
      }

      /// <summary>
      /// Initializes a new instance of the <see cref="MetricUnits"/> class.
      /// </summary>
      public MetricUnits(Units unitNumerator, Units unitDenominator, bool pinNumerator, MetricPrefix prefix, IEnumerable<MetricPrefix> supportedEntryPrefixes = null)
      {
         _unitNumerator = unitNumerator;
         _unitDenominator = unitDenominator;
         _pinNumerator = pinNumerator;
         _metricPrefix = prefix;
         this.Initialize(supportedEntryPrefixes);
      }

      /// <summary>
      /// Gets the numerator units based on <see cref="Units"/> enum
      /// </summary>
      public Units Numerator
      {
         get { return _unitNumerator; }
      }

      /// <summary>
      /// Gets the denominator units based on <see cref="Units"/> enum
      /// </summary>
      public Units Denominator
      {
         get { return _unitDenominator; }
      }

      /// <summary>
      /// Indicates whether the prefix is to be applied to the numerator or the denominator units.
      /// </summary>
      public bool PinNumerator
      {
         get { return _pinNumerator; }
      }

      /// <summary>
      /// A string representation of the entire units including the naming.
      /// Ex.  "Voltage (V)"
      /// </summary>
      public string Units
      {
         get { return _unitString; }
      }

      /// <summary>
      /// Gets the base units for the current object.
      /// </summary>
      public string BaseUnits
      {
         get { return _baseUnits; }
      }
      
      /// <summary>
      /// Gets a string representation of the current metric formatted units.
      /// Ex.  "mV"
      /// </summary>
      public string FormattedUnits
      {
         get { return _formattedUnits; }
      }

      /// <summary>
      /// Gets a name of the unit.
      /// Ex.  "Voltage"
      /// </summary>
      public string UnitsLabel
      {
         get { return _unitLabel; }
      }

      /// <summary>
      /// Gets the string with longest possible representation of the units.
      /// </summary>
      public string LargestUnits
      {
         get { return _largestUnitString; }
      }

      /// <summary>
      /// Gets the collection of supported prefixes
      /// this reasonable limit was chosen to allow for the type the operator demands while
      /// filtering out the prefixes that may result in confusion among operators.
      /// </summary>
      public IEnumerable<MetricPrefix> SupportedEntryPrefixes
      {
         get { return this.SupportedEntryPrefixesInternal; }
      }

      /// <summary>
      /// Gets the value multiplier for the current format.
      /// </summary>
      public double ValueMultiplier
      {
         get
         {
            // The multiplier is the inverse of the prefix power: kilo (10^3) gives 0.001, milli
            // gives 1000.
            return Math.Pow(10, -1 * MetricUnitsUtility.ExponentForPrefix(_metricPrefix));
         }
      }

      /// <summary>
      /// Denotes if the unit enumerated type has been specified; 
      /// Empty units may still exist for a given class if the numerator is <c>Unit.None</c>
      /// </summary>
      public bool HasUnits
      {
         get { return !this._unitNumerator.Equals(TableCommon.Units.None); }
      }

      internal IList<MetricPrefix> SupportedEntryPrefixesInternal
      {
         get
         {
            return _supportedEntryPrefixes;
         }
      }

      /// <summary>
      /// Returns a string representation of the units
      /// </summary>
      public override string ToString()
      {
         return this.Units;
      }

      /// <summary>
      /// Returns a value indicating whether this instance is equal to a specified object.
      /// </summary>
      public override bool Equals(object obj)
      {
         if (obj == null)
         {
            return false;
         }

         if (ReferenceEquals(this, obj))
         {
            return true;
         }

         var other = obj as MetricUnits;

         if (other == null)
         {
            return false;
         }

         // The prefix lists are compared in order, so the same prefixes in another order do not
         // count as equal.
         return _unitNumerator == other._unitNumerator &&
                _unitDenominator == other._unitDenominator &&
                _metricPrefix == other._metricPrefix &&
                _pinNumerator == other._pinNumerator &&
                _supportedEntryPrefixes.SequenceEqual(other._supportedEntryPrefixes);
      }

      /// <summary>
      /// Returns hash code of the <see cref="MetricUnits"/> instance.
      /// </summary>
      public override int GetHashCode()
      {
         // The prefix list is left out of the hash; instances equal by Equals still hash the same.
         return _unitNumerator.GetHashCode() ^ _unitDenominator.GetHashCode() ^ _metricPrefix.GetHashCode() ^ _pinNumerator.GetHashCode();
      }

      /// <summary>
      /// Scales the value based on the type to an appropriate size and selects a metric unit to fit the value.
      /// </summary>
      public double ScaleValueAndForceMetrixPrefix(double value, int digits)
      {
         // Unitless values keep their prefix and are never rescaled.
         if (this._unitNumerator == TableCommon.Units.None && this._unitDenominator == TableCommon.Units.None)
         {
            return value;
         }

         int exponent = MetricUnitsUtility.GetExponent(value);
         // Rounds to the displayed digit count first, so 999.96 with 4 digits becomes 1000 and
         // gets the kilo prefix rather than a base unit value of 1000.0.
         double scale = Math.Pow(10, exponent - digits + 1);

         if (!double.IsInfinity(scale))
         {
            // Zero gives an infinite exponent and so an infinite scale; that path falls to
            // exponent 0 instead.
            exponent = MetricUnitsUtility.GetExponent(Math.Round(value / scale, MidpointRounding.AwayFromZero) * scale);
         }
         else
         {
            exponent = 0;
         }

         int appropriateExponent = exponent == 0 ? 0 : (int)(Math.Floor(exponent / 3.0) * 3);

         // Special check to not exceed the possible prefix range.
         MetricPrefix appropriatePrefix;
         // Exponents outside the known table or outside the supported prefixes fall back to the
         // base unit instead of the nearest allowed prefix.
         if (!MetricUnitsUtility.TryGetMetricPrefixForExponent(appropriateExponent, out appropriatePrefix) || !this.SupportedEntryPrefixes.Contains(appropriatePrefix))
         {
            appropriateExponent = 0;
         }

         // The supported list must be ordered from smallest to largest exponent, as the first and
         // last entries are taken as bounds.
         int preferredExponent = MetricUnitsUtility.CoerceIntoSupportedPrefixRange(appropriateExponent, this.SupportedEntryPrefixesInternal);
         ForceMetricPrefixFromExponent(preferredExponent);
         // With kilo chosen, 12345 becomes 12.345.
         return value * this.ValueMultiplier;
      }

      /// <summary>
      /// Forces a Metric prefix for Display from a supported metric exponent.
      /// </summary>
      public void ForceMetricPrefixFromExponent(int metricExponent)
      {
         MetricPrefix matchingPrefix;
         // Unknown exponents quietly reset to the base unit instead of failing.
         if (MetricUnitsUtility.TryGetMetricPrefixForExponent(metricExponent, out matchingPrefix))
         {
            _metricPrefix = matchingPrefix;
         }
         else
         {
            _metricPrefix = MetricPrefix.Unit;
         }

         // The displayed unit text must be rebuilt every time the prefix changes.
         this.UpdateFormattedUnitsString();
      }

      /// <summary>
      /// Copies the date from the another instance <see cref="MetricUnits"/>.
      /// </summary>
      public void DeepCopy(IUnits other)
      {
         MetricUnits units = (MetricUnits)other;
         _unitNumerator = units.Numerator;
         _unitDenominator = units.Denominator;
         _pinNumerator = units.PinNumerator;
         _metricPrefix = units._metricPrefix;
         // Rebuilds every derived string from the copied fields; the prefix list is copied into a
         // new list.
         this.Initialize(units.SupportedEntryPrefixes);
      }

      /// <summary>
      /// Makes a copy of the object.
      /// </summary>
      /// <returns>A copy of the last value of the object.</returns>
      public IUnits Duplicate()
      {
         return new MetricUnits(this);
      }

      /// <summary>
      /// Indicates whether this instance is equal to specified <see cref="Units"/>.
      /// </summary>
      public bool Equals(Units other)
      {
         // Compared by symbol text only, so units with matching symbols count as equal whatever
         // their prefix or denominator.
         return UnitsInformation.ContainsKey(other) ? UnitsInformation[other].UnitSymbol == this.BaseUnits : false;
      }

      /// <summary>
      /// Updates the supported entry prefixes.
      /// </summary>
      public void UpdateSupportedEntryPrefixes(IEnumerable<MetricPrefix> supportedEntryPrefixes)
      {
         _supportedEntryPrefixes = supportedEntryPrefixes.ToList();
      }

      /// <summary>
      /// Returns the largest possible unit string for the purposes of computing a height and width for the widget container.
      /// </summary>
      /// <param name="units">A string unit representation</param>
      private static string LargestStringForUnits(string units)
      {
         // add 1 so that we have room for the metric prefixes
         int stringLength = units.Length;
         // A percent sign never takes a metric prefix, so no extra room is reserved for it.
         if (!units.Equals("%"))
         {
            stringLength++;
         }

         return new string('#', stringLength);
      }

      /// <summary>
      /// Initializes the unit class with units.
      /// </summary>
      private void Initialize(IEnumerable<MetricPrefix> supportedEntryPrefixes = null)
      {
         _unitNumeratorString = UnitsInformation[_unitNumerator].UnitSymbol;
         _unitDenominatorString = UnitsInformation[_unitDenominator].UnitSymbol;
         this.UpdateFormattedUnitsString();
         if (_unitDenominator == TableCommon.Units.None)
         {
            _unitLabel = UnitsInformation[_unitNumerator].LocalizedName;
            _unitString = _unitLabel + " (" + _unitNumeratorString + ")";
         }
         else
         {
            _unitLabel = UnitsInformation[_unitNumerator].LocalizedName + "/" + UnitsInformation[_unitDenominator].LocalizedName;
            _unitString = _unitLabel + " (" + FormatUnitsStringWithDivision(_unitNumeratorString, _unitDenominatorString) + ")";
         }

         _largestUnitString = LargestStringForUnits(_unitString);

         if (supportedEntryPrefixes == null)
         {
            // When the numerator is pinned, the allowed prefixes are taken from the denominator's
            // entry.
            _supportedEntryPrefixes = UnitsInformation[_pinNumerator ? _unitDenominator : _unitNumerator].SupportedPrefixes.ToList();
         }
         else
         {
            _supportedEntryPrefixes = supportedEntryPrefixes.ToList();
         }
      }

      private void UpdateFormattedUnitsString()
      {
         string prefix = MetricUnitsUtility.StringForPrefix(_metricPrefix);
         int exponent = MetricUnitsUtility.ExponentForPrefix(_metricPrefix);

         // this is used for calculating the widths of units
         if (_unitDenominator == TableCommon.Units.None)
         {
            _formattedUnits = prefix + _unitNumeratorString;
            _baseUnits = _unitNumeratorString;
         }
         else
         {
            _baseUnits = string.Format("{0}/{1}", _unitNumeratorString, _unitDenominatorString);
            MetricPrefix invPrefix;
            if (_pinNumerator && MetricUnitsUtility.TryGetMetricPrefixForExponent(-1 * exponent, out invPrefix))
            {
               // With a pinned numerator the prefix goes on the denominator with the opposite
               // exponent; milli becomes kilo, so "V/KA". Femto and smaller have no opposite
               // prefix, so they stay on the numerator.
               _formattedUnits = FormatUnitsStringWithDivision(_unitNumeratorString, MetricUnitsUtility.StringForPrefix(invPrefix) + _unitDenominatorString);
            }
            else
            {
               _formattedUnits = FormatUnitsStringWithDivision(prefix + _unitNumeratorString, _unitDenominatorString);
            }
         }
      }

      private string FormatUnitsStringWithDivision(string numerator, string denominator)
      {
         // Any division, space, multiply or dash character marks a compound part that needs
         // parentheses.
         const string PartRegex = @"[\/÷\ \*\·-]";

         // Check whether '/' is in numerator and add parentheses if needed.
         bool add = Regex.Match(numerator, PartRegex).Success;
         if (add)
         {
            numerator = "(" + numerator + ")";
         }

         // Check whether '/' is in denominator and add parentheses if needed.
         add = Regex.Match(denominator, PartRegex).Success;
         if (add)
         {
            denominator = "(" + denominator + ")";
         }

         return numerator + '/' + denominator;
      }
   }

   /// <summary>
   /// Defines helper methods for metric units.
   /// </summary>
   internal static class MetricUnitsUtility
   {
      /// <summary>
      /// Total count of units.
      /// </summary>
      private const int KnownUnitCount = 12;

      /// <summary>
      /// The list of known metric exponents.
      /// </summary>
      private static readonly int[] KnownMetricExponents;

      /// <summary>
      /// The list of known metric unit strings.
      /// </summary>
      private static readonly string[] KnownMetricUnitStrings;

      static MetricUnitsUtility()
      {
         // Index order must match the MetricPrefix enum values, since prefixes are used directly
         // as array indexes.
         KnownMetricExponents = new int[KnownUnitCount]
                                   {
                                      -21,
                                      -18,
                                      -15,
                                      -12,
                                      -9,
                                      -6,
                                      -3,
                                      0,
                                      3,
                                      6,
                                      9,
                                      12
                                   };

         // Entries line up one to one with KnownMetricExponents by index.
         KnownMetricUnitStrings = new string[KnownUnitCount]
                                     {
                                        "z",
                                        "a",
                                        "f",
                                        "p",
                                        "n",
                                        "u",
                                        "m",
                                        string.Empty,
                                        "K",
                                        "M",
                                        "G",
                                        "T"
                                     };
      }

      /// <summary>
      /// Calculates the exponent of the specified value.
      /// </summary>
      public static int GetExponent(double value)
      {
         // Zero gives Log10 of negative infinity, and the int cast of that has no meaningful
         // result, so callers should check for zero first.
         return (int)Math.Floor(Math.Log10(Math.Abs(value)));
      }

      /// <summary>
      /// Calculates the metric exponent of the specified value.
      /// </summary>
      public static int GetMetricExponent(double value)
      {
         return (int)(Math.Floor(GetExponent(value) / 3.0) * 3);
      }

      /// <summary>
      /// Returns the supported metric exponent for the specified value.
      /// </summary>
      public static int GetSupportedMetricExponent(double value, int baseTenExponent)
      {
         // Exponents not on the known list fall back to 0.
         int appropriateExponent = baseTenExponent == 0 ? 0 : (int)(Math.Floor(baseTenExponent / 3.0) * 3);
         if (IndexForMetricExponent(appropriateExponent) == -1)
         {
            return 0;
         }

         return appropriateExponent;
      }

      /// <summary>
      /// Gets the specific string for a given metric prefix.
      /// </summary>
      public static string StringForPrefix(MetricPrefix prefix)
      {
         return KnownMetricUnitStrings[(int)prefix];
      }

      /// <summary>
      /// Gets exponent (powers of 10) for a given <see cref="MetricPrefix"/>
      /// </summary>
      public static int ExponentForPrefix(MetricPrefix prefix)
      {
         return KnownMetricExponents[(int)prefix];
      }

      /// <summary>
      /// Returns the prefix that matches the exponent.
      /// </summary>
      public static MetricPrefix MetricPrefixForExponent(int exponent)
      {
         MetricPrefix prefix;
         TryGetMetricPrefixForExponent(exponent, out prefix);
         return prefix;
      }

      /// <summary>
      /// Tries to get the prefix for the given exponent.
      /// </summary>
      public static bool TryGetMetricPrefixForExponent(int exponent, out MetricPrefix prefix)
      {
         prefix = MetricPrefix.Unit;

         int prefixIndex = IndexForMetricExponent(exponent);

         if (prefixIndex >= 0)
         {
            prefix = (MetricPrefix)prefixIndex;
            return true;
         }

         return false;
      }

      /// <summary>
      /// Coerces the supplied metric exponent value so falls in the range of supported prefix's exponents.
      /// </summary>
      internal static int CoerceIntoSupportedPrefixRange(int metricExponent, IList<MetricPrefix> supportedEntryPrefixes)
      {
         int metricExponentInSupportedRange;
         // Reference equality is deliberate: only the shared full list skips clamping, even if
         // another list holds the same items.
         if (ReferenceEquals(supportedEntryPrefixes, MetricUnits.AllEntryPrefixes))
         {
            metricExponentInSupportedRange = metricExponent;
         }
         else
         {
            // Assumes a non-empty list sorted by exponent; an empty list throws.
            int minimumSupportedExponent = ExponentForPrefix(supportedEntryPrefixes[0]);
            int maximumSupportedExponent = ExponentForPrefix(supportedEntryPrefixes[supportedEntryPrefixes.Count - 1]);
            metricExponentInSupportedRange = Math.Min(metricExponent, maximumSupportedExponent);
            metricExponentInSupportedRange = Math.Max(metricExponentInSupportedRange, minimumSupportedExponent);
         }

         return metricExponentInSupportedRange;
      }

      private static int IndexForMetricExponent(int exponent)
      {
         int targetIndex = -1;
         // Returns the first matching index, or -1 when the exponent is not in the table.
         for (int metricIndex = 0; metricIndex < KnownUnitCount; metricIndex++)
         {
            if (exponent == KnownMetricExponents[metricIndex])
            {
               targetIndex = metricIndex;
               break;
            }
         }

         return targetIndex;
      }
   }
}
