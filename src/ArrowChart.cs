/*
 * Draws one arrow per data index showing a move from an original value to a final one, using five
 * marker-only line series held by ComboChart. SetData places each pair of values in one or two of
 * the five series and marks the others with the dEmpty sentinel. Paint reads those sentinels back
 * to decide which indices get a connecting vertical line, then lets each series draw its markers.
 */
using System.Drawing;

namespace SimpleCharting
{
	// ArrowChart(Vertical Line chart) is based on ComboChart, while line in combochart connecting
	// adjacent data points are replaced with a vertical line
	public class ArrowChart : ComboChart
	{
		/// <summary>
		/// Five series: 0 holds unchanged values, 1 and 3 hold the original and final values of a
		/// rise, and 2 and 4 hold the original and final values of a fall.
		/// </summary>
		public ArrowChart()
			:base(5)
		{
			// The lines between consecutive points are hidden so each series shows only markers,
			// and Paint draws the vertical line instead.
			for (int i = 0; i < this.singleCharts.Length; i++)
			{
				this.singleCharts[i] = new LineChart();
				((LineChart)this.singleCharts[i]).HideLine = true;
				this.singleCharts[i].DataLabelShowX = false;

			}
			((LineChart)this.singleCharts[0]).DataMarkerStyle = MarkerStyleType.StockCur;
			((LineChart)this.singleCharts[1]).DataMarkerStyle = MarkerStyleType.StockMin;
			((LineChart)this.singleCharts[2]).DataMarkerStyle = MarkerStyleType.StockMax;
			((LineChart)this.singleCharts[3]).DataMarkerStyle = MarkerStyleType.ArrowUp;
			((LineChart)this.singleCharts[4]).DataMarkerStyle = MarkerStyleType.ArrowDown;
			((LineChart)this.singleCharts[0]).LinePen = new Pen(Color.Blue);
			((LineChart)this.singleCharts[1]).LinePen = new Pen(Color.Green);
			((LineChart)this.singleCharts[2]).LinePen = new Pen(Color.Red);
			((LineChart)this.singleCharts[3]).LinePen = new Pen(Color.Green);
			((LineChart)this.singleCharts[4]).LinePen = new Pen(Color.Red);
			((LineChart)this.singleCharts[0]).LegendText = "No Change";
			((LineChart)this.singleCharts[1]).LegendText = "Increased";
			((LineChart)this.singleCharts[2]).LegendText = "Decreased";
		}

		// The Pen used to draw big vertical line behind markers
		protected Pen linePen = null;
		public Pen LinePen
		{
			get
			{
				return this.linePen;
			}
			set
			{
				this.linePen = value;
			}
		}

		// The marker size of each line chart
		protected int markerSize = 0;
		public int DataMarkerSize
		{
			get
			{
				return this.markerSize;
			}
			set
			{
				this.markerSize = value;
				// The size is pushed to all five series, but the getter returns only this stored
				// copy.
				for (int i = 0; i < this.singleCharts.Length; i++)
				{
					((LineChart)this.singleCharts[i]).DataMarkerSize = markerSize;
				}
			}
		}

		// the line width of big vertical line behind markers
		protected int lineWidth = 1;
		public int ChartLineWidth
		{
			get
			{
				return this.lineWidth;
			}
			set
			{
				this.lineWidth = value;
			}
		}

		// Add data point to the chart, the actually implementation puts each datapoint in different
		// line chart depending its value
		private double dEmpty = 1E20;
		/// <summary>
		/// Example: SetData(3, 10, 7) sets x to 3.5 in all five series, sets y of series 2 to 10
		/// and y of series 4 to 7, and leaves series 0, 1 and 3 at dEmpty for index 3.
		/// </summary>
		public void  SetData(int dataIndex, double originalVal, double finalVal)
		{
			// chartInitialized is cleared whenever a coordinate system is assigned, so data is
			// refused until the chart is initialized again.
			if (this.chartInitialized == false)
				throw new SChartException("Please call InitChartData first");

			// Every series is first reset to dEmpty at this index, so a value from an earlier call
			// cannot stay in a series it no longer belongs to.
			for (int i = 0; i < this.singleCharts.Length; i++)
			{
				this.singleCharts[i].SetData(0, dataIndex, dataIndex + 0.5); 
				this.singleCharts[i].SetData(1, dataIndex, dEmpty);
			}
			if (originalVal == finalVal)
			{
				this.singleCharts[0].SetData(1, dataIndex, originalVal);
			}
			else if (originalVal > finalVal)
			{
				this.singleCharts[2].SetData(1, dataIndex, originalVal);
				this.singleCharts[4].SetData(1, dataIndex, finalVal);
			}
			else
			{
				this.singleCharts[1].SetData(1, dataIndex, originalVal);
				this.singleCharts[3].SetData(1, dataIndex, finalVal);
			}
		}

