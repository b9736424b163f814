/*
 * Holds a profile parsed from a string array: a category, a name, three primary and three
 * secondary limits, and two slope/offset pairs for a logarithmic estimate. EstimateValue turns a
 * grade and a power into a whole-number value. IsAcceptable and GetStatusColor compare values
 * against the limit selected by year, where 2015 and 2017 pick the second and third slots and
 * every other year picks the first.
 */
using System;
using System.Drawing;

[Serializable]
[Version(2)]
public class ThresholdProfile {
    private int category;
    private string name;
    private int[] primaryLimits;
    private int[] secondaryLimits;
    private double lowSlope;
    private double lowOffset;
    private double highSlope;
    private double highOffset;
    public ThresholdProfile(string[] values) {
        // The expected order is category, name, limits interleaved as primary/secondary pairs,
        // then low slope, low offset, high slope and high offset. A short array leaves the
        // remaining fields at zero, or leaves the limit arrays null if it ends before them.
        try {
            int index = 0;
            category = int.Parse(values[index++]);
            this.name = values[index++];
            this.primaryLimits = new int[3];
            this.secondaryLimits = new int[3];
            for (int i = 0; i < 3; i++) {
                this.primaryLimits[i] = NumberUtilities.ParseRoundedInt(values[index++]);
                this.secondaryLimits[i] = NumberUtilities.ParseRoundedInt(values[index++]);
            }
            this.lowSlope = NumberUtilities.ParseDouble(values[index++]);
            this.lowOffset = NumberUtilities.ParseDouble(values[index++]);
            this.highSlope = NumberUtilities.ParseDouble(values[index++]);
            this.highOffset = NumberUtilities.ParseDouble(values[index++]);
        } catch (System.IndexOutOfRangeException) {
        }
    }
    public int Category {
        get {
            return category;
        }
    }
    public double EstimateValue(double grade, double power) {
        // A grade below 1 is read as a fraction, so 0.85 becomes 85.
        if (grade < 1d) {
            grade = grade * 100d;
        }
        double value;
        if (power < 0.125) {
            value = 0d;
        } else if (power < 10d) {
            // This uses the natural log and truncates the result. For example, grade 85, offset 5,
            // slope 3 and power 2 give 85 + 5 − 3·0.693 = 87.92, which becomes 87.
            value = (int) (grade + this.lowOffset - this.lowSlope * System.Math.Log(power));
        } else {
            value = (int) (grade + this.highOffset - this.highSlope * System.Math.Log(power));
        }
        return value;
    }
    public bool IsAcceptable(int year, double value, double power, bool primary) {
        int limit;
        if (primary) {
            limit = this.GetPrimaryLimit(year);
        } else {
            limit = this.GetSecondaryLimit(year);
        }
        // A power of exactly zero fails before the below-0.125 pass applies.
        if (power == 0d) {
            return false;
        }
        if (power < 0.125) {
            return true;
        }
        // A zero limit means no requirement for that year.
        if (limit == 0) {
            return true;
        }
        return value >= limit;
    }
    public Color GetStatusColor(double grade, double power, bool primary) {
        double value = this.EstimateValue(grade, power);
        int firstLimit;
        int secondLimit;
        if (primary) {
            // Year 2013 falls through to the first slot and 2015 maps to the second. Meeting the
            // second limit gives green, meeting only the first gives orange, and a zero limit
            // never qualifies.
            firstLimit = this.GetPrimaryLimit(2013);
            secondLimit = this.GetPrimaryLimit(2015);
        } else {
            firstLimit = this.GetSecondaryLimit(2013);
            secondLimit = this.GetSecondaryLimit(2015);
        }
        Color color;
        if (power < 0.125) {
            color = Color.White;
        } else if (value >= secondLimit && secondLimit > 0) {
            color = Color.Green;
        } else if (value >= firstLimit && firstLimit > 0) {
            color = Color.Orange;
        } else {
            color = Color.Red;
        }
        return color;
    }
    public int GetPrimaryLimit(int year) {
        if (year == 2017) {
            return this.primaryLimits[2];
        }
        if (year == 2015) {
            return this.primaryLimits[1];
        }
        return this.primaryLimits[0];
    }
    public int GetSecondaryLimit(int year) {
        if (year == 2017) {
            return this.secondaryLimits[2];
        }
        if (year == 2015) {
            return this.secondaryLimits[1];
        }
        return this.secondaryLimits[0];
    }
}
