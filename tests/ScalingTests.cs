/*
 * Checks the Y ranges, label counts and formats that AutoSetup picks under the default, smart and
 * smart-wide algorithms, with a fixed minimum, and with a secondary axis. It also calls
 * ScaleUtility.SetAxisRange directly. Line and SetY place the values at x 1, 2, 3 and onward, so X
 * spans 1 to n.
 */
using System.Drawing;
using SimpleCharting;
using Xunit;

public class ScalingTests
{
	static LineChart Line(SChart chart, double[] ys)
	{
		LineChart line = (LineChart)chart.CreateChart(ChartType.Line, ys.Length);
		line.LinePen = new Pen(Color.Red, 2);
		SetY(line, ys);
		return line;
	}

	static void SetY(LineChart line, double[] ys)
	{
		for (int i = 0; i < ys.Length; i++)
		{
			line.SetData(0, i, i + 1);
			line.SetData(1, i, ys[i]);
		}
	}

	[Fact]
	public void DefaultScalingCoversTheDataAndKeepsRangesSetByHand()
	{
		SChart chart = Charts.New();
		Line(chart, new double[] {3, 9, 5});
		chart.GetAxis(1, false).StartValue = 0;
		chart.AutoSetup();
		// Default scaling spans the data exactly, X 1 to 3 and Y up to 9, while the hand-set Y
		// start of 0 is kept.
		Assert.Equal(1, chart.GetAxis(0, false).StartValue);
		Assert.Equal(3, chart.GetAxis(0, false).EndValue);
		Assert.Equal(0, chart.GetAxis(1, false).StartValue);
		Assert.Equal(9, chart.GetAxis(1, false).EndValue);
	}

	[Theory]
	[InlineData(13, 87, 10, 90, 8, "#.0")]
	[InlineData(0.2, 0.7, 0.2, 0.7, 5, "#.00")]
	[InlineData(5, 5, 4, 6, 4, "#.0")]
	[InlineData(-5, -5, -6, -4, 4, "#.0")]
	public void SmartScalingSnapsToWholeCycles(double min, double max, double start, double end, int labels, string format)
	{
		SChart chart = Charts.New();
		Line(chart, new double[] {min, max});
		chart.SetAxisScalingAlgorithm(1, false, ScalingAlgorithmType.SMART_ALGORITHM);
		chart.AutoSetup();
		Axis y = chart.GetAxis(1, false);
		Assert.Equal(start, y.StartValue, 6);
		Assert.Equal(end, y.EndValue, 6);
		Assert.Equal(labels, y.LabelNumber);
		Assert.Equal(format, y.LabelTextFormat);
	}

	[Fact]
	public void SmartWideScalingWidensNearlyFlatData()
	{
		SChart chart = Charts.New();
		// 100 to 102 widens to 90 to 110 in 4 steps of 5.
		Line(chart, new double[] {100, 102});
		chart.SetAxisScalingAlgorithm(1, false, ScalingAlgorithmType.SMART_WIDE_ALGORITHM);
		chart.AutoSetup();
		Assert.Equal(90, chart.GetAxis(1, false).StartValue);
		Assert.Equal(110, chart.GetAxis(1, false).EndValue);
		Assert.Equal(4, chart.GetAxis(1, false).LabelNumber);
	}

	[Fact]
	public void FixedYMinimumReplacesTheDataMinimum()
	{
		SChart chart = Charts.New();
		LineChart line = Line(chart, new double[] {13, 87});
		chart.SetAxisScalingAlgorithm(1, false, ScalingAlgorithmType.SMART_ALGORITHM);
		chart.YAxisMinFixed = true;
		chart.YAxisMinValue = 5;
		chart.AutoSetup();
		// The fixed 5 replaces 13 as the start; the end still snaps 87 up to 90.
		Assert.Equal(5, chart.GetAxis(1, false).StartValue);
		Assert.Equal(90, chart.GetAxis(1, false).EndValue);
		// All data below the fixed minimum: the maximum becomes twice the minimum.
		SetY(line, new double[] {1, 2});
		chart.AutoSetup();
		Assert.Equal(5, chart.GetAxis(1, false).StartValue);
		Assert.Equal(10, chart.GetAxis(1, false).EndValue);
	}

	[Fact]
	public void AutoSetupAgainFollowsChangedData()
	{
		SChart chart = Charts.New();
		LineChart line = Line(chart, new double[] {0, 10});
		chart.SetAxisScalingAlgorithm(1, false, ScalingAlgorithmType.SMART_ALGORITHM);
		chart.AutoSetup();
		SetY(line, new double[] {20, 50});
		chart.AutoSetup();
		// The second AutoSetup follows the new data rather than keeping the first run's range.
		Assert.Equal(20, chart.GetAxis(1, false).StartValue);
		Assert.Equal(50, chart.GetAxis(1, false).EndValue);
		Assert.True(Charts.Count(Charts.Draw(chart), Color.Red) > 300);
	}

	[Theory]
	[InlineData(13, 87, 0, 100)]
	[InlineData(-37, -5, -40, 0)]
	[InlineData(5, 5, 0, 150)]
	[InlineData(0.25, 0.6, 0.24, 0.64)]
	public void SetAxisRangePicksTenStepsCoveringTheValues(double lo, double hi, double start, double end)
	{
		double startValue = 0, endValue = 0;
		ScaleUtility.SetAxisRange(lo, hi, ref startValue, ref endValue);
		Assert.Equal(start, startValue, 6);
		Assert.Equal(end, endValue, 6);
	}

	[Fact]
	public void SecondaryAxisIsDrawnOppositeAndScaledOnItsOwnCharts()
	{
		SChart chart = Charts.New();
		Line(chart, new double[] {1, 3});
		chart.CreateSecondaryAxis(1).LabelNumber = 4;
		Line(chart, new double[] {100, 200}).SetUseSecondaryAxis(1);
		chart.AutoSetup();
		// The primary Y axis is scaled on the first line alone, so the second line's 200 does not
		// reach it.
		Assert.Equal(3, chart.GetAxis(1, false).EndValue);
		Assert.Equal(100, chart.GetAxis(1, true).StartValue);
		Assert.Equal(200, chart.GetAxis(1, true).EndValue);
		Bitmap bitmap = Charts.Draw(chart);
		// The secondary axis stands at x 500, the right end of the X axis, with its labels to its
		// right.
		Assert.True(Charts.Count(bitmap, Color.Black, new Rectangle(499, 90, 3, 320)) > 300);
		Assert.True(Charts.Ink(bitmap, new Rectangle(505, 80, 95, 340)) > 50);
	}
}
