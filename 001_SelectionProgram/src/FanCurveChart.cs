using System;
using System.Drawing;

/// <summary>
/// The axes of the fan charts (SelectionProgram.cs draws the curves onto them).
/// </summary>
public partial class FanCurveChart
{
    /// <summary>
    /// Draws the frame, the grid with its values and the axis titles of one chart on the
    /// current image: flow along the bottom, the chart's quantity up the side.
    /// </summary>
    private void b(ChartKind kind)
    {
        Pen gridPen = new Pen(Color.Gainsboro, 1);
        Font font = new Font(FontFamily.GenericSansSerif, 7f, FontStyle.Regular);
        int bottom = TopMargin + plotHeight;
        double yMin, yMax;
        string title;
        if (kind == ChartKind.Pressure)
        {
            yMin = pressureMin;
            yMax = pressureMax;
            title = pressureLabel;
        }
        else if (kind == ChartKind.Power)
        {
            yMin = powerMin;
            yMax = powerMax;
            title = powerLabel;
        }
        else
        {
            yMin = efficiencyMin;
            yMax = efficiencyMax;
            title = efficiencyLabel;
        }

        // Flow grid: every increment on a linear axis, each decade step on a log axis.
        double step = GetAxisIncrement((float)xMin, (float)xMax);
        double value = axisScale == AxisScale.Linear ? 0 : xMin;
        for (int i = 0; i < 100 && value <= xMax * 1.0001 && step > 0; i++)
        {
            int x = ToX(value);
            graphics.DrawLine(gridPen, x, TopMargin, x, bottom);
            graphics.DrawString(value.ToString("0.###"), font, Brushes.Black, x - 10, bottom + 2);
            value = axisScale == AxisScale.Linear ? value + step : NumberUtilities.RoundSignificant(value, true, true);
        }

        step = GetAxisIncrement((float)yMin, (float)yMax);
        value = axisScale == AxisScale.Linear ? 0 : yMin;
        for (int i = 0; i < 100 && value <= yMax * 1.0001 && step > 0; i++)
        {
            int y;
            if (kind == ChartKind.Pressure)
            {
                y = ToPressureY(value);
            }
            else if (kind == ChartKind.Power)
            {
                y = ToPowerY(value);
            }
            else
            {
                y = ToEfficiencyY(value);
            }
            graphics.DrawLine(gridPen, LeftMargin, y, LeftMargin + plotWidth, y);
            graphics.DrawString(value.ToString("0.##"), font, Brushes.Black, 2, y - 6);
            value = axisScale == AxisScale.Linear ? value + step : NumberUtilities.RoundSignificant(value, true, true);
        }

        graphics.DrawRectangle(Pens.Black, LeftMargin, TopMargin, plotWidth, plotHeight);
        graphics.DrawString(title, font, Brushes.Black, LeftMargin + 4, TopMargin + 2);
        graphics.DrawString(FlowAxisLabel, font, Brushes.Black, LeftMargin + plotWidth / 2 - 40, bottom + 14);
    }
}
