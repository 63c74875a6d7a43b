/*
 * Checks the control's own painting and UI: title, subtitle and border, the legend panel's bounds
 * and entries, zoom, mouse-hover data labels, and Clear with Repaint. Chart gives a two-point line
 * and a one-place, three-bar combo whose middle bar has no legend text, so the legend holds three
 * entries. Legend finds the child panel named "pnlLegend", and DrawLegend renders that panel
 * alone.
 */
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using SimpleCharting;
using Xunit;

public class ControlTests
{
	static Panel Legend(SChart chart)
	{
		return (Panel)chart.Controls.Find("pnlLegend", false)[0];
	}

	/// <summary>A line and a three-bar combo chart, of which the middle bar has no legend text.</summary>
	static SChart Chart()
	{
		SChart chart = Charts.Ranged();
		LineChart line = (LineChart)chart.CreateChart(ChartType.Line, 2);
		line.LinePen = new Pen(Color.Red, 2);
		line.LegendText = "Line";
		line.SetData(0, 0, 2); line.SetData(1, 0, 3);
		line.SetData(0, 1, 6); line.SetData(1, 1, 7);
		ComboBlockChart bars = (ComboBlockChart)chart.CreateComboChart(ChartType.ComboBlock, 1, 3);
		bars.SetBlockLocationData(0, 8);
		bars.SetBlockHeightData(new int[] {0, 0, 0}, new double[] {1, 1, 1});
		bars.SetLegendText(0, "North");
		bars.SetLegendText(2, "South");
		chart.AutoSetup();
		return chart;
	}

	static Bitmap DrawLegend(SChart chart)
	{
		Panel panel = Legend(chart);
		Bitmap bitmap = new Bitmap(panel.Width, panel.Height);
		panel.DrawToBitmap(bitmap, new Rectangle(0, 0, panel.Width, panel.Height));
		return bitmap;
	}

	static int InkWidth(Bitmap bitmap, Rectangle band)
	{
		int left = -1, right = -1;
		for (int x = band.Left; x < band.Right; x++)
			if (Charts.Ink(bitmap, new Rectangle(x, band.Top, 1, band.Height)) > 0)
			{
				if (left < 0) left = x;
				right = x;
			}
		// With no ink in the band, left and right both stay -1 and the width is 0.
		return right - left;
	}

	[Fact]
	public void TitleSubtitleLinesAndBorderAreDrawn()
	{
		SChart chart = Chart();
		chart.Title = "Sales";
		chart.SubTitle = "a\nb\nthe third line";
		chart.TitleColor = Color.Green;
		Bitmap bitmap = Charts.Draw(chart);
		Assert.True(Charts.Count(bitmap, Color.Green, new Rectangle(250, 0, 100, 21)) > 20);
		// The third subtitle line is not wrapped or cut.
		Assert.True(InkWidth(bitmap, new Rectangle(200, 46, 200, 12)) > 60);
		// The default has no border, so the two left columns hold no black.
		Assert.Equal(0, Charts.Count(bitmap, Color.Black, new Rectangle(0, 10, 2, 480)));
		chart.BorderStyle = BorderStyleType.Line;
		Assert.True(Charts.Count(Charts.Draw(chart), Color.Black, new Rectangle(0, 10, 2, 480)) > 400);
	}

	[Theory]
	[InlineData(LegendOptionType.Left, 0, 125, 100, 250, 105)]
	[InlineData(LegendOptionType.Right, 500, 125, 100, 250, 105)]
	[InlineData(LegendOptionType.Bottom, 150, 416, 300, 83, 70)]
	public void LegendPanelIsPlacedForItsOption(LegendOptionType option, int x, int y, int width, int height, int scrollHeight)
	{
		SChart chart = Chart();
		Assert.False(Legend(chart).Visible);
		// Three entries: one row each beside the plot, two to a row below it.
		chart.LegendOption = option;
		Assert.True(Legend(chart).Visible);
		Assert.Equal(new Rectangle(x, y, width, height), Legend(chart).Bounds);
		Assert.Equal(scrollHeight, Legend(chart).AutoScrollMinSize.Height);
		chart.LegendOption = LegendOptionType.Hide;
		Assert.False(Legend(chart).Visible);
	}

