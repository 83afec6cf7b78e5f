namespace NationalInstruments.DAQmx.SystemDesigner.Controls.TableCommon
{
    using NationalInstruments.Controls;
    using NationalInstruments.Core;
    using System;
    using System.Globalization;
    using System.Linq;
    using System.Windows;
    using Primitives = NationalInstruments.Controls.Primitives;

   /// <summary>
   /// This class defines the Formatting constants for the Metric Numeric Attribute
   /// </summary>
   public sealed class NumericAttributeFormattingConstants
   {
      /// <summary>
      /// Value to use to indicate that we do not need to consider the number of digits before the decimal
      /// for determining the lenght of the display.
      /// </summary>
      public const int DoNotConsiderNumberOfDigitsBeforeDecimal = -1;
   }

    /// <summary>
    /// Defines a double precision value formatter.
    /// </summary>
    public sealed class DoubleValueFormatter : NumericValueFormatter
    {
        /// <summary>
        /// Identifies this formatter.
        /// </summary>
        public const string FormatterIdentifier = "{4B751ECC-EA82-47CA-954A-E28A3A7B3C40}";

        /// <summary>
        /// In SignificantDigits mode this is the significant digit count; in DigitsOfPrecision mode
        /// it is the digits after the decimal.
        /// </summary>
        private int _digits;
        private DoubleFormattingMode _formatMode;
        private bool _showTrailingZeros;
      private int _numberOfDigitsBeforeDecimal;
      private MetricValueFormat _metricValueFormat;

        /// <summary>
        /// Initializes a new instance of the <see cref="DoubleValueFormatter"/> class.
        /// </summary>
        public DoubleValueFormatter()
            : this(DoubleFormattingMode.SignificantDigits, 5, true, new MetricUnits(TableCommon.Units.None))
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="DoubleValueFormatter"/> class.
        /// </summary>
        public DoubleValueFormatter(
            DoubleFormattingMode mode,
            int digits,
            bool showTrailingZeros,
            IUnits unit,
         int numberOfDigitsBeforeDecimal = NumericAttributeFormattingConstants.DoNotConsiderNumberOfDigitsBeforeDecimal,
         MetricValueFormat metricValueFormat = MetricValueFormat.ValueOnly)
            : base(GetGeneralFormatString(mode, digits, numberOfDigitsBeforeDecimal), unit)
        {
            this._showTrailingZeros = showTrailingZeros;
            this._formatMode = mode;
            this._digits = digits;
            this._numberOfDigitsBeforeDecimal = numberOfDigitsBeforeDecimal;
         this._metricValueFormat = metricValueFormat;
        }

      /// <summary>
      /// Initializes a new instance of the <see cref="DoubleValueFormatter"/> class from
      /// another double valure formatter object.
      /// </summary>
      private DoubleValueFormatter(DoubleValueFormatter clone)
         : base(clone)
      {
         this._showTrailingZeros = clone._showTrailingZeros;
         this._formatMode = clone._formatMode;
         this._digits = clone._digits;
         this._numberOfDigitsBeforeDecimal = clone._numberOfDigitsBeforeDecimal;
         this._metricValueFormat = clone._metricValueFormat;
      }

      /// <summary>
      /// Gets the current number of digits that should appear after the decimal.
      /// </summary>
      public int Digits
      {
         get { return this._digits; }
      }

      /// <summary>
      /// Gets the format mode.
      /// </summary>
      public DoubleFormattingMode FormatMode
      {
         get { return this._formatMode; }
      }

      /// <summary>
      /// Gets a value indicating whether trailing zeros are shown.
      /// </summary>
      public bool ShowTrailingZeros
      {
         get { return this._showTrailingZeros; }
      }

      /// <summary>
      /// Gets the number of digits before decimal.
      /// </summary>
      public int NumberOfDigitsBeforeDecimal
      {
         get { return this._numberOfDigitsBeforeDecimal; }
      }

      /// <summary>
      /// Indicates how the metric formatting needs to be done.
      /// </summary>
      public MetricValueFormat MetricValueFormat
      {
         get
         {
            return this._metricValueFormat;
         }
      }
      
        /// <summary>
        /// Sets and returns the most appropriate unit out of the supported entry prefixes
        /// based on the value to be rendered.  The value must be passed in relative to the Units.None type.
        /// </summary>
        public override double UpdateUnit(double value)
        {
            if (PlatformSupport.IsNaN(value))
            {
                return double.NaN;
            }

            double scaledValue;
            if (_formatMode == DoubleFormattingMode.SignificantDigits)
            {
               // This call also switches the unit's prefix to fit the value, so formatting mutates
               // Units as a side effect.
               scaledValue = ((MetricUnits)this.Units).ScaleValueAndForceMetrixPrefix(value, this._digits);
            }
            else if (_formatMode == DoubleFormattingMode.DigitsOfPrecision)
            {
                // Uses the prefix already set on the unit, for example through
                // UpdateDigitsOfPrecisionFormat; with milli the multiplier is 1000, so 0.0025
                // becomes 2.5.
                scaledValue = value * this.Units.ValueMultiplier;
            }
            else
            {
                scaledValue = value;
            }

            return scaledValue;
        }

        /// <summary>
        /// Returns a string that identifies this instance.
        /// </summary>
        public override string ToString()
        {
            return "MDVF:" + _formatMode;
        }

        /// <summary>
        /// Formats the specified value and units using the overriden culture.
        /// Uses the <see cref="Format"/> method to format a value and append unit prefix if needed
        /// </summary>
        public override string FormatValueWithUnit<TValue>(TValue value, Primitives.ValuePresenterArgs args)
      {
         // With no unit text, only the number is returned, with no separating space.
         if (string.IsNullOrEmpty(this.Units.FormattedUnits))
         {
            return this.FormatCore(value, args);
         }
         var formatString = this.FormatCore(value, args);
         // Check to see if units need to be addressed and if the units contain any prefix.
         if (this.MetricValueFormat == MetricValueFormat.ValueWithPrefix)
         {
            // A multiplier of 1 means no prefix is added by FormatCore, so the space that would
            // precede the prefix is added here instead.
            if (this.Units.ValueMultiplier == 1)
            {
               formatString += " ";
            }
            // In this mode the prefix is already part of the formatted number, so only the bare
            // base unit follows, giving "2.5 mV" or "2.5 V".
            return formatString + this.Units.BaseUnits;
         }
         
         return formatString + " " + this.Units.FormattedUnits;
      }

      /// <summary>
        /// Converts a formatted string into a data item of type TData using full exception handling, text value is

      /// converted to corresponding prefixed base value.
        /// </summary>
        public override TData Parse<TData>(string value, Primitives.ValuePresenterArgs args)
        {
         // Strips any unit text typed by the user and reports whether a prefix was found; value is
         // replaced with the number part.
         var unitRemoved = RemoveUnitFromInput(ref value, args.Culture);

            // First try to parse the value normally.
            TData result = base.Parse<TData>(value, args);

            // If metric prefixes were present and we are not resolving it, we must multiply by the supported prefix
         if (unitRemoved && this.MetricValueFormat == MetricValueFormat.ValueOnly)
            {
                ScaleValue(ref result);
            }

            return result;
        }

        /// <summary>
        /// Tries to convert a formatted string into a data item of TData type, text value is converted
        /// to corresponding prefixed base value.
        /// </summary>
        public override bool TryParse<TData>(string value, Primitives.ValuePresenterArgs args, out TData parsedValue)
        {
         var unitRemoved = RemoveUnitFromInput(ref value, args.Culture);
            bool parsed = base.TryParse<TData>(value, args, out parsedValue);

            if (parsed)
            {
                // Scaling applies only to double results; other numeric types are returned
                // unscaled even when a unit was removed.
                if (typeof(TData) == typeof(double))
                {
               if (unitRemoved && this.MetricValueFormat == MetricValueFormat.ValueOnly)
                    {
                        ScaleValue(ref parsedValue);
                    }
                }
            }

            return parsed;
        }

        /// <summary>
        /// Copies the data from another instance of <see cref="DoubleValueFormatter"/>.
        /// </summary>
        public override void DeepCopy(INumericValueFormatter other)
        {
            // Throws InvalidCastException when other is not a DoubleValueFormatter.
            var valueFormatter = (DoubleValueFormatter)other;
            this._digits = valueFormatter._digits;
            this._formatMode = valueFormatter._formatMode;
            this._showTrailingZeros = valueFormatter._showTrailingZeros;
         this._numberOfDigitsBeforeDecimal = valueFormatter._numberOfDigitsBeforeDecimal;
         this._metricValueFormat = valueFormatter._metricValueFormat;
            // Copies into the existing Units object instead of replacing it, so anyone holding the
            // Units reference sees the change.
            this.Units.DeepCopy(valueFormatter.Units);
            // deep copy GeneralFormatter
            this.GeneralFormatter = (GeneralValueFormatter)valueFormatter.GeneralFormatter.Clone();
        }

        /// <summary>
        /// Duplicates the current formatter.
        /// </summary>
        public DoubleValueFormatter Duplicate()
        {
            return new DoubleValueFormatter(this);
        }

        internal void UpdateDigitsOfPrecisionFormat(MetricPrefix metricPrefix, int digits, int numberOfDigitsBeforeDecimal)
        {
            // In other modes the prefix is chosen per value, so a fixed prefix and format would be
            // overwritten; the call is ignored.
            if (FormatMode != DoubleFormattingMode.DigitsOfPrecision)
            {
                return;
            }

            _numberOfDigitsBeforeDecimal = numberOfDigitsBeforeDecimal;
            _digits = digits;
            // The format string is rebuilt because it embeds the digit counts; changing the fields
            // alone would not change the output.
            GeneralFormatter = new GeneralValueFormatter(GetGeneralFormatString(_formatMode, _digits, _numberOfDigitsBeforeDecimal));
            ((MetricUnits)this.Units).ForceMetricPrefixFromExponent(MetricUnitsUtility.ExponentForPrefix(metricPrefix));
        }

        /// <summary>
        /// Explicitly clones the formatter.
        /// </summary>
        protected override INumericValueFormatter ExplicitDuplicate()
        {
            return this.Duplicate();
        }

        /// <summary>
        /// Formats the specified object using the specified culture.
        /// </summary>
        protected override string FormatCore<TData>(TData value, Primitives.ValuePresenterArgs args)
        {
            // A null value shows as an empty cell, while a value that cannot convert shows the
            // text "Null".
            if (value == null)
            {
                return string.Empty;
            }

            double data;
            try
            {
                data = Convert.ToDouble(value, CultureInfo.InvariantCulture);
            }
            catch
            {
                return "Null";
            }

            double scaledValue = UpdateUnit(data);
         int exponent = 0;
            // Infinity cannot be split into mantissa and exponent, so it goes through the general
            // formatter like the fixed-precision modes.
            if (double.IsInfinity(scaledValue) || _formatMode == DoubleFormattingMode.DigitsOfPrecision || _formatMode == DoubleFormattingMode.None)
            {
                if (double.IsNaN(scaledValue))
                {
                    return "NAN";
                }
                var formattedString = ((Primitives.ValueFormatter)GeneralFormatter).Format(scaledValue, args);
            if (MetricValueFormat == MetricValueFormat.ValueWithPrefix)
            {
               AddPrefixToFormattedString(ref formattedString);
            }

            return formattedString;
         }

            if (_formatMode != DoubleFormattingMode.SignificantDigits)
            {
                return "Null";
            }

            if (double.IsNaN(scaledValue))
            {
                return "NAN";
            }

            // Log10 of zero is negative infinity, so zero skips the exponent step and is printed
            // with exponent 0.
            if (scaledValue != 0)
            {
                ScaleToPowerOfThreeExponent(ref scaledValue, ref exponent);
            }

            return FormatString(scaledValue, exponent, args);
      }

        /// <summary>
        /// Creates a new instance of the <see cref="DoubleValueFormatter"/> object by default.
        /// </summary>
        protected override Freezable CreateInstanceCore()
        {
         return new DoubleValueFormatter(
            DoubleFormattingMode.SignificantDigits, 
            5, 
            true, 
            new MetricUnits(TableCommon.Units.None), 
            NumericAttributeFormattingConstants.DoNotConsiderNumberOfDigitsBeforeDecimal,
            MetricValueFormat.ValueOnly);
      }

      private static string GetGeneralFormatString(DoubleFormattingMode mode, int digits, int numberOfDigitsBeforeDecimal)
        {
            // For example, 5 digits gives "G5".
            if (mode == DoubleFormattingMode.SignificantDigits || mode == DoubleFormattingMode.None)
            {
                return 'G' + digits.ToString();
            }

         if (mode == DoubleFormattingMode.DigitsOfPrecision && numberOfDigitsBeforeDecimal == NumericAttributeFormattingConstants.DoNotConsiderNumberOfDigitsBeforeDecimal)
            {
                // For example, 3 digits gives "N3": group separators and exactly 3 decimals.
                return 'N' + digits.ToString();
            }

            // For example, 2 digits after and 3 before gives "{0:000.00}", which pads the integer
            // part with leading zeros to 3 places.
            int totalSigDigits = digits + numberOfDigitsBeforeDecimal;
            string format = "{0:" + ".".PadRight(digits + 1, '0').PadLeft(totalSigDigits + 1, '0') + '}';
            return format;
        }

        private static string GetStringOfZeros(int length)
        {
            // Lengths 0 to 9 come from the cached table; longer runs build a new string.
            if (length < StringOfZeros.Length)
            {
                return StringOfZeros[length];
            }

            return new string('0', length);
        }


        private void ScaleValue<TData>(ref TData value)
        {
            double dblValue = Convert.ToDouble(value, CultureInfo.InvariantCulture);
            // Dividing by the multiplier turns prefixed input into base units; with milli, 5 /
            // 1000 = 0.005.
            dblValue /= this.Units.ValueMultiplier;
            value = (TData)Convert.ChangeType(dblValue, typeof(TData), CultureInfo.InvariantCulture);
        }

        private void ScaleToPowerOfThreeExponent(ref double scaledValue, ref int exponent)
        {
            // Decimal exponent of the magnitude: 12345 gives 4, 0.0123 gives -2.
            exponent = (int)Math.Floor(Math.Log10(Math.Abs(scaledValue)));

            if (!double.IsInfinity(scaledValue))
            {
                // Shifts the scale by ten decades toward 1 so that Pow stays in range for very
                // large or very small values; the precision factor undoes the shift.
                int adjustment = exponent == 0 ? 0 : ((exponent / Math.Abs(exponent)) * -10);
                double scale = Math.Pow(10, exponent + adjustment);
                double precision = Math.Pow(10, 1 - _digits - adjustment);

                // Rounds to _digits significant digits before the exponent is taken again, so a
                // value like 999.996 rounded to 5 digits moves up to the next decade.
                double value = Math.Round(scaledValue / scale / precision, MidpointRounding.AwayFromZero);
                value *= scale;
                value *= precision;
                exponent = (int)Math.Floor(Math.Log10(Math.Abs(value)));

                // Floors to a multiple of three, including for negatives: exponent -2 gives eng -1
                // and exponent -3.
                int eng = (int)Math.Floor(exponent / 3.0);
                exponent = eng * 3;
                double scaler = Math.Pow(10, eng);
                // Dividing three times by 10^eng equals dividing by 10^(3*eng), keeping each
                // factor smaller than a single 10^exponent.
                scaledValue = scaledValue / scaler;
                scaledValue = scaledValue / scaler;
                scaledValue = scaledValue / scaler;
            }
        }

        private string FormatString(double scaledValue, int exponent, Primitives.ValuePresenterArgs args)
        {
            int positions = _digits;
            // The target width counts the sign and the decimal separator, so trailing-zero padding
            // fills only digits.
            positions += scaledValue < 0 ? args.Culture.NumberFormat.NegativeSign.Length : 0;
            string value = scaledValue.ToString(GeneralFormatter.Format, args.Culture);
            bool add = value.Contains(args.Culture.NumberFormat.NumberDecimalSeparator);
            positions += add ? args.Culture.NumberFormat.NumberDecimalSeparator.Length : 0;

            if (ShowTrailingZeros && positions > value.Length)
            {
                // Whole numbers get a separator before zero padding, so "12" with 5 digits becomes
                // "12.000".
                if (!add)
                {
                    value += args.Culture.NumberFormat.NumberDecimalSeparator;
                    positions += args.Culture.NumberFormat.NumberDecimalSeparator.Length;
                }

                value += GetStringOfZeros(positions - value.Length);
            }

            if (exponent != 0)
            {
                // The exponent always carries a sign and at least two digits, for example
                // "1.2345E+03" or "1.2345E-06".
                value = string.Format(args.Culture, "{0}E{1:" + args.Culture.NumberFormat.PositiveSign  +  "0#;" + args.Culture.NumberFormat.NegativeSign + "0#}", value, exponent);
            }

            if (this.MetricValueFormat == MetricValueFormat.ValueWithPrefix)
            {
               AddPrefixToFormattedString(ref value);
            }

            return value;
        }

      /// <summary>
      /// To add the metric prefix to the supplied formatted string based on Value multiplier unit
      /// </summary>
      /// <param name="formattedString">String, to which metric prefix needs to be added</param>
      private void AddPrefixToFormattedString(ref string formattedString)
      {
         // Takes the exponent of the inverse multiplier; milli has multiplier 1000, so 1/1000
         // gives exponent -3.
         var appropriateExponent = MetricUnitsUtility.GetMetricExponent(1 / this.Units.ValueMultiplier);
         var matchingPrefix = MetricUnitsUtility.MetricPrefixForExponent(appropriateExponent);
         // A base-unit prefix has empty text, so nothing is appended and no trailing space
         // appears.
         if (matchingPrefix != MetricPrefix.Unit)
         {
            formattedString += " " + MetricUnitsUtility.StringForPrefix(matchingPrefix);
         }
      }

      private static readonly string[] StringOfZeros =
         {
                string.Empty,
                "0",
                "00",
                "000",
                "0000",
                "00000",
                "000000",
                "0000000",
                "00000000",
                "000000000"
            };
    }
}
