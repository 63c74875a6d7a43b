/*
 * Builds a stock chart from three child line charts whose own lines are hidden, so each data index
 * shows a minimum, current and maximum marker at one shared x value. SetData writes that x into
 * dimension 0 of every child and the three y values into dimension 1, after InitChartData has run.
 * Paint lets the base class draw first. It then joins each minimum and maximum point with a range
 * line clipped to the axis extent, and finally paints the children so their markers sit over the
 * lines.
 */
using System;
using System.Drawing;

namespace SimpleCharting
{
	/// <summary>
	/// Summary description for StockChart.
	/// </summary>
	public class StockChart: ComboChart
	{
		/// <summary>
		/// Children 0, 1 and 2 are set up as the minimum, current and maximum series, and their
		/// lines are hidden so only markers and the range lines from Paint appear.
		/// </summary>
		public StockChart() : base(3)
		{
			for (int i=0; i<singleCharts.Length; i++) {
				singleCharts[i] = new LineChart();
				((LineChart)singleCharts[i]).HideLine = true;
				singleCharts[i].DataLabelShowX = false;
			}
						
			((LineChart)singleCharts[0]).DataMarkerStyle = MarkerStyleType.StockMin;
			((LineChart)singleCharts[1]).DataMarkerStyle = MarkerStyleType.StockCur;
			((LineChart)singleCharts[2]).DataMarkerStyle = MarkerStyleType.StockMax;
			((LineChart)singleCharts[0]).LinePen = new Pen(Color.Blue);
			((LineChart)singleCharts[1]).LinePen = new Pen(Color.Green);
			((LineChart)singleCharts[2]).LinePen = new Pen(Color.Red);
			((LineChart)singleCharts[0]).LegendText = "Minimum";
			((LineChart)singleCharts[1]).LegendText = "Base";
			((LineChart)singleCharts[2]).LegendText = "Maximum";
			// Only the current-value child prints marker text, so at most one of the three markers
			// per item carries text.
			singleCharts[1].HasMarkerText = true;
		}

		#region Paint
		/// <summary>
		/// Pen for the min-to-max range lines; while it is null, Paint draws no range lines.
		/// </summary>
		protected Pen linePen;
		public Pen LinePen
		{
			get { return linePen;}
			set { linePen = value;}
		}
		/// <summary>
		/// Stored copy only: the getter returns this field rather than what the children hold, and
		/// it stays 0 until the setter pushes a size to every child.
		/// </summary>
		protected int markerSize = 0;
		public int DataMarkerSize
		{
			get { return markerSize; }
			set { 
				markerSize = value; 
				for (int i=0; i<singleCharts.Length; i++) {
					((LineChart)singleCharts[i]).DataMarkerSize = markerSize;
				}
			}
		}
		#endregion
		#region Data Manipulation
		/// <summary>
		/// Sets the stock chart data for a specific index.
		/// </summary>
		/// <param name="dataIndex"></param>
		/// <param name="minVal"></param>
		/// <param name="maxVal"></param>
		/// <param name="curVal"></param>
		public void SetData(int dataIndex, double minVal, double maxVal, double curVal) 
		{
			if (!chartInitialized) {
				throw(new SChartException("Please call InitChartData first"));
			}
			// The index is checked against the data count of child 0 before any child is written.
			if (dataIndex>=singleCharts[0].GetDataNumber()) {
				throw(new SChartException("Invalid data index"));
			}
			for (int i=0; i<singleCharts.Length; i++) {
				// Item i is placed at x = i + 0.5 (index 2 at 2.5) in all three children, so its
				// markers and range line share one column.
				singleCharts[i].SetData(0, dataIndex, dataIndex+0.5);
			}
			singleCharts[0].SetData(1, dataIndex, minVal);
			singleCharts[1].SetData(1, dataIndex, curVal);
			singleCharts[2].SetData(1, dataIndex, maxVal);
		}

		/// <summary>
		/// Works like the overload above, but uses a caller-chosen x instead of the index plus 0.5.
		/// </summary>
		public void SetData(int dataIndex, double xValue, double minVal, double maxVal, double curVal) 
		{
			if (!chartInitialized) {
				throw(new SChartException("Please call InitChartData first"));
			}
			if (dataIndex>=singleCharts[0].GetDataNumber()) {
				throw(new SChartException("Invalid data index"));
			}
			for (int i=0; i<singleCharts.Length; i++) {
				singleCharts[i].SetData(0, dataIndex, xValue);
			}
			singleCharts[0].SetData(1, dataIndex, minVal);
			singleCharts[1].SetData(1, dataIndex, curVal);
			singleCharts[2].SetData(1, dataIndex, maxVal);
		}

