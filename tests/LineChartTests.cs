using System.Drawing;
using SimpleCharting;
using Xunit;

public class LineChartTests
{
	[Fact]
	public void LineChartDrawsItsLineAfterAutoSetup()
	{
		SChart chart = new SChart();
		chart.CreateCoordinateSystem(CoordinateSystemType.CartesianSystem, 2);
		LineChart line = (LineChart)chart.CreateChart(ChartType.Line, 3);
		line.LinePen = new Pen(Color.Red, 3);
		for (int i = 0; i < 3; i++)
		{
			line.SetData(0, i, i);
			line.SetData(1, i, i * 2);
		}
		chart.AutoSetup();
		Bitmap bitmap = new Bitmap(chart.Width, chart.Height);
		chart.DrawToBitmap(bitmap, new Rectangle(0, 0, chart.Width, chart.Height));
		int red = 0;
		for (int x = 0; x < bitmap.Width; x++)
			for (int y = 0; y < bitmap.Height; y++)
				if (bitmap.GetPixel(x, y).ToArgb() == Color.Red.ToArgb()) red++;
		Assert.True(red > 100, "red pixels: " + red);
	}
}
