// Stand-in for the host library: the marker interface of measurement value formatters.
namespace NationalInstruments.DataManagement.Design
{
    /// <summary>
    /// Marks a formatter of measurement values.
    /// </summary>
    public interface IMeasurementValueFormatter
    {
    }
}
