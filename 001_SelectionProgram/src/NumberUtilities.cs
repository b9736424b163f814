/*
 * Provides stateless numeric helpers: standard-atmosphere pressure and moist-air density from an
 * altitude, lenient parsers that turn empty or malformed text into 0 or false, invariant and
 * trimmed formatting, significant-digit rounding, and a logarithmic sum of eight levels. Several
 * helpers build on one another. AirDensity uses PressureAtAltitude, and ParseRoundedInt, ToInt and
 * ParseTextBoxes all go through ParseDouble.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Windows.Forms;

public static class NumberUtilities {
    public static int PressureAtAltitude(double altitude) {
        double seaLevelTemperature = 288.15;
        double temperatureLapse = 0.0065;
        double gravity = 9.80665;
        double molarMass = 0.0289644;
        double gasConstant = 8.31447;
        // This is the barometric formula p = 101325·(1 − L·h/T0)^(g·M/(R·L)) with h in metres and
        // an exponent of about 5.256. For example, h = 1000 gives about 89875 Pa.
        return RoundToInt(101325d * System.Math.Pow(1d - temperatureLapse * altitude / seaLevelTemperature, gravity * molarMass / (gasConstant * temperatureLapse)));
    }
    public static double AirDensity(double altitude, double temperature, double humidity) {
        double kelvin = temperature + 273.15;
        // With T = t + 273.15 this reduces to 610.78·10^(7.5t/(t + 237.3)) Pa. For example, t = 20
        // gives about 2338 Pa.
        double saturationPressure = 610.78 * System.Math.Pow(10d, (7.5 * kelvin - 2048.625) / (kelvin - 35.85));
        double vapourPressure = humidity / 100d * saturationPressure;
        double dryPressure = PressureAtAltitude(altitude) - vapourPressure;
        double vapourGasConstant = 461.495;
        double dryGasConstant = 287.05;
        // This sums dry-air and vapour partial densities in kg/m³. For example, altitude 0, 20 °C
        // and 0 % humidity give 101325/(287.05·293.15) ≈ 1.204.
        return dryPressure / (dryGasConstant * kelvin) + vapourPressure / (vapourGasConstant * kelvin);
    }
    public static int RoundToInt(double value) {
        // The cast truncates toward zero, so 2.5 becomes 3 but −2.7 becomes −2.
        return (int) (value + 0.5);
    }
    public static double ParseDouble(string text) {
        if (text.Length == 0) {
            return 0d;
        }
        double result;
        // This parses with the current culture, and unparseable text yields 0 just like empty
        // text.
        if (double.TryParse(text, out result)) {
            return result;
        }
        return 0d;
    }
    public static string ToInvariantString(object value) {
        NumberFormatInfo format = new NumberFormatInfo();
        format.NumberDecimalSeparator = ".";
        format.NumberGroupSeparator = ",";
        // String input is read with '.' as the decimal point and ',' for grouping, so "1,234.5"
        // becomes "1234.5".
        double number = System.Convert.ToDouble(value, format);
        return number.ToString(CultureInfo.InvariantCulture);
    }
    public static string FormatTrimmed(double value, int decimals) {
        string format = "0";
        if (decimals > 0) {
            format = format + "." + new string('0', decimals);
        }
        string text = value.ToString(format);
        if (decimals > 0) {
            int last = text.Length - 1;
            // This strips trailing zeros back to the first non-zero digit or the '.', and then
            // drops a bare point. For example, (2.5, 3) gives "2.500" then "2.5", and (3, 2) gives
            // "3".
            while (text[last] != '.') {
                if (text[last] != '0') {
                    break;
                }
                last = last - 1;
            }
            if (text[last] == '.') {
                last = last - 1;
            }
            text = text.Substring(0, last + 1);
        }
        return text;
    }
    public static int ParseInt(string text) {
        if (text.Length == 0) {
            return 0;
        }
        int result;
        // Decimal text fails here, so "12.5" gives 0, whereas ParseRoundedInt gives 12.
        if (int.TryParse(text, out result)) {
            return result;
        }
        return 0;
    }
    public static int ParseRoundedInt(string text) {
        // Convert.ToInt32 rounds halves to even, so 12.5 becomes 12 and 13.5 becomes 14.
        return System.Convert.ToInt32(ParseDouble(text));
    }
    public static bool ParseBool(string text) {
        if (text.Length == 0) {
            return false;
        }
        // Only "1" and case-insensitive "true" give true.
        if (text == "1") {
            return true;
        }
        bool result;
        if (bool.TryParse(text, out result)) {
            return result;
        }
        return false;
    }
    public static System.Guid ToGuid(string text) {
        int number;
        if (int.TryParse(text, out number)) {
            // An integer is zero-padded into the first group, so 42 becomes
            // 00000042-0000-0000-0000-000000000000. Other text must be a valid Guid string, or
            // FormatException is thrown.
            return new System.Guid(number.ToString("00000000") + "-0000-0000-0000-000000000000");
        }
        return new System.Guid(text);
    }
    public static string Truncate(string text, int length) {
        if (text == null) {
            return null;
        }
        if (text.Length > length) {
            return text.Substring(0, length);
        }
        return text;
    }
    public static int ToInt(object value) {
        return ParseRoundedInt(value.ToString());
    }
    public static object GetValueOrDefault(Hashtable values, string key, object defaultValue) {
        // A DBNull entry is treated the same as a missing key.
        if (values.Contains(key) && values[key] != System.Convert.DBNull) {
            return values[key];
        }
        return defaultValue;
    }
    public static int[] ParseTextBoxes(TextBox[] boxes) {
        int[] values = new int[boxes.Length];
        for (int i = 0; i < boxes.Length; i++) {
            values[i] = ParseRoundedInt(boxes[i].Text);
        }
        return values;
    }
    public static int ComputeInterval(int count) {
        // This is integer division, so 4 gives 1440 and 7 gives 822, while 0 throws
        // DivideByZeroException.
        return 5760 / count;
    }
    public static double RoundSignificant(double value, bool roundUp, bool increment, int digits) {
        int exponent = 0;
        int shift = 0;
        // Pre-rounding to three decimals turns values below 0.0005 into zero, which skips scaling.
        decimal scaled = decimal.Round((decimal) value, 3);
        decimal limit = new decimal(System.Math.Pow(10d, digits));
        if (scaled != 0m) {
            // The value is scaled into [1, 10^digits). For example, 1234.5 with one digit becomes
            // 1.2345 with exponent 3, so ceiling gives 2000 and increment gives 3000.
            while (scaled >= limit) {
                exponent = exponent + 1;
                scaled = scaled / 10m;
            }
            // A value of 0.0456 is first rounded to 0.046 and then scaled to 4.6 with shift 2, so
            // ceiling gives 0.05.
            while (System.Math.Abs(scaled) < 1m) {
                shift = shift + 1;
                scaled = scaled * 10m;
            }
        }
        int mantissa;
        if (roundUp) {
            mantissa = decimal.ToInt32(System.Math.Ceiling(scaled));
        } else {
            mantissa = decimal.ToInt32(System.Math.Floor(scaled));
        }
        if (increment) {
            mantissa = mantissa + 1;
        }
        return mantissa * System.Math.Pow(10d, exponent) / System.Math.Pow(10d, shift);
    }
    public static double RoundSignificant(double value, bool roundUp, bool increment) {
        return RoundSignificant(value, roundUp, increment, 1);
    }
    public static int ComputeCombinedLevel(int[] levels, double distance) {
        // The offsets are added to each of the eight levels only when distance is non-zero, and
        // levels must hold at least eight entries.
        int[] weighting = new int[8];
        weighting[0] = -26;
        weighting[1] = -16;
        weighting[2] = -9;
        weighting[3] = -3;
        weighting[4] = 0;
        weighting[5] = 1;
        weighting[6] = 1;
        weighting[7] = -1;
        double sum = 0d;
        for (int i = 0; i < 8; i++) {
            double level = levels[i];
            if (distance != 0d) {
                level = level + weighting[i];
            }
            sum = sum + System.Math.Pow(10d, level / 10d);
        }
        // This is an energetic sum. For example, eight levels of 60 give 10·log10(8·10^6) ≈ 69.
        double total = 10d * System.Math.Log10(sum);
        if (distance > 0d) {
            // With all levels at 60 and distance 10, the weighted sum is about 66.96, minus 31
            // gives 36.
            total = total - (20d * System.Math.Log10(distance) + 11d);
        }
        // Results at or below 1 are reported as 0.
        if (total <= 1d) {
            total = 0d;
        }
        return (int) (total + 0.5);
    }
}
