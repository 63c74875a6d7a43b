using System.Collections;
using System.Drawing;

namespace SimpleCharting
{
	/// <summary>
	/// NOTE: not implemented yet.
	/// </summary>
	public class Shadow 
	{
		protected CoordinateSystem coordinateSystem;
		protected AbstractChart chart;
		/// <summary>
		/// Capacity 4 is only an initial size; the real limit is enforced in AddTargetAxis.
		/// </summary>
		protected ArrayList axisArray = new ArrayList(4);

		/// <summary>
		/// Constructor of Shadow. Create a Shadow object based on the given coordinate system.
		/// </summary>
		/// <param name="coordinateSystem"></param>
		public Shadow(CoordinateSystem coordinateSystem) 
		{
			// Rejecting null here lets Paint and AddTargetAxis read coordinateSystem.Dimension
			// without a null check.
			if (coordinateSystem==null) 
				throw new SChartException("Invalid Argument");
			this.coordinateSystem = coordinateSystem;
		}

		/// <summary>
		/// Paint method
		/// </summary>
		/// <param name="dc"></param>
		/// <param name="drawRectangle"></param>
		protected internal virtual void Paint(Graphics dc, Rectangle drawRectangle) 
		{
			// Subclasses call this first so painting fails early when no coordinate system is set.
			if (coordinateSystem==null) {
				throw(new SChartException("Cannot paint without coordinate system set"));
			}
		}

		/// <summary>
		/// Add target axises
		/// </summary>
		/// <param name="targetAxis"></param>
		public void AddTargetAxis(Axis targetAxis) 
		{
			if (targetAxis==null) 
				throw new SChartException("Invalid Argument");
			// A coordinate system of dimension N admits at most N-1 target axes, so a
			// two-dimensional system accepts exactly one.
			if (axisArray.Count>=coordinateSystem.Dimension-1) 
				throw new SChartException("Target Axis number overflow!");
			axisArray.Add(targetAxis);
		}

		/// <summary>
		/// clear target axises
		/// </summary>
		public void ClearShadowTargets() 
		{
			axisArray.Clear();
		}

		/// <summary>
		/// Sets the shadow chart.
		/// </summary>
		/// <param name="chart"></param>
		public void SetShadowChart(AbstractChart chart) 
		{
			if (chart==null)
				throw new SChartException("Invalid Argument");
			this.chart = chart;
		}
	}
}
