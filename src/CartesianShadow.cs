using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace SimpleCharting
{
	public class CartesianShadow : Shadow
	{
		protected Pen shadowBorder = new Pen(Color.Gray);		// Border color of the shadow
		protected Brush shadowFill = new SolidBrush(Color.LightGray);		// Fill color of the chart shadow
	
		public CartesianShadow(CoordinateSystem coordinateSystem):base(coordinateSystem)
		{
			// Only an exact CartesianSystem is accepted; subclasses are rejected.
			if (coordinateSystem.GetType() != typeof(CartesianSystem))
			{
				throw new SChartException("Invalid Argument!");
			}
		}

		// Paints the shadow area between a line chart and the target axis.
		protected internal override void Paint(Graphics dc, Rectangle drawRectangle)
		{
			if (this.chart == null || this.axisArray.Count <= 0 || coordinateSystem.Dimension != 2)
				return;

			Axis axis 					= (Axis)axisArray[0];

			// This function uses some functions of LineChart(e.g. GetMaximumY), however
			// it may only work for Line Axis. 
			if (axis.GetType() != typeof(LineAxis))
				throw new SChartException("At least one target axis is not line axis as expected!");
			LineAxis lineAxis			= (LineAxis)axis;

			// Gets the gradient of the axis
			double 	angleAxis 			= lineAxis.PhysicalAngle;
			double 	physicalLength 		= lineAxis.PhysicalLength;

			double startValue 			= lineAxis.StartValue;
			double endValue 				= lineAxis.EndValue;
			
			//If the starting point is the same as the ending point
			if((endValue - startValue) ==0)
			{
				throw new SChartException("The target axis start and end values are the same!");
			}
			
			Point originPoint = ((CartesianSystem)coordinateSystem).Origin;

			// Calculates the Max Y and Min Y value of the graph
			if (chart.GetType() == typeof(LineChart))
			{
				LineChart chart = (LineChart)this.chart;
				double minDataValue =chart.GetMinimumValue(lineAxis.DimensionIndex);
				double maxDataValue =chart.GetMaximumValue(lineAxis.DimensionIndex);
				
				// Converts the Max Y and Min Y value into position, and the intercutRate is the percentage of the axis' axis from the graph
				double startPosition = (minDataValue - startValue)/(endValue - startValue);
				double endPosition = (maxDataValue - startValue)/(endValue - startValue);

				// Intersect of the axis cross both end of the graph
				PointF 	startShadowPoint = new PointF((float)(originPoint.X + physicalLength * startPosition * Math.Cos(angleAxis)), 
					(float)(originPoint.Y - physicalLength * startPosition * Math.Sin(angleAxis)));
				PointF 	endShadowPoint =  new PointF((float)(originPoint.X + physicalLength*endPosition*Math.Cos(angleAxis)), 
					(float)(originPoint.Y - physicalLength*endPosition*Math.Sin(angleAxis)));
				// Calcumate all the points of the line chart
				int count = chart.GetDataNumber();
				// The polygon is the data points followed by the two axis points, closing back to
				// the first point.
				PointF[] allPoints = new PointF[count + 2];
				byte[] allPointTypes = new byte[count +2];
				LineAxis chartAxis0 = (LineAxis)this.coordinateSystem.GetAxis(0, this.chart.GetUseSecondaryAxis(0));
				LineAxis chartAxis1 = (LineAxis)this.coordinateSystem.GetAxis(1, this.chart.GetUseSecondaryAxis(1));
				// Implements the all the data points from the line chart
				for(int index = 0; index < count; index++)
				{							
					bool outOfBound0 = false;
					bool outOfBound1 = false;
					double location0 = chartAxis0.GetAxisLocation(chart.GetData(0, index), ref outOfBound0);
					double location1 = chartAxis1.GetAxisLocation(chart.GetData(1, index), ref outOfBound1);
					allPoints[index] =	new PointF((float)(this.coordinateSystem.Origin.X + location0), 
						(float)(this.coordinateSystem.Origin.Y - location1));
					allPointTypes[index] = (byte)PathPointType.Line;
				}
				
				// Gets the all the physical points of the line chart
				allPoints[count] = endShadowPoint;
				allPoints[count + 1] = startShadowPoint;
				// The path type array needs a Start marker at index 0; every other point is a
				// straight line segment.
				allPointTypes[0] = (byte)PathPointType.Start;
				allPointTypes[count] = (byte)PathPointType.Line;
				allPointTypes[count + 1] = (byte)PathPointType.Line;
				GraphicsPath shadowPath = new GraphicsPath(allPoints, allPointTypes);
				Region shadowRegion = new Region(shadowPath);

				// Fill the shadow region
				dc.FillRegion(this.shadowFill, shadowRegion);
				shadowRegion.Dispose();
				shadowPath.Dispose();
			} 
		}

	}
}
