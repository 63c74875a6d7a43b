using System;
using System.Drawing;

namespace SimpleCharting
{
	/// <summary>
	/// Represents a straight axis of a coordinate system.
	/// </summary>
	public class LineAxis : Axis
	{
		/// <summary>Store the physical length of the axis.</summary>
		protected double physicalLength;
		/// <summary>Store the physical inclined angle of the axis.</summary>
		protected double physicalAngle;

		/// <summary>The mark lenght of the axis.</summary>
		protected int markLength = 3;
		/// <summary>The value of label length of the axis.</summary>
		protected int labelLength = 3;
		/// <summary>The font size of label text of the axis.</summary>
		protected int labelFontSize = 10;
		/// <summary>The pen object used to draw the axis itself.</summary>
		protected Pen axisPen;
		/// <summary>The pen object used to draw the marks of the axis.</summary>
		protected Pen markPen;
		/// <summary>The pen object used to draw labels of the axis.</summary>
		protected Pen labelPen;
		/// <summary>The pen object used to draw grids of the axis.</summary>
		protected Pen gridPen;
		/// <summary>The font object used to draw the label texts of the axis.</summary>
		protected Font labelFont;
		/// <summary>The brush object used to fill the label texts of the axis.</summary>
		protected Brush labelBrush = new SolidBrush(Color.Blue);

		/// <summary>The type of orientation of label texts of the axis.</summary>
		protected LabelTextOrientationType labelTextOrient;

		/// <summary>The physical offset of the label texts, showed as the fraction of the separation interval.</summary>
		protected float labelOffset;
		
		/// <summary>
		/// Constructor with specified coordinate system and dimension indicator.
		/// </summary>
		/// <param name="coordinateSystem">The CoordinateSystem instance to which the axis belongs.</param>
		/// <param name="dimensionIndex">The dimension index of the axis.</param>
		internal LineAxis(CoordinateSystem coordinateSystem, int dimensionIndex) : base(coordinateSystem, dimensionIndex)
		{
			markNumber = 1;

			// may be overriden
			labelNumber = 1;
			labelFont = new Font(FontFamily.GenericSerif, labelFontSize);


			// Load coordinate system properties
			axisPen = new Pen(coordinateSystem.AxisColor, coordinateSystem.AxisWidth);
			markPen = new Pen(coordinateSystem.AxisMarkColor, coordinateSystem.AxisMarkWidth);
			labelPen = new Pen(coordinateSystem.AxisLabelMarkColor, coordinateSystem.AxisLabelMarkWidth);
			gridPen = new Pen(coordinateSystem.AxisGridColor, coordinateSystem.AxisGridWidth);
		}


		#region Public & Internal properties


		/// <summary>
		/// Gets or sets a value specifying the physical length of the axis.
		/// </summary>
		internal double PhysicalLength
		{
			get { return physicalLength; }
			set { physicalLength = value;}
		}

		/// <summary>
		/// Gets or sets a value specifying the physical inclined angle of the axis.
		/// </summary>
		internal double PhysicalAngle
		{
			get { return physicalAngle; }
			set { physicalAngle = value;}
		}

		/// <summary>
		/// Gets or sets the pen object used to draw the axis itself.
		/// </summary>
		public Pen AxisPen
		{
			get { return axisPen; }
			set {	axisPen = value; }
		}

		/// <summary>
		/// Gets or sets the pen object used to draw the marks of the axis.
		/// </summary>
		public Pen MarkPen
		{
			get { return markPen; }
			set {	markPen = value; }
		}

		/// <summary>
		/// Gets or sets the pen object used to draw labels of the axis.
		/// </summary>
		public Pen LabelMarkPen
		{
			get { return labelPen; }
			set {	labelPen = value; }
		}

		/// <summary>
		/// Gets or sets the pen object used to draw grids of the axis.
		/// </summary>
		public Pen GridPen
		{
			get { return gridPen; }
			set {	gridPen = value; }
		}
		
		/// <summary>
		/// Gets or sets the font size of label texts of the axis.
		/// </summary>
		public int LabelFontSize
		{
			get { return labelFontSize; }
			set 
			{
				labelFontSize = value;
				labelFont = new Font(labelFont.FontFamily, labelFontSize);
			}
		}

		/// <summary>
		/// Gets or sets the font object used to draw label texts of the axis.
		/// </summary>
		public Font LabelFont
		{
			get { return labelFont; }
			set {	labelFont = value; }
		}

