/*
 * Checks that Cartesian axes draw their marks, grid, labels and titles, by rendering to a bitmap
 * and counting pixels in fixed bands of the 600 x 500 document. In that document the X axis runs
 * along row 417 from x 100 to 500. Axes gives both axes a 0 to 10 range, five label steps and the
 * given number format. ColumnsWith counts the pixel columns that hold a colour inside a row band,
 * so a one-pixel-wide vertical line counts once however long it is.
 */
using System.Drawing;
using SimpleCharting;
using Xunit;

public class AxisTests
{
	static readonly Rectangle XLabels = new Rectangle(60, 420, 480, 18);

	static SChart Axes(string format)
	{
		SChart chart = Charts.New();
		for (int i = 0; i < 2; i++)
		{
			chart.GetAxis(i, false).LabelTextFormat = format;
			chart.GetAxis(i, false).LabelNumber = 5;
			Charts.Range(chart, i, 0, 10);
		}
		return chart;
	}

	static int ColumnsWith(Bitmap bitmap, Color color, int top, int bottom)
	{
		int columns = 0;
		for (int x = 0; x < bitmap.Width; x++)
			if (Charts.Count(bitmap, color, new Rectangle(x, top, 1, bottom - top)) > 0) columns++;
		return columns;
	}

	[Fact]
	public void AxesDrawMarksGridLabelsAndTitles()
	{
		SChart chart = Axes("0.0");
		LineAxis x = (LineAxis)chart.GetAxis(0, false);
		x.GridPen = new Pen(Color.Lime);
		x.MarkPen = new Pen(Color.Magenta);
		x.MarkNumber = 10;
		x.Title = "Month";
		Bitmap bitmap = Charts.Draw(chart);
		// Grid lines stand at each of the ten marks, over the whole plot height.
		Assert.Equal(10, ColumnsWith(bitmap, Color.Lime, 90, 410));
		// Ten marks over 400 pixels stand 40 apart, so x 180 (100 + 2 × 40) is a grid column, and
		// more than 300 of its 320 rows must be lime.
		Assert.True(Charts.Count(bitmap, Color.Lime, new Rectangle(180, 90, 1, 320)) > 300);
		Assert.Equal(10, ColumnsWith(bitmap, Color.Magenta, 412, 417));
		Assert.True(Charts.Ink(bitmap, XLabels) > 100);
		// The title sits below the labels, centred near x 300, the middle of the X axis.
		Assert.True(Charts.Count(bitmap, Color.DarkBlue, new Rectangle(250, 438, 100, 30)) > 20);

		x.HasGrid = false;
		Assert.Equal(0, Charts.Count(Charts.Draw(chart), Color.Lime));
	}

	[Fact]
	public void LabelTextFollowsTheFormatOrTheTextSetByHand()
	{
		// With format "0" the end label is "10"; with "0.0000" it becomes "10.0000", which gives
		// more than twice the ink.
		int shortLabels = Charts.Ink(Charts.Draw(Axes("0")), XLabels);
		SChart chart = Axes("0.0000");
		Assert.True(Charts.Ink(Charts.Draw(chart), XLabels) > 2 * shortLabels);
		// Five label steps give six labels, indexes 0 to 5; index 6 throws below.
		for (int i = 0; i <= 5; i++)
			chart.GetAxis(0, false).SetLabelText(i, "");
		Assert.Equal(0, Charts.Ink(Charts.Draw(chart), new Rectangle(60, 422, 480, 16)));
		Assert.Throws<SChartException>(() => chart.GetAxis(0, false).SetLabelText(6, "x"));
	}

	[Fact]
	public void VerticalTitleKeepsClearOfALeftLegend()
	{
		SChart chart = Axes("0.0");
		chart.GetAxis(1, false).Title = string.Join(" ", System.Linq.Enumerable.Repeat("a long vertical axis title", 20));
		chart.LegendOption = LegendOptionType.Left;
		Bitmap bitmap = Charts.Draw(chart);
		// The legend takes the left sixth (x < 100); the title wraps into the strip between it and
		// the labels, and Mono's measure lets its last line run up to a line's height past it.
		Assert.True(Charts.Count(bitmap, Color.DarkBlue, new Rectangle(80, 80, 120, 340)) > 100);
		Assert.Equal(0, Charts.Count(bitmap, Color.DarkBlue, new Rectangle(0, 0, 80, 500)));
	}

	[Theory]
	[InlineData(LabelTextOrientationType.Horizontal, 5, 20)]
	[InlineData(LabelTextOrientationType.VerticalUpward, 30, 80)]
	[InlineData(LabelTextOrientationType.VerticalDownward, 30, 80)]
	[InlineData(LabelTextOrientationType.Upward45Degree, 20, 60)]
	[InlineData(LabelTextOrientationType.Downward45Degree, 20, 60)]
	public void LabelsTurnWithTheirOrientation(LabelTextOrientationType orientation, int minHeight, int maxHeight)
	{
		SChart chart = Axes("0.000");
		chart.GetAxis(0, false).HasGrid = false;
		chart.GetAxis(1, false).HasGrid = false;
		((LineAxis)chart.GetAxis(0, false)).LabelTextOrientation = orientation;
		((LineAxis)chart.GetAxis(1, false)).LabelTextOrientation = orientation;
		Bitmap bitmap = Charts.Draw(chart);
		// If no row has ink, bottom - top stays at -500 and fails the range check.
		int top = 500, bottom = 0;
		for (int y = 422; y < 500; y++)
			if (Charts.Ink(bitmap, new Rectangle(60, y, 480, 1)) > 0)
			{
				top = System.Math.Min(top, y);
				bottom = y;
			}
		Assert.InRange(bottom - top, minHeight, maxHeight);
		// The Y axis labels stay left of the axis.
		Assert.True(Charts.Ink(bitmap, new Rectangle(0, 60, 97, 360)) > 50);
	}
}
