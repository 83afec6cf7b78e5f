// Stand-in for the host library: the base class of the value formatters.
using System.Windows;

namespace NationalInstruments.Controls.Primitives
{
    /// <summary>
    /// Turns values into text and text back into values.
    /// </summary>
    public abstract class ValueFormatter : Freezable
    {
        /// <summary>
        /// Formats the value.
        /// </summary>
        public string Format<TData>(TData value, ValuePresenterArgs args)
        {
            return this.FormatCore(value, args);
        }

        /// <summary>
        /// Parses the text into a value, throwing <see cref="System.FormatException"/> when it is no value.
        /// </summary>
        public abstract TData Parse<TData>(string value, ValuePresenterArgs args);

        /// <summary>
        /// Parses the text into a value, returning false when it is no value.
        /// </summary>
        public abstract bool TryParse<TData>(string value, ValuePresenterArgs args, out TData parsedValue);

        /// <summary>
        /// Formats the value.
        /// </summary>
        protected abstract string FormatCore<TData>(TData value, ValuePresenterArgs args);
    }
}
