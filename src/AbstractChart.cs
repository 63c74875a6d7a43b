using System.Drawing;

namespace SimpleCharting
{
	// AbstractChart is not made of anything, instead it is the abstract of all kinds of charts (e.g. LineChart)
	// and a certain coordinate system
	public abstract class AbstractChart
	{
		#region Internal Variables
		protected bool chartInitialized = false;
		protected CoordinateSystem coordinateSystem = null;
		// Created when a coordinate system is assigned, one flag per dimension of that system.
		protected bool[] useSecondaryAxis;
		protected bool readyToPaint;
		#endregion

		internal AbstractChart()
		{
		}

		internal CoordinateSystem CoordinateSystem 
		{
			set 
			{ 
				this.coordinateSystem = value; 
				// Every flag starts false, so a newly assigned coordinate system never inherits
				// secondary-axis choices made for an earlier one.
				this.useSecondaryAxis = new bool[coordinateSystem.Dimension];
				for (int i = 0; i < coordinateSystem.Dimension; i++)
				{
					useSecondaryAxis[i] = false;
				}

				// derived charts initiated before setup of axis should set this variable to false
				// as its data may be invalid in accompany with the axis
				this.chartInitialized = false;
			}
			get { return this.coordinateSystem; }
		}

		public void SetUseSecondaryAxis(int dimensionIndex)
		{
			if (this.coordinateSystem == null)
				throw new SChartException("Coordinate System not set");
			
			// Only the upper bound is checked here; a negative index reaches the array access.
			if (dimensionIndex >= coordinateSystem.Dimension)
				throw new SChartException(("Invalid dimension index"));

			useSecondaryAxis[dimensionIndex] = true;
		}

		public bool GetUseSecondaryAxis(int dimensionIndex)
		{
			if (this.coordinateSystem == null)
				throw new SChartException("Coordinate System not set");
			
			if (dimensionIndex >= coordinateSystem.Dimension)
				throw new SChartException(("Invalid dimension index"));

			return useSecondaryAxis[dimensionIndex];
		}
		
		protected internal virtual void Paint(Graphics dc, Rectangle drawRectangle)
		{
			// Base check for derived charts: call it first so painting fails loudly before
			// SetCoordinateSystem and InitChartData have both run.
			if (this.coordinateSystem == null || this.chartInitialized == false)
				throw new SChartException("Coordinate System not set or InitChartData not called");
		}
		#region Abstract method
		internal abstract void InitChartData(int dataNumber);
		internal abstract double GetMinimumValue(int dimensionIndex);
		internal abstract double GetMaximumValue(int dimensionIndex);
		internal virtual void PaintShadows(Graphics dc, Rectangle drawRectangle)
		{
			if (this.coordinateSystem == null || this.chartInitialized == false)
				throw new SChartException("Coordinate System not set or InitChartData not called");
		}
		/// <summary>
		/// On a hit, implementations fill chartIndex and dataIndex and return true; otherwise both
		/// refs are left untouched.
		/// </summary>
		public abstract bool ClosedToDataPoints(Point point, int radius, ref int chartIndex, ref int dataIndex);
		#endregion

		// WARNING: This value is for internal use only and should NOT be set by the user.
		public virtual bool ReadyToPaint  
		{
			get { return readyToPaint;}
			set { readyToPaint = value; }
		}
	}
}
