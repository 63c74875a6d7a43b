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

			double startFlag 			= lineAxis.StartValue;
			double endFlag 				= lineAxis.EndValue;
			
			//If the starting point is the same as the ending point
			if((endFlag - startFlag) ==0)
			{
				throw new SChartException("The target axis start and end values are the same!");
			}
			
			Point originPoint = ((CartesianSystem)coordinateSystem).Origin;

			// Calculates the Max Y and Min Y value of the graph
			if (chart.GetType() == typeof(LineChart))
			{
				LineChart chart = (LineChart)this.chart;
				double minDataFlag =chart.GetMinimumValue(lineAxis.DimensionIndex);
				double maxDataFlag =chart.GetMaximumValue(lineAxis.DimensionIndex);
				
				// Converts the Max Y and Min Y value into position, and the intercutRate is the percentage of the axis' axis from the graph
				double startPosition = (minDataFlag - startFlag)/(endFlag - startFlag);
				double endPosition = (maxDataFlag - startFlag)/(endFlag - startFlag);

				// Intersect of the axis cross both end of the graph
				PointF 	startShadowPoint = new PointF((float)(originPoint.X + physicalLength * startPosition * Math.Cos(angleAxis)), 
					(float)(originPoint.Y - physicalLength * startPosition * Math.Sin(angleAxis)));
				PointF 	endShadowPoint =  new PointF((float)(originPoint.X + physicalLength*endPosition*Math.Cos(angleAxis)), 
					(float)(originPoint.Y - physicalLength*endPosition*Math.Sin(angleAxis)));
				// Calcumate all the points of the line chart
				int cout = chart.GetDataNumber();
				// The polygon is the data points followed by the two axis points, closing back to
				// the first point.
				PointF[] allPoints = new PointF[cout + 2];
				byte[] allBytes = new byte[cout +2];
				LineAxis tempAxis0 = (LineAxis)this.coordinateSystem.GetAxis(0, this.chart.GetUseSecondaryAxis(0));
				LineAxis tempAxis1 = (LineAxis)this.coordinateSystem.GetAxis(1, this.chart.GetUseSecondaryAxis(1));
				// Implements the all the data points from the line chart
				for(int index = 0; index < cout; index++)
				{							
					double tempData0 = chart.GetData(0, index);
					double tempData1 = chart.GetData(1, index);
					bool flag1 = false;
					bool flag2 = false;
					double temp0 = tempAxis0.GetAxisLocation(tempData0, ref flag1);
					double temp1 = tempAxis1.GetAxisLocation(tempData1, ref flag2);
					allPoints[index] =	new PointF((float)(this.coordinateSystem.Origin.X + temp0), 
						(float)(this.coordinateSystem.Origin.Y - temp1));
					allBytes[index] = (byte)PathPointType.Line;
				}
				
				// Gets the all the physical points of the line chart
				allPoints[cout] = endShadowPoint;
				allPoints[cout + 1] = startShadowPoint;
				// The path type array needs a Start marker at index 0; every other point is a
				// straight line segment.
				allBytes[0] = (byte)PathPointType.Start;
				allBytes[cout] = (byte)PathPointType.Line;
				allBytes[cout + 1] = (byte)PathPointType.Line;
				GraphicsPath shadowPath = new GraphicsPath(allPoints, allBytes);
				Region shadowRegion = new Region(shadowPath);

				// Fill the shadow region
				dc.FillRegion(this.shadowFill, shadowRegion);
				shadowRegion.Dispose();
				shadowPath.Dispose();
			} 
		}

	}
}
