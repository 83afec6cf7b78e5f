// Stand-in for the host library: platform helpers.
namespace NationalInstruments.Core
{
    /// <summary>
    /// Helpers for numbers.
    /// </summary>
    public static class PlatformSupport
    {
        /// <summary>
        /// Returns a value indicating whether the value is not a number.
        /// </summary>
        public static bool IsNaN(double value)
        {
            return double.IsNaN(value);
        }
    }
}
