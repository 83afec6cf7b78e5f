// Stand-in for the host library: the arguments handed to a value formatter.
using System.Globalization;

namespace NationalInstruments.Controls.Primitives
{
    /// <summary>
    /// Carries the culture that a value is formatted and parsed in.
    /// </summary>
    public class ValuePresenterArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ValuePresenterArgs"/> class.
        /// </summary>
        public ValuePresenterArgs(CultureInfo culture)
        {
            this.Culture = culture;
        }

        /// <summary>
        /// Gets the culture used for formatting and parsing.
        /// </summary>
        public CultureInfo Culture { get; }
    }
}
