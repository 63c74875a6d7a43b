using System;
using System.Drawing;

namespace SimpleCharting
{																			 
	// It draws itself: its ruler lines, labels, and title accordingly.
	// It defines the area in the physical space over which it is drawn and
	// provides facilities to return data point/value corresponding the given position and vice-versa,
	// and whether a point is out of bound.
	public abstract class Axis
	{
		protected int dimensionIndex;

		protected double startValue = 0;
		protected bool startValueIsSet = false;
		protected bool startValueIsCalc = false;
		
		protected double endValue = 0;
		protected bool endValueIsSet = false;
		protected bool endValueIsCalc = false;
		
		//The number of mark to be displayed
		protected int markNumber;
		protected bool markNumberIsSet;
		
		//The number of label to be displayed
		protected int labelNumber;
		protected bool labelNumberIsSet;

		// String format for axis label
		protected string labelTextFormat = "##0.000";

		//The text contained in each label
		protected string[] labelText = null;

		//Whether to display gird
		protected bool hasGrid = true;
		
		//Title of the axis 
		protected string title;
		//Font and color of title of axis
		protected Font titleFont = new Font("Tahoma", 9.75f, FontStyle.Bold);
		protected Color titleColor = Color.DarkBlue;
		protected Brush titleBrush = new SolidBrush(Color.DarkBlue);
		
		//Separation in physical space between main/labeled marks
		protected double markSpan;
		//Separation in physical space between labels, may be relevently displayed
		protected double labelSpan;
		
		protected bool isInverse;

		protected CoordinateSystem coordinateSystem = null;

		// Set when the corresponding data series is set to use the secondary axis
		protected bool asSecondary = false;
		internal Axis(CoordinateSystem coordinateSystem, int dimensionIndex)
		{
			this.coordinateSystem = coordinateSystem;
			this.dimensionIndex = dimensionIndex;
		}
	
		internal int DimensionIndex
		{
			get
			{
				return this.dimensionIndex;
			}
		}

		// Used by chart to override startValue with its calculated value when the startValue is not set
		internal void AutoSetStartValue(double val)
		{
			if (this.startValueIsSet == false)
			{
				// The Calc flag marks a chart-supplied value, which a later user setting replaces
				// but which never overrides one.
				this.startValueIsCalc = true;
				this.startValue = val;
			}
		}
		// Used by chart to override endValue with its calculated value when the endValue is not set
		internal void AutoSetEndValue(double val)
		{
			if (this.endValueIsSet == false)
			{
				this.endValueIsCalc = true;
				this.endValue = val;
			}
		}
		
		// The value represented by the start point of this axis
		public double StartValue
		{
			get
			{
				return this.startValue;
			}

			set
			{
				this.startValue = value;
				this.startValueIsSet = true;
				this.startValueIsCalc = false;
				
				// The axis is reversed exactly while its start lies above its end.
				if (this.endValueIsSet == true || this.endValueIsCalc == true)
				{
					isInverse = this.startValue > this.endValue;
				}
				SetupLabelText();
			}
		}
		
		// The value represented by the end point of this axis
		public double EndValue
		{
			get
			{
				return this.endValue;
			}

			set
			{
				this.endValue = value;
				this.endValueIsSet = true;
				this.endValueIsCalc = false;
				
				if (this.startValueIsSet == true || this.startValueIsCalc == true)
				{
					isInverse = this.startValue > this.endValue;
				}
				SetupLabelText();
			}
		}
		
		// Initialize label text according to start value, end value and label number
		// This method is called automatically when the end and/or start value is set.
		// Customized label text can be set with SetLabelText(...)
		internal void SetupLabelText()
		{
			if (this.startValueIsSet == false && this.startValueIsCalc == false)
				return;
			if (this.endValueIsSet == false && this.endValueIsCalc == false)
				return;
			if (!this.labelNumberIsSet)
				return;

			// Example: start 0, end 10, 5 labels gives a span of 2 and labels 0, 2, 4, 6, 8, 10,
			// which fills labelNumber + 1 slots.
			this.labelSpan = Math.Abs(this.endValue - this.startValue)/labelNumber;
			double dValue=0;
			for (int i = 0; i <= labelNumber; i++)
			{
				if (this.isInverse)
					dValue = this.startValue -this.labelSpan* i;
				else 
					dValue = this.startValue +this.labelSpan* i;
				
				// With '#' placeholders a zero renders as empty text; swapping them for '0' makes
				// a zero label print as "000.000" with the default format.
				if (dValue == 0)
				{
					string sLabelTextFormat = this.labelTextFormat;
					sLabelTextFormat = sLabelTextFormat.Replace('#', '0');
					this.labelText[i] = dValue.ToString(sLabelTextFormat);
				}
				else
					this.labelText[i] = dValue.ToString(this.labelTextFormat);
			}

		}

