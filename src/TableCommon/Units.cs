namespace NationalInstruments.DAQmx.SystemDesigner.Controls.TableCommon
{
    /// <summary>
    /// Determines the units of a waveform instance and what to multiply the value
    /// by before displaying the value.
    /// </summary>
    /// <remarks>
    /// The formatter matching is order specific and assumes the following enumeration ordering:
    /// VoltsPeakToPeak = Volts + 1
    /// VoltsOverVolts = VoltsSquared + 1
    /// VoltsDb = VoltsSquared + 2
    /// AmpsPeakToPeak = Amps + 1
    /// MilliVoltsPerVolt = MilliVolts + 1
    /// </remarks>
    public enum Units
    {
        /// <summary>
        /// No units.
        /// </summary>
        None,

        /// <summary>
        /// Volts.
        /// </summary>
        Volts,

        /// <summary>
        /// Volts peak to peak.
        /// </summary>
        VoltsPeakToPeak,

        /// <summary>
        /// Volts squared.
        /// </summary>
        VoltsSquared,

        /// <summary>
        /// Volts over volts.
        /// </summary>
        VoltsOverVolts,

        /// <summary>
        /// Volts dB.
        /// </summary>
        VoltsDb,

        /// <summary>
        /// Amps.
        /// </summary>
        Amps,

        /// <summary>
        /// Amps peak to peak.
        /// </summary>
        AmpsPeakToPeak,

        /// <summary>
        /// Seconds.
        /// </summary>
        Seconds,

        /// <summary>
        /// Ohms.
        /// </summary>
        Ohms,

        /// <summary>
        /// Hertz.
        /// </summary>
        Hertz,

        /// <summary>
        /// Revolutions per minute.
        /// </summary>
        RevolutionsPerMinute,

        /// <summary>
        /// Percent.
        /// </summary>
        Percent,

        /// <summary>
        /// Pixels.
        /// </summary>
        Pixels,

        /// <summary>
        /// Samples.
        /// </summary>
        Samples,

        /// <summary>
        /// Frames
        /// </summary>
        Frames,

        /// <summary>
        /// divisions.
        /// </summary>
        Divisions,

        /// <summary>
        /// Bits.
        /// </summary>
        Bits,

        /// <summary>
        /// HertzPerDivision
        /// </summary>
        HertzPerDivision,

        /// <summary>
        /// Degrees Celsius
        /// </summary>
        DegreesCelsius,

        /// <summary>
        /// Degrees Fahrenheit
        /// </summary>
        DegreesFahrenheit,

        /// <summary>
        /// Degrees Rankine
        /// </summary>
        DegreesRankine,

        /// <summary>
        /// Kelvin
        /// </summary>
        Kelvin,

        /// <summary>
        /// Ounce inch
        /// </summary>
        OunceInch,

        /// <summary>
        /// PoundInch
        /// </summary>
        PoundInch,

        /// <summary>
        /// PoundFoot
        /// </summary>
        PoundFoot,

        /// <summary>
        /// Pounds
        /// </summary>
        Pounds,

        /// <summary>
        /// Pounds per square inch
        /// </summary>
        PoundsPerSquareInch,

        /// <summary>
        /// Newton meter
        /// </summary>
        NewtonMeter,

        /// <summary>
        /// Newtons
        /// </summary>
        Newtons,

        /// <summary>
        /// Kilogram-force
        /// </summary>
        KilogramForce,

        /// <summary>
        /// Pascals
        /// </summary>
        Pascals,

        /// <summary>
        /// Atmospheres
        /// </summary>
        Atmospheres,

        /// <summary>
        /// Bar
        /// </summary>
        Bar,

        /// <summary>
        /// Gravity
        /// </summary>
        Gravity,

        /// <summary>
        /// Meters per second squared
        /// </summary>
        MetersPerSecondSquared,

        /// <summary>
        /// Meters per second
        /// </summary>
        MetersPerSecond,

        /// <summary>
        /// Meters
        /// </summary>
        Meters,

        /// <summary>
        /// Microns
        /// </summary>
        Microns,

        /// <summary>
        /// Inches per second squared
        /// </summary>
        InchesPerSecondSquared,

        /// <summary>
        /// Inches per second
        /// </summary>
        InchesPerSecond,

        /// <summary>
        /// Inches
        /// </summary>
        Inches,

        /// <summary>
        /// Mils
        /// </summary>
        Mils,

        /// <summary>
        /// Strain
        /// </summary>
        Strain,

        /// <summary>
        /// Millivolts
        /// </summary>
        MilliVolts,

        /// <summary>
        /// Millivolts/volt
        /// </summary>
        MilliVoltsPerVolt,

        /// <summary>
        /// Coulombs
        /// </summary>
        Coulombs,

        /// <summary>
        /// Pico-Coulombs
        /// </summary>
        PicoCoulombs,

        /// <summary>
        /// From custom scale
        /// </summary>
        FromCustomScale,

        /// <summary>
        /// Millimeters per second
        /// </summary>
        MilliMetersPerSecond,

        /// <summary>
        /// Millimeters
        /// </summary>
        MilliMeters,

        /// <summary>
        /// Decibel
        /// </summary>
        Db,

        /// <summary>
        /// Decibel (ref 1mW)
        /// </summary>
        Dbm,

        /// <summary>
        /// Decibel (ref 1mW) per hertz
        /// </summary>
        DbmPerHertz,

        /// <summary>
        /// Watts
        /// </summary>
        Watts,

        /// <summary>
        /// Power Line Cycles
        /// </summary>
        PowerLineCycles,

        /// <summary>
        /// Angle Degrees
        /// </summary>
        AngleDegrees,

        /// <summary>
        /// Radians
        /// </summary>
        Radians,

        /// <summary>
        /// Radians per second
        /// </summary>
        RadiansPerSecond,

        /// <summary>
        /// Degrees per second
        /// </summary>
        DegreesPerSecond,

        /// <summary>
        /// Ticks
        /// </summary>
        Ticks,

        /// <summary>
        /// Farad
        /// </summary>
        Farad,

        /// <summary>
        /// Henry
        /// </summary>
        Henry,

        /// <summary>
        /// Bytes
        /// </summary>
        Bytes,

        /// <summary>
        /// Decibel (carrier)
        /// </summary>
        Dbc,

        /// <summary>
        /// Parts per million
        /// </summary>
        Ppm,

        /// <summary>
        /// PercentCP
        /// </summary>
        PercentCP,

        /// <summary>
        /// Slots
        /// </summary>
        Slots,

        /// <summary>
        /// ng
        /// </summary>
        Ng,

        /// <summary>
        /// Decibel (ref 1mV)
        /// </summary>
        DbmV,

        /// <summary>
        /// Decibel (ref 1uV)
        /// </summary>
        DbuV,

        /// <summary>
        /// Decibel (ref 1V)
        /// </summary>
        DbV,

        /// <summary>
        /// Decibel (ref 1W)
        /// </summary>
        DbW,

        /// <summary>
        /// Times
        /// </summary>
        Times,
    }
}
