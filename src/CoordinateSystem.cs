/*
 * Holds the drawing settings for a chart's axes: primary and secondary axis slots, the legend
 * frame, titles, fonts, pens and optional data labels, while subclasses do the painting. Only two
 * dimensions are accepted. Setting Dimension creates the axis arrays, so it has to happen before
 * SetAxis or GetAxis. Each pen property swaps its pen for a new one with the changed color or
 * width and disposes the old one, keeping the other attribute.
 */
using System.Drawing;

namespace SimpleCharting {
    public abstract class CoordinateSystem {

        // Axis drawing characterstics
        protected int dimension = 2;
        /// <summary>
        /// Sized to the dimension count when Dimension is set, and null until then.
        /// </summary>
        protected Axis[] axisArray;
        /// <summary>
        /// Same length as axisArray, filled separately through SetAxis with secondary set.
        /// </summary>
        protected Axis[] secondaryAxisArray;
        protected Point origin = new Point(0, 0);
        protected LegendFrame legendFrame = new LegendFrame();
        protected string title = "";
        protected string subtitle = "";
        protected Font titleFont = new Font("Tahoma", 12.0f, FontStyle.Bold);
        protected Font subtitleFont = new Font("Tahoma", 8.0f, FontStyle.Regular);
        protected Color titleColor = Color.DarkBlue;
        /// <summary>
        /// Kept in step with titleColor by the TitleColor setter.
        /// </summary>
        protected Brush titleBrush = new SolidBrush(Color.DarkBlue);
                
        /// <summary>
        /// Draws the axis lines at width 2, while the mark, label and grid pens start at width 1.
        /// </summary>
        protected Pen axisDrawingPen = new Pen(Color.Black, 2.0f);
        protected Pen axisMarkPen = new Pen(Color.Black, 1.0f);
        protected Pen axisLabelPen = new Pen(Color.Black, 1.0f);
        protected Pen axisGridPen = new Pen(Color.LightBlue, 1.0f);
            
        // dataLabels
        protected DataLabel[] dataLabels;
        
        protected internal abstract void Paint(Graphics dc, Rectangle drawRectangle);
        protected internal abstract void PaintDataLabel(Graphics dc);

        internal CoordinateSystem() {}

        internal int Dimension {
            get {
                return dimension;
            }
            set {
                // Any value other than 2 throws. Assigning 2 again still reallocates both arrays
                // and drops axes set earlier.
                if (value == 2) {
                    dimension = value;
                    axisArray = new Axis[dimension];
                    secondaryAxisArray = new Axis[dimension];
                } else {
                    throw new SChartException("Not support!");
                }
            }
        }

        public int GetDimension () {
            return dimension;
        }

        /// <summary>
        /// Returns a new Point, so callers cannot move the stored origin through it.
        /// </summary>
        public Point Origin {
            get {
                return new Point(origin.X, origin.Y);
            }
        }

        protected internal virtual LegendOptionType LegendOption {
            get {
                return legendFrame.LegendOption;
            }
            set {
                legendFrame.LegendOption = value;
            }
        }

        internal void SetAxis(int index, bool secondary, Axis axis) {
            if (secondary) {
                // Only indexes past the end are checked; with two dimensions the valid indexes are
                // 0 and 1.
                if (index >= secondaryAxisArray.Length)
                    throw new SChartException("Invalid argument");
                secondaryAxisArray[index] = axis;
            } else {
                if (index >= axisArray.Length)
                    throw new SChartException("Invalid argument");
                axisArray[index] = axis;
            }
        }

        public Axis GetAxis(int index, bool secondary) {
            if (secondary) {
                if (index >= secondaryAxisArray.Length)
                    throw new SChartException("Invalid argument");
                return secondaryAxisArray[index];
            } else {
                if (index >= axisArray.Length)
                    throw new SChartException("Invalid argument");
                return axisArray[index];
            }
        }

        internal LegendFrame GetLegendFrame() {
            return legendFrame;
        }

