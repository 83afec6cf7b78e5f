// Stand-in for the host library: a range between two values.
namespace NationalInstruments.Controls
{
    /// <summary>
    /// A range from a minimum to a maximum.
    /// </summary>
    public class Range<T>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Range{T}"/> class.
        /// </summary>
        public Range(T minimum, T maximum)
        {
            this.Minimum = minimum;
            this.Maximum = maximum;
        }

        /// <summary>
        /// Gets the minimum.
        /// </summary>
        public T Minimum { get; }

        /// <summary>
        /// Gets the maximum.
        /// </summary>
        public T Maximum { get; }
    }
}
