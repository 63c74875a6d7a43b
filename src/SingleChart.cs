using System.Drawing;
using System.Windows.Forms;

namespace SimpleCharting
{
	/// <summary>
	/// Summary description for SingleChart.
	/// </summary>
	public abstract class SingleChart: AbstractChart
	{
		/// <summary>
		/// constructor
		/// </summary>
		internal SingleChart() 
		{
		}

		/// <summary>
		/// Brush used to draw texts
		/// </summary>
		public abstract Brush TextBrush
		{
			get;
		}

		/// <summary>
		/// Initialize chart data
		/// </summary>
		/// <param name="dataNumber"></param>
		internal override void InitChartData(int dataNumber) 
		{
			if (coordinateSystem==null) {
				throw(new SChartException("Coordinate System not set"));
			}

			
			// One array per dimension, each of length dataNumber; for two dimensions, index 0
			// holds x values and index 1 holds y values.
			dataPoints = new double[coordinateSystem.Dimension][];
			for (int i=0; i< dataPoints.Length; i++) {
				dataPoints[i] = new double[dataNumber];
			}

			// Replaces any earlier labels, so calling this again discards all data and label text.
			dataLabelTexts = new string[dataNumber];

			// SetData, GetData, GetDataNumber and the min/max scans throw until this flag is set.
			chartInitialized = true;
		}

		protected string legendText;
		public string LegendText
		{
			get { return legendText; }
			set { legendText = value; }
		}

		/// <summary>
		/// marker text
		/// </summary>
		protected bool hasMarkerText;
		
		/// <summary>
		/// marker text format
		/// </summary>
		protected string markerTextFormat;
		public bool HasMarkerText
		{
			get { return hasMarkerText; }
			set { hasMarkerText = value; }
		}
		public string MarkerTextFormat
		{
			get { return markerTextFormat; }
			set { markerTextFormat = value; }
		}


		/// <summary>
		/// Chart data
		/// </summary>
		protected double[][] dataPoints;
		protected Point[] dataPointLocations;

		#region Data Manipulation

		/// <summary>
		/// Sets the data for a particular dimension and index (starting from 0)
		/// </summary>
		/// <param name="dimensionIndex"></param>
		/// <param name="dataIndex"></param>
		/// <param name="val"></param>
		public void SetData(int dimensionIndex, int dataIndex, double val) 
		{
			if (!chartInitialized) 
				throw(new SChartException("Please call InitChartData first"));
			// Negative indices are not checked here; they fall through to the array access and
			// raise IndexOutOfRangeException.
			if (dimensionIndex >= dataPoints.Length)
				throw(new SChartException("Invalid dimension index"));
			if (dataIndex>= dataPoints[dimensionIndex].Length)
				throw(new SChartException("Invalid data index"));
			dataPoints[dimensionIndex][dataIndex] = val;
		}

		/// <summary>
		/// Gets the data for the given index
		/// </summary>
		/// <param name="dimensionIndex"></param>
		/// <param name="dataIndex"></param>
		/// <returns></returns>
		public double GetData(int dimensionIndex, int dataIndex) 
		{
			if (!chartInitialized)
				throw(new SChartException("Please call InitChartData first"));
			if (dimensionIndex >= dataPoints.Length)
				throw(new SChartException("Invalid dimension index"));
			if (dataIndex>= dataPoints[dimensionIndex].Length)
				throw(new SChartException("Invalid data index"));
			return dataPoints[dimensionIndex][dataIndex];
		}

		/// <summary>
		/// Sets the data label text. Valid when DataLabel is not LableType.Value.
		/// </summary>
		/// <param name="dataIndex"></param>
		/// <param name="text"></param>
		public void SetDataLabelText(int dataIndex, string text) 
		{
			// This does not check chartInitialized, so calling it before InitChartData fails on
			// the null array rather than with SChartException.
			if (dataIndex<0 || dataIndex>=dataLabelTexts.Length)
				throw(new SChartException("Invalid data index"));

			dataLabelTexts[dataIndex] = text;
		}

		/// <summary>
		/// Gets the data label text. Valid when DataLabel is not LableType Value
		/// </summary>
		/// <param name="dataIndex"></param>
		/// <returns></returns>
		public string GetDataLabelText(int dataIndex) 
		{
			if (dataIndex<0 || dataIndex>=dataLabelTexts.Length)
				throw(new SChartException("Invalid data index"));

			return dataLabelTexts[dataIndex];
		}

		internal int GetDataNumber() 
		{
			if (!chartInitialized)
				throw(new SChartException("Please call InitChartData first"));
			// All dimensions share one length, so dimension 0 stands for the point count.
			return dataPoints[0].Length;
		}

		internal override double GetMinimumValue(int dimensionIndex) 
		{
			if (!chartInitialized) {
				throw(new SChartException("InitChartData not called"));
			}

			// The 1e20 seed means an empty series, with dataNumber 0, returns 1e20, and values
			// above 1e20 are never reported as the minimum.
			double val = 1e20;
			for (int i=0; i<dataPoints[dimensionIndex].Length; i++) {
				if (val>dataPoints[dimensionIndex][i]) {
					val = dataPoints[dimensionIndex][i];
				}
			}
			return val;
		}

		internal override double GetMaximumValue(int dimensionIndex) 
		{
			if (!chartInitialized) {
				throw(new SChartException("InitChartData not called"));
			}

			// The mirrored seed means an empty series returns -1e20, which callers scaling axes
			// receive as the maximum.
			double val = -1e20;
			for (int i=0; i<dataPoints[dimensionIndex].Length; i++) {
				if (val<dataPoints[dimensionIndex][i]) {
					val = dataPoints[dimensionIndex][i];
				}
			}
			return val;
		}
		#endregion
		#region Data Label
		protected bool dataLabelShowX;
		public bool DataLabelShowX 
		{
			get { return dataLabelShowX; }
			set { dataLabelShowX = value; }
		}

		protected string[] dataLabelTexts;
		#endregion
	}
}
