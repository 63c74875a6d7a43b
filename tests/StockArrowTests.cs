/*
 * Tests that stock and arrow charts on a ranged SChart draw the expected coloured marks, both when
 * created alone and as combo charts. Each test sets data, calls AutoSetup, draws a bitmap with
 * Charts.Draw, then checks colour counts in rectangles placed with Charts.At. The two assert
 * helpers hold the checks so both forms share them.
 */
using System.Drawing;
using SimpleCharting;
using Xunit;

public class StockArrowTests
{
	static void AssertStock(Bitmap bitmap, double x, double min, double max, double cur)
	{
		// The black strip is one pixel wide and trims 3 pixels off each end; for min 2 and max 8
		// its height is (8 - 2) * 33 - 6 = 192.
		Assert.True(Charts.Count(bitmap, Color.Black, new Rectangle(Charts.At(x, 0).X, Charts.At(0, max).Y + 3, 1, (int)((max - min) * 33) - 6)) > 50);
		Assert.True(Charts.Count(bitmap, Color.Blue, Charts.Around(Charts.At(x, min), 4)) > 10);
		Assert.True(Charts.Count(bitmap, Color.Red, Charts.Around(Charts.At(x, max), 4)) > 10);
		Assert.True(Charts.Count(bitmap, Color.Green, Charts.Around(Charts.At(x, cur), 4)) > 8);
		Point cross = Charts.At(x, cur);
		// The region from 10 to 40 pixels right of the current point, and up to 10 pixels above
		// it, must hold some ink.
		Assert.True(Charts.Ink(bitmap, new Rectangle(cross.X + 10, cross.Y - 10, 30, 10)) > 10);
	}

	[Fact]
	public void StockChartDrawsRangeMarksAndCurrentValue()
	{
		SChart chart = Charts.Ranged();
		StockChart stock = (StockChart)chart.CreateChart(ChartType.Stock, 1);
		stock.LinePen = new Pen(Color.Black);
		stock.DataMarkerSize = 4;
		stock.SetData(0, 2, 8, 5);
		chart.AutoSetup();
		// The short form puts entry 0 at x = 0.5.
		AssertStock(Charts.Draw(chart), 0.5, 2, 8, 5);
	}

	[Fact]
	public void StockComboChartIsBoundAndDrawn()
	{
		SChart chart = Charts.Ranged();
		// In the combo form the first value after the index is the x position, so entry 0 is
		// checked at x = 3 with min 1, max 6 and current 4.
		StockChart stock = (StockChart)chart.CreateComboChart(ChartType.Stock, 2, 3);
		stock.LinePen = new Pen(Color.Black);
		stock.DataMarkerSize = 4;
		stock.SetData(0, 3, 1, 6, 4);
		stock.SetData(1, 7, 2, 9, 8);
		chart.AutoSetup();
		Bitmap bitmap = Charts.Draw(chart);
		AssertStock(bitmap, 3, 1, 6, 4);
		AssertStock(bitmap, 7, 2, 9, 8);
	}

	static void AssertArrows(SChart chart, ArrowChart arrows)
	{
		arrows.LinePen = new Pen(Color.Black);
		arrows.ChartLineWidth = 1;
		arrows.DataMarkerSize = 4;
		// The three entries cover a rise from 2 to 8, a fall from 7 to 3 and no change at 5.
		arrows.SetData(0, 2, 8);
		arrows.SetData(1, 7, 3);
		arrows.SetData(2, 5, 5);
		chart.AutoSetup();
		Bitmap bitmap = Charts.Draw(chart);
		// A rise is a green line up to an arrow head, a fall a red one, no change a blue mark.
		Assert.True(Charts.Count(bitmap, Color.Green, new Rectangle(Charts.At(0.5, 0).X, Charts.At(0, 7).Y, 1, 120)) > 100);
		Assert.True(Charts.Count(bitmap, Color.Green, new Rectangle(Charts.At(0.5, 8).X - 4, Charts.At(0, 8).Y + 3, 3, 5)) > 0);
		Assert.True(Charts.Count(bitmap, Color.Red, new Rectangle(Charts.At(1.5, 0).X, Charts.At(0, 6).Y, 1, 60)) > 50);
		Assert.True(Charts.Count(bitmap, Color.Red, new Rectangle(Charts.At(1.5, 3).X - 4, Charts.At(0, 3).Y - 8, 3, 5)) > 0);
		Assert.True(Charts.Count(bitmap, Color.Blue, Charts.Around(Charts.At(2.5, 5), 4)) > 8);
		// The no-change column must contain no green at all.
		Assert.Equal(0, Charts.Count(bitmap, Color.Green, new Rectangle(Charts.At(2.5, 0).X - 5, 84, 10, 330)));
	}

	[Fact]
	public void ArrowChartShowsRiseFallAndNoChange()
	{
		SChart chart = Charts.Ranged();
		AssertArrows(chart, (ArrowChart)chart.CreateChart(ChartType.Arrow, 3));
	}

	[Fact]
	public void ArrowComboChartIsBoundAndDrawn()
	{
		SChart chart = Charts.Ranged();
		AssertArrows(chart, (ArrowChart)chart.CreateComboChart(ChartType.Arrow, 3, 5));
	}
}