		/// <summary>
		/// Write-only: the value is forwarded to every child and not kept on the stock chart
		/// itself.
		/// </summary>
		public bool DataLabelShowX 
		{
			set { 
				for (int i=0; i<singleCharts.Length; i++) {
					singleCharts[i].DataLabelShowX = value;
				}
			}
		}
		#endregion
		#region Paint
		protected internal override void Paint(Graphics dc, Rectangle drawRectangle) 
		{
			base.Paint (dc, drawRectangle);

			// Range lines need a pen, a ready state, a two-dimensional system and at least one
			// item; otherwise the children are not painted here either.
			if (linePen!=null && readyToPaint && 
				coordinateSystem.Dimension==2 && dataNumber>=1) {

				// paint lines

				LineAxis xAxis = (LineAxis)coordinateSystem.GetAxis(0,GetUseSecondaryAxis(0));
				LineAxis yAxis = (LineAxis)coordinateSystem.GetAxis(1,GetUseSecondaryAxis(1));

				#region Range line clipping

				// GetAxisLocation fills these flags, and the code treats a true flag as that point
				// lying outside its axis.
				bool xOutRange1 = false, yOutRange1 = false, xOutRange2 = false, yOutRange2 = false;

				for (int i=0; i<dataNumber; i++) {
					double xMinVal = xAxis.GetAxisLocation(singleCharts[0].GetData(0, i),
						ref xOutRange1);
					double yMinVal = yAxis.GetAxisLocation(singleCharts[0].GetData(1, i),
						ref yOutRange1);
					double xMaxVal = xAxis.GetAxisLocation(singleCharts[2].GetData(0, i), 
						ref xOutRange2);
					double yMaxVal = yAxis.GetAxisLocation(singleCharts[2].GetData(1, i), 
						ref yOutRange2);

					// Offsets are added to the origin in x but subtracted in y, because screen y
					// grows downward.
					Point minPt = new Point(coordinateSystem.Origin.X+(int)xMinVal,
						coordinateSystem.Origin.Y-(int)yMinVal);
					Point maxPt = new Point(coordinateSystem.Origin.X+(int)xMaxVal,
						coordinateSystem.Origin.Y-(int)yMaxVal);

					if (xOutRange1 || yOutRange1 || xOutRange2 || yOutRange2) {
						double newxVal, newyVal;
						bool found = false;

						// When both ends are out of range, the item gets no range line at all.
						if ((xOutRange1 || yOutRange1) && (xOutRange2 || yOutRange2)) {
							continue;
						} else if (xOutRange1 || yOutRange1) {
							// When the minimum end is outside, first find where the segment
							// crosses the top (PhysicalLength) or bottom (0) edge, interpolating x
							// linearly.
							if ((yMinVal < 0) || (yMinVal > yAxis.PhysicalLength)) {
								if (yMinVal > yAxis.PhysicalLength) {
									// Example: with PhysicalLength 100, yMin 130, yMax 40 and both
									// x at 50, this gives newx 50 and newy 100, so the minimum end
									// is pulled back to the top edge.
									newxVal = (yAxis.PhysicalLength - yMinVal) * (xMaxVal - xMinVal) / (yMaxVal - yMinVal) + xMinVal;
									newyVal = yAxis.PhysicalLength;
								} else {
									newxVal = (-yMinVal) * (xMaxVal - xMinVal) / (yMaxVal - yMinVal) + xMinVal;
									newyVal = 0;
								}
								// The crossing must lie between the two x offsets, whichever is
								// larger, and inside the x axis before the shortened line is
								// drawn.
								if (xMinVal > xMaxVal) {
									if ((newxVal >= xMaxVal) && (newxVal <= xMinVal) && (newxVal >= 0) && (newxVal <= xAxis.PhysicalLength)) {
										minPt = new Point(coordinateSystem.Origin.X+(int)newxVal,
											coordinateSystem.Origin.Y-(int)newyVal);
										dc.DrawLine(linePen, minPt, maxPt);
										found = true;
									}
								} else {
									if ((newxVal >= xMinVal) && (newxVal <= xMaxVal) && (newxVal >= 0) && (newxVal <= xAxis.PhysicalLength)) {
										minPt = new Point(coordinateSystem.Origin.X+(int)newxVal,
											coordinateSystem.Origin.Y-(int)newyVal);
										dc.DrawLine(linePen, minPt, maxPt);
										found = true;
									}
								}
							}
							// If no valid y-edge crossing was found, the code tries the left (0)
							// or right edge of the x axis instead, solving for y.
							if (!found && ((xMinVal < 0) || (xMinVal > xAxis.PhysicalLength))) {
								if (xMinVal > xAxis.PhysicalLength) {
									newyVal = (xAxis.PhysicalLength - xMinVal) * (yMaxVal - yMinVal) / (xMaxVal - xMinVal) + yMinVal;
									newxVal = xAxis.PhysicalLength;
								} else {
									newyVal = (-xMinVal) * (yMaxVal - yMinVal) / (xMaxVal - xMinVal) + yMinVal;
									newxVal = 0;
								}
								if (yMinVal > yMaxVal) {
									if ((newyVal >= yMaxVal) && (newyVal <= yMinVal) && (newyVal >= 0) && (newyVal <= yAxis.PhysicalLength)) {
										minPt = new Point(coordinateSystem.Origin.X+(int)newxVal,
											coordinateSystem.Origin.Y-(int)newyVal);
										dc.DrawLine(linePen, minPt, maxPt);
									}
								} else {
									if ((newyVal >= yMinVal) && (newyVal <= yMaxVal) && (newyVal >= 0) && (newyVal <= yAxis.PhysicalLength)) {
										minPt = new Point(coordinateSystem.Origin.X+(int)newxVal,
											coordinateSystem.Origin.Y-(int)newyVal);
										dc.DrawLine(linePen, minPt, maxPt);
									}
								}
							}
						} else {
							// When the maximum end is outside, the same search runs with the roles
							// swapped, and maxPt is the point moved onto the edge.
							if ((yMaxVal < 0) || (yMaxVal > yAxis.PhysicalLength)) {
								if (yMaxVal > yAxis.PhysicalLength) {
									newxVal = (yAxis.PhysicalLength - yMaxVal) * (xMinVal - xMaxVal) / (yMinVal - yMaxVal) + xMaxVal;
									newyVal = yAxis.PhysicalLength;
								} else {
									newxVal = (-yMaxVal) * (xMinVal - xMaxVal) / (yMinVal - yMaxVal) + xMaxVal;
									newyVal = 0;
								}
								if (xMaxVal > xMinVal) {
									if ((newxVal >= xMinVal) && (newxVal <= xMaxVal) && (newxVal >= 0) && (newxVal <= xAxis.PhysicalLength)) {
										maxPt = new Point(coordinateSystem.Origin.X+(int)newxVal,
											coordinateSystem.Origin.Y-(int)newyVal);
										dc.DrawLine(linePen, minPt, maxPt);
										found = true;
									}
								} else {
									if ((newxVal >= xMaxVal) && (newxVal <= xMinVal) && (newxVal >= 0) && (newxVal <= xAxis.PhysicalLength)) {
										maxPt = new Point(coordinateSystem.Origin.X+(int)newxVal,
											coordinateSystem.Origin.Y-(int)newyVal);
										dc.DrawLine(linePen, minPt, maxPt);
										found = true;
									}
								}
							}
							// This falls back to the x-axis edges for the maximum end, mirroring
							// the minimum-end case.
							if (!found && ((xMaxVal < 0) || (xMaxVal > xAxis.PhysicalLength))) {
								if (xMaxVal > xAxis.PhysicalLength) {
									newyVal = (xAxis.PhysicalLength - xMaxVal) * (yMinVal - yMaxVal) / (xMinVal - xMaxVal) + yMaxVal;
									newxVal = xAxis.PhysicalLength;
								} else {
									newyVal = (-xMaxVal) * (yMinVal - yMaxVal) / (xMinVal - xMaxVal) + yMaxVal;
									newxVal = 0;
								}
								if (yMaxVal > yMinVal) {
									if ((newyVal >= yMinVal) && (newyVal <= yMaxVal) && (newyVal >= 0) && (newyVal <= yAxis.PhysicalLength)) {
										maxPt = new Point(coordinateSystem.Origin.X+(int)newxVal,
											coordinateSystem.Origin.Y-(int)newyVal);
										dc.DrawLine(linePen, minPt, maxPt);
									}
								} else {
									if ((newyVal >= yMaxVal) && (newyVal <= yMinVal) && (newyVal >= 0) && (newyVal <= yAxis.PhysicalLength)) {
										maxPt = new Point(coordinateSystem.Origin.X+(int)newxVal,
											coordinateSystem.Origin.Y-(int)newyVal);
										dc.DrawLine(linePen, minPt, maxPt);
									}
								}
							}
						}
					} else {
						// When both ends are inside, the full segment is drawn.
						dc.DrawLine(linePen, minPt, maxPt);
					}
				}				
				#endregion
				// The children paint after the range lines, so their markers are drawn on top.
				for (int i=0; i<singleCharts.Length; i++) {
					singleCharts[i].Paint(dc, drawRectangle);
				}
			}			
		}
		#endregion
	}
}
