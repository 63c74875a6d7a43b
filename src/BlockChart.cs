using System;
using System.Drawing;

namespace SimpleCharting
{
	// BlockChart simply draws blocks standing on the reference axis(The first axis in its coordinate system,
	// which in most cases is the horizontal axis). Usually, it should be used with
	// CartesianSystem. Usages are shown in its derivates such as BarChart and VColumnChart
	public class BlockChart : SingleChart
	{
		public BlockChart()
		{
			this.dataLabelShowX = false;
		}

		protected BlockHorizontalAlignment horizontalAlignment;

		// Vertical Offset used to stack small blocks into a big one.
		protected int[] verticalOffset = null;

		// Offset with regard to the data point on the reference axis. Equals zero means the block 
		// will be centered by the data point; Equals -1/2 or 1/2 means the block will be shifted to 
		// its left/right by 1/2 BlockWidth unit. This is useful when multiple block chart need to be
		// shown together
		protected double horizontalOffset;

		#region For Combo\StackBlockChart
		internal BlockChart(ComboBlockChart parentComboBlock)
		{
			this.parentComboBlock = parentComboBlock;
		}
		protected ComboBlockChart parentComboBlock;

		internal override void InitChartData(int dataNumber)
		{
			base.InitChartData(dataNumber);
			// One stacking offset per data point; SetVerticalOffset and GetVerticalOffset index
			// this array, so they need InitChartData first.
			this.verticalOffset = new int[dataNumber];
		}
		#endregion

		// The pen used to draw the border line around the block
		protected Pen borderLinePen = null;
		public Pen BorderLinePen
		{
			get
			{
				return this.borderLinePen;
			}
			set
			{
				this.borderLinePen = value;
			}
		}

		//Vertical Offset
		public int GetVerticalOffset(int dataIndex)
		{
			return this.verticalOffset[dataIndex];
		}
		public void SetVerticalOffset(int dataIndex, int offset)
		{
			this.verticalOffset[dataIndex] = offset;
		}
		public double HorizontalOffset
		{
			get
			{
				return this.horizontalOffset;
			}
			set
			{
				this.horizontalOffset = value;
			}
		}
		
		public BlockHorizontalAlignment HorizontalAlignment
		{
			get
			{
				return this.horizontalAlignment;
			}
			set
			{
				this.horizontalAlignment = value;
			}
		}


		// width of the block in pixel
		protected int blockWidth = 8;
		public int BlockWidth
		{
			get
			{
				return this.blockWidth;
			}
			set
			{
				// Widths below 2 pixels are clamped to 2 rather than rejected.
				if (value < 2)
				{
					this.blockWidth = 2;
					return;
				}
				this.blockWidth = value;
			}
		}

		protected float validRoundoff = 0;
		public float ValidRoundoff
		{
			get 
			{
				return this.validRoundoff;
			}
			set
			{
				this.validRoundoff = value;
			}
		}
		// Brush to fill the block
		protected Brush blockBrush = new SolidBrush(Color.Blue);
		public Brush BlockBrush
		{
			get
			{
				return this.blockBrush;
			}
			set
			{
				this.blockBrush = value;
			}
		}

