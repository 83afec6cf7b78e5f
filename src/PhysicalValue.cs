namespace NationalInstruments.DAQmx.SystemDesigner.Controls
{
   using NationalInstruments.Controls;
   using NationalInstruments.DAQmx.SystemDesigner.Controls.TableCommon;
   using System.Collections.Generic;

   /// <summary>
   /// This class represents a physical value used in different applications thought the designer.
   /// It exposes a physical value ranges per used unit, thus for example in high bit rate counter parameter
   /// the range for hertz will be 1-20Mhz, while the range for Max Rate will be 0.4-80MSa/s.
   /// If the range for a specific unit was not specified, infinity range is used.
   /// </summary>
   public class PhysicalValue
   {
      /// <summary>
      /// Keyed by unit, so one value can carry a different allowed range for each unit it may be
      /// shown in; units without an entry get an unbounded range on first lookup.
      /// </summary>
      readonly IDictionary<Units, Range<double>> valueRanges = new Dictionary<Units, Range<double>>();

      /// <summary>
      /// Initializes a new instance of the <see cref="PhysicalValue"/> class.
      /// No ranges are specified.
      /// </summary>
      public PhysicalValue(double currentValue, Units units)
      {
         // A value built here always counts as present; callers clear HasValue themselves to mark
         // an empty property.
         this.Value = currentValue;
         this.Units = units;
         this.HasValue = true;
      }

      /// <summary>
      /// Initializes a new instance of the <see cref="PhysicalValue"/> class.
      /// </summary>
      public PhysicalValue(double initialValue, Range<double> range, Units units) : this(initialValue, units)
      {
         // Only the construction unit gets this range; other units stay unbounded until SetRange
         // is called for them.
         this.valueRanges[units] = range;
      }

      /// <summary>
      /// Gets the physical value in default units - the units of the property it was parsed from.
      /// </summary>
      public double Value { get; set; }

      /// <summary>
      /// Gets or sets the physical units this value is given in.
      /// </summary>
      public Units Units { get; set; }

      /// <summary>
      /// Gets or sets the value indicating whether this instance has an actual physical value in its property.
      /// </summary>
      public bool HasValue { get; set; }

      /// <summary>
      /// Copies another <see cref="PhysicalValue"/> to this one.
      /// </summary>
      public void DeepCopy(PhysicalValue physicalValue)
      {
         // Clearing first drops ranges this instance had for units the source lacks, so afterwards
         // both hold exactly the same unit keys.
         this.valueRanges.Clear();
         // The Range objects themselves are shared with the source, not copied.
         physicalValue.valueRanges.ForEach(this.valueRanges.Add);
         this.Value = physicalValue.Value;
         this.HasValue = physicalValue.HasValue;
         this.Units = physicalValue.Units;
      }

      /// <summary>
      /// Gets the range of this value for estimating physical values for given units.
      /// If no range was specified, full double range is returned.
      /// </summary>
      public Range<double> GetRange(Units units)
      {
         // A lookup for an unknown unit stores an infinite range, so even a read adds an entry to
         // the dictionary.
         if (!this.valueRanges.ContainsKey(units))
         {
            this.valueRanges[units] = new Range<double>(double.NegativeInfinity, double.PositiveInfinity);
         }
         return this.valueRanges[units];
      }

      /// <summary>
      /// Uses whatever Units is at call time, so changing Units first changes which range is
      /// returned.
      /// </summary>
      public Range<double> GetRange()
      {
         return this.GetRange(this.Units);
      }

      /// <summary>
      /// Sets the range of this value for estimating physical values for given units.
      /// </summary>
      public void SetRange(Range<double> range, Units units)
      {
         this.valueRanges[units] = range;
      }

      /// <summary>
      /// Stores under the current Units; set Units before calling this when the range belongs to
      /// another unit.
      /// </summary>
      public void SetRange(Range<double> range)
      {
         this.SetRange(range, this.Units);
      }
   }
}