		public bool DataLabelShowX
		{
			set
			{
				for (int i = 0; i < this.singleCharts.Length; i++)
				{
					this.singleCharts[i].DataLabelShowX = value;
				}
			}
		}

		// Call by its parent coordinate system to paint itself
		protected internal override void Paint(Graphics dc, Rectangle drawRectangle)
		{
			base.Paint(dc, drawRectangle);
			// Nothing, not even the markers, is drawn unless LinePen is set; the line itself takes
			// the colour of the rise or fall series and the width ChartLineWidth.
			if (this.linePen != null && this.readyToPaint &&
				this.coordinateSystem.Dimension == 2 && this.dataNumber >= 1)
			{
				LineAxis axis0 	= (LineAxis)this.coordinateSystem.GetAxis(0, this.GetUseSecondaryAxis(0));
				LineAxis axis1 	= (LineAxis)this.coordinateSystem.GetAxis(1, this.GetUseSecondaryAxis(1));
				bool bOutOfBound0 = false, bOutOfBound1 = false, bOutOfBound2 = false,bOutOfBound3 = false;

				for (int i = 0; i < this.dataNumber; i++)
				{
					// A series-0 value equal to dEmpty means the original and final values differ,
					// so only those indices get a line.
					if (this.singleCharts[0].GetData(1, i) == this.dEmpty)
					{
						Point ptOriginal, ptFinal;
						Pen pen;
						double dOriginalX, dOriginalY, dFinalX, dFinalY;
						// A rise is told apart from a fall by whether series 1 holds a value. The
						// pen takes that series' colour and ChartLineWidth, not LinePen.
						if (this.singleCharts[1].GetData(1, i) != this.dEmpty)
						// increasing
						{
							pen = new Pen(((LineChart)this.singleCharts[1]).LinePen.Color, this.ChartLineWidth);
							dOriginalX	= axis0.GetAxisLocation(this.singleCharts[1].GetData(0, i), ref bOutOfBound0);
							dOriginalY 	= axis1.GetAxisLocation(this.singleCharts[1].GetData(1, i), ref bOutOfBound1);
							dFinalX	= axis0.GetAxisLocation(this.singleCharts[3].GetData(0, i), ref bOutOfBound2);
							dFinalY	= axis1.GetAxisLocation(this.singleCharts[3].GetData(1, i), ref bOutOfBound3);
						}
						else
						{
							pen = new Pen(((LineChart)this.singleCharts[2]).LinePen.Color, this.ChartLineWidth);
							dOriginalX	= axis0.GetAxisLocation(this.singleCharts[2].GetData(0, i), ref bOutOfBound0);
							dOriginalY 	= axis1.GetAxisLocation(this.singleCharts[2].GetData(1, i), ref bOutOfBound1);
							dFinalX	= axis0.GetAxisLocation(this.singleCharts[4].GetData(0, i), ref bOutOfBound2);
							dFinalY	= axis1.GetAxisLocation(this.singleCharts[4].GetData(1, i), ref bOutOfBound3);
						}
						// Axis locations are offsets from the origin, and the y offset is
						// subtracted because screen y grows downward.
						ptOriginal = new Point(coordinateSystem.Origin.X+(int)dOriginalX, coordinateSystem.Origin.Y-(int)dOriginalY);
						ptFinal = new Point(coordinateSystem.Origin.X+(int)dFinalX, coordinateSystem.Origin.Y-(int)dFinalY);
						dc.DrawLine(pen, ptOriginal, ptFinal);
						pen.Dispose();
					}

				}
			
				// The markers are painted after the lines so they sit on top of them.
				for (int i = 0; i < this.singleCharts.Length; i++)
				{
					this.singleCharts[i].Paint(dc, drawRectangle);
				}
			}

		}

	}
}
