using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls;
using NationalInstruments.DataManagement;
using NationalInstruments.DataManagement.Design;

namespace NationalInstruments.DAQmx.SystemDesigner.Controls.TableCommon
{
    /// <summary>
    /// The base class for all numeric value formatters.
    /// </summary>
    public abstract class NumericValueFormatter
        : ValueFormatter, INumericValueFormatter
    {
        #region Member Variables

        /// <summary>
        /// Frozen in the constructor and again by the GeneralFormatter setter, so one instance can
        /// be shared between this formatter and its copies.
        /// </summary>
        private GeneralValueFormatter _generalFormatter;
        private IUnits _units;


        #endregion
        #region Protected

        /// <summary>
        /// Initializes a new instance of the <see cref="NumericValueFormatter" /> class for the specified units.
        /// </summary>
        protected NumericValueFormatter(string formatString, IUnits unit)
        {
            // The units object is held as given, not copied; changes made by the caller show up in
            // this formatter.
            _units = unit;

            _generalFormatter = new GeneralValueFormatter()
            {
                Format = formatString
            };

            // Freezing makes the formatter read-only, which is what allows the copy constructor to
            // share it instead of cloning it.
            _generalFormatter.Freeze();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NumericValueFormatter" /> class as a deep-copy of a predefined <see cref="NumericValueFormatter" /> object.
        /// </summary>
        protected NumericValueFormatter(NumericValueFormatter clone)
        {
            // Units are duplicated so the copy can change its units without touching the source
            // formatter.
            _units = clone._units.Duplicate();
            // The frozen general formatter is shared by reference rather than copied.
            _generalFormatter = clone._generalFormatter;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets this formatter as a <see cref="ValueFormatter" />.
        /// </summary>
        public ValueFormatter ConcreteFormatter
        {
            get { return this; }
        }

        #endregion

        #region INumericValueFormatter

        /// <summary>
        /// Gets or sets the units used for a given formatter instance.
        /// </summary>
        public IUnits Units
        {
            get { return _units; }
            set { _units = value; }
        }

        #endregion

        #region IValueFormatter

        /// <summary>
        /// Parses the value for a specific owner.
        /// </summary>
        /// <param name="value">The string value being parsed.</param>
        /// <param name="args">Other arguments used in parsing the value.</param>
        /// <typeparam name="TData">The desired data type.</typeparam>
        /// <returns>The parsed value.</returns>
        public override TData Parse<TData>(string value, ValuePresenterArgs args)
        {
            // Unit text is not stripped here; input passed in must already be bare of units.
            return GeneralFormatter.Parse<TData>(value, args);
        }

        /// <summary>
        /// Determines if the value is valid for a specific owner.
        /// </summary>
        /// <param name="value">The string value being parsed.</param>
        /// <param name="args">Other arguments used in determining if the parsing is supported.</param>
        /// <param name="parsedValue">The parsed value.</param>
        /// <typeparam name="TData">The desired data type.</typeparam>
        /// <returns>An indication if the value is support.</returns>
        public override bool TryParse<TData>(string value, ValuePresenterArgs args, out TData parsedValue)
        {
            return GeneralFormatter.TryParse(value, args, out parsedValue);
        }

        /// <summary>
        /// Formats the value with the specified units.
        /// </summary>
        /// <typeparam name="TValue">The value type to format.</typeparam>
        /// <param name="value">The value to format.</param>
        /// <param name="args">The presenter arguments.</param>
        /// <returns>The formatted value.</returns>
        public abstract string FormatValueWithUnit<TValue>(TValue value, ValuePresenterArgs args);

        #endregion

        #region Methods

        protected GeneralValueFormatter GeneralFormatter
        {
            get
            {
                return _generalFormatter;
            }
            set
            {
                // Any formatter assigned is frozen before use, keeping the rule that the shared
                // instance is never changed.
                _generalFormatter = value;

                if (!_generalFormatter.IsFrozen)
                {
                    _generalFormatter.Freeze();
                }
            }
        }

        /// <summary>
        /// Applies any multipliers required for the units defined in the Units object.
        /// </summary>
        /// <param name="value">current value</param>
        public abstract double UpdateUnit(double value);

        /// <summary>
        /// Copies the second object to the first object
        /// </summary>
        /// <param name="other">the second object to copy from</param>
        public abstract void DeepCopy(INumericValueFormatter other);

        protected abstract INumericValueFormatter ExplicitDuplicate();

        /// <summary>
        /// Returns a new object that is a identical copy of this object
        /// </summary>
        INumericValueFormatter INumericValueFormatter.Duplicate()
        {
            return ExplicitDuplicate();
        }

        /// <summary>
        /// Parses a string to determine if units were included, removes them if they are
        /// </summary>
        /// <param name="input">variable of the current input</param>
        /// <param name="culture">Culture info to be used for string comparisions.</param>
        protected bool RemoveUnitFromInput(ref string input, CultureInfo culture )
        {
            // Stays -1 when neither the label nor the base unit is found in the input.
            int unitIndex = -1;
            int unitLength = 0;
            string baseUnit = Units.BaseUnits ;
            string unitLabel = Units.UnitsLabel ;  

            if( !string.IsNullOrEmpty( unitLabel ) )
            {
                // The label is searched first and the base unit only if the label is missing.
                // LastIndexOf picks the last match, so for "5 V V" the second V is removed.
                unitIndex = culture.CompareInfo.LastIndexOf(input, unitLabel, CompareOptions.IgnoreCase);
                unitLength = unitLabel.Length;
            }
            
            // Also runs when the label is empty or null.
            if( unitIndex < 0 && !string.IsNullOrEmpty( baseUnit ) )
            {
                unitIndex = culture.CompareInfo.LastIndexOf(input, baseUnit, CompareOptions.IgnoreCase);
                unitLength = baseUnit.Length;
            }

            // Only the first unit match is removed. For "10 mV" with label "mV", input becomes "10
            // " and the method returns false.
            if (unitIndex >= 0)
            {
                // We found a unit. we need to check the input to see if there is anything after the unit label.
                // if there is, the entry is invalid.
                input = input.Remove(unitIndex, unitLength);
                // Substring at unitIndex is the text that followed the unit, since the unit was
                // just removed there.
                if (string.IsNullOrWhiteSpace(input.Substring(unitIndex)))
                {
                    // nothing left after the unit.
                    return false;
                }
                else
                {
                    // if the unit is not at the end of "value" the entry is invalid.
                    throw new FormatException("Invalid unit string format");
                }
            }

            // No unit found. If anything left in the string is a letter, report it;
            // if there are no letters, the entry is ok.
            return input.All(c => !char.IsLetter(c));
        }

        #endregion
    }
}
