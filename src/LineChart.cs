using System;
using System.Drawing;
using System.Collections;

namespace SimpleCharting
{
	/// <summary>
	/// LineChart represents a normal 2D line chart based on a 2D CartesianSystem. 
	/// </summary>
	public class LineChart : SingleChart
	{
		/// <summary>
		/// Pen used to draw the chart line.
		/// </summary>
		protected Pen linePen = new Pen(Color.Magenta, 1);

		/// <summary>
		/// Size of data marker.
		/// </summary>
		protected int markerSize;

		/// <summary>
		/// Type of the data marker.
		/// </summary>
		protected MarkerStyleType markerStyle;

		/// <summary>
		/// Whether to hide lines or not
		/// </summary>
		protected bool hideLine;

		/// <summary>
		/// List of projected shadows on the plot plane.
		/// </summary>
		protected ArrayList shadowList = new ArrayList(4);
	
		/// <summary>
		/// Default constructor
		/// </summary>
		public LineChart()
		{
			// Data labels for line charts show the X value by default.
			dataLabelShowX = true;
		}

		/// <summary>
		/// Gets or sets a value whether to hide the line.
		/// </summary>
		public bool HideLine
		{
			get { return hideLine; }
			set { hideLine = value; }
		}
		
		/// <summary>
		/// Gets or sets the pen object used to draw the chart line.
		/// </summary>
		public Pen LinePen
		{
			get { return linePen; }
			set { linePen = value; }
		}


		/// <summary>
		/// Gets or sets an integer value specifying size of data marker.
		/// </summary>
		public int DataMarkerSize
		{
			get {return markerSize;}
			set {markerSize = value;}
		}

		/// <summary>
		/// Gets or sets an integer value specifying type of data markers.
		/// </summary>
		public MarkerStyleType DataMarkerStyle
		{
			get {return markerStyle;}
			set {markerStyle = value;}
		}

		/// <summary>
		/// Creates a shadow on the plot plane.
		/// </summary>
		/// <param name="targetAxisArray">The targets axes of the shadow.</param>
		public void CreateShadow(Axis[] targetAxisArray)
		{
			// only on 2D line chart
			if (this.CoordinateSystem.GetType() == typeof(CartesianSystem))
			{
				Shadow shadow = new CartesianShadow(this.CoordinateSystem);
				shadow.SetShadowChart(this);
								
				// add target axes
				for (int i = 0; i < targetAxisArray.Length; i ++)
				{
					shadow.AddTargetAxis(targetAxisArray[i]);
				}
				
				// add to the list
				shadowList.Add(shadow);

			}

		}

		/// <summary>
		/// Clears all the projected shadows.
		/// </summary>
		public void ClearShadow()
		{
			shadowList.Clear();
		}
		
