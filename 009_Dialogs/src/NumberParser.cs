using System;
using System.Globalization;

/// <summary>
/// Reads and converts the numbers of coordinate and measurement text. It stands in the global
/// namespace because the geodesy and dialog code both call it without a using. Coordinates are
/// held in radians (first and second axis) and in length units (third axis), and shown in
/// degrees and length units.
/// </summary>
public static class NumberParser
{
    public static class Settings
    {
        /// <summary>
        /// Numbers are written and read with "." as the decimal separator, whatever the thread
        /// culture.
        /// </summary>
        public static readonly IFormatProvider FormatProvider = CultureInfo.InvariantCulture;
    }

    public static class CultureHolder
    {
        public static readonly IFormatProvider Invariant = Settings.FormatProvider;
    }

    /// <summary>
    /// Radians to degrees.
    /// </summary>
    public static double TransformFirstAxis(double value)
    {
        return value * 180.0 / Math.PI;
    }

    public static double TransformSecondAxis(double value) => TransformFirstAxis(value);

    public static double TransformThirdAxis(double value)
    {
        return value;
    }

    /// <summary>
    /// The reverse of the Transform methods: a shown value back to the unit the axis is held in.
    /// </summary>
    public static double ToAxisUnits(double value, Geodesy.Axis axis)
    {
        if (axis == Geodesy.Axis.Third)
        {
            return value;
        }
        return Geodesy.AngleConversions.cbb867b099cb36d4d23a1a30765d39f30(value);
    }

    public static double ParseNumber(string text)
    {
        return Geometry.MathHelper.ParseDouble(text);
    }

    public static double c7c4271f14539608e1a13ef4c273d0f63(string text) => ParseNumber(text);

    public static double ParseDouble(string text) => ParseNumber(text);

    public static int ParseInt(string text)
    {
        return int.Parse(text, NumberStyles.Integer, CultureInfo.InvariantCulture);
    }

    public static int Integer(string text) => ParseInt(text);

    /// <summary>
    /// Like ParseInt, but text that holds no whole number gives 0 with valid false.
    /// </summary>
    public static int ParseInt(string text, out bool valid)
    {
        int number;
        valid = int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out number);
        return number;
    }

    /// <summary>
    /// The bytes a receiver sent, as ASCII text.
    /// </summary>
    public static string ToText(byte[] data) => App.TextCodec.BytesToAscii(data);

    /// <summary>
    /// The first count bytes a receiver sent, as ASCII text.
    /// </summary>
    public static string ToText(byte[] data, int count) => App.TextCodec.BytesToAscii(data, count);

    /// <summary>
    /// Reads a shown value of the axis; valid is false, and the result 0, when text holds no
    /// number.
    /// </summary>
    public static double ParseValue(string text, Geodesy.Axis axis, out bool valid)
    {
        double number;
        valid = double.TryParse(text, NumberStyles.Float, Settings.FormatProvider, out number);
        return ToAxisUnits(number, axis);
    }

    /// <summary>
    /// A radian angle in [0, 2π).
    /// </summary>
    public static double RangeAngle(double angle)
    {
        return Geodesy.AngleConversions.RangeAngle(angle, AngleUnit.Radian);
    }

    /// <summary>
    /// International feet to metres.
    /// </summary>
    public static double c6125c5af1236ccdbb32b572b79d1de23(double feet)
    {
        return feet * 0.3048;
    }
}