		/// <summary>
		/// Gets or sets the orientation of the label texts of the axis.
		/// </summary>
		public LabelTextOrientationType LabelTextOrientation
		{
			get { return labelTextOrient; }
			set { labelTextOrient = value; }
		}

		/// <summary>
		/// Gets or sets the physical offset of label texts along the axis, showed as the fraction of the separation interval.
		/// </summary>
		public float LabelOffset
		{
			get { return labelOffset; }
			set { labelOffset = value; }
		}

		#endregion

		/// <summary>
		/// Gets the location of a value on the axis in the axis physical coordinates.
		/// </summary>
		/// <param name="val">The value to be located.</param>
		/// <param name="outOfBound">
		/// Whether the value is out of the bound of the axis. 
		/// It turns to be true if <paramref name="val"/> is greater than the upper bound or smaller the lower bound of the axis.
		/// </param>
		/// <returns>The position of the value on the axis.</returns>
		internal double GetAxisLocation(double val, ref bool outOfBound)
		{
			double intercutRate = IntercutRate(val, ref outOfBound);

			return PhysicalLength * intercutRate;
		}
	
		/// <summary>
		/// Gets the metrics of exterior position of the specified label mark along the axis. 
		/// </summary>
		/// <remarks>
		/// This method is for internal use ONLY.
		/// </remarks>
		/// <param name="labelIndex">The index of the label mark long the axis.</param>
		internal Point GetLabelLocation(int labelIndex)
		{
			Point origin = coordinateSystem.Origin;

			double intercut = PhysicalLength / LabelNumber;
			double offset = intercut * (labelIndex + 1);

			Point labelPos = new Point((int)((offset * Math.Cos(PhysicalAngle)) + origin.X), 
				origin.Y - ((int)(offset * Math.Sin(PhysicalAngle))));

			return labelPos;
		}