		/// <summary>
		/// Paint the chart on the specified device context buffer bitmap.
		/// </summary>
		/// <param name="dc">The device context buffer bitmap.</param>
		/// <param name="drawRectangle">The size of the area of the form that needs to be drawn.</param>
		protected internal override void Paint(Graphics dc, System.Drawing.Rectangle drawRectangle)
		{
			base.Paint (dc, drawRectangle);
			
			// Only 2D systems are painted. At least one data point is assumed, since
			// dataPoints[0][0] is read without a length check.
			if (linePen != null && readyToPaint == true && coordinateSystem.Dimension == 2)
			{
				LineAxis hAxis = (LineAxis)coordinateSystem.GetAxis(0, GetUseSecondaryAxis(0));
				LineAxis vAxis = (LineAxis)coordinateSystem.GetAxis(1, GetUseSecondaryAxis(1));

				bool hOutofBound = false, vOutofBound = false;
				bool nextHOutofBound = false, nextVOutofBound = false;

				// This start point matters only for the single-point case below. With more points
				// it is recomputed inside the loop.
				Point start = new Point(coordinateSystem.Origin.X + (int)hAxis.GetAxisLocation(dataPoints[0][0], ref hOutofBound),
					coordinateSystem.Origin.Y - (int)vAxis.GetAxisLocation(dataPoints[1][0], ref vOutofBound));
				Point end;
				
				if (dataPoints[0].Length > 1)
				{
					// Every paint stores the locations anew; a single point's is set below.
					this.dataPointLocations = new Point[dataPoints[0].Length];
				
					for (int i = 0; i < (dataPoints[0].Length - 1); i ++)
					{
						// start point
						double startX = hAxis.GetAxisLocation(dataPoints[0][i], ref hOutofBound);
						double startY = vAxis.GetAxisLocation(dataPoints[1][i], ref vOutofBound);										

						// end point
						double endX = hAxis.GetAxisLocation(dataPoints[0][i + 1], ref nextHOutofBound);
						double endY = vAxis.GetAxisLocation(dataPoints[1][i + 1], ref nextVOutofBound);
						
						// ignore the upper bound of the axis since it is out physical: a point above it
						// is placed half an axis length above the top, at any zoom; a point below the
						// axis keeps its place, so its segment is cut at the bottom edge
						if (vOutofBound == true && startY > 0)
							startY = 1.5 * vAxis.PhysicalLength;
						if (nextVOutofBound == true && endY > 0)
							endY = 1.5 * vAxis.PhysicalLength;

						start = new Point(coordinateSystem.Origin.X + (int)startX,
							coordinateSystem.Origin.Y - (int)startY);
						end = new Point(coordinateSystem.Origin.X + (int)endX,
							coordinateSystem.Origin.Y - (int)endY);

						dataPointLocations[i] = start;
						// Each pass stores its start point, and the last pass also stores the
						// final end point, so every point gets a location.
						if (i == dataPoints[0].Length - 2)
							dataPointLocations[i + 1] = end;

						if (hideLine == false)
						{
							// a straight line
							if (hOutofBound == true || vOutofBound == true || nextHOutofBound == true || nextVOutofBound == true)
							{
								bool startOut = hOutofBound || vOutofBound;
								bool endOut = nextHOutofBound || nextVOutofBound;
								bool found = false;
								double axisLocation;
								double axisOffset;

								// draw the cutted part on the axes if only one end is off bounds
								if (startOut == false || endOut == false)
								{
									if (startOut == true)
									{
										// the start point is beyond the vertical range
										if (startY < 0 || startY > vAxis.PhysicalLength)
										{
											if (startY > vAxis.PhysicalLength)
											{
												// Linear interpolation finds the X where the segment
												// crosses the top edge. Example: start (10, 350),
												// end (30, 250), top 300 gives X = 20.
												axisLocation = (vAxis.PhysicalLength - startY) * (endX - startX) / (endY - startY) + startX;
												axisOffset = vAxis.PhysicalLength;
											}
											else
											{
												axisLocation = (-startY) * (endX - startX) / (endY - startY) + startX;
												axisOffset = 0;
											}

											// The crossing counts only if it lies between the two
											// endpoints and within the horizontal axis length.
											// Otherwise the horizontal edges are tried next.
											if (((axisLocation >= endX && axisLocation <= startX) || (axisLocation >= startX && axisLocation <= endX))
												&& axisLocation >= 0 && axisLocation <= hAxis.PhysicalLength)
											{
												start = new Point(coordinateSystem.Origin.X + (int)axisLocation,
													coordinateSystem.Origin.Y - (int)axisOffset);
												dc.DrawLine(linePen, start, end);
												found = true;
											}
										}

										// the start point is beyond the horizontal range
										if (found == false && (startX < 0 || startX > hAxis.PhysicalLength))
										{
											if (startX > hAxis.PhysicalLength)
											{
												axisOffset = (hAxis.PhysicalLength - startX) * (endY - startY) / (endX - startX) + startY;
												axisLocation = hAxis.PhysicalLength;
											}
											else
											{
												axisOffset = (-startX) * (endY - startY) / (endX - startX) + startY;
												axisLocation = 0;
											}

											if (((axisOffset >= endY && axisOffset <= startY) || (axisOffset >= startY && axisOffset <= endY))
												&& axisOffset >= 0 && axisOffset <= vAxis.PhysicalLength)
											{
												start = new Point(coordinateSystem.Origin.X + (int)axisLocation,
													coordinateSystem.Origin.Y - (int)axisOffset);
												dc.DrawLine(linePen, start, end);
											}
										}
									}
									else
									{
										// the end point is beyond the vertical range
										if (endY < 0 || endY > vAxis.PhysicalLength)
										{
											if (endY > vAxis.PhysicalLength)
											{
												// This mirrors the start-point case, with the roles
												// of the ends swapped, so the end point moves onto
												// the boundary.
												axisLocation = (vAxis.PhysicalLength - endY) * (startX - endX) / (startY - endY) + endX;
												axisOffset = vAxis.PhysicalLength;
											}
											else
											{
												axisLocation = (-endY) * (startX - endX) / (startY - endY) + endX;
												axisOffset = 0;
											}

											if (((axisLocation >= startX && axisLocation <= endX) || (axisLocation >= endX && axisLocation <= startX))
												&& axisLocation >= 0 && axisLocation <= hAxis.PhysicalLength)
											{
												end = new Point(coordinateSystem.Origin.X + (int)axisLocation,
													coordinateSystem.Origin.Y - (int)axisOffset);
												dc.DrawLine(linePen, start, end);
												found = true;
											}
										}

										// the end point is beyond the horizontal range
										if (found == false && (endX < 0 || endX > hAxis.PhysicalLength))
										{
											if (endX > hAxis.PhysicalLength)
											{
												axisOffset = (hAxis.PhysicalLength - endX) * (startY - endY) / (startX - endX) + endY;
												axisLocation = hAxis.PhysicalLength;
											}
											else
											{
												axisOffset = (- endX) * (startY - endY) / (startX - endX) + endY;
												axisLocation = 0;
											}

											if (((axisOffset >= startY && axisOffset <= endY) || (axisOffset >= endY && axisOffset <= startY))
												&& axisOffset >= 0 && axisOffset <= vAxis.PhysicalLength)
											{
												end = new Point(coordinateSystem.Origin.X + (int)axisLocation,
													coordinateSystem.Origin.Y - (int)axisOffset);
												dc.DrawLine(linePen, start, end);
											}
										}
									}
								}
							}
							else
								dc.DrawLine(linePen, start, end);
						}
						
						//draw markers
						if (markerSize > 0)
						{
							// Each pass draws a marker at its end point only, so every point after
							// the first gets exactly one marker. The single & evaluates both flags
							// either way.
							if (nextHOutofBound == false & nextVOutofBound == false)
							{
								DataMarker marker = new DataMarker(linePen.Color, end, markerStyle, markerSize);
								if (this.hasMarkerText == true)
								{
									// With no marker format set, marker text reuses the vertical
									// axis label format, so values match the axis labels.
									if (this.markerTextFormat == null)
										marker.MarkerText = dataPoints[1][i+1].ToString(vAxis.LabelTextFormat);
									else
										marker.MarkerText = dataPoints[1][i+1].ToString(markerTextFormat);
								}

								marker.Paint(dc);
							}

							// The first point's marker is drawn only on the first pass, and only
							// when it is inside the bounds.
							if (i == 0 && hOutofBound == false && vOutofBound == false)
							{
								DataMarker marker = new DataMarker(linePen.Color, start, markerStyle, markerSize);
								if (this.hasMarkerText == true)
								{
									if (this.markerTextFormat == null)
										marker.MarkerText = dataPoints[1][i].ToString(vAxis.LabelTextFormat);
									else
										marker.MarkerText = dataPoints[1][i].ToString(markerTextFormat);
								}

								marker.Paint(dc);
							}
						}
					}
				}
				else
					this.dataPointLocations = new Point[] {start};

				// a single data point
				if (dataPoints[0].Length == 1 && hOutofBound == false && vOutofBound == false)
				{
					DataMarker marker = new DataMarker(linePen.Color, start, markerStyle, markerSize);
					if (this.hasMarkerText == true)
					{
						if (this.markerTextFormat == null)
							marker.MarkerText = dataPoints[1][0].ToString(vAxis.LabelTextFormat);
						else
							marker.MarkerText = dataPoints[1][0].ToString(markerTextFormat);
					}

					marker.Paint(dc);
				}
			}
		}

