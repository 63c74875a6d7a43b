using System.Windows.Forms;
using System.Drawing;

namespace SimpleCharting
{
    /// <summary>
    /// Placeholder chart that shows only a text message and never reports a hit on a data point.
    /// </summary>
    public class NoChart : LineChart
    {
        public string ChartMessage
        {
            get { return chartMessage; }
            set { chartMessage = value; }
        }

        protected Brush msgBrush = new SolidBrush(Color.Blue);
        private string chartMessage = string.Empty;
        protected Font textFont = new Font("Tahoma", 12, FontStyle.Regular);



        protected override internal void Paint(Graphics dc, Rectangle drawRectangle)
        {
            // The base chart paints first so the message is drawn on top of it.
            base.Paint(dc, drawRectangle);
            /* Adds text to 'No chart' showing */

            //First check if the message brush has been created
            if (msgBrush != null)
            {
                //Only paint if there are data values bound to chart and the coordinate system has been instantiated
                if (readyToPaint && coordinateSystem != null)
                {
                    // Casts fail at runtime unless both axes are LineAxis instances.
                    LineAxis xLinAxis = (LineAxis)coordinateSystem.GetAxis(0, GetUseSecondaryAxis(0));
                    LineAxis yLinAxis = (LineAxis)coordinateSystem.GetAxis(1, GetUseSecondaryAxis(1));
                    // Anchors the message one fifth of the x-axis length right of the origin and
                    // three fifths of the y-axis length above it, since screen Y grows downward.
                    // Example: origin (50, 400), lengths 300 and 250 give (110, 250).
                    var drawPos = new Point(coordinateSystem.Origin.X + (int)xLinAxis.PhysicalLength / 5, coordinateSystem.Origin.Y - (int)(3d * yLinAxis.PhysicalLength / 5d));

                    dc.DrawString(chartMessage, textFont, msgBrush, drawPos);
                }
            }
        }
       

        /// <summary>
        /// Simply returns false because data points don't exist
        /// </summary>
        public override bool ClosedToDataPoints(Point point, int radius, ref int chartIndex, ref int dataIndex)
        {
            return false;
        }
        
    }


    public class RadioAxis : Axis
    {
        internal RadioAxis(CoordinateSystem coordinateSystem, int dimensionIndex)
            : base(coordinateSystem, dimensionIndex)
        {
        }

        /// <summary>
        /// Draws exactly as the base axis.
        /// </summary>
        protected override internal void Paint(Graphics dc, Rectangle drawRectangle)
        {
            base.Paint(dc, drawRectangle);
        }
    }
}
