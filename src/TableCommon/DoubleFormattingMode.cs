namespace NationalInstruments.DAQmx.SystemDesigner.Controls.TableCommon
{
    /// <summary>
    /// Specifies the different types of double formatting modes
    /// </summary>
    public enum DoubleFormattingMode
    {
        /// <summary>
        /// Specifies no formatting at all
        /// </summary>
        None = 0,

        /// <summary>
        /// Specifies the formatting method to be significant digits
        /// </summary>
        SignificantDigits,

        /// <summary>
        /// Specifies the formatting method to be precision digits
        /// </summary>
        DigitsOfPrecision
    }
}
