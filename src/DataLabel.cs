/*
 * A text label at a fixed pixel position, painted over a white box sized to the measured text.
 */
using System.Drawing;

namespace SimpleCharting {
    public class DataLabel {
        protected Brush brush = new SolidBrush(Color.Blue);
        private int left;
        private int top;
        private string text;
        private Font font = new Font(FontFamily.GenericSerif, 8);
 
        public DataLabel(int left, int top, string text) {
            this.left = left;
            this.top = top;
            this.text = text;
        }

        public Brush TextBrush {
            get {
                return brush;
            }
            set {
                brush = value;
            }
        }

        public Font Font {
            get {
                return font;
            }
            set {
                font = value;
            }
        }

        public void Paint(Graphics dc) {
            try {
                Brush eraseBrush = new SolidBrush(Color.White);
                SizeF textSize = dc.MeasureString(text, font);
                // The measured size is truncated to whole pixels, so the white box can be a
                // fraction smaller than the text.
                dc.FillRectangle(eraseBrush, left, top, (int)(textSize.Width),
                                 (int)(textSize.Height));
                dc.DrawString(text, font, brush, left, top);
                eraseBrush.Dispose();
            } catch {
                ;
            }
        }
    }
}
