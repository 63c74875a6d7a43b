/*
 * Keeps a chart's legend entries in order, together with the legend's placement, border style and
 * border color, which default to a solid dark blue border.
 */
using System;
using System.Drawing;
using System.Collections;

namespace SimpleCharting
{
	/// <summary>
	/// Summary description for LegendFrame.
	/// </summary>
	public class LegendFrame
	{
		
		protected LegendOptionType legendOption;
		protected LegendFrameBorderStyle borderStyle = LegendFrameBorderStyle.Solid;
		protected Color borderColor = Color.DarkBlue;

		protected ArrayList legendDataList = new ArrayList();
		public LegendFrame()
		{

		}

		public LegendOptionType LegendOption
		{
			set
			{
				legendOption = value;
			}
			get
			{
				return legendOption;
			}
		}

		public LegendFrameBorderStyle BorderStyle
		{
			set
			{
				borderStyle = value;
			}
			get
			{
				return borderStyle;
			}
		}

		public Color BorderColor
		{
			set
			{
				borderColor = value;
			}
			get
			{
				return borderColor;
			}
		}

		public void AddLegend(LegendData legendData)
		{
			if(legendData == null)
			{
				throw(new SChartException("Invalid argument!"));
			}
			// ArrayList.Add returns the new element's position, which is stored so RemoveLegend
			// can find the entry without searching.
			int n = legendDataList.Add(legendData);
			legendData.Index = n;
		}

		/// <summary>
		/// Removes whatever entry sits at the stored Index and renumbers the entries after it;
		/// removing index 1 from three entries turns the old index 2 into 1. Returns false when
		/// Index lies outside the list.
		/// </summary>
		public bool RemoveLegend(LegendData legendData)
		{
			if(legendData.Index < 0)
			{
				return false;
			}
			if(legendData.Index >= legendDataList.Count)
			{
				return false;
			}
			legendDataList.RemoveAt(legendData.Index);
			for(int n = legendData.Index; n < legendDataList.Count; n++)
			{
				((LegendData)legendDataList[n]).Index = n;
			}
			return true;
		}

		/// <summary>
		/// Returns the live list, so changes made through it affect this frame.
		/// </summary>
		public ArrayList AllLegends()
		{
			return legendDataList;
		}

		public void RemoveAllLegend()
		{
			legendDataList.Clear();
		}
	}
}
