/*
 * Draws one data-point marker of a chosen shape and size around a fixed center, with optional text
 * beside it. CreateMarkerPoints works out the shape points in the constructor and again whenever
 * Size or Style changes, and Paint only reads them. Circles are drawn straight from center and
 * size, polygon styles are filled, and the stock and arrow styles are drawn as lines.
 */
using System;
using System.Drawing;

namespace SimpleCharting {
    public class DataMarker {

        /// <summary>
        /// Set only at construction, so the marker points stay valid until size or style changes.
        /// </summary>
        protected Point center;
        protected Color color;
        protected MarkerStyleType style;
        protected Brush brush;
        /// <summary>
        /// Outline computed from center, size and style; NoMarker and Circle do not set it.
        /// </summary>
        protected Point[] markerPoints;
        /// <summary>
        /// Half-width of most shapes in pixels; triangles and arrows reach 2 * size above or below
        /// the center.
        /// </summary>
        protected int size = 1;
        protected string markerText;
        protected Color markerTextColor;
        protected Font markerTextFont = new Font(FontFamily.GenericSerif, 8);

        public DataMarker(Color color, Point center) {
            this.color = color;
            // Text color starts equal to the marker color until MarkerTextColor is set.
            this.markerTextColor = color;
            this.center = center;
            brush = new SolidBrush(color);
            
            CreateMarkerPoints();
        }

        public DataMarker(Color color, Point center, MarkerStyleType style, int size) {
            this.color = color;
            this.markerTextColor = color;
            this.size = size;
            this.style = style;
            this.center = center;
            brush = new SolidBrush(color);
            
            CreateMarkerPoints();
        }

        public string MarkerText {
            get { return markerText; } 
            set { markerText = value; }
        }

        public Color MarkerColor {
            get { return color; }
            set {
                color = value;
                // Only the brush depends on color, so the marker points are not rebuilt.
                brush = new SolidBrush(color);
            }
        }


        public Color MarkerTextColor {
            get { return markerTextColor; }
            set { markerTextColor = value; }
        }

        public Font MarkerTextFont {
            get { return markerTextFont; }
            set { markerTextFont = value; }
        }

        public int Size {
            get { return size; }
            set {
                size = value;
                CreateMarkerPoints();
            }
        }

        public MarkerStyleType Style {
            get { return style; }
            set {
                style = value;
                CreateMarkerPoints();
            }
        }

