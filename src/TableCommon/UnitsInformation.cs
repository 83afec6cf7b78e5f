using System.Collections.Generic;

namespace NationalInstruments.DAQmx.SystemDesigner.Controls.TableCommon
{
    /// <summary>
    /// Holds the DAQmx symbol, the display name and the allowed prefixes for one unit. Values are
    /// set once in the constructor and are read-only afterwards.
    /// </summary>
    internal sealed class UnitsInformation : IUnitsInformation
    {
        #region Fields

        private string _unitSymbol;
        private string _localizedName;
        /// <summary>
        /// The sequence is kept as passed, so a lazy or changeable source is read again on each
        /// use.
        /// </summary>
        private IEnumerable<MetricPrefix> _supportedPrefixes;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of this type
        /// </summary>
        public UnitsInformation(string unitSymbol, string localizedName, IEnumerable<MetricPrefix> supportedPrefixes)
        {
            _unitSymbol = unitSymbol;
            _localizedName = localizedName;
            // No null checks are done, so null arguments come back out unchanged through the
            // properties.
            _supportedPrefixes = supportedPrefixes;
        }

        #endregion

        #region Public properties

        /// <summary>
        /// Gets the DAQmx symbol for this unit
        /// </summary>
        public string UnitSymbol => _unitSymbol;

        /// <summary>
        /// Gets the localized name of the symbol
        /// </summary>
        public string LocalizedName => _localizedName;

        /// <summary>
        /// Gets the list of prefixes this unit supports
        /// </summary>
        public IEnumerable<MetricPrefix> SupportedPrefixes => _supportedPrefixes;

        #endregion
    }
}