        public string Title {
            get {
                return title;
            }
            set {
                title = value;
            }
        }

        public string SubTitle {
            get {
                return subtitle;
            }
            set {
                subtitle = value;
            }
        }

        public Color TitleColor {
            get {
                return titleColor;
            }
            set {
                titleColor = value;
                // The previous brush is disposed and a new solid brush is built from the new
                // color, so titleBrush always matches titleColor.
                titleBrush.Dispose();
                titleBrush = new SolidBrush(titleColor);
            }
        }

        public Font TitleFont {
            get {
                return titleFont;
            }
            set {
                titleFont = value;
            }
        }

        public Font SubTitleFont {
            get {
                return subtitleFont;
            }
            set {
                subtitleFont = value;
            }
        }

        public Color AxisColor {
            set {
                // The pen is replaced, not edited. The new pen copies the old width, and the old
                // pen is disposed only after the copy is made. Assigning the current color does
                // nothing.
                if (axisDrawingPen.Color != value) {
                    Pen oldPen = axisDrawingPen;
                    axisDrawingPen = new Pen(value, oldPen.Width);
                    oldPen.Dispose();
                }
            }

            get {
                return axisDrawingPen.Color;
            }
        }

        public float AxisWidth {
            set {
                // Same replacement as AxisColor but keeping the color; the float width must differ
                // exactly for a new pen to be made.
                if ( axisDrawingPen.Width != value ) {
                    Pen oldPen = axisDrawingPen;
                    axisDrawingPen = new Pen(oldPen.Color, value);
                    oldPen.Dispose();
                }
            }

            get {
                return axisDrawingPen.Width;
            }
        }
        
        public Color AxisMarkColor {
            set {
                if (axisMarkPen.Color != value) {
                    Pen oldPen = axisMarkPen;
                    axisMarkPen = new Pen(value, oldPen.Width);
                    oldPen.Dispose();
                }
            }

            get {
                return axisMarkPen.Color;
            }
        }

        public float AxisMarkWidth {
            set {
                if (axisMarkPen.Width != value) {
                    Pen oldPen = axisMarkPen;
                    axisMarkPen = new Pen(oldPen.Color, value);
                    oldPen.Dispose();
                }
            }

            get {
                return axisMarkPen.Width;
            }
        }

        public Color AxisLabelMarkColor {
            set {
                if (axisLabelPen.Color != value) {
                    Pen oldPen = axisLabelPen;
                    axisLabelPen = new Pen(value, oldPen.Width);
                    oldPen.Dispose();
                }
            }

            get {
                return axisLabelPen.Color;
            }
        }

        public float AxisLabelMarkWidth {
            set {
                if (axisLabelPen.Width != value) {
                    Pen oldPen = axisLabelPen;
                    axisLabelPen = new Pen(oldPen.Color, value);
                    oldPen.Dispose();
                }
            }

            get {
                return axisLabelPen.Width;
            }
        }

        public Color AxisGridColor {
            set {
                if (axisGridPen.Color != value) {
                    Pen oldPen = axisGridPen;
                    axisGridPen = new Pen(value, oldPen.Width);
                    oldPen.Dispose();
                }
            }

            get {
                return axisGridPen.Color;
            }
        }

        public float AxisGridWidth {
            set {
                if (axisGridPen.Width != value) {
                    Pen oldPen = axisGridPen;
                    axisGridPen = new Pen(oldPen.Color, value);
                    oldPen.Dispose();
                }
            }

            get {
                return axisGridPen.Width;
            }
        }

        public void CreateDataLabels(int numberOfLabels) {
            // Creates an array of null slots that callers fill through the array from
            // GetDataLabels. Calling it again discards the existing labels.
            dataLabels = new DataLabel[numberOfLabels];
        }

        public void ClearDataLabels() {
            // After this GetDataLabels returns null until CreateDataLabels is called again.
            dataLabels = null;
        }

        public DataLabel[] GetDataLabels() {
            return dataLabels;
        }
    }
}
