using System;
using System.Drawing;
using System.Windows.Forms;
using SimpleCharting;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Test helpers: a chart made as a host makes it, drawn with DrawToBitmap, and pixel counts.
/// With the legend hidden the 600 x 500 document puts the origin at (100, 417), the X axis
/// 400 pixels long and the Y axis 333.
/// </summary>
static class Charts
{
	public static SChart New()
	{
		SChart chart = new SChart();
		chart.CreateCoordinateSystem(CoordinateSystemType.CartesianSystem, 2);
		return chart;
	}

	/// <summary>A chart whose axes both run from 0 to 10, set by hand.</summary>
	public static SChart Ranged()
	{
		SChart chart = New();
		Range(chart, 0, 0, 10);
		Range(chart, 1, 0, 10);
		return chart;
	}

	public static void Range(SChart chart, int dimension, double start, double end)
	{
		chart.GetAxis(dimension, false).StartValue = start;
		chart.GetAxis(dimension, false).EndValue = end;
	}

	public static Bitmap Draw(SChart chart)
	{
		Bitmap bitmap = new Bitmap(chart.Width, chart.Height);
		chart.DrawToBitmap(bitmap, new Rectangle(0, 0, chart.Width, chart.Height));
		return bitmap;
	}

	/// <summary>Pixel of a value pair on axes 0..10 by 0..10.</summary>
	public static Point At(double x, double y)
	{
		return new Point(100 + (int)(x * 40), 417 - (int)(y * 33.333));
	}

	public static int Count(Bitmap bitmap, Color color, Rectangle area)
	{
		int count = 0;
		area.Intersect(new Rectangle(0, 0, bitmap.Width, bitmap.Height));
		for (int x = area.Left; x < area.Right; x++)
			for (int y = area.Top; y < area.Bottom; y++)
				if (bitmap.GetPixel(x, y).ToArgb() == color.ToArgb()) count++;
		return count;
	}

	public static int Count(Bitmap bitmap, Color color)
	{
		return Count(bitmap, color, new Rectangle(0, 0, bitmap.Width, bitmap.Height));
	}

	/// <summary>Pixels that are not white, such as antialiased text.</summary>
	public static int Ink(Bitmap bitmap, Rectangle area)
	{
		return area.Width * area.Height - Count(bitmap, Color.White, area);
	}

	public static Rectangle Around(Point point, int radius)
	{
		return new Rectangle(point.X - radius, point.Y - radius, 2 * radius + 1, 2 * radius + 1);
	}

	/// <summary>
	/// Acts on a modal form once it is open: a timer on the test's thread ticks inside the
	/// dialog's message loop.
	/// </summary>
	public static void WhenOpen(Func<Form, bool> isIt, Action<Form> act)
	{
		Timer timer = new Timer();
		timer.Interval = 100;
		timer.Tick += delegate
		{
			Form[] forms = new Form[Application.OpenForms.Count];
			((System.Collections.ICollection)Application.OpenForms).CopyTo(forms, 0);
			foreach (Form form in forms)
				if (form.Visible && isIt(form))
				{
					timer.Stop();
					act(form);
					return;
				}
		};
		timer.Start();
	}
}