		/// <summary>
		/// Paint the axis on the specified device context buffer bitmap.
		/// </summary>
		/// <param name="dc">The device context buffer bitmap</param>
		/// <param name="drawRectangle">The size of the area of the form that needs to be drawn</param>
		protected internal override void Paint(Graphics dc, Rectangle drawRectangle)
		{
			try
			{
				base.Paint (dc, drawRectangle);

				if (axisPen != null)
				{
					// coordinate system left & bottom
					Point origin = coordinateSystem.Origin;

					// only axes of a CartesianSystem are drawn
					if (coordinateSystem.GetType() == typeof(CartesianSystem))
					{
						// axis is primary or secondary
						if (asSecondary == true)
						{
							if (dimensionIndex == 0)
							{
								// A secondary horizontal axis runs along the top edge, so its
								// start is lifted by the primary vertical axis length. Example:
								// origin (50, 400) with a vertical length of 300 gives a start of
								// (50, 100).
								origin = new Point(origin.X, (int)(origin.Y - ((LineAxis)coordinateSystem.GetAxis(1, false)).PhysicalLength));
							}
							else if (dimensionIndex == 1)
							{
								// A secondary vertical axis runs along the right edge, so its
								// start is shifted right by the primary horizontal axis length.
								origin = new Point((int)(origin.X + ((LineAxis)coordinateSystem.GetAxis(0, false)).PhysicalLength), origin.Y);
							}
						}

						// axis line end position
						Point endPoint = new Point((int)(origin.X + physicalLength * Math.Cos(physicalAngle)), 
							(int)(origin.Y - physicalLength * Math.Sin(physicalAngle)));
				
						// draw the axis line
						dc.DrawLine(axisPen, origin, endPoint);

						// draw marks, labels and grids of the axis if available
						float textMaxWidth = 0;
						float textMaxHeight = 0;

						// Marks, grid lines and labels are drawn only once the label count has
						// been set. Otherwise the label text array would not match LabelNumber.
						if (markPen != null && MarkNumber > 0 && labelNumberIsSet == true)
						{
							// size of every intercut
							double intercut = physicalLength / MarkNumber;

							// half of this angle is perpendicular to the axis
							double markAngle = Math.PI;

							// get the line's counterpart
							// used only by a CartesianSystem
							LineAxis counterpart = null;
							double counterpartAngle = 0;
							double counterpartLineLength = 0;
							if (coordinateSystem.Dimension == 2)
							{
								if (dimensionIndex == 0)
								{
									counterpart = (LineAxis)coordinateSystem.GetAxis(1, false);
									
								}
								else if (dimensionIndex == 1)
								{
									counterpart = (LineAxis)coordinateSystem.GetAxis(0, false);
								}
								
								if (counterpart != null)
								{
									counterpartAngle = counterpart.physicalAngle;
									counterpartLineLength = counterpart.physicalLength;
								}

							}
							else
							{
								counterpartAngle = 0;
							}

							// Marks are placed at intercut*(i+1), so no mark sits on the origin.
							// With a length of 300 and MarkNumber 3, the marks fall at 100, 200
							// and 300.
							for (int i = 0; i < MarkNumber; i ++)
							{
								// determine position of the mark
								double offset = intercut * (i + 1);
								Point markPos = new Point((int)(offset * Math.Cos(PhysicalAngle) + origin.X), 
									origin.Y - (int)(offset * Math.Sin(PhysicalAngle)));
								
								// determine position of the mark end 
								// always in the first quadrant of the coordinate system
								Point markEnd;
								if (asSecondary == false)
								{
									// Screen Y grows downward, so adding sin(angle - PI/2) points
									// the tick perpendicular to the axis on the outer side. A
									// secondary axis uses +PI/2 to flip it to the opposite side.
									markEnd = new Point(markPos.X + (int)(markLength * Math.Cos(PhysicalAngle - (markAngle / 2))),
										markPos.Y + (int)(markLength * Math.Sin(PhysicalAngle - (markAngle / 2))));
								}
								else
								{
									markEnd = new Point(markPos.X + (int)(markLength * Math.Cos(PhysicalAngle + (markAngle / 2))),
										markPos.Y + (int)(markLength * Math.Sin(PhysicalAngle + (markAngle / 2))));
								}
								
								if (HasGrid == true && gridPen != null && coordinateSystem.Dimension == 2)
								{
									Point gridEnd;
									// it is always the farthest one from the mark
									if (asSecondary == false)
									{
										// The grid line runs parallel to the counterpart axis over
										// its full length. A secondary axis projects in the
										// opposite direction so the line still crosses the plot
										// area.
										gridEnd = new Point((int)(markPos.X + counterpartLineLength * Math.Cos(counterpartAngle)),
											(int)(markPos.Y - counterpartLineLength * Math.Sin(counterpartAngle)));
									}
									else
									{
										gridEnd = new Point((int)(markPos.X - counterpartLineLength * Math. Cos(counterpartAngle)),
											(int)(markPos.Y + counterpartLineLength * Math.Sin(counterpartAngle)));
									}

									dc.DrawLine(gridPen, markPos, gridEnd);
								}

								// draw the mark
								dc.DrawLine(markPen, markPos, markEnd);
							}

							// Drawing label marks and label texts
							double labelIntercut = PhysicalLength / LabelNumber;

							// format to right align texts
							StringFormat format = new StringFormat();
							if (asSecondary == false)
								format.Alignment = StringAlignment.Far;
							else
								format.Alignment = StringAlignment.Near;
							
							// The loop starts at -1 so a label also sits at the origin. This gives
							// LabelNumber+1 labels, and labelText must hold at least that many
							// entries.
							for (int i = -1; i < LabelNumber; i ++)
							{
								// Drawing label marks
								double offset = labelIntercut * (i + 1);
								Point labelPos = new Point((int)(offset * Math.Cos(PhysicalAngle) + origin.X), 
									origin.Y - (int)(offset * Math.Sin(PhysicalAngle)));
								Point labelEnd;
								if (asSecondary == false)
								{
									labelEnd = new Point(labelPos.X + (int)(labelLength * Math.Cos(PhysicalAngle + (markAngle / 2))),
										labelPos.Y + (int)(labelLength * Math.Sin(PhysicalAngle + (markAngle / 2))));
								}
								else
								{
									labelEnd = new Point(labelPos.X + (int)(labelLength * Math.Cos(PhysicalAngle - (markAngle / 2))),
										labelPos.Y + (int)(labelLength * Math.Sin(PhysicalAngle - (markAngle / 2))));
								}
								// Label ticks point the opposite way from the mark ticks (angle +
								// PI/2 on the primary axis). So a label tick and a mark tick at
								// the same spot stick out on opposite sides.
								dc.DrawLine(labelPen, labelEnd, labelPos);

								// Drawing label texts
								
								// get the label text's size
								SizeF textSize = dc.MeasureString(labelText[i + 1], labelFont);
								
								// drawing position
								PointF drawPoint;

								// vertical 
								if (textSize.Width > textMaxWidth)
									textMaxWidth = textSize.Width;

								// horizontal
								if (textSize.Height > textMaxHeight)
									textMaxHeight = textSize.Height;

								// for downward labels
								// and always be horizontally centered at the labelPos
								if (dimensionIndex == 0)
								{
									if (asSecondary == false)	// the primary axis
									{
										switch (labelTextOrient)
										{
											case LabelTextOrientationType.VerticalUpward:
												drawPoint = new PointF(
													labelPos.X - (textMaxHeight / 2) + (float)(labelOffset * labelIntercut), 
													labelPos.Y + labelLength * 2);
												break;
											case LabelTextOrientationType.Upward45Degree:
												drawPoint = new PointF(labelPos.X + (float)(labelOffset * labelIntercut),
													labelPos.Y + labelLength * 2);
												break;
											case LabelTextOrientationType.Downward45Degree:
												drawPoint = new PointF(labelPos.X + (float)(labelOffset * labelIntercut),
													labelPos.Y + labelLength * 2);
												break;
											case LabelTextOrientationType.VerticalDownward:
												drawPoint = new PointF(
													labelPos.X - (textMaxHeight / 2) + (float)(labelOffset * labelIntercut),
													labelPos.Y + labelLength * 2);
												break;
											default:
												drawPoint = new PointF(
													labelPos.X - (textMaxWidth / 2) + (float)(labelOffset * labelIntercut),
													labelPos.Y + labelLength * 2);
												break;
										}
									}
									else										// the secondary axis, labels should inverted
									{
										switch (labelTextOrient)
										{
											case LabelTextOrientationType.VerticalUpward:
												drawPoint = new PointF(
													labelPos.X - (textMaxHeight / 2) + (float)(labelOffset * labelIntercut), 
													labelPos.Y - labelLength * 2 - textMaxWidth);
												break;
											case LabelTextOrientationType.Upward45Degree:
												drawPoint = new PointF(labelPos.X + (float)(labelOffset * labelIntercut), 
													labelPos.Y - labelLength * 2 - textMaxWidth * (float)Math.Sin(Math.PI / 4));
												break;
											case LabelTextOrientationType.Downward45Degree:
												drawPoint = new PointF(labelPos.X + (float)(labelOffset * labelIntercut), 
													labelPos.Y - labelLength * 2 - textMaxWidth * (float)Math.Sin(Math.PI / 4));
												break;
											case LabelTextOrientationType.VerticalDownward:
												drawPoint = new PointF(
													labelPos.X - (textMaxHeight / 2) + (float)(labelOffset * labelIntercut), 
													labelPos.Y - labelLength * 2 - textMaxWidth);
												break;
											default:
												drawPoint = new PointF(
													labelPos.X - (textMaxWidth / 2) + (float)(labelOffset * labelIntercut), 
													labelPos.Y - labelLength * 2 - textMaxHeight);
												break;
										}
									}

									if (labelTextOrient == LabelTextOrientationType.VerticalUpward
										|| labelTextOrient == LabelTextOrientationType.Upward45Degree
										|| labelTextOrient == LabelTextOrientationType.VerticalDownward
										|| labelTextOrient == LabelTextOrientationType.Downward45Degree)
									{
										// Angles are in degrees for Matrix.Rotate and clockwise on
										// screen. 270 turns text upward, 90 turns it downward, and
										// 315 and 45 tilt it up or down.
										double rotateAngle = 270;
										if (labelTextOrient == LabelTextOrientationType.Upward45Degree)
											rotateAngle = 315;
										else if (labelTextOrient == LabelTextOrientationType.Downward45Degree)
											rotateAngle = 45;
										else if (labelTextOrient == LabelTextOrientationType.VerticalDownward)
											rotateAngle = 90;

										// DrawString is given a point in the rotated frame, so the
										// desired screen point is mapped back through the inverse
										// rotation before drawing.
										PointF originalLocation =
											((CartesianSystem)coordinateSystem).GetOriginalLabelPoint(rotateAngle / 180 * Math.PI,
											drawPoint, new SizeF(textMaxWidth, textMaxHeight));
										System.Drawing.Drawing2D.Matrix opsMatrix = new System.Drawing.Drawing2D.Matrix();
										opsMatrix.Rotate((float)rotateAngle);
										// Assigning Transform replaces any transform the Graphics
										// already had. It is reset by rotating the same matrix
										// back to identity and assigning it again.
										dc.Transform = opsMatrix;
										dc.DrawString(labelText[i + 1], labelFont, labelBrush, originalLocation);
										// The rotation is undone before the next label. Otherwise
										// every later drawing call, including other axes, would
										// stay rotated.
										opsMatrix.Rotate((float)(-rotateAngle));
										dc.Transform = opsMatrix;
										opsMatrix.Dispose();
									}
									else
										dc.DrawString(labelText[i + 1], labelFont, labelBrush, drawPoint);
								}
								else if (dimensionIndex == 1)
								{
									// for to right aligned labels
									// and vertically centered at labelPos

									if (asSecondary == false)
									{
										switch (labelTextOrient)
										{
											case LabelTextOrientationType.VerticalUpward:
												drawPoint = new PointF(labelPos.X - labelLength - textMaxHeight,
													labelPos.Y - textMaxWidth / 2 - (float)(labelOffset * labelIntercut));
												break;
											case LabelTextOrientationType.Upward45Degree:
												drawPoint = new PointF(
													labelPos.X - labelLength - textMaxHeight * (float)Math.Sin(Math.PI / 4),
													labelPos.Y - textMaxHeight * (float)Math.Sin(Math.PI / 4)  - (float)(labelOffset * labelIntercut)
												);
												break;
											case LabelTextOrientationType.Downward45Degree:
												drawPoint = new PointF(
													labelPos.X - labelLength - textMaxWidth * (float)Math.Sin(Math.PI / 4),
													labelPos.Y - textMaxWidth * (float)Math.Sin(Math.PI / 4) - (float)(labelOffset * labelIntercut)
												);
												break;
											case LabelTextOrientationType.VerticalDownward:
												drawPoint = new PointF(labelPos.X - labelLength,
													labelPos.Y - textMaxWidth / 2 - (float)(labelOffset * labelIntercut));
												break;
											default:
												drawPoint = new PointF(labelPos.X - labelLength,
													labelPos.Y - textMaxHeight / 2 - (float)(labelOffset * labelIntercut));
												break;
										}
									}
									else
									{
										switch (labelTextOrient)
										{
											case LabelTextOrientationType.VerticalUpward:
												drawPoint = new PointF(labelPos.X + labelLength,
													labelPos.Y - textMaxWidth / 2 - (float)(labelOffset * labelIntercut));
												break;
											case LabelTextOrientationType.Upward45Degree:
												drawPoint = new PointF(
													labelPos.X + labelLength + textMaxWidth * (float)Math.Sin(Math.PI / 4),
													labelPos.Y - textMaxWidth * (float)Math.Sin(Math.PI / 4) - (float)(labelOffset * labelIntercut)
												);
												break;
											case LabelTextOrientationType.Downward45Degree:
												drawPoint = new PointF(
													labelPos.X + labelLength + textMaxHeight * (float)Math.Sin(Math.PI / 4),
													labelPos.Y - textMaxHeight * (float)Math.Sin(Math.PI / 4) - (float)(labelOffset * labelIntercut)
												);
												break;
											case LabelTextOrientationType.VerticalDownward:
												drawPoint = new PointF(labelPos.X + labelLength + textMaxHeight,
													labelPos.Y - textMaxWidth / 2 - (float)(labelOffset * labelIntercut));
												break;
											default:
												drawPoint = new PointF(labelPos.X + labelLength,
													labelPos.Y - textMaxHeight / 2 - (float)(labelOffset * labelIntercut));
												break;
										}
									}

									if (labelTextOrient == LabelTextOrientationType.VerticalUpward
										|| labelTextOrient == LabelTextOrientationType.Upward45Degree
										|| labelTextOrient == LabelTextOrientationType.VerticalDownward
										|| labelTextOrient == LabelTextOrientationType.Downward45Degree)
									{
										double rotateAngle = 270;
										if (labelTextOrient == LabelTextOrientationType.Upward45Degree)
											rotateAngle = 315;
										else if (labelTextOrient == LabelTextOrientationType.Downward45Degree)
											rotateAngle = 45;
										else if (labelTextOrient == LabelTextOrientationType.VerticalDownward)
											rotateAngle = 90;

										PointF originalLocation =
											((CartesianSystem)coordinateSystem).GetOriginalLabelPoint(rotateAngle / 180 * Math.PI,
											drawPoint, new SizeF(textMaxWidth, textMaxHeight));
										System.Drawing.Drawing2D.Matrix opsMatrix = new System.Drawing.Drawing2D.Matrix();
										opsMatrix.Rotate((float)rotateAngle);
										dc.Transform = opsMatrix;
										dc.DrawString(labelText[i + 1], labelFont, labelBrush, originalLocation);
										opsMatrix.Rotate((float)(-rotateAngle));
										dc.Transform = opsMatrix;
										opsMatrix.Dispose();
									}
									else
										dc.DrawString(labelText[i + 1], labelFont, labelBrush, drawPoint, format);
								}
							}
							format.Dispose();
						}

						// draw axis title if available
						LegendOptionType legendOption = coordinateSystem.LegendOption;
						
						// These bounds start out inverted (top at the bottom edge, bottom near the
						// top). Each branch below reads only the bound that faces away from its
						// axis.
						float displayTop = drawRectangle.Bottom;
						float displayBottom = drawRectangle.Top + drawRectangle.Height / 12;
						float displayLeft = drawRectangle.Left;
						float displayRight = drawRectangle.Right;

						float availableLength = 0;
						StringFormat stFormat = new StringFormat();
						stFormat.Alignment = StringAlignment.Center;

						if (asSecondary == false)	// the primary axis
						{
							if (dimensionIndex == 0)	// the horizontal axis
							{
								// A bottom legend takes the lowest sixth of the area, so the title
								// must fit above it.
								if (legendOption == LegendOptionType.Bottom)
									displayTop = drawRectangle.Bottom - drawRectangle.Height / 6;
							
								// calculates the available drawing length
								if (origin.Y + labelLength * 2 + textMaxHeight < displayTop)
									availableLength = displayTop - origin.Y - labelLength * 2 - textMaxHeight;
							
								// draw the axis title if there is enough space to draw it
								if (availableLength > 0)
								{
									SizeF availableSize = new SizeF((float)physicalLength, availableLength);
									// The title is measured with the axis length as its width
									// limit, so a long title wraps rather than running past the
									// axis ends.
									SizeF textSize = dc.MeasureString(title, titleFont, availableSize, stFormat);
									PointF drawPoint;

									if (labelTextOrient == LabelTextOrientationType.Horizontal)
										drawPoint = new PointF((origin.X + endPoint.X)/2 - textSize.Width/2, 
											origin.Y + labelLength * 2 + textMaxHeight);
									else
										drawPoint = new PointF((origin.X + endPoint.X)/2 - textSize.Width/2, 
											origin.Y + labelLength * 2 + textMaxWidth);

									RectangleF boundRectangle = new RectangleF(drawPoint, textSize);

									dc.DrawString(title, titleFont, titleBrush, boundRectangle, stFormat);
								}
							}
							else if (dimensionIndex == 1)	// the vertical axis
							{
								if (legendOption == LegendOptionType.Left)
									displayLeft = drawRectangle.Left + drawRectangle.Width / 6;
							
								// calculate the available drawing length
								if (origin.X - labelLength -  textMaxWidth > displayLeft)
									availableLength = origin.X - labelLength - textMaxWidth - displayLeft;

								// draw the axis title if there is enough space to draw it
								if (availableLength > 0)
								{
									SizeF availableSize = new SizeF((float)physicalLength, availableLength);
									SizeF textSize = dc.MeasureString(title, titleFont, availableSize, stFormat);
									
									// the text should be rotated 270 degree if it is a vertical label
									RectangleF boundRectangle;
									if (labelTextOrient == LabelTextOrientationType.Horizontal)
										boundRectangle = new RectangleF(-((origin.Y + endPoint.Y)/2 + textSize.Width/2), 
											(origin.X - labelLength - textMaxWidth - textSize.Height), 
											textSize.Width, textSize.Height);
									else
									{
										float textOrientMaxHeight = textMaxHeight;
										if (labelTextOrient == LabelTextOrientationType.Upward45Degree 
											|| labelTextOrient == LabelTextOrientationType.Downward45Degree)
										{
											// A label rotated by 45 degrees takes up (w + h)·sin45
											// across the axis. Example: w = 40 and h = 14 give
											// about 38.2.
											textOrientMaxHeight = textMaxWidth * (float)Math.Sin(Math.PI / 4) +
												textMaxHeight * (float)Math.Sin(Math.PI / 4);
										}
										boundRectangle = new RectangleF(-((origin.Y + endPoint.Y)/2 + textSize.Width/2), 
											origin.X - labelLength - textOrientMaxHeight - textSize.Height, 
											textSize.Width, textSize.Height);
									}

									System.Drawing.Drawing2D.Matrix opsMatrix = new System.Drawing.Drawing2D.Matrix();
									opsMatrix.Rotate(270);
									dc.Transform = opsMatrix;
									dc.DrawString(title, titleFont, titleBrush, boundRectangle, stFormat);
									opsMatrix.Rotate(-270);
									dc.Transform = opsMatrix;
									opsMatrix.Dispose();
								}

							}
						}
						else	// the secondary axis
						{
							if (dimensionIndex == 0)	// the horizontal axis
							{
								// determine the drawing position
								if (origin.Y - labelLength * 2 - textMaxHeight > displayBottom)
									availableLength = origin.Y - labelLength * 2 - textMaxHeight - displayBottom;
								
								// draw the axis title if there is enough space to draw it
								if (availableLength > 0)
								{
									SizeF availableSize = new SizeF((float)physicalLength, availableLength);
									SizeF textSize = dc.MeasureString(title, titleFont, availableSize, stFormat);
									PointF drawPoint;

									if (labelTextOrient == LabelTextOrientationType.Horizontal)
										drawPoint = new PointF((origin.X + endPoint.X)/2 - textSize.Width/2, 
											origin.Y - labelLength * 2 - textMaxHeight - textSize.Height);
									else
										drawPoint = new PointF((origin.X + endPoint.X)/2 - textSize.Width/2, 
											origin.Y - labelLength * 2 - textMaxWidth - textSize.Height);
									
									RectangleF boundRectangle = new RectangleF(drawPoint, textSize);

									dc.DrawString(title, titleFont, titleBrush, boundRectangle, stFormat);
								}
							}
							else if (dimensionIndex == 1)	// the vertical axis
							{
								if (legendOption == LegendOptionType.Right)
									displayRight = drawRectangle.Right - drawRectangle.Width / 6;
							
								// calculates the available drawing length
								if (displayRight - labelLength -  textMaxWidth > origin.X)
									availableLength = displayRight - labelLength - textMaxWidth - origin.X;
							
								// draw the axis title if there is enough space to draw it
								if (availableLength > 0)
								{
									SizeF availableSize = new SizeF((float)physicalLength, availableLength);
									SizeF textSize = dc.MeasureString(title, titleFont, availableSize, stFormat);
									
									// the text should be rotated by 270 degree if it is a vertical label
									RectangleF boundRectangle;
									if (labelTextOrient == LabelTextOrientationType.Horizontal)
										boundRectangle = new RectangleF(-((origin.Y + endPoint.Y)/2 + textSize.Width/2), 
											origin.X + labelLength + textMaxWidth,
											textSize.Width, textSize.Height);
									else
									{
										float textOrientMaxHeight = textMaxHeight;
										if (labelTextOrient == LabelTextOrientationType.Upward45Degree 
											|| labelTextOrient == LabelTextOrientationType.Downward45Degree)
										{
											textOrientMaxHeight = textMaxWidth * (float)Math.Sin(Math.PI / 4) +
												textMaxHeight * (float)Math.Sin(Math.PI / 4);
										}
										boundRectangle = new RectangleF(-((origin.Y + endPoint.Y)/2 + textSize.Width/2), 
											origin.X + labelLength + textOrientMaxHeight,
											textSize.Width, textSize.Height);
									}

									System.Drawing.Drawing2D.Matrix opsMatrix = new System.Drawing.Drawing2D.Matrix();
									opsMatrix.Rotate(270);
									dc.Transform = opsMatrix;
									dc.DrawString(title, titleFont, titleBrush, boundRectangle, stFormat);
									opsMatrix.Rotate(-270);
									dc.Transform = opsMatrix;
									opsMatrix.Dispose();
								}

							}
						}
						stFormat.Dispose();
					}
				}//if (axisPen != null)
			}
			catch
			{}
		}
	}
}
