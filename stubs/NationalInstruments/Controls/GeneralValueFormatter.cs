// Stand-in for the host library: a formatter that formats with a .NET format string and parses
// numbers that may end in a metric prefix.
using System;
using System.Globalization;
using System.Windows;
using NationalInstruments.Controls.Primitives;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Formats values with a format string and parses numbers, scaled by a trailing metric prefix.
    /// </summary>
    public class GeneralValueFormatter : ValueFormatter
    {
        /// <summary>
        /// The metric prefixes by exponent, from 10^-21 up in steps of 10^3; the blank is the base unit.
        /// </summary>
        private const string MetricPrefixes = "zafpnum KMGT";

        private string _format;

        /// <summary>
        /// Initializes a new instance of the <see cref="GeneralValueFormatter"/> class.
        /// </summary>
        public GeneralValueFormatter()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GeneralValueFormatter"/> class with a format.
        /// </summary>
        public GeneralValueFormatter(string format)
        {
            this._format = format;
        }

        /// <summary>
        /// Gets or sets the format: a .NET format string such as "G5", or a composite one such as "{0:000.00}".
        /// </summary>
        public string Format
        {
            get
            {
                return this._format;
            }
            set
            {
                if (this.IsFrozen)
                {
                    throw new InvalidOperationException("The formatter is frozen.");
                }

                this._format = value;
            }
        }

        /// <summary>
        /// Parses a number, throwing <see cref="FormatException"/> when the text is no number.
        /// </summary>
        public override TData Parse<TData>(string value, ValuePresenterArgs args)
        {
            TData parsedValue;
            if (!this.TryParse(value, args, out parsedValue))
            {
                throw new FormatException("'" + value + "' is not a number.");
            }

            return parsedValue;
        }

        /// <summary>
        /// Parses a number in the culture of the arguments, optionally followed by a metric prefix.
        /// </summary>
        public override bool TryParse<TData>(string value, ValuePresenterArgs args, out TData parsedValue)
        {
            parsedValue = default(TData);
            string text = (value ?? string.Empty).Trim();
            int exponent = 0;
            int prefixIndex = text.Length == 0 ? -1 : MetricPrefixes.IndexOf(text[text.Length - 1]);
            if (prefixIndex >= 0)
            {
                exponent = (3 * prefixIndex) - 21;
                text = text.Substring(0, text.Length - 1).TrimEnd();
            }

            double number;
            if (!double.TryParse(text, NumberStyles.Float | NumberStyles.AllowThousands, args.Culture, out number))
            {
                return false;
            }

            // Dividing by an exact power of ten keeps 2.5 m at exactly 0.0025.
            number = exponent < 0 ? number / Math.Pow(10, -exponent) : number * Math.Pow(10, exponent);
            parsedValue = (TData)Convert.ChangeType(number, typeof(TData), args.Culture);
            return true;
        }

        /// <summary>
        /// Formats the value with the format in the culture of the arguments.
        /// </summary>
        protected override string FormatCore<TData>(TData value, ValuePresenterArgs args)
        {
            if (this._format != null && this._format.Contains("{"))
            {
                return string.Format(args.Culture, this._format, value);
            }

            var formattable = value as IFormattable;
            return formattable != null ? formattable.ToString(this._format, args.Culture) : Convert.ToString(value, args.Culture);
        }

        /// <summary>
        /// Creates an unfrozen formatter with this formatter's format.
        /// </summary>
        protected override Freezable CreateInstanceCore()
        {
            return new GeneralValueFormatter(this._format);
        }
    }
}
