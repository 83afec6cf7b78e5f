namespace NationalInstruments.DAQmx.SystemDesigner.Controls.TableCommon
{
    /// <summary>
    /// Specifies how a metric value is formatted.
    /// </summary>
    public enum MetricValueFormat
    {
        /// <summary>
        /// Formats the value with no unit prefix.
        /// </summary>
        ValueOnly,

        /// <summary>
        /// Formats the value with an auto-scaled unit prefix.
        /// </summary>
        ValueWithPrefix,
    }
}