	[Fact]
	public void LegendListsEachChartWithALegendText()
	{
		SChart chart = Chart();
		chart.DisplayLegendsPerRow = 3;
		chart.LegendOption = LegendOptionType.Bottom;
		Bitmap bitmap = DrawLegend(chart);
		// Columns are 90 wide and rows 35 high: the line's sample, then two bars in row 0.
		Assert.True(Charts.Count(bitmap, Color.Red, new Rectangle(0, 8, 90, 8)) > 50);
		Assert.True(Charts.Ink(bitmap, new Rectangle(95, 8, 80, 8)) > 200);
		Assert.True(Charts.Ink(bitmap, new Rectangle(185, 8, 80, 8)) > 200);
		// The second row is empty, because the middle bar has no legend text and adds no entry.
		Assert.Equal(0, Charts.Ink(bitmap, new Rectangle(5, 40, 260, 25)));

		Rectangle text = new Rectangle(0, 17, 265, 18);
		int ink = Charts.Ink(bitmap, text);
		chart.LegendTextFont = new Font(FontFamily.GenericSansSerif, 11);
		chart.LegendOption = LegendOptionType.Bottom;
		Assert.True(Charts.Ink(DrawLegend(chart), text) > ink * 3 / 2);

		// A control with no coordinate system refuses a shown legend but accepts Hide.
		Assert.Throws<SChartException>(() => new SChart().LegendOption = LegendOptionType.Left);
		new SChart().LegendOption = LegendOptionType.Hide;
	}

	[Fact]
	public void ZoomScalesTheDocumentTitleAndLegend()
	{
		SChart chart = Chart();
		chart.Title = "Sales";
		chart.LegendOption = LegendOptionType.Bottom;
		chart.ZoomRate = 2;
		// Zoom 2 doubles the 600 x 500 document, the legend panel's bounds and the 12-point title
		// font.
		Assert.Equal(new Size(1200, 1000), chart.AutoScrollMinSize);
		Assert.Equal(new Rectangle(300, 833, 600, 166), Legend(chart).Bounds);
		Assert.Equal(24f, chart.GetAxis(0, false).CoordinateSystem.TitleFont.Size);
		chart.ZoomRateMultiplier = 2;
		// 0.5 × 2 gives a rate of 1, and the document returns to 600 x 500.
		chart.ZoomRate = 0.5;
		Assert.Equal(1, chart.ZoomRate);
		Assert.Equal(new Size(600, 500), chart.AutoScrollMinSize);
		Assert.Throws<SChartException>(() => chart.ZoomRate = 0);
		Assert.Throws<SChartException>(() => chart.ZoomRate = -1);
	}

	static DataLabel[] HoverAt(SChart chart, Point point)
	{
		chart.ShowDataLabel = true;
		Charts.Draw(chart);
		typeof(Control).GetMethod("OnMouseMove", BindingFlags.NonPublic | BindingFlags.Instance)
			.Invoke(chart, new object[] {new MouseEventArgs(MouseButtons.None, 0, point.X, point.Y, 0)});
		return chart.GetAxis(0, false).CoordinateSystem.GetDataLabels();
	}

	static string Text(DataLabel label)
	{
		return (string)typeof(DataLabel).GetField("text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(label);
	}

	[Fact]
	public void HoverLabelShowsThePointNearTheMouse()
	{
		SChart chart = Chart();
		LineChart line = (LineChart)chart.GetCharts()[0];
		DataLabel label = HoverAt(chart, Charts.At(6, 7))[0];
		// The hovered point is (6, 7), shown with three decimals in the line's pen colour.
		Assert.Equal("(6.000, 7.000)", Text(label));
		Assert.Equal(Color.Red, ((SolidBrush)label.TextBrush).Color);
		line.DataLabelShowX = false;
		Assert.Equal("7.000", Text(HoverAt(chart, Charts.At(6, 7))[0]));
		line.SetDataLabelText(1, "peak");
		Assert.Equal("peak", Text(HoverAt(chart, Charts.At(6, 7))[0]));
		// No point lies near (4, 4), so the first label is null.
		Assert.Null(HoverAt(chart, Charts.At(4, 4))[0]);
		// A bar is hit at its top edge; bars show y alone in their own brush. The stacked
		// bars' second one starts at 1 and ends at 2.
		ComboBlockChart bars = (ComboBlockChart)chart.GetCharts()[1];
		// Five pixels right of the bar location at x 8, at height 2 where the second stacked bar
		// ends; the label reports that bar's own height, 1.
		label = HoverAt(chart, new Point(Charts.At(8, 0).X + 5, Charts.At(0, 2).Y))[0];
		Assert.Equal("1.000", Text(label));
		Assert.Same(bars.GetBlockBrush(1), label.TextBrush);
	}

	[Fact]
	public void ClearEmptiesTheControlAndRepaintHidesTheLegend()
	{
		SChart chart = Chart();
		chart.LegendOption = LegendOptionType.Right;
		chart.Clear();
		// Clear leaves the control blank, but the legend panel stays visible until Repaint.
		Assert.Equal(0, Charts.Ink(Charts.Draw(chart), new Rectangle(0, 0, 600, 500)));
		Assert.True(Legend(chart).Visible);
		chart.Repaint();
		Assert.False(Legend(chart).Visible);
		Assert.Throws<SChartException>(() => chart.GetAxis(0, false));
	}
}
