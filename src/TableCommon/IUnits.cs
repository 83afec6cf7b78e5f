using System;
using System.Collections.Generic;

namespace NationalInstruments.DAQmx.SystemDesigner.Controls.TableCommon
{
    /// <summary>
    /// Defines the methods needed for defining a units object
    /// </summary>
    public interface IUnits : IEquatable<Units>
    {
        /// <summary>
        /// Gets the SI units.
        /// </summary>
        string Units { get; }

        /// <summary>
        /// When UnitsLabel gives no match, this is the second text that RemoveUnitFromInput
        /// searches for in typed input.
        /// </summary>
        string BaseUnits { get; }

        string FormattedUnits { get; }

        /// <summary>
        /// RemoveUnitFromInput tries this first. Null or empty skips the search.
        /// </summary>
        string UnitsLabel { get; }

        /// <summary>
        /// Gets the metric prefixes supported for entry.
        /// </summary>
        IEnumerable<MetricPrefix> SupportedEntryPrefixes { get; }

        bool HasUnits { get; }

        /// <summary>
        /// Get the ValueMultiplier
        /// </summary>
        double ValueMultiplier { get; }
        /// <summary>
        /// Copies another units object into this one, in place.
        /// </summary>
        void DeepCopy(IUnits other);
        /// <summary>
        /// NumericValueFormatter's copy constructor relies on this so the copy gets its own units.
        /// </summary>
        IUnits Duplicate();
        void UpdateSupportedEntryPrefixes(IEnumerable<MetricPrefix> supportedEntryPrefixes);
    }
}
