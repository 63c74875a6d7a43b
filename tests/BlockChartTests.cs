/*
 * Checks where block and combo block charts draw on the 0 to 10 axes from Charts.Ranged, where x 5
 * maps to pixel 300. Span returns the first and last x of an exact colour on one row, or {-1, -1}
 * when the colour is absent, so each assert pins a block's edges, or its absence, at one height.
 */
using System.Drawing;
using SimpleCharting;
using Xunit;

public class BlockChartTests
{
	/// <summary>Left and right edges of a colour on one pixel row.</summary>
	static int[] Span(Bitmap bitmap, Color color, int y)
	{
		int left = -1, right = -1;
		for (int x = 0; x < bitmap.Width; x++)
			if (bitmap.GetPixel(x, y).ToArgb() == color.ToArgb())
			{
				if (left < 0) left = x;
				right = x;
			}
		return new int[] {left, right};
	}

	[Theory]
	[InlineData(BlockHorizontalAlignment.Center, 1, 305)]
	[InlineData(BlockHorizontalAlignment.Left, 0, 300)]
	[InlineData(BlockHorizontalAlignment.Right, 0, 290)]
	public void BlockStandsOnTheXAxisAtItsAlignment(BlockHorizontalAlignment alignment, double offset, int left)
	{
		SChart chart = Charts.Ranged();
		BlockChart block = (BlockChart)chart.CreateChart(ChartType.Block, 1);
		block.BlockBrush = new SolidBrush(Color.Orange);
		block.BlockWidth = 10;
		block.HorizontalAlignment = alignment;
		block.HorizontalOffset = offset;
		block.SetData(0, 0, 5);
		block.SetData(1, 0, 6);
		chart.AutoSetup();
		Bitmap bitmap = Charts.Draw(chart);
		// Row 410 lies just above the origin row 417, so the block stands on the axis; it is full
		// width two rows under its top at y 6 and absent three rows above it.
		Assert.Equal(new int[] {left, left + 9}, Span(bitmap, Color.Orange, 410));
		Assert.Equal(new int[] {left, left + 9}, Span(bitmap, Color.Orange, Charts.At(5, 6).Y + 2));
		Assert.Equal(new int[] {-1, -1}, Span(bitmap, Color.Orange, Charts.At(5, 6).Y - 3));
	}

	[Fact]
	public void BlockPastTheAxisEndIsAnOutline()
	{
		SChart chart = Charts.Ranged();
		BlockChart block = (BlockChart)chart.CreateChart(ChartType.Block, 1);
		block.BlockBrush = new SolidBrush(Color.Orange);
		block.BlockWidth = 10;
		block.SetData(0, 0, 5);
		block.SetData(1, 0, 15);
		chart.AutoSetup();
		Bitmap bitmap = Charts.Draw(chart);
		// Height 15 passes the axis end at 10: columns 303 to 307 stay unfilled, while the left
		// edge and the top edge at y 84 (417 − 333) are drawn.
		Assert.Equal(0, Charts.Count(bitmap, Color.Orange, new Rectangle(303, 100, 5, 300)));
		Assert.True(Charts.Count(bitmap, Color.Orange, new Rectangle(299, 100, 3, 300)) >= 300);
		Assert.True(Charts.Count(bitmap, Color.Orange, new Rectangle(299, 82, 12, 3)) >= 10);
	}

	/// <summary>
	/// One location at x 5 holds two left-aligned bars of heights 3 and 4, so the first bar starts
	/// at pixel 300.
	/// </summary>
	static ComboBlockChart Combo(SChart chart, ComboBlockChartType type)
	{
		ComboBlockChart combo = (ComboBlockChart)chart.CreateComboChart(ChartType.ComboBlock, 1, 2);
		combo.ComboBlockType = type;
		combo.HorizontalAlignment = BlockHorizontalAlignment.Left;
		combo.BlockWidth = 10;
		combo.SetBlockBrush(0, new SolidBrush(Color.Orange));
		combo.SetBlockBrush(1, new SolidBrush(Color.Purple));
		combo.SetBlockLocationData(0, 5);
		combo.SetBlockHeightData(new int[] {0, 0}, new double[] {3, 4});
		chart.AutoSetup();
		return combo;
	}

	[Fact]
	public void ParallelBlocksStandSideBySide()
	{
		SChart chart = Charts.Ranged();
		Combo(chart, ComboBlockChartType.Parallel);
		Bitmap bitmap = Charts.Draw(chart);
		Assert.Equal(new int[] {300, 309}, Span(bitmap, Color.Orange, 410));
		Assert.Equal(new int[] {310, 319}, Span(bitmap, Color.Purple, 410));
		// Height 3.5 is above the first bar's 3 and below the second's 4.
		Assert.Equal(new int[] {310, 319}, Span(bitmap, Color.Purple, Charts.At(5, 3.5).Y));
		Assert.Equal(new int[] {-1, -1}, Span(bitmap, Color.Orange, Charts.At(5, 3.5).Y));
	}

	[Fact]
	public void OverlaidBlocksStackOnTheHeightsBelow()
	{
		SChart chart = Charts.Ranged();
		Combo(chart, ComboBlockChartType.Overlaid);
		Bitmap bitmap = Charts.Draw(chart);
		Assert.Equal(new int[] {300, 309}, Span(bitmap, Color.Orange, Charts.At(5, 1).Y));
		Assert.Equal(new int[] {-1, -1}, Span(bitmap, Color.Purple, Charts.At(5, 1).Y));
		Assert.Equal(new int[] {300, 309}, Span(bitmap, Color.Purple, Charts.At(5, 6.5).Y));
		// Stacked, the second bar runs from 3 to 7, so it shows at 6.5 but not at 7.3.
		Assert.Equal(new int[] {-1, -1}, Span(bitmap, Color.Purple, Charts.At(5, 7.3).Y));
		// A second paint stacks from the axis again.
		Assert.Equal(new int[] {-1, -1}, Span(Charts.Draw(chart), Color.Purple, Charts.At(5, 7.3).Y));
	}
}
