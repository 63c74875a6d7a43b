/*
 * Checks how a line chart draws its line, markers, marker text, shadows and clipping, and what a
 * NoChart placeholder shows. Each check counts pixels around points placed with Charts.At on 0 to
 * 10 axes. Line builds a red, 2-pixel line with one point per entry of xs and takes ys at the same
 * index, so ys must be at least as long.
 */
using System.Drawing;
using SimpleCharting;
using Xunit;

public class LineChartTests
{
	static LineChart Line(SChart chart, double[] xs, double[] ys)
	{
		LineChart line = (LineChart)chart.CreateChart(ChartType.Line, xs.Length);
		line.LinePen = new Pen(Color.Red, 2);
		for (int i = 0; i < xs.Length; i++)
		{
			line.SetData(0, i, xs[i]);
			line.SetData(1, i, ys[i]);
		}
		return line;
	}

	[Fact]
	public void LineChartDrawsItsLineAfterAutoSetup()
	{
		SChart chart = Charts.New();
		Line(chart, new double[] {0, 1, 2}, new double[] {0, 2, 4});
		chart.AutoSetup();
		Assert.True(Charts.Count(Charts.Draw(chart), Color.Red) > 300);
	}

	[Theory]
	[InlineData(MarkerStyleType.Square)]
	[InlineData(MarkerStyleType.Triangle)]
	[InlineData(MarkerStyleType.Diamond)]
	[InlineData(MarkerStyleType.Circle)]
	public void HiddenLineLeavesAMarkerOnEveryPoint(MarkerStyleType style)
	{
		SChart chart = Charts.Ranged();
		LineChart line = Line(chart, new double[] {2, 5, 8}, new double[] {2, 5, 8});
		// Only markers remain: each point's 17 x 17 box holds red, while (3.5, 3.5), 60 pixels
		// from the nearest point, holds none.
		line.HideLine = true;
		line.DataMarkerStyle = style;
		line.DataMarkerSize = 4;
		chart.AutoSetup();
		Bitmap bitmap = Charts.Draw(chart);
		foreach (int v in new int[] {2, 5, 8})
			Assert.True(Charts.Count(bitmap, Color.Red, Charts.Around(Charts.At(v, v), 8)) > 10);
		Assert.Equal(0, Charts.Count(bitmap, Color.Red, Charts.Around(Charts.At(3.5, 3.5), 10)));
	}

	[Fact]
	public void MarkerPaintsInTheColourSetAfterItIsMade()
	{
		Bitmap bitmap = new Bitmap(20, 20);
		DataMarker marker = new DataMarker(Color.Red, new Point(10, 10), MarkerStyleType.Square, 4);
		// The colour is changed after construction; Paint uses the new blue and leaves no red.
		marker.MarkerColor = Color.Blue;
		using (Graphics graphics = Graphics.FromImage(bitmap))
			marker.Paint(graphics);
		Assert.True(Charts.Count(bitmap, Color.Blue) > 30);
		Assert.Equal(0, Charts.Count(bitmap, Color.Red));
	}

	[Fact]
	public void MarkerTextShowsTheValueBesideTheMarker()
	{
		SChart chart = Charts.Ranged();
		LineChart line = Line(chart, new double[] {2, 6}, new double[] {2, 6});
		line.HideLine = true;
		line.DataMarkerSize = 3;
		chart.AutoSetup();
		Point point = Charts.At(6, 6);
		// The box lies right of the marker at (6, 6) and stays empty until marker text is turned
		// on with format "0.00".
		Rectangle textArea = new Rectangle(point.X + 6, point.Y - 6, 30, 16);
		Assert.Equal(0, Charts.Ink(Charts.Draw(chart), textArea));
		line.HasMarkerText = true;
		line.MarkerTextFormat = "0.00";
		Assert.True(Charts.Ink(Charts.Draw(chart), textArea) > 10);
	}

	[Fact]
	public void SegmentsToPointsOutsideTheRangeAreCutAtTheAxisEdges()
	{
		SChart chart = Charts.Ranged();
		// (3, 15) lies above the Y range, (9, -4) below it.
		Line(chart, new double[] {1, 3, 6, 9}, new double[] {2, 15, 5, -4});
		chart.AutoSetup();
		Bitmap bitmap = Charts.Draw(chart);
		// No red above row 82, just over the top of the Y axis at 84 (417 − 333), and none from
		// row 420 down.
		Assert.Equal(0, Charts.Count(bitmap, Color.Red, new Rectangle(0, 0, 600, 82)));
		Assert.Equal(0, Charts.Count(bitmap, Color.Red, new Rectangle(0, 420, 600, 80)));
		// (6, 5) to (9, -4) crosses the bottom edge at x = 7.67.
		Assert.True(Charts.Count(bitmap, Color.Red, Charts.Around(Charts.At(7.6, 0.3), 5)) > 3);
		// (1, 2) to (3, 15) rises 13 per 2 X units, so it meets y 10 at x 1 + 2 × 8 / 13 ≈ 2.23.
		Assert.True(Charts.Count(bitmap, Color.Red, Charts.Around(Charts.At(2.2, 9.7), 6)) > 3);
		// Zoomed, every length doubles and the cut stays at the top edge.
		chart.ZoomRate = 2;
		// The control is enlarged along with the zoom so that DrawToBitmap covers the whole
		// doubled document.
		chart.Size = new Size(1200, 1000);
		Point top = Charts.At(2.2, 9.7);
		Assert.True(Charts.Count(Charts.Draw(chart), Color.Red, Charts.Around(new Point(2 * top.X, 2 * top.Y), 8)) > 3);
	}

	[Fact]
	public void ShadowFillsBetweenTheLineAndItsAxisUntilCleared()
	{
		SChart chart = Charts.Ranged();
		LineChart line = Line(chart, new double[] {1, 9}, new double[] {4, 8});
		line.CreateShadow(new Axis[] {chart.GetAxis(0, false)});
		chart.AutoSetup();
		Bitmap bitmap = Charts.Draw(chart);
		// A shadow toward the X axis fills below the line, which runs from y 4 to y 8, so (5, 2)
		// is shaded and (5, 9) is not.
		Assert.True(Charts.Count(bitmap, Color.LightGray, Charts.Around(Charts.At(5, 2), 20)) > 1000);
		Assert.Equal(0, Charts.Count(bitmap, Color.LightGray, Charts.Around(Charts.At(5, 9), 10)));
		line.ClearShadow();
		Assert.Equal(0, Charts.Count(Charts.Draw(chart), Color.LightGray));
		// Toward the Y axis the shadow lies left of the line, not below the X axis.
		line.CreateShadow(new Axis[] {chart.GetAxis(1, false)});
		bitmap = Charts.Draw(chart);
		Assert.True(Charts.Count(bitmap, Color.LightGray, Charts.Around(Charts.At(2, 6), 20)) > 1000);
		Assert.Equal(0, Charts.Count(bitmap, Color.LightGray, new Rectangle(0, 420, 600, 80)));
	}

	[Fact]
	public void PlaceholderShowsItsMessageInThePlotArea()
	{
		SChart chart = Charts.New();
		NoChart placeholder = (NoChart)chart.CreateChart(ChartType.NoChart, 1);
		placeholder.ChartMessage = "No data";
		chart.AutoSetup();
		// The message starts a fifth along the X axis and three fifths up the Y axis.
		Assert.True(Charts.Count(Charts.Draw(chart), Color.Blue, new Rectangle(180, 217, 80, 25)) > 30);
	}
}
