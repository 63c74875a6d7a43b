/*
 * Lays out and paints a two-dimensional coordinate system inside a rectangle. It draws the title
 * and optional subtitle, places the origin and sizes the primary and secondary axes according to
 * the legend position, then has each axis paint itself. Helpers count text lines, paint data
 * labels and map rectangles and points for rotated labels.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;


namespace SimpleCharting
{
	// Cartesian System is two dimensional coordinate System
	public class CartesianSystem : CoordinateSystem
	{
		internal CartesianSystem()
		{
		}

		protected internal override void Paint(Graphics dc, Rectangle drawRectangle)
		{
			// Any exception thrown during layout or painting is caught and discarded, so a failure
			// ends this frame without reaching the caller.
			try
			{
				if(this.title != "")
				{
					SizeF sSizeF;
					// With a subtitle, the title's measuring box is one twenty-fourth of the
					// height instead of one twelfth.
					if (this.subtitle == "")
						sSizeF = new SizeF(drawRectangle.Width - 8, drawRectangle.Height/12);
					else
						sSizeF = new SizeF(drawRectangle.Width - 8, drawRectangle.Height/24);
					SizeF titleSize = dc.MeasureString(this.title, this.titleFont, sSizeF);
					StringFormat stringFormat = new StringFormat();

					stringFormat.Alignment = StringAlignment.Center;
					PointF titlePoint;
					// Without a subtitle, the title is centered on the line one twenty-fourth down
					// from the top. With one, the title sits just above that line and the subtitle
					// starts on it.
					if (this.subtitle == "")
						titlePoint = new PointF
							(
								drawRectangle.Left + drawRectangle.Width/2 - titleSize.Width/2,
								drawRectangle.Top + drawRectangle.Height/24 - titleSize.Height/2
							);
					else
					{
						SizeF subtitleSize = dc.MeasureString(this.subtitle, this.subtitleFont, (int)sSizeF.Width);
						titlePoint = new PointF
							(
							drawRectangle.Left + drawRectangle.Width/2 - titleSize.Width/2,
							drawRectangle.Top + drawRectangle.Height/24 - titleSize.Height
							);

						PointF subtitlePoint = new PointF
							(
							drawRectangle.Left + drawRectangle.Width/2 - subtitleSize.Width/2,
							drawRectangle.Top + drawRectangle.Height/24
							);
						// The height is set to the font height times the subtitle's line count, so
						// every line fits the layout rectangle.
						subtitleSize.Height = subtitleFont.Height * LinesIn(this.SubTitle);
						RectangleF subtitleRect = new RectangleF(subtitlePoint, subtitleSize);
						dc.DrawString(this.subtitle, subtitleFont, titleBrush, subtitleRect, stringFormat);
					}
					RectangleF titleRect = new RectangleF(titlePoint, titleSize);
					dc.DrawString(this.title, titleFont, titleBrush, titleRect, stringFormat);
				}
				// Reserver space for drawing the legend
				double reserveX = 2.0/3, reserveY = 2.0/3;
				// Example with a 600 by 400 rectangle at (0,0): Right puts the origin at (100,
				// 334) with axes 300 and about 267 long, Left moves the origin to x 200 with the
				// same lengths, and the default gives lengths 400 and about 267.
				LegendOptionType legendOption = this.LegendOption;
				switch(legendOption)
				{
					case LegendOptionType.Left:
						this.origin.X = drawRectangle.Left + drawRectangle.Width/3;
						this.origin.Y = drawRectangle.Bottom - drawRectangle.Height/6;
						reserveX = 1.5/3;
						reserveY = 2.0/3;
						break;
					case LegendOptionType.Right:
						this.origin.X = drawRectangle.Left + drawRectangle.Width/6;
						this.origin.Y = drawRectangle.Bottom - drawRectangle.Height/6;
						reserveX = 1.5/3;
						reserveY = 2.0/3;
						break;
					case LegendOptionType.Bottom:
						this.origin.X = drawRectangle.Left + drawRectangle.Width/6;
						this.origin.Y = drawRectangle.Bottom - drawRectangle.Height/3;
						reserveX = 2.0/3;
						reserveY = 1.5/3;
						break;
					default:
						this.origin.X = drawRectangle.Left + drawRectangle.Width/6;
						this.origin.Y = drawRectangle.Bottom - drawRectangle.Height/6;
						break;													
				}

				// Primary and secondary axes of a dimension get the same length and angle:
				// dimension 0 is horizontal and dimension 1 points up.
				for (int i = 0; i < this.Dimension; i++)
				{
					LineAxis axis = (LineAxis)this.GetAxis(i, false);
					if (axis != null)
					{
						switch(i)
						{
							case 0:
								axis.PhysicalLength = drawRectangle.Width*reserveX;
								axis.PhysicalAngle = 0; 
								break;
							case 1:
								axis.PhysicalLength = drawRectangle.Height*reserveY;
								axis.PhysicalAngle = Math.PI/2; 
								break;
							case 2:
								break;
							default:
								break;
						}
					}
					axis = (LineAxis)this.GetAxis(i, true);
					if (axis != null)
					{
						switch(i)
						{
							case 0:
								axis.PhysicalLength = drawRectangle.Width*reserveX;
								axis.PhysicalAngle = 0; 
								break;
							case 1:
								axis.PhysicalLength = drawRectangle.Height*reserveY;
								axis.PhysicalAngle = Math.PI/2; 
								break;
							case 2:
								break;
							default:
								break;
						}
					}
				}

				// The axes paint only after all lengths are set, and a null axis is skipped.
				for (int i = 0; i < this.Dimension; i++) 
				{
					Axis axis = this.GetAxis(i, false);
					if (axis != null)
						axis.Paint(dc, drawRectangle);
					axis = this.GetAxis(i, true);
					if (axis != null)
						axis.Paint(dc, drawRectangle);
				}
			}
			catch
			{}
		}
		// Get a count of the amount of lines in a string
		protected internal int LinesIn(string s)
		{
			// Returns the number of newlines plus one. For "a", a newline and "b", the first
			// search finds index 1 and the second finds none, giving 2. Empty gives 1 and null
			// gives 0.
			int retval = 0;
			string searchFor = "\n";
			int start = -1;
			if(s != null)
			{
				do
				{
					start = s.IndexOf(searchFor, start + 1);
					retval++;
				}while(start >= 0);
			}
			return retval;
		}
		protected internal override void PaintDataLabel(Graphics dc)
		{
			if (this.dataLabels != null)
				for (int i = 0; i < this.dataLabels.Length; i++)
				{
					if (this.dataLabels[i] == null)
						continue;
					this.dataLabels[i].Paint(dc);
				}
		}

		// Rotation of 270 degrees (or -90 degrees) would be equal to a rotation of 90 clockwise
		internal RectangleF RotateRectangle270(RectangleF destRect)
		{
			// Swaps width and height and turns the corner a quarter turn, so (10, 20, 30, 5)
			// becomes (-25, 10, 5, 30).
			return new RectangleF(-destRect.Top - destRect.Height, destRect.Left, destRect.Height, destRect.Width);
		}
		// Given a system of rotated axis - finds the original placement for the text to be output to
		// the rotated value, where labels overlap and points are to be placed at an angle (degreeOfRotate) angle.
		// Take in the degreeOfRotate as a parameter so as to be able to change the axis rotation
		internal PointF GetOriginalLabelPoint(double degreeOfRotate, PointF destPoint, SizeF textSize)
		{
			double alpha, beta, distance;
			// The first branch covers angles from one and a half pi upward, and the second covers
			// angles up to half pi. Angles in between throw.
			if (degreeOfRotate >= Math.PI*4.5/3.0)
			{
				// When value axis is set to be clockwise 90
				alpha = degreeOfRotate - Math.PI*4.5/3.0;
				beta = Math.Atan(destPoint.X/destPoint.Y) + alpha;
				distance = Math.Sqrt(destPoint.X*destPoint.X+destPoint.Y*destPoint.Y);
				return new PointF((float)(-distance*Math.Cos(beta)-textSize.Width), (float)(distance*Math.Sin(beta)));
			}
			else if (degreeOfRotate <= Math.PI/2.0)
			{
				// When the value axis has not been changed to be clockwise 90
				alpha = degreeOfRotate;
				// With alpha zero the point comes back unchanged: (3, 4) gives distance 5 and beta
				// atan(0.75), so 5 sin beta is 3 and 5 cos beta is 4.
				beta = Math.Atan(destPoint.X/destPoint.Y) + alpha;
				distance = Math.Sqrt(destPoint.X*destPoint.X+destPoint.Y*destPoint.Y);
				return new PointF((float)(distance*Math.Sin(beta)), (float)(distance*Math.Cos(beta)));
			}
			else
			{
				throw new SChartException("Degree of label rotate does not support");
			}
		}
	}
}
