using System;
using System.Globalization;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.DAQmx.SystemDesigner.Controls.TableCommon;

namespace NationalInstruments.DAQmx.SystemDesigner.Controls.Example
{
    /// <summary>
    /// Reads each argument as typed into a new cell that shows volts, and shows the value read.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Prints one line per argument.
        /// </summary>
        public static void Main(string[] args)
        {
            var presenterArgs = new ValuePresenterArgs(CultureInfo.InvariantCulture);
            foreach (string input in args)
            {
                var formatter = new DoubleValueFormatter(DoubleFormattingMode.SignificantDigits, 5, true, new MetricUnits(Units.Volts));
                string shown;
                try
                {
                    double value;
                    shown = formatter.TryParse(input, presenterArgs, out value) ? formatter.FormatValueWithUnit(value, presenterArgs) : "not a value";
                }
                catch (FormatException e)
                {
                    shown = e.Message;
                }

                Console.WriteLine(input + " -> " + shown);
            }
        }
    }
}