		/// <summary>
		/// Checks whether the specified point is closed to a nearby data points.
		/// </summary>
		/// <param name="point">The device coordinates in pixels of the point.</param>
		/// <param name="radius">The specified radius for 'nearby'.</param>
		/// <param name="chartIndex">The zero-based index of the particular chart if a target data point was found.</param>
		/// <param name="dataIndex">The zero-based index of the target data point in the nearest chart if a target data point was found.</param>
		/// <returns>True if a target data point was found.</returns>
		public override bool ClosedToDataPoints(Point point, int radius, ref int chartIndex, ref int dataIndex)
		{
			if (dataPointLocations != null && dataPointLocations.Length > 0)
			{
				// The first location within the square radius wins, not the nearest one.
				// chartIndex is always 0 because this chart holds one series.
				for (int i = 0; i < dataPointLocations.Length; i ++)
				{
					if (Math.Abs(point.X - dataPointLocations[i].X) <= radius &&
						Math.Abs(point.Y - dataPointLocations[i].Y) <= radius)
					{
						// only one
						chartIndex = 0;
						dataIndex = i;

						return true;
					}
				}
			}

			return false;
		}

		/// <summary>
		/// Gets a SolidBrush object based on its pen's color.
		/// </summary>
		public override Brush TextBrush
		{
			get
			{
				// A new brush is made on every get, so callers own it and must dispose it.
				return new SolidBrush(linePen.Color);
			}
		}

		/// <summary>
		/// Draw projected shadows on the plot plane.
		/// </summary>
		/// <param name="dc">The buffered device context buffer.</param>
		/// <param name="drawRectangle">The size of the area of the form that needs to be drawn.</param>
		internal override void PaintShadows(Graphics dc, Rectangle drawRectangle)
		{
			// Shadows are painted in the order they were added, so later ones draw on top.
			for (int i = 0; i < shadowList.Count; i ++)
			{
				Shadow shadow = (Shadow)shadowList[i];
				shadow.Paint(dc, drawRectangle);
			}
		}
	}
}