        /// <summary>
        /// Points are absolute pixel positions around center. NoMarker and Circle leave the array
        /// as it was, because Circle is drawn from center and size in Paint.
        /// </summary>
        public void CreateMarkerPoints() {
            switch (style) {
                case MarkerStyleType.NoMarker:
                    break;
                case MarkerStyleType.Square:
                    // Five points, the last repeating the first, close the square; size 3 at (10,
                    // 10) gives corners (7, 7), (13, 7), (13, 13) and (7, 13).
                    this.markerPoints = new Point[5];
                    this.markerPoints[0] = new Point( this.center.X - this.size, this.center.Y - this.size);
                    this.markerPoints[1] = new Point( this.center.X + this.size, this.center.Y - this.size);
                    this.markerPoints[2] = new Point( this.center.X + this.size, this.center.Y + this.size);
                    this.markerPoints[3] = new Point( this.center.X - this.size, this.center.Y + this.size);
                    this.markerPoints[4] = new Point( this.center.X - this.size, this.center.Y - this.size);
                    break;
                case MarkerStyleType.Circle:
                    break;
                case MarkerStyleType.Triangle:
                    this.markerPoints = new Point[4];
                    // The apex sits 2 * size above the center and the base corners size * cos 30°
                    // sideways and size * sin 30° below. Size 4 at (0, 0) gives (0, -8), (3, 2)
                    // and (-3, 2) after truncation toward zero, and the apex is repeated to close
                    // the outline.
                    this.markerPoints[0] = new Point(this.center.X, this.center.Y - this.size * 2);
                    this.markerPoints[1] = new Point(
                            (int)(this.center.X + this.size * Math.Cos(Math.PI/6)),
                            (int)(this.center.Y + this.size * Math.Sin(Math.PI/6)));
                    this.markerPoints[2] = new Point(
                            (int)(this.center.X - this.size * Math.Cos(Math.PI/6)),
                            (int)(this.center.Y + this.size * Math.Sin(Math.PI/6)));
                    this.markerPoints[3] = new Point(this.center.X, this.center.Y - this.size * 2);
                    break;
                case MarkerStyleType.ArrowDown:
                    // Three points form an open V with both ends 2 * size above the center and the
                    // tip at the center, so the arrow points down onto the data point.
                    this.markerPoints = new Point[3];
                    this.markerPoints[0] = new Point((int)(this.center.X - this.size * Math.Cos(Math.PI/6)), this.center.Y - this.size * 2);
                    this.markerPoints[1] = new Point(this.center.X, this.center.Y);
                    this.markerPoints[2] = new Point((int)(this.center.X + this.size * Math.Cos(Math.PI/6)), this.center.Y - this.size * 2);                   
                    break;
                case MarkerStyleType.ArrowUp:
                    // Mirror of ArrowDown: the ends sit 2 * size below, so the tip points up at
                    // the center.
                    this.markerPoints = new Point[3];
                    this.markerPoints[0] = new Point( (int)(this.center.X - this.size * Math.Cos(Math.PI/6)), this.center.Y + this.size * 2);
                    this.markerPoints[1] = new Point( this.center.X, this.center.Y);
                    this.markerPoints[2] = new Point( (int)(this.center.X + this.size * Math.Cos(Math.PI/6)), this.center.Y + this.size * 2);                   
                    break;
                case MarkerStyleType.Diamond:
                    // Corners lie on the axes at distance size, and the first point is repeated to
                    // close the shape.
                    this.markerPoints = new Point[5];
                    this.markerPoints[0] = new Point(this.center.X, this.center.Y - this.size);
                    this.markerPoints[1] = new Point( this.center.X + this.size, this.center.Y);
                    this.markerPoints[2] = new Point( this.center.X, this.center.Y + this.size);
                    this.markerPoints[3] = new Point( this.center.X - this.size, this.center.Y);
                    this.markerPoints[4] = new Point( this.center.X, this.center.Y - this.size);
                    break;
                case MarkerStyleType.StockMin:
                    // A horizontal bar 2 * size wide through the center; StockMax builds the same
                    // points, and Paint draws both with a 3-pixel pen.
                    this.markerPoints = new Point[2];
                    this.markerPoints[0] = new Point( this.center.X - this.size, this.center.Y);
                    this.markerPoints[1] = new Point( this.center.X + this.size, this.center.Y);
                    break;
                case MarkerStyleType.StockCur:
                    // Points 0-1 and 2-3 are the two diagonals of a 2 * size square, drawn as
                    // separate lines to make an X.
                    this.markerPoints = new Point[4];
                    this.markerPoints[0] = new Point( this.center.X - this.size, this.center.Y - this.size);
                    this.markerPoints[1] = new Point( this.center.X + this.size, this.center.Y + this.size);
                    this.markerPoints[2] = new Point( this.center.X + this.size, this.center.Y - this.size);
                    this.markerPoints[3] = new Point( this.center.X - this.size, this.center.Y + this.size);
                    break;
                case MarkerStyleType.StockMax:
                    this.markerPoints = new Point[2];
                    this.markerPoints[0] = new Point( this.center.X - this.size, this.center.Y);
                    this.markerPoints[1] = new Point( this.center.X + this.size, this.center.Y);
                    break;
            }
        }

        /// <summary>
        /// Styles before Circle (Square, Triangle, Diamond) are filled as polygons. Any exception is swallowed,
        /// so a bad marker is simply not drawn.
        /// </summary>
        public void Paint(Graphics dc) {
            try {
                // The circle's bounding box is a 2 * size square centered on the marker.
                if (style == MarkerStyleType.Circle) {
                    dc.FillEllipse( this.brush, this.center.X - this.size, 
                                    this.center.Y - this.size, 
                                    this.size * 2, this.size * 2);
                } else if (style < MarkerStyleType.Circle) {
                    dc.FillPolygon( this.brush, this.markerPoints);        
                } else if (style == MarkerStyleType.StockCur) {
                    // Pen built from the marker brush at default width and disposed after both
                    // lines.
                    Pen pen = new Pen(this.brush);
                    dc.DrawLine( pen, this.markerPoints[0], 
                                      this.markerPoints[1]);
                    dc.DrawLine( pen, this.markerPoints[2], 
                                      this.markerPoints[3]);
                    pen.Dispose();
                } else if (style == MarkerStyleType.StockMin || 
                           style == MarkerStyleType.StockMax) {
                    Pen pen = new Pen(this.brush, 3);
                    dc.DrawLine( pen, this.markerPoints[0], 
                                      this.markerPoints[1]);
                    pen.Dispose();
                } else if (style == MarkerStyleType.ArrowUp || 
                           style == MarkerStyleType.ArrowDown) {
                    Pen pen = new Pen(this.brush);
                    // DrawLines leaves the arrow open instead of closing it into a triangle.
                    dc.DrawLines(pen, this.markerPoints);
                    pen.Dispose();
                }
                // Text starts 2 * size right of and above the center so it sits clear of the
                // shape.
                if (markerText != null) {
                    using (Brush textBrush = new SolidBrush(markerTextColor))
                        dc.DrawString(markerText, markerTextFont, textBrush, center.X + size*2, center.Y - size*2);
                }
            } catch {
                ;
            }
        }
    }
}
