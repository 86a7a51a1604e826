using System;
using System.Globalization;
using Dialogs;

/// <summary>
/// Reads and converts the numbers of coordinate and measurement text. It stands in the global
/// namespace because the geodesy and dialog code both call it without a using. Coordinates are
/// held in radians (first and second axis) and in length units (third axis), and shown in
/// degrees and length units. It also reads and writes what the editors show: angles and
/// coordinates, slopes, and distances, areas and volumes in their units.
/// </summary>
public static class NumberParser
{
    private static readonly char[] AngleSeparators = { '°', '\'', '"', ' ', ':' };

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
        return Geodesy.AngleConversions.DegreesToRadians(value);
    }

    public static double ParseNumber(string text)
    {
        return Geometry.MathHelper.ParseDouble(text);
    }

    /// <summary>
    /// Reads a number; NaN when text holds none.
    /// </summary>
    public static double ParseDouble(string text)
    {
        double number = ToDouble(text, out bool failed);
        return failed ? double.NaN : number;
    }

    public static double Parse(string text) => ParseNumber(text);

    public static double ToDouble(string text) => ParseNumber(text);

    /// <summary>
    /// Reads a number; failed is true, and the result 0, when text holds none.
    /// </summary>
    public static double ToDouble(string text, out bool failed)
    {
        double number;
        failed = !double.TryParse(text, NumberStyles.Float, Settings.FormatProvider, out number);
        return number;
    }

    public static double Parse(string text, out bool failed) => ToDouble(text, out failed);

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
    public static double FeetToMeters(double feet)
    {
        return feet * 0.3048;
    }


    /// <summary>
    /// Reads an angle typed in a unit and gives it in radians. Degrees are read alone or with
    /// minutes and seconds, with their symbols or apart by spaces; grads and radians as one number,
    /// with or without their symbol. In the azimuth and direction modes the angle read is an
    /// azimuth. Parsed is false, and the result NaN, when the text is no angle.
    /// </summary>
    public static double ParseAngle(string text, AngleUnit unit, AngleMode mode, bool useSymbol, out bool parsed)
    {
        string body = (text ?? "").Trim();
        bool negative = body.StartsWith("-", StringComparison.Ordinal);
        if (negative)
            body = body.Substring(1);
        double value = 0.0;
        if (unit == AngleUnit.Grads || unit == AngleUnit.Radian)
        {
            parsed = double.TryParse(body.TrimEnd(' ', 'g', 'o', 'n', 'r', 'a', 'd'), NumberStyles.Float, CultureInfo.InvariantCulture, out value);
            if (unit == AngleUnit.Grads)
                value = Geodesy.AngleConversions.GradiansToRadians(value);
        }
        else
        {
            string[] parts = body.Split(AngleSeparators, StringSplitOptions.RemoveEmptyEntries);
            parsed = parts.Length > 0 && parts.Length <= 3;
            for (int index = 0; parsed && index < parts.Length; index++)
            {
                parsed = double.TryParse(parts[index], NumberStyles.Float, CultureInfo.InvariantCulture, out double part);
                value += part / Math.Pow(60.0, index);
            }
            value = Geodesy.AngleConversions.DegreesToRadians(value);
        }
        if (!parsed)
            return double.NaN;
        if (negative)
            value = -value;
        return mode == AngleMode.Azimuth || mode == AngleMode.Direction ? AngleConverter.ToAzimuth(value) : value;
    }

    /// <summary>
    /// Writes an angle given in its unit. Degrees, minutes and seconds, or degrees and minutes, are
    /// written with their symbols or apart by spaces, the last part with the decimals; other units
    /// as a number with the decimals, followed by the unit's symbol when showUnit is set.
    /// </summary>
    public static string FormatAngle(double value, AngleUnit unit, AngleMode mode, int decimals, bool useSymbol, bool showUnit)
    {
        string sign = value < 0.0 ? "-" : "";
        double size = Math.Abs(value);
        if (unit == AngleUnit.Dms || unit == AngleUnit.Degre_Minute)
        {
            bool seconds = unit == AngleUnit.Dms;
            double scale = seconds ? 3600.0 : 60.0;
            double total = Math.Round(size * scale, decimals);
            double degrees = Math.Floor(total / scale);
            double rest = total - degrees * scale;
            double minutes = seconds ? Math.Floor(rest / 60.0) : rest;
            string last = (seconds ? rest - minutes * 60.0 : minutes).ToString(decimals > 0 ? "00." + new string('0', decimals) : "00", CultureInfo.InvariantCulture);
            string whole = degrees.ToString("0", CultureInfo.InvariantCulture);
            if (seconds)
                return sign + (useSymbol ? whole + "°" + minutes.ToString("00", CultureInfo.InvariantCulture) + "'" + last + "\"" : whole + " " + minutes.ToString("00", CultureInfo.InvariantCulture) + " " + last);
            return sign + (useSymbol ? whole + "°" + last + "'" : whole + " " + last);
        }
        string symbol = unit == AngleUnit.Grads ? "g" : unit == AngleUnit.Radian ? " rad" : "°";
        return sign + size.ToString("F" + decimals, CultureInfo.InvariantCulture) + (showUnit ? symbol : "");
    }

    /// <summary>
    /// Writes a coordinate given in degrees in a degree unit: north or south by a letter after it
    /// (N, S) when showDirection is set, else by its sign.
    /// </summary>
    public static string FormatCoordinate(double degrees, AngleUnit unit, int decimals, bool showDirection, bool useSymbol)
    {
        if (!showDirection)
            return FormatAngle(degrees, unit, AngleMode.Normal, decimals, useSymbol, true);
        return FormatAngle(Math.Abs(degrees), unit, AngleMode.Normal, decimals, useSymbol, true) + (degrees < 0.0 ? "S" : "N");
    }

    /// <summary>
    /// Reads a slope typed in its unit, with or without the unit's symbol; a zenith angle is typed
    /// in the given angle unit and kept in degrees. Parsed is false, and the result NaN, when the
    /// text is no number.
    /// </summary>
    public static double ParseSlope(string text, AngleUnit slopeUnit, AngleUnit angleUnit, out bool parsed)
    {
        if (slopeUnit == AngleUnit.Zénith)
            return AngleConverter.ToUnit(ParseAngle(text, angleUnit, AngleMode.Normal, true, out parsed), AngleUnit.Degree);
        parsed = double.TryParse((text ?? "").Trim().TrimEnd('%', 'g', ' '), NumberStyles.Float, CultureInfo.InvariantCulture, out double value);
        return parsed ? value : double.NaN;
    }

    public static double ParseValue(string text, AngleUnit slopeUnit, AngleUnit angleUnit, out bool parsed) => ParseSlope(text, slopeUnit, angleUnit, out parsed);

    /// <summary>
    /// A stored slope in its unit. The editors keep a slope in the unit it is typed in, so the
    /// value edited is the one stored.
    /// </summary>
    public static double ConvertSlope(double value, AngleUnit slopeUnit) => value;

    public static double ConvertToUnit(double value, AngleUnit slopeUnit) => ConvertSlope(value, slopeUnit);

    /// <summary>
    /// Writes a slope given as the ratio the editors turn it into for display (a percentage over
    /// 100, the tangent of a grads or zenith angle, a Régression value over 3) back in its unit,
    /// with the unit's symbol when showUnit is set; a zenith angle is written in the angle unit.
    /// </summary>
    public static string FormatSlope(double ratio, AngleUnit slopeUnit, AngleUnit angleUnit, int decimals, bool showUnit)
    {
        string format = "F" + decimals;
        switch (slopeUnit)
        {
            case AngleUnit.Percentage:
                return (ratio * 100.0).ToString(format, CultureInfo.InvariantCulture) + (showUnit ? " %" : "");
            case AngleUnit.Grads:
                return (Math.Atan(ratio) * 200.0 / Math.PI).ToString(format, CultureInfo.InvariantCulture) + (showUnit ? "g" : "");
            case AngleUnit.Zénith:
                return FormatAngle(AngleConverter.ToUnit(Math.Atan(ratio), angleUnit), angleUnit, AngleMode.Normal, decimals, showUnit, showUnit);
            case AngleUnit.Régression:
                return (ratio * 3.0).ToString(format, CultureInfo.InvariantCulture);
            default:
                return ratio.ToString(format, CultureInfo.InvariantCulture);
        }
    }

    public static string FormatValue(double ratio, AngleUnit slopeUnit, AngleUnit angleUnit, int decimals, bool showUnit) => FormatSlope(ratio, slopeUnit, angleUnit, decimals, showUnit);

    /// <summary>
    /// A metric distance in a unit. The units declared, a plain number and the cubic metre, are
    /// metric ones, so the value stays as it is.
    /// </summary>
    public static double ConvertMetricDegreeToDistance(double value, MeasureUnit unit) => value;

    /// <summary>
    /// A distance in a unit, in metres; the units declared are metric ones.
    /// </summary>
    public static double ConvertDistanceToMetricDegrees(double value, MeasureUnit unit) => value;

    /// <summary>
    /// Reads a typed distance; NaN when the text is no number.
    /// </summary>
    public static double ConvertDistanceToMetricDegrees(string text) => ParseDouble((text ?? "").Trim());

    public static string ConvertMetricDegreeToDistance(double value, MeasureUnit unit, int decimals, bool showUnit) => Format(ConvertMetricDegreeToDistance(value, unit), unit, decimals, showUnit);

    public static string ConvertMetricDegreeToAreaDistance(double value, MeasureUnit unit, int decimals, bool showUnit, AreaDisplayFormat format) => Format(ConvertMetricDegreeToDistance(value, unit), unit, decimals, showUnit);

    /// <summary>
    /// A volume in cubic metres in a unit; the units declared are metric ones.
    /// </summary>
    public static double ToUnit(double value, MeasureUnit unit) => value;

    /// <summary>
    /// A volume in a unit, in cubic metres; the units declared are metric ones.
    /// </summary>
    public static double FromUnit(double value, MeasureUnit unit) => value;

    public static string FormatVolume(double value, MeasureUnit unit, int decimals, bool showUnit) => Format(ToUnit(value, unit), unit, decimals, showUnit);

    private static string Format(double value, MeasureUnit unit, int decimals, bool showUnit) => value.ToString("F" + decimals, CultureInfo.InvariantCulture) + (showUnit && unit == MeasureUnit.CubicMeter ? " m³" : "");
}
