/*
 * Holds one legend entry: the chart it describes, its position in a LegendFrame list, and the font
 * for its text, which defaults to an 8-point generic serif font.
 */
using System.Drawing;

namespace SimpleCharting
{
    /// <summary>
    /// Summary description for LegendData.
    /// </summary>
    public class LegendData
    {
        protected int index = 0;
        protected SingleChart chart = null;
        protected Font textFont = new Font(FontFamily.GenericSerif, 8);

        public LegendData(SingleChart chart)
        {
            this.chart = chart;
        }

        public SingleChart Chart
        {
            get
            {
                return chart;
            }
        }

        /// <summary>
        /// LegendFrame.AddLegend and RemoveLegend keep this equal to the entry's position in the
        /// frame's list.
        /// </summary>
        public int Index
        {
            set
            {
                index = value;
            }
            get
            {
                return index;
            }
        }

        public Font TextFont
        {
            set
            {
                textFont = value;
            }
            get
            {
                return textFont;
            }
        }
    }
}
