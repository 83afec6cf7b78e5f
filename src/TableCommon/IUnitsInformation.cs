using System.Collections.Generic;

namespace NationalInstruments.DAQmx.SystemDesigner.Controls.TableCommon
{
    /// <summary>
    /// Defines the information about units.
    /// </summary>
    internal interface IUnitsInformation
    {
        /// <summary>
        /// Gets the DAQmx symbol for this unit
        /// </summary>
        string UnitSymbol { get; }

        /// <summary>
        /// Gets the localized name of the symbol
        /// </summary>
        string LocalizedName { get; }

        /// <summary>
        /// Gets the list of prefixes this unit supports
        /// </summary>
        IEnumerable<MetricPrefix> SupportedPrefixes { get; }
    }
}
