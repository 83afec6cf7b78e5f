using NationalInstruments.Controls.Primitives;
using NationalInstruments.DataManagement.Design;

namespace NationalInstruments.DAQmx.SystemDesigner.Controls.TableCommon
{
    /// <summary>
    /// Defines an formatter used for double and integer types
    /// </summary>
    public interface INumericValueFormatter : IMeasurementValueFormatter
    {
        /// <summary>
        /// Gets or sets the units used for a given formatter instance.
        /// </summary>
        IUnits Units { get; set; }

        /// <summary>
        /// applies any multipliers required for the units defined in the Units object
        /// </summary>
        double UpdateUnit(double value);

        /// <summary>
        /// Copies the settings of another formatter into this instance.
        /// </summary>
        /// <param name="other">The ValueFormatter to copy</param>
        void DeepCopy(INumericValueFormatter other);

        /// <summary>
        /// Returns a new ValueFormatter object that is identical to this instance.
        /// </summary>
        /// <returns>The newly created duplicate ValueFormatter</returns>
        INumericValueFormatter Duplicate();
    }
}
