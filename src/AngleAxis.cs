/*
 * Axis subclass that only forwards construction and painting to Axis, adding no state or drawing
 * of its own.
 */
using System.Drawing;

namespace SimpleCharting
{
	// AngleAxis
	public class AngleAxis : Axis
	{
		internal AngleAxis(CoordinateSystem coordinateSystem, int dimensionIndex):base(coordinateSystem, dimensionIndex)
		{
		}

		// Draw the AngleAxis to Graphics
		protected internal override void Paint(Graphics dc, Rectangle drawRectangle)
		{
			base.Paint(dc, drawRectangle);
		}
	}
}
