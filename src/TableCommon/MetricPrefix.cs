namespace NationalInstruments.DAQmx.SystemDesigner.Controls.TableCommon
{
    /// <summary>
    /// Defines the list of supported metric prefixes
    /// </summary>
    public enum MetricPrefix
    {
        /// <summary>
        /// Zepto
        /// </summary>
        Zepto, // 10^-21

        /// <summary>
        /// Atto
        /// </summary>
        Atto, // 10^-18

        /// <summary>
        /// Femto
        /// </summary>
        Femto, // 10^-15

        /// <summary>
        /// Pico
        /// </summary>
        Pico, // 10^-12

        /// <summary>
        /// Nano
        /// </summary>
        Nano, // 10^-9

        /// <summary>
        /// Micro
        /// </summary>
        Micro, // 10^-6

        /// <summary>
        /// Milli
        /// </summary>
        Milli, // 10^-3

        /// <summary>
        /// Unit
        /// </summary>
        Unit, // 10^0

        /// <summary>
        /// Kilo
        /// </summary>
        Kilo, // 10^3

        /// <summary>
        /// Mega
        /// </summary>
        Mega, // 10^6

        /// <summary>
        /// Giga
        /// </summary>
        Giga, // 10^9

        /// <summary>
        /// Tera
        /// </summary>
        Tera, // 10^12
    }
}