		// It defines the number of fractional digits format for the label text
		// This is only effective when there's no label text set by the user
		public string LabelTextFormat
		{
			set
			{
				this.labelTextFormat = value;
			}
			get
			{
				return this.labelTextFormat;
			}
		}

		// How many mark are to be displayed
		public int MarkNumber
		{
			get
			{
				return this.markNumber;
			}
			set
			{
				// Zero is rejected because it is later used as a divisor for markSpan.
				if (value <= 0)
					throw new SChartException("Invalid Value");

				this.markNumber = value;
				this.markNumberIsSet = true;

				if ((this.startValueIsSet == true || this.startValueIsCalc == true) &&
					(this.endValueIsSet == true || this.endValueIsCalc == true))
					this.markSpan = Math.Abs(this.endValue - this.startValue)/value;
			}
		}

		// How many labels are to be displayed
		public int LabelNumber
		{
			get
			{
				return this.labelNumber;
			}
			set
			{
				if (value <= 0)
					throw new SChartException("Invalid Value");

				this.labelNumber = value;
				this.labelNumberIsSet = true;
				// Mark count follows the label count until the user sets MarkNumber explicitly.
				if (!this.markNumberIsSet)
					this.markNumber = this.labelNumber;

				// Reallocating discards any text set earlier through SetLabelText.
				this.labelText = new string[labelNumber+1];
				this.SetupLabelText();
			}
		}

		
		
		// User may customize the label for each marks, index 0 corresponds to the start value
		// and index (labelNumber) corresponds to the end value.
		public void SetLabelText(int labelIndex, string text)
		{
			if (!this.labelNumberIsSet)
				throw new SChartException("Label number is not set!");

			if (labelIndex > this.labelNumber || labelIndex < 0)
				throw new SChartException("labelIndex out of bound!");

			this.labelText[labelIndex] = text;
		}

		//	Gets or sets whether Grid should be displayed for this axis 
		public bool HasGrid
		{
			get
			{
				return this.hasGrid;
			}
			set
			{
				this.hasGrid = value;
			}
		}

		//	Gets or sets title of this axis 
		public string Title
		{
			get
			{
				return this.title;
			}
			set
			{
				this.title = value;
			}
		}
		//	Gets or sets title color of this axis 
		public Color TitleColor
		{
			get
			{
				return this.titleColor;
			}
			set
			{
				this.titleColor = value;
				this.titleBrush = new SolidBrush(titleColor);
			}
		}
		internal bool AsSecondary
		{
			get 
			{
				return this.asSecondary;
			}
			set
			{
				this.asSecondary = value;
			}
		}

		public CoordinateSystem CoordinateSystem
		{
			get
			{
				return this.coordinateSystem;
			}
			set
			{
				this.coordinateSystem = value;
			}
		}

		// Returns the relative location of a value on the axis as a fraction of the range
		// between start and end value (0 at the start, 1 at the end), and reports in outOfBound
		// whether the value lies outside that range. Works for both normal and reversed axes.
		protected double IntercutRate(double val, ref bool outOfBound)
		{
			if (this.startValueIsSet == false && this.startValueIsCalc == false)
				throw new SChartException("Start or end value is not set or calculated for axis " + this.dimensionIndex);
			if (this.endValueIsSet == false && this.endValueIsCalc == false)
				throw new SChartException("Start or end value is not set or calculated for axis " + this.dimensionIndex);

			outOfBound = false;
			if (this.isInverse)
			{
				if (val > this.startValue || val < this.endValue)
					outOfBound = true;
			}
			else if (val < this.startValue || val > this.endValue)
				outOfBound = true;

			// Example: start 10, end 20, value 15 gives 0.5. A value out of range still returns a
			// rate below 0 or above 1 alongside the flag. Equal ends divide by zero.
			return (val-this.startValue)/(this.endValue - this.startValue); 
		}
		protected internal virtual void Paint(Graphics dc, Rectangle drawRectangle)
		{
			if (this.coordinateSystem == null)
				throw new SChartException("Cannot paint without coordinate system set");
		}
	}
}