		protected Font labelTextFont = new Font(FontFamily.GenericSerif, 8.0f);
		// Fill the block with provied Brush
		protected internal override void Paint (Graphics dc, Rectangle drawRectangle)
		{
			//Like Line Chart, block chart doesn't know what axes are going to 
			// be used, so here we read it out
			base.Paint (dc, drawRectangle);
			
			// firstly make sure all the arguments are proper
			if (this.blockBrush == null || !this.readyToPaint || this.coordinateSystem.Dimension != 2)
				return;


			// useSecondaryAxis is initiated when the coordinate system is assigned
			LineAxis axis1  = (LineAxis)this.coordinateSystem.GetAxis(1, this.useSecondaryAxis[1]); // the value axis
			LineAxis axis0	= (LineAxis)this.coordinateSystem.GetAxis(0, this.useSecondaryAxis[0]); // the reference axis

			if (this.dataPoints[0].Length != 0)
				this.dataPointLocations = new Point[this.dataPoints[0].Length];

			for (int i = 0; i < this.dataPoints[0].Length; i++)
			{
				bool bOutOfBound0 = false, bOutOfBound1 = false, bIsOutOfBound = false;

				/************************ calc vertical *******************************/
				// This position is the start position of a block regard to its x value
				double dValue1 = axis1.GetAxisLocation(this.dataPoints[1][i], ref bOutOfBound1);

				// Offset for combo chart
				float fOffset = 0;
				if (this.parentComboBlock != null)
				{
					// In a stack, this block starts on top of the heights already drawn by earlier
					// member charts at the same index.
					fOffset = this.parentComboBlock.GetCumulatedHeight(i);
				}

				// A block that would run past the axis end is cut to the remaining length and
				// drawn as an outline only, marking it as clipped. ValidRoundoff allows that much
				// overshoot before clipping.
				if (dValue1+fOffset > axis1.PhysicalLength + validRoundoff)
				{
					dValue1 = axis1.PhysicalLength - fOffset;
					bIsOutOfBound = true;
				}

				/************************ calc horizantol *******************************/
				double dValue0 = axis0.GetAxisLocation(this.dataPoints[0][i], ref bOutOfBound0);
				// Points outside the reference axis are skipped and keep a default (0,0) location
				// in dataPointLocations.
				if (dValue0 >= 0 && dValue0 <= axis0.PhysicalLength)
				{
					RectangleF destRect;
					if(this.horizontalAlignment == BlockHorizontalAlignment.Center)
					{
						int blockWidth = this.blockWidth;
						if(this.parentComboBlock != null)
							blockWidth = this.parentComboBlock.GetComboBlockWidth();
						// For a stack the centring uses the combo width, while the rectangle width
						// and offset still use this chart's own BlockWidth.
						destRect = new RectangleF ((float)(this.coordinateSystem.Origin.X + dValue0 + this.horizontalOffset * this.blockWidth - blockWidth/2), 
							(float)(this.coordinateSystem.Origin.Y -fOffset- dValue1), 
							this.blockWidth, (float)dValue1);
					}
					else if (this.horizontalAlignment == BlockHorizontalAlignment.Right)
					{
						// Right alignment puts the block's right edge on the data point.
						destRect = new RectangleF ((float)(this.coordinateSystem.Origin.X + dValue0+ (this.horizontalOffset - 1) * this.blockWidth), 
							(float)(this.coordinateSystem.Origin.Y - fOffset - dValue1), 
							this.blockWidth, (float)dValue1);
					}
					else
					{
						destRect = new RectangleF ((float)(this.coordinateSystem.Origin.X + dValue0+ this.horizontalOffset * this.blockWidth), 
							(float)(this.coordinateSystem.Origin.Y -fOffset- dValue1), 
							this.blockWidth, (float)dValue1);
					}

					if(!bIsOutOfBound)
					{
						if (!destRect.IsEmpty && destRect.Height > 0 && destRect.Width > 0)
							dc.FillRectangle(this.blockBrush, destRect);
					}
					else
					{
						using (Pen outlinePen = new Pen(this.blockBrush))
							dc.DrawRectangle(outlinePen, destRect.Left, destRect.Top, destRect.Width, destRect.Height);

					}
					
					// The top-left corner is stored for hit testing in ClosedToDataPoints.
					this.dataPointLocations[i] = new Point((int)destRect.Left, (int)destRect.Top);
				}

				if (this.parentComboBlock != null)
				{
					// Height is accumulated even for skipped points so later stacked charts stay
					// aligned.
					this.parentComboBlock.AddCumulatedHeight(i, (float)dValue1);
				}

			}

		}

		public override bool ClosedToDataPoints(Point point, int radius, ref int chartIndex, ref int dataIndex)
		{
			// Width of the rectangle is the width of block chart 
			if (this.dataPointLocations == null || this.dataPointLocations.Length == 0)
				return false;   // no data point available

			for (int i = 0; i < this.dataPointLocations.Length; i++)
			{
				// A hit needs X strictly inside the block's width to the right of its left edge,
				// and Y within radius of the block top.
				if ( (point.X - this.dataPointLocations[i].X <= this.blockWidth) && 
					point.X - this.dataPointLocations[i].X > 0 && 
					Math.Abs(point.Y - this.dataPointLocations[i].Y) <= radius)
				{
					chartIndex = 0;
					dataIndex = i;
					return true;
				}
			}

			return false;
		}

		// Added for description to be able to get the colour of the description
		public override Brush TextBrush
		{
			get
			{
				return this.blockBrush;
			}
		}
	}
}
