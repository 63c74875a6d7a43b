/*
 * A Windows Forms control that holds one coordinate system and a list of charts, paints them on
 * screen and to a printer, and shows their legend in a scrollable child panel. Callers first call
 * CreateCoordinateSystem, then add charts, then call AutoSetup, which scales every axis from the
 * charts' minimum and maximum values and marks the charts ready to paint. documentRectangle is
 * scaled from originalRectangle by ZoomRate and is the shared area for screen painting and for
 * legend panel placement, while printing sizes its area from the page margins. The LegendOption
 * setter rebuilds the legend entries, which are drawn by the panel's paint handler on screen or by
 * PrintLegend, which uses lastLegendPaint and isFirstPage to spread them over several pages.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Printing;

namespace SimpleCharting
{
	public class SChart : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.Container components;
		/// <summary>
		/// Null until CreateCoordinateSystem runs and again after Clear; most public members either
		/// throw SChartException or return a default value while it is null.
		/// </summary>
		protected CoordinateSystem coordinateSystem;
		/// <summary>
		/// Charts are painted in insertion order, so a chart added later draws over earlier ones.
		/// </summary>
		protected ArrayList charts = new ArrayList(10);
		/// <summary>
		/// Current zoomed drawing area in document coordinates. ZoomRate recomputes only its width
		/// and height, and its right and bottom edges become the AutoScrollMinSize.
		/// </summary>
		protected Rectangle documentRectangle = new Rectangle(0,0,600,500);
		/// <summary>
		/// Unzoomed size. Zooming always multiplies this rectangle rather than the current one, so
		/// repeated zoom changes do not compound.
		/// </summary>
		protected Rectangle originalRectangle = new Rectangle(0,0,600,500);
		/// <summary>
		/// Base title size, captured when the coordinate system is created, so that each zoom
		/// scales the title from this value and not from an already scaled one.
		/// </summary>
		protected float originalTitleFontSize = 12f;
		protected double zoomRate = 1;
		/// <summary>
		/// Folded into zoomRate on every ZoomRate assignment: a multiplier of 2 and ZoomRate = 1.5
		/// store 3.
		/// </summary>
		protected double zoomRateMultiplier = 1;
		protected PrintDocument printDocument;
		/// <summary>
		/// Column width for the printable legend layout; the number of columns on a page is the
		/// area width divided by this.
		/// </summary>
		protected float legendXSpace = 200;
		/// <summary>
		/// Row height for every legend layout. A row's marker line sits at one third of this height
		/// and its text is centred at two thirds.
		/// </summary>
		protected float legendYSpace = 35;
		/// <summary>
		/// Column count for the Bottom legend option. It is used as a divisor in several places, so
		/// it must be at least 1.
		/// </summary>
		protected int legendsEachRow = 2;
		private Panel pnlLegend;
		/// <summary>
		/// Scrollable content area of the legend panel. While its width is zero, pnlLegend_Paint
		/// draws nothing, so UpdateLegendDocSize must have run first.
		/// </summary>
		protected RectangleF legendDocRect = new RectangleF(0,0,0,0);
		/// <summary>
		/// Index of the first legend entry to print on the next page; it is reset to 0 once every
		/// entry has fitted.
		/// </summary>
		protected int lastLegendPaint;
		/// <summary>
		/// PrintableLayout puts the legend in the space left beside or below the chart on the first
		/// page and continues on later pages. The other values place it like the screen panel.
		/// </summary>
		protected LegendOptionType printerLegendOption = LegendOptionType.PrintableLayout;
		/// <summary>
		/// The screen option saved while a PrintableLayout job hides the screen legend; it is
		/// restored after the last page.
		/// </summary>
		protected LegendOptionType originalLegendOption = LegendOptionType.Bottom;
		/// <summary>
		/// True between print jobs, and false while a job is producing continuation pages.
		/// </summary>
		protected bool isFirstPage = true;
		/// <summary>
		/// One slot per dimension, sized by CreateCoordinateSystem. A null slot makes AutoSetup
		/// fall back to DefaultAxisScalingAlgorithm.
		/// </summary>
		protected IAxisScalingAlgorithm[] mainAxisAlgorithmList;
		protected IAxisScalingAlgorithm[] secondaryAxisAlgorithmList;

		protected Font legendTextFont = new Font("Tahoma",8.25f,FontStyle.Regular);
		/// <summary>
		/// Whether the previous mouse move found a data point. The control repaints only when this
		/// state flips.
		/// </summary>
		protected bool preMouseInRange = false;
		protected bool showDataLabel = false;
		protected BorderStyleType borderStyle = BorderStyleType.None;
		protected bool enableContextMenu = true;
		protected ContextMenuStrip chartContextMenu = new ContextMenuStrip();

		protected double minPlotValue = 0;
		/// <summary>
		/// When true, AutoSetup uses yAxisMinValue as the minimum of dimension 1 instead of the
		/// charts' own minima, and forces the main Y axis to start there.
		/// </summary>
		protected bool yAxisMinFixed = false;
		protected double yAxisMinValue = 0;
    
		public SChart()
		{
			// Aligns the UI culture with the formatting culture, so that resource strings looked
			// up later (the context menu and the save dialog title) resolve for the same culture.
			System.Threading.Thread.CurrentThread.CurrentUICulture = System.Threading.Thread.CurrentThread.CurrentCulture;
			InitializeComponent();
			// The menu is built once here and shown by the MouseUp handler.
			CreateContextMenu();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Paints in layers: an optional border, then the coordinate system, then every chart's
		/// shadow before any chart body so that no shadow covers a chart, and finally the data
		/// label on top.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e) 
		{
			base.OnPaint (e);
			Graphics dc = e.Graphics;
			// AutoScrollPosition is zero or negative, so adding it moves document coordinates into
			// client coordinates.
			Size drawOffset = new Size(this.AutoScrollPosition);
			Rectangle clipRec = e.ClipRectangle;
			// Painting is skipped only when the clip region starts both to the right of and below
			// the document area, with 2 pixels of slack. A clip at (700,10) against a 600x500
			// document still paints, because its top is inside the range.
			if (clipRec.Left+drawOffset.Width < documentRectangle.Right+2 || clipRec.Top+drawOffset.Height<documentRectangle.Bottom+2)
			{
				// The document area shifted by the scroll offset: after scrolling 100 pixels down,
				// its top is -100.
				Rectangle drawRectangle = new Rectangle(documentRectangle.Left+drawOffset.Width,documentRectangle.Top+drawOffset.Height,documentRectangle.Width,documentRectangle.Height);
				//Paint Border
				if(borderStyle == BorderStyleType.Line)
					using (Pen borderPen = new Pen(Color.Black,2.0f))
						dc.DrawRectangle(borderPen, drawRectangle);
				// Paint Coordinate System
				if (coordinateSystem != null)
				{
					coordinateSystem.Paint(dc,drawRectangle);
				}
				// Paint All Shadows
				foreach(AbstractChart chart in charts)
				{
					chart.PaintShadows(dc,drawRectangle);
				}
				// Paint All Charts
				foreach(AbstractChart chart in charts)
				{
					chart.Paint(dc,drawRectangle);
				}
				if (coordinateSystem != null)
				{
					// Paint Data Label
					coordinateSystem.PaintDataLabel(dc);
				}

			}
		}

		/// <summary>
		/// Wires the PrintPage event to OnPrint, the legend panel's Paint event to pnlLegend_Paint,
		/// and the Load and mouse events. The panel's layout comes from the resources.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SChart));
			this.printDocument = new System.Drawing.Printing.PrintDocument();
			this.pnlLegend = new System.Windows.Forms.Panel();
			this.SuspendLayout();
			// 
			// printDocument
			// 
			this.printDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.OnPrint);
			// 
			// pnlLegend
			// 
			this.pnlLegend.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			resources.ApplyResources(this.pnlLegend, "pnlLegend");
			this.pnlLegend.Name = "pnlLegend";
			this.pnlLegend.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlLegend_Paint);
			// 
			// SChart
			// 
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.pnlLegend);
			this.Name = "SChart";
			resources.ApplyResources(this, "$this");
			this.Load += new System.EventHandler(this.SChart_Load);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.SChart_MouseMove);
			this.MouseUp += SChart_MouseUp;
			this.MouseEnter += new System.EventHandler(this.SChart_MouseEnter);
			this.ResumeLayout(false);

		}
		private void SChart_Load(object sender, System.EventArgs e)
		{
			// The scroll size reaches the document's right and bottom edges, so the whole area can
			// be scrolled into view; by default this is 600x500.
			Size drawSize = new Size(documentRectangle.Width+documentRectangle.Left,documentRectangle.Height+documentRectangle.Top);
			this.AutoScrollMinSize = drawSize;
		}
		/// <summary>
		/// Runs once per printed page. It sizes the chart area from the margins, paints the chart
		/// unless this is a PrintableLayout continuation page, prints the legend, and then updates
		/// the paging state from e.HasMorePages, which PrintLegend sets.
		/// </summary>
		private void OnPrint(object sender,PrintPageEventArgs e)
		{
			Graphics dc = e.Graphics;
			Size printSize;
			bool lengthShorterThanWidth = false;
			// A PrintableLayout continuation page gives the whole margin area to the legend.
			if (printerLegendOption == LegendOptionType.PrintableLayout && !isFirstPage )
			{
				printSize = e.MarginBounds.Size;
			} 
			else 
			{
				// The chart keeps a 6:5 width-to-height ratio. Margins of 600x800 give adjustWidth
				// 500; since 800 > 500 the chart is 600x500 and 300 is left below it. Margins of
				// 1000x700 give adjustWidth 833; since 700 is not greater, the chart is 840x700
				// and 160 is left to the right.
				int adjustWidth = (int)(e.MarginBounds.Size.Width*(5.0/6.0));
				if (e.MarginBounds.Size.Height > adjustWidth)
				{
					printSize = new Size(e.MarginBounds.Size.Width,adjustWidth);
				}
				else 
				{
					printSize = new Size((int)(e.MarginBounds.Size.Height*1.2),e.MarginBounds.Size.Height);
					lengthShorterThanWidth = true;
				}
			}
			Rectangle printRect = new Rectangle(e.MarginBounds.Location,printSize);
			// Going through the LegendOption setter hides the screen panel and also rebuilds the
			// legend entries just before they are printed.
			if (printerLegendOption == LegendOptionType.PrintableLayout && isFirstPage)
			{
				originalLegendOption = this.LegendOption;
				this.LegendOption = LegendOptionType.Hide;
			}
			// In modes other than PrintableLayout, every page repaints the chart, and any legend
			// overflow continues from lastLegendPaint on the next page.
			if (!(printerLegendOption == LegendOptionType.PrintableLayout && !isFirstPage))
			{
				// Paint Coordinate System
				if (coordinateSystem != null)
				{
					coordinateSystem.Paint(dc,printRect);
				}
				// Paint All Shadows
				foreach(AbstractChart chart in charts)
				{
					chart.PaintShadows(dc,printRect);
				}
				// Paint All Charts
				foreach(AbstractChart chart in charts)
				{
					chart.Paint(dc,printRect);
				}
			}

			if (coordinateSystem != null)
			{
				//Paint Legend
				if (printerLegendOption != LegendOptionType.PrintableLayout)
				{
					switch (coordinateSystem.LegendOption)
					{
						case LegendOptionType.Left:
							RectangleF leftPrintRect = new RectangleF(printRect.Left,printRect.Top+printRect.Height/4,printRect.Width/6,printRect.Height/2);
							PrintLegend(e,leftPrintRect,coordinateSystem.GetLegendFrame(),false);
							break;
						case  LegendOptionType.Right:
							RectangleF rightPrintRect = new RectangleF(printRect.Left+printRect.Width*5/6,printRect.Top+printRect.Height/4,printRect.Width/6,printRect.Height/2);
							PrintLegend(e,rightPrintRect,coordinateSystem.GetLegendFrame(),false);
							break;
						case LegendOptionType.Bottom:
							RectangleF bottomPrintRect = new RectangleF(printRect.Left+printRect.Width/4,printRect.Top+printRect.Height*5/6,printRect.Width/2,printRect.Height/6);
							PrintLegend(e,bottomPrintRect,coordinateSystem.GetLegendFrame(),false);
							break;
					}
				}
				else
				{
					RectangleF printableRect;
					// On the first page the legend gets the strip left over by the aspect fit,
					// either to the right of the chart or below it. With 600x800 margins this is a
					// 600x300 strip under the chart.
					if (isFirstPage)
					{
						if (lengthShorterThanWidth)
						{
							printableRect = new RectangleF(printRect.Right,printRect.Top,e.MarginBounds.Width-printRect.Width,e.MarginBounds.Height);
						} 
						else 
						{
							printableRect = new RectangleF(printRect.Left,printRect.Bottom,e.MarginBounds.Width,e.MarginBounds.Height-printRect.Height);
						}
					} 
					else 
					{
						printableRect = new RectangleF(e.MarginBounds.Location,e.MarginBounds.Size);
					}
					PrintLegend(e,printableRect,coordinateSystem.GetLegendFrame(),true);
				}
					
			}				
			// This runs after PrintLegend has decided on paging, so the screen option comes back
			// only once the final page is done.
			if (printerLegendOption == LegendOptionType.PrintableLayout && !e.HasMorePages)
			{
				this.LegendOption = originalLegendOption;
			}
			// Resetting the flag on the last page makes the next job start with a first page
			// again.
			if (e.HasMorePages)
			{
				isFirstPage = false;
			} 
			else 
			{
				isFirstPage = true;
			}
		}

		/// <summary>
		/// Only the Cartesian type builds a system, with one main LineAxis per dimension. For any
		/// other type the field keeps its previous value. In both cases the algorithm lists are
		/// replaced with empty arrays of the new size, which drops any algorithms set earlier.
		/// </summary>
		public void CreateCoordinateSystem(CoordinateSystemType coordinateSystemType,int dimension)
		{
			if(coordinateSystemType == CoordinateSystemType.CartesianSystem)
			{
				coordinateSystem = new CartesianSystem();
				coordinateSystem.Dimension = dimension;
				for(int i=0;i<dimension;i++)
				{
					Axis axis = new LineAxis(coordinateSystem,i);
					coordinateSystem.SetAxis(i,false,axis);

				}
				// The baseline for ZoomRate scaling of the title font.
				originalTitleFontSize = coordinateSystem.TitleFont.Size;
			}
			else 
			{
				// no other axis types now
			}
			mainAxisAlgorithmList = new IAxisScalingAlgorithm[dimension];
			secondaryAxisAlgorithmList = new IAxisScalingAlgorithm[dimension];
		}
		public Axis GetAxis(int dimensionIndex,bool secondary)
		{
			if(coordinateSystem == null)
			{
				throw new SChartException("Coordinate System not created!");
			}
			return coordinateSystem.GetAxis(dimensionIndex,secondary);
		}
		/// <summary>
		/// Replaces any secondary axis already set for this dimension and repaints. For a
		/// coordinate system that is not Cartesian, a null axis is stored.
		/// </summary>
		public Axis CreateSecondaryAxis(int dimensionIndex)
		{
			if(coordinateSystem == null)
			{
				throw new SChartException("Coordinate System not created!");
			}
			if(dimensionIndex >= coordinateSystem.Dimension)
			{
				throw new SChartException("Invalid dimension index");
			}
			Axis axis = null;
			if(coordinateSystem.GetType() == typeof(CartesianSystem))
			{
				axis = new LineAxis(coordinateSystem,dimensionIndex);
				axis.AsSecondary = true;
			} 
			else 
			{
				// no other coordinate system types now
			}

			coordinateSystem.SetAxis(dimensionIndex,true,axis);
			this.Invalidate();
			return axis;
		}

		/// <summary>
		/// Binds the chart to the current coordinate system, allocates numberOfData points through
		/// InitChartData, and appends it to the paint list. ComboBlock is rejected here; use
		/// CreateComboChart for it.
		/// </summary>
		public AbstractChart CreateChart(ChartType chartType,int numberOfData)
		{
			AbstractChart retChart = null;
			if(coordinateSystem == null)
			{
				throw new SChartException("Coordinate System not created");
			}
			if(chartType == ChartType.Line)
			{
				retChart = new LineChart();
			} 
			else if (chartType == ChartType.Block)
			{
				retChart = new BlockChart();
			}
			else if (chartType == ChartType.Stock)
			{
				retChart = new StockChart();
			} 
			else if (chartType == ChartType.Arrow)
			{
				retChart = new ArrowChart();
			}
			else if (chartType == ChartType.NoChart)
			{
				retChart = new NoChart();
			}
			else 
			{
				throw new SChartException("The specific chart type cannot be created with this method!");
			}
			if (retChart != null)
			{
				retChart.CoordinateSystem = coordinateSystem;
				retChart.InitChartData(numberOfData);
				charts.Add(retChart);
			}
			return retChart;
		}

		/// <summary>
		/// Every combo chart is bound to the coordinate system, sized and added to the chart list
		/// here. Stock and Arrow charts have a fixed number of sub charts, so chartNumber only
		/// sizes a ComboBlock chart.
		/// </summary>
		public ComboChart CreateComboChart(ChartType chartType,int numberOfData,int chartNumber)
		{
			ComboChart retChart = null;
			if(chartType == ChartType.ComboBlock)
			{
				// chartNumber sets how many sub charts the combo holds.
				retChart = new ComboBlockChart(chartNumber);
			}
			else if (chartType == ChartType.Stock)
			{
				retChart = new StockChart();
			}
			else if (chartType == ChartType.Arrow)
			{
				retChart = new ArrowChart();
			}
			else 
			{
				throw new SChartException("The specific chart type cannot be created with this method!");
			}
			retChart.CoordinateSystem = coordinateSystem;
			retChart.InitChartData(numberOfData);
			charts.Add(retChart);
			return retChart;
		}
		/// <summary>
		/// Returns the live list the control paints from, so changes made by a caller take effect
		/// on the next paint.
		/// </summary>
		public ArrayList GetCharts()
		{
			return charts;
		}
		/// <summary>
		/// dimensionIndex must be below the dimension given to CreateCoordinateSystem, or the array
		/// store throws. Passing null restores the default algorithm.
		/// </summary>
		public void SetAxisScalingAlgorithm(int dimensionIndex,bool secondary,IAxisScalingAlgorithm scalingAlgorithm)
		{
			if(this.coordinateSystem == null)
			{
				throw new SChartException("Coordinate System not created!");
			}
			if (!secondary)
			{
				mainAxisAlgorithmList[dimensionIndex] = scalingAlgorithm;
			} 
			else 
			{
				secondaryAxisAlgorithmList[dimensionIndex] = scalingAlgorithm;
			}

		}
		/// <summary>
		/// For each dimension, the main axis and then the secondary axis are scaled from the
		/// combined minimum and maximum of the charts assigned to it. The ±1e20 sentinels are only
		/// used when at least one chart matches, so an axis with no charts keeps its old scale.
		/// Returns false without changes for a system that is not Cartesian.
		/// </summary>
		public bool AutoSetup()
		{
			if(this.coordinateSystem == null)
			{
				throw new SChartException("Coordinate System not created!");
			}
			if (this.coordinateSystem.GetType() == typeof(CartesianSystem))
			{
				Axis axis;
				IAxisScalingAlgorithm scalingAlgorithm = null;
				for(int i=0;i<this.coordinateSystem.Dimension;i++)
				{
					double minValue = 1e+20;
					double maxValue = -1e+20;
					double tempValue;
					bool foundChart = false;
					foreach (AbstractChart chart in charts)
					{
						if (!chart.GetUseSecondaryAxis(i))
						{
							// Every chart contributes the same fixed value as its minimum, so the
							// minimum of dimension 1 becomes exactly YAxisMinValue.
							if (i == 1 && this.YAxisMinFixed)
							{
								tempValue = this.YAxisMinValue;
							} 
							else 
							{
								tempValue = chart.GetMinimumValue(i);
							}
							if (tempValue < minValue)
							{
								minValue = tempValue;
							}
							tempValue = chart.GetMaximumValue(i);
							if (tempValue > maxValue)
							{
								maxValue = tempValue;
							}
							foundChart = true;
						}
					}
					if (foundChart)
					{
						axis = this.coordinateSystem.GetAxis(i,false);
						if (mainAxisAlgorithmList.Length <= i)
						{
							throw new SChartException("Unexpected Error in AutoSetup!");
						}
						scalingAlgorithm = mainAxisAlgorithmList[i];
						if (scalingAlgorithm == null)
						{
							scalingAlgorithm = new DefaultAxisScalingAlgorithm();
						}
						if (axis != null)
						{
							// When all the data lies below the fixed minimum, the maximum is
							// raised to keep the range non-empty. With a minimum of 10 and a data
							// maximum of 4 the result is max(12, 20, 4) = 20; with -5 and -8 it is
							// max(-3, -10, -8) = -3.
							if (i == 1 && this.YAxisMinFixed && maxValue< this.YAxisMinValue)
							{
								maxValue = Math.Max(Math.Max(this.YAxisMinValue+2,this.YAxisMinValue*2.0),maxValue);
							}
							scalingAlgorithm.ApplyScalingAlgorithm(minValue,maxValue,axis);
							if (i == 1 && this.YAxisMinFixed)
							{
								// Overrides whatever start the algorithm chose.
								axis.StartValue = this.YAxisMinValue;
							}
							// Labels are rebuilt after scaling so that they reflect the new range.
							axis.SetupLabelText();
						}
					}

					minValue = 1e+20;
					maxValue = -1e+20;
					foundChart = false;
					// The fixed Y minimum does not apply to secondary axes.
					foreach (AbstractChart chart in charts)
					{
						if (chart.GetUseSecondaryAxis(i))
						{
							tempValue = chart.GetMinimumValue(i);
							if (tempValue < minValue)
							{
								minValue = tempValue;
							}
							tempValue = chart.GetMaximumValue(i);
							if (tempValue > maxValue)
							{
								maxValue = tempValue;
							}
							foundChart = true;
						}
					}
					if (foundChart)
					{
						axis = this.coordinateSystem.GetAxis(i,true);
						if (secondaryAxisAlgorithmList.Length <= i)
						{
							throw new SChartException("Unexpected Error in AutoSetup!");
						}
						scalingAlgorithm = secondaryAxisAlgorithmList[i];
						if (scalingAlgorithm == null)
						{
							scalingAlgorithm = new DefaultAxisScalingAlgorithm();
						}
						if (axis != null)
						{
							scalingAlgorithm.ApplyScalingAlgorithm(minValue,maxValue,axis);
							axis.SetupLabelText();
						}
					}

				}
				foreach (AbstractChart chart in charts)
				{
					// Set only after every axis is scaled, so that charts paint against the final
					// ranges.
					chart.ReadyToPaint = true;
				}
				this.Invalidate();
				return true;
			}
			else 
			{
				return false;
			}

		}
		/// <summary>
		/// Affects only the next ZoomRate assignment; it does not rescale anything by itself.
		/// </summary>
		public double ZoomRateMultiplier
		{
			get
			{
				return this.zoomRateMultiplier;
			}
			set
			{
				this.zoomRateMultiplier = value;
			}
		}
		/// <summary>
		/// The value must be positive. The stored rate is value times the multiplier; the document
		/// size and the title font are rescaled from their originals, and then the scroll size, the
		/// legend panel position and the legend content size are refreshed. A rate of 1.5 gives a
		/// 900x750 document and an 18-point title from 12.
		/// </summary>
		public double ZoomRate
		{
			get
			{
				return this.zoomRate;
			}
			set
			{
				if (value <= 0)
				{
					throw new SChartException("Zoom rate cannot be negative!");
				}
				this.zoomRate = value*this.zoomRateMultiplier;
				documentRectangle.Width = (int)(this.zoomRate*originalRectangle.Width);
				documentRectangle.Height = (int)(this.zoomRate*originalRectangle.Height);
				Size drawSize = new Size(documentRectangle.Width+documentRectangle.Left,documentRectangle.Height+documentRectangle.Top);
				if (coordinateSystem != null)
				{
					coordinateSystem.TitleFont = new Font(coordinateSystem.TitleFont.FontFamily,originalTitleFontSize*(float)this.zoomRate,coordinateSystem.TitleFont.Style);
				}
				this.AutoScrollMinSize = drawSize;
				// draw now!
				this.Invalidate();
				// Repositioning uses the new documentRectangle, so it must come after the size
				// update above.
				PositionLegend(this.LegendOption);
				this.UpdateLegendDocSize();
				pnlLegend.Invalidate();
			}
		}
		public LegendOptionType PrinterLegendOption
		{
			get
			{
				return this.printerLegendOption;
			}
			set
			{
				this.printerLegendOption = value;
			}
		}
	
		/// <summary>
		/// The change shows after the next Repaint, ZoomRate or LegendOption assignment, which
		/// recompute the legend size.
		/// </summary>
		public int DisplayLegendsPerRow
		{
			get
			{
				return legendsEachRow;
			}
			set
			{
				legendsEachRow = value;
			}
		}
		/// <summary>
		/// The getter reports Hide while no coordinate system exists.
		/// </summary>
		public LegendOptionType LegendOption
		{
			get
			{
				if (coordinateSystem != null)
				{
					return coordinateSystem.LegendOption;
				} 
				else 
				{
					return LegendOptionType.Hide;
				}
			}
			// Setting Hide without a coordinate system does nothing; any other value throws. The
			// order matters: the entries are rebuilt by SetupLegend before UpdateLegendDocSize
			// counts them.
			set
			{
				if(coordinateSystem == null && value != LegendOptionType.Hide)
				{
					throw new SChartException("Coordinate System not created!");
				}
				if(coordinateSystem == null)
				{
					return;
				}
				//Resize the panel if needed
				PositionLegend(value);
				coordinateSystem.LegendOption = value;
				SetupLegend();
				this.Invalidate();
				UpdateLegendDocSize();
				// To fix bug that after user reduce the number of LEgend, display error
				pnlLegend.Invalidate();
			}
		}
		/// <summary>
		/// Places the panel over the scrolled document area at fixed fractions. An unscrolled
		/// 600x500 area puts a Right legend at (500,125) with size 100x250. An option outside the
		/// switch leaves the panel visible with its previous bounds.
		/// </summary>
		private void PositionLegend(LegendOptionType legendOption)
		{
			pnlLegend.Visible = true;
			Size drawOffset = new Size(this.AutoScrollPosition);
			Rectangle drawRectangle = new Rectangle(documentRectangle.Left+drawOffset.Width,documentRectangle.Top+drawOffset.Height,documentRectangle.Width,documentRectangle.Height);
			switch (legendOption)
			{
				case LegendOptionType.Left:
					pnlLegend.Left = drawRectangle.Left;
					pnlLegend.Top = drawRectangle.Top+drawRectangle.Height/4;
					pnlLegend.Width = drawRectangle.Width/6;
					pnlLegend.Height = drawRectangle.Height/2;
					break;
				case LegendOptionType.Right:
					pnlLegend.Left = drawRectangle.Left+drawRectangle.Width*5/6;
					pnlLegend.Top = drawRectangle.Top+drawRectangle.Height/4;
					pnlLegend.Width = drawRectangle.Width/6;
					pnlLegend.Height = drawRectangle.Height/2;
					break;
				case LegendOptionType.Bottom:
					pnlLegend.Left = drawRectangle.Left+drawRectangle.Width/4;
					pnlLegend.Top = drawRectangle.Top+drawRectangle.Height*5/6;
					pnlLegend.Width = drawRectangle.Width/2;
					pnlLegend.Height = drawRectangle.Height/6;
					break;
				case LegendOptionType.Hide:
					pnlLegend.Visible = false;
					break;
			}
		}
		/// <summary>
		/// Sets the legend panel's scrollable height to legendYSpace times the number of rows. With
		/// the Bottom option, entries are counted as legendsEachRow per row, rounded up: 5 entries
		/// at two per row give 3 rows, which is 105 at the default 35 spacing.
		/// </summary>
		protected void UpdateLegendDocSize()
		{
			if (coordinateSystem != null)
			{
				LegendFrame legendFrame = coordinateSystem.GetLegendFrame();
				int i= legendFrame.AllLegends().Count;
				if (legendFrame.LegendOption == LegendOptionType.Bottom)
				{
					// A non-zero fractional part means a partly filled last row, which is rounded
					// up.
					if (((double)i/legendsEachRow-i/legendsEachRow) != 0)
					{
						i=i/legendsEachRow+1;
					} 
					else 
					{
						i=i/legendsEachRow;
					}
				}
				// The width is 30 pixels narrower than the panel, the same reduction PaintLegend
				// uses for column spacing.
				this.legendDocRect = new RectangleF(0,0,pnlLegend.Width-30,this.legendYSpace*i);
				pnlLegend.AutoScrollMinSize = new Size((int)this.legendDocRect.Size.Width,(int)this.legendDocRect.Size.Height);
			}
		}
		public String Title
		{
			get
			{
				if (coordinateSystem != null)
				{
					return coordinateSystem.Title;
				} 
				else 
				{
					return "";
				}
			}
			// Assignments made before CreateCoordinateSystem are dropped, and the setter does not
			// repaint.
			set
			{
				if (coordinateSystem != null)
				{
					coordinateSystem.Title = value;
				} 
			}
		}
		
		public String SubTitle
		{
			get
			{
				if (coordinateSystem != null)
				{
					return coordinateSystem.SubTitle;
				} 
				else 
				{
					return "";
				}
			}
			set
			{
				if (coordinateSystem != null)
				{
					coordinateSystem.SubTitle = value;
				} 
			}
		}
		public Color TitleColor
		{
			get 
			{
				if (coordinateSystem != null)
				{
					return coordinateSystem.TitleColor;
				} 
				else 
				{
					return Color.Empty;
				}		
			}
			set 
			{
				if (coordinateSystem != null)
				{
					coordinateSystem.TitleColor = value;
				} 
			}		
		}
		/// <summary>
		/// Drops the coordinate system and every chart. The legend panel, zoom and scaling
		/// algorithms are left as they are, and CreateCoordinateSystem is required before adding
		/// charts again.
		/// </summary>
		public void Clear() 
		{
			this.coordinateSystem = null;
			this.charts = new ArrayList(10);
		}

		/// <summary>
		/// Refreshes the layout like the end of ZoomRate but does not rebuild legend entries.
		/// Charts added since the last LegendOption assignment stay out of the legend until it is
		/// set again.
		/// </summary>
		public void Repaint() 
		{
			this.Invalidate();
			PositionLegend(this.LegendOption);
			this.UpdateLegendDocSize();
			pnlLegend.Invalidate();
		}

		public void Print() 
		{
			PrintDialog printDialog = new PrintDialog();
			printDialog.Document = printDocument;

			// Printing drives OnPrint once per page until HasMorePages is false.
			if (printDialog.ShowDialog() == DialogResult.OK) 
			{
				printDocument.Print();
			}	
		}
	
		public void PrintPreview() 
		{
			PrintPreviewDialog printPreviewDialog = new PrintPreviewDialog();
			printPreviewDialog.Document = printDocument;
			// The preview may leave its own print controller on the document; a later Print
			// needs the one the document had.
			PrintController printController = printDocument.PrintController;
			printPreviewDialog.ShowDialog();
			printPreviewDialog.Dispose();
			printDocument.PrintController = printController;
		}

		public void PrintPageSetup() 
		{
			PageSetupDialog pageSetupDialog = new PageSetupDialog();
			pageSetupDialog.Document = printDocument;
	
			if (pageSetupDialog.ShowDialog() == DialogResult.OK) 
			{
				// The chosen settings are copied back only on OK.
				printDocument.PrinterSettings = pageSetupDialog.PrinterSettings;
			}
		}

		/// <summary>
		/// Applied to entries when SetupLegend builds them, so a new font shows after the next
		/// LegendOption assignment.
		/// </summary>
		public Font LegendTextFont
		{
			get
			{
				return this.legendTextFont;
			}
			set
			{
				this.legendTextFont = value;
			}
		}
		/// <summary>
		/// Clears and refills the legend from the chart list. Charts that are not single charts are
		/// treated as combos and expanded into their sub charts. Entries whose legend text is null
		/// or empty are not added. Inside the combo branch, the local array named charts hides the
		/// field.
		/// </summary>
		protected void SetupLegend()
		{
			LegendData legendData;
			LegendFrame legendFrame = coordinateSystem.GetLegendFrame();
			legendFrame.RemoveAllLegend();
			foreach (AbstractChart chart in charts)
			{
				if (chart != null) 
				{
					if (typeof(SingleChart).IsInstanceOfType(chart))
					{
						legendData = new LegendData((SingleChart)chart);
						if (legendData.Chart.LegendText != null && legendData.Chart.LegendText.Length >0)
						{
							legendFrame.AddLegend(legendData);
						}
						legendData.TextFont = this.legendTextFont;
					} 
					else 
					{
						SingleChart[] charts = ((ComboChart)chart).GetSingleChartList();
						foreach(SingleChart singleChart in charts)
						{
							if(singleChart != null)
							{
								legendData = new LegendData(singleChart);
								if (legendData.Chart.LegendText != null && legendData.Chart.LegendText.Length >0)
								{
									legendFrame.AddLegend(legendData);
								}
								legendData.TextFont = this.legendTextFont;
							}
						}
					}
				}  
			}
		}

		/// <summary>
		/// Prints entries starting at lastLegendPaint. With Left or Right the layout is one
		/// full-width column; with Bottom it is legendsEachRow equal columns; with printableLayout
		/// it is as many legendXSpace-wide columns as fit. i counts entries on this page, while k
		/// indexes the whole list.
		/// </summary>
		private void PrintLegend(PrintPageEventArgs e,RectangleF printRectangle,LegendFrame legendFrame,bool printableLayout)
		{
			float horizontalMargin = 4;
			int i=0;
			float xSpacing = 0;
			int  perRow =  this.legendsEachRow;
			try
			{
				Graphics dc = e.Graphics;
				if (!printableLayout)
				{
					if (legendFrame.LegendOption == LegendOptionType.Bottom)
					{
						xSpacing = printRectangle.Width/this.legendsEachRow;
					} 
				} 
				else 
				{
					xSpacing = this.legendXSpace;
					perRow = (int)(printRectangle.Width/xSpacing);
					// A strip narrower than legendXSpace, such as 160 pixels beside the chart,
					// holds no column. The page is then given up, and the next page uses the full
					// margins.
					if (perRow == 0)
					{
						e.HasMorePages = true;
						return;
					}
				}
				ArrayList legends = legendFrame.AllLegends();
				for(int k=lastLegendPaint; k< legends.Count;k++)
				{
					LegendData legendData = (LegendData)legends[k];
					float yPosition;
					float yPosition2;
					float xPosition1 = printRectangle.Left+horizontalMargin;
					float xPosition2;
					if (xSpacing == 0)
					{
						// A row is accepted while its top offset does not exceed the area height.
						// In a 300-high strip, rows 0 to 8 fit (8×35 = 280), so three columns hold
						// 27 entries, and entry 27 starts the next page.
						if (legendYSpace*i>printRectangle.Height)
						{
							this.lastLegendPaint = k ;
							e.HasMorePages = true;
							return;
						} 
						yPosition = (printRectangle.Top+legendYSpace*i + legendYSpace/3);
						yPosition2 = (printRectangle.Top+legendYSpace*i + legendYSpace*2/3);
						xPosition2 = printRectangle.Right-horizontalMargin;
					} 
					else 
					{
						int rowNumber = i/perRow;
						int colNumber = i - rowNumber*perRow;
						if (legendYSpace*rowNumber>printRectangle.Height)
						{
							this.lastLegendPaint = k ;
							e.HasMorePages = true;
							return;
						} 
						xPosition1= xPosition1 + xSpacing*colNumber;
						yPosition = (printRectangle.Top+legendYSpace*rowNumber + legendYSpace/3);
						yPosition2 = (printRectangle.Top+legendYSpace*rowNumber + legendYSpace*2/3);
						xPosition2 = xPosition1 + xSpacing - horizontalMargin;
					}
					// The marker is centred horizontally in the cell, at the line height one third
					// of the way down the row.
					Point dataMarkPoint = new Point((int)((xPosition1+xPosition2)/2),(int)(yPosition));
					SingleChart singleChart = legendData.Chart;
					StringFormat stringFormat = new StringFormat();
					stringFormat.Alignment = StringAlignment.Center;
					string text = singleChart.LegendText;
					// Measure String
					SizeF stringSize = dc.MeasureString(text,legendData.TextFont);
					RectangleF textRec = new RectangleF(xPosition1,yPosition2 -stringSize.Height/2,xPosition2-xPosition1,stringSize.Height);
					// The exact type comparison means other chart types draw nothing here but
					// still use up a cell, because i is incremented.
					if (singleChart.GetType() == typeof(LineChart))
					{
						LineChart lineChart = (LineChart)singleChart;
						if (lineChart.DataMarkerSize > 0 && singleChart.LegendText != null)
						{
							DataMarker legendMark = new DataMarker(lineChart.LinePen.Color,dataMarkPoint,lineChart.DataMarkerStyle,lineChart.DataMarkerSize);
							legendMark.Paint(dc);
						}
						if (!lineChart.HideLine && singleChart.LegendText != null)
						{
							dc.DrawLine(lineChart.LinePen,xPosition1,yPosition,xPosition2,yPosition);
						}
						Brush drawBrush = new SolidBrush(lineChart.LinePen.Color);
						if (singleChart.LegendText != null)
						{
							dc.DrawString(singleChart.LegendText,legendData.TextFont,drawBrush,textRec,stringFormat);
						}
						drawBrush.Dispose();
					}
					else if(singleChart.GetType() == typeof(BlockChart))
					{
						BlockChart blockChart = (BlockChart)singleChart;
						if (singleChart.LegendText != null)
						{
							// The swatch is an 8-pixel-tall bar centred on the marker line.
							dc.FillRectangle(blockChart.BlockBrush,xPosition1,yPosition-4,xPosition2-xPosition1,8);
						}
						Brush drawBrush = blockChart.BlockBrush;
						if (singleChart.LegendText != null)
						{
							dc.DrawString(singleChart.LegendText,legendData.TextFont,drawBrush,textRec,stringFormat);
						}
					}
					i++;
				}
				// Reaching the end resets the index so the next job starts from the first entry.
				lastLegendPaint = 0;
				e.HasMorePages = false;
			}
			catch
			{
			}
		}

		/// <summary>
		/// The screen counterpart of PrintLegend with no paging, since the panel scrolls instead.
		/// Columns are computed with integer division: a 300-wide panel with 2 per row gives a
		/// spacing of 135.
		/// </summary>
		private void PaintLegend(Graphics dc,RectangleF drawRectangle,LegendFrame legendFrame)
		{
			float horizontalMargin = 4;
			int i=0;
			float xSpacing = 0;
			try
			{
				if (legendFrame.LegendOption == LegendOptionType.Bottom)
				{
					xSpacing = (this.pnlLegend.Width-30)/this.legendsEachRow; // seems to be an bug but if the value is correct, it will overlapped
				}

				foreach (LegendData legendData in legendFrame.AllLegends())
				{
					float yPosition;
					float yPosition2;
					float xPosition1 = drawRectangle.Left+horizontalMargin;
					float xPosition2;
					if (xSpacing == 0)
					{
						yPosition = (drawRectangle.Top+legendYSpace*i + legendYSpace/3);
						yPosition2 = (drawRectangle.Top+legendYSpace*i + legendYSpace*2/3);
						xPosition2 = drawRectangle.Right-horizontalMargin;
					} 
					else 
					{
						int rowNumber = i/this.legendsEachRow;
						int colNumber = i - rowNumber*this.legendsEachRow;
						xPosition1= xPosition1 + xSpacing*colNumber;
						yPosition = (drawRectangle.Top+legendYSpace*rowNumber + legendYSpace/3);
						yPosition2 = (drawRectangle.Top+legendYSpace*rowNumber + legendYSpace*2/3);
						xPosition2 = xPosition1 + xSpacing - horizontalMargin;
					}
					Point dataMarkPoint = new Point((int)((xPosition1+xPosition2)/2),(int)(yPosition));
					SingleChart singleChart = legendData.Chart;
					StringFormat stringFormat = new StringFormat();
					stringFormat.Alignment = StringAlignment.Center;
					string text = singleChart.LegendText;
					// Measure String
					SizeF stringSize = dc.MeasureString(text,legendData.TextFont);
					RectangleF textRec = new RectangleF(xPosition1,yPosition2 -stringSize.Height/2,xPosition2-xPosition1,stringSize.Height);
					if (singleChart.GetType() == typeof(LineChart))
					{
						LineChart lineChart = (LineChart)singleChart;
						if (lineChart.DataMarkerSize > 0)
						{
							DataMarker legendMark = new DataMarker(lineChart.LinePen.Color,dataMarkPoint,lineChart.DataMarkerStyle,lineChart.DataMarkerSize);
							legendMark.Paint(dc);
						}
						if (!lineChart.HideLine)
						{
							dc.DrawLine(lineChart.LinePen,xPosition1,yPosition,xPosition2,yPosition);
						}
						Brush drawBrush = new SolidBrush(lineChart.LinePen.Color);
						dc.DrawString(singleChart.LegendText,legendData.TextFont,drawBrush,textRec,stringFormat);
						drawBrush.Dispose();
					}
					else if(singleChart.GetType() == typeof(BlockChart))
					{
						BlockChart blockChart = (BlockChart)singleChart;
						dc.FillRectangle(blockChart.BlockBrush,xPosition1,yPosition-4,xPosition2-xPosition1,8);
						Brush drawBrush = blockChart.BlockBrush;
						dc.DrawString(singleChart.LegendText,legendData.TextFont,drawBrush,textRec,stringFormat);
					}
					i++;
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Does nothing until a coordinate system, a non-empty panel, a visible legend and a sized
		/// legendDocRect all exist.
		/// </summary>
		private void pnlLegend_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			if (coordinateSystem == null)
			{
				return;
			}
			if (this.pnlLegend.Width == 0)
			{
				return;
			}
			LegendFrame legendFrame = coordinateSystem.GetLegendFrame();
			if (legendFrame == null)
			{
				return;
			}
			if (legendFrame.LegendOption == LegendOptionType.Hide)
			{
				return;
			}
			if (legendDocRect.Width == 0 )
			{
				return;
			}
			Graphics dc = e.Graphics;	
			Size drawOffset = new Size(this.pnlLegend.AutoScrollPosition);	
			float xSpacing = 0;
			int entryNumber = legendFrame.AllLegends().Count;
			if (legendFrame.LegendOption == LegendOptionType.Bottom)
			{
				xSpacing = (this.pnlLegend.Width-30)/this.legendsEachRow; // seems to be an bug but if the value is correct, it will overlapped
			}
			if (xSpacing != 0)
			{
				// Row count uses legendsEachRow per row to match UpdateLegendDocSize.
				if (((double)entryNumber/legendsEachRow-entryNumber/legendsEachRow) != 0)
				{
					entryNumber=entryNumber/legendsEachRow+1;
				} 
				else 
				{
					entryNumber=entryNumber/legendsEachRow;
				}
			}
			if (e.ClipRectangle.Left+drawOffset.Width < legendDocRect.Right+2 || e.ClipRectangle.Top+drawOffset.Height < legendDocRect.Bottom+2)
			{
				// The height covers every row, so PaintLegend can lay out every entry; the panel's
				// scroll offset shifts the whole block.
				RectangleF drawRectangle = new RectangleF(legendDocRect.Left + drawOffset.Width,legendDocRect.Top+drawOffset.Height,legendDocRect.Width,legendYSpace*entryNumber);
				// Paint Legend
				PaintLegend(dc,drawRectangle,legendFrame);
			}
		}

		private void SChart_MouseEnter(object sender, System.EventArgs e)
		{
			// The cross cursor signals that hovering shows data labels.
			if(this.showDataLabel)
			{
				this.Cursor = Cursors.Cross;
			} 
			else 
			{
				this.Cursor = Cursors.Default;
			}
		}
		/// <summary>
		/// Each move rebuilds a single data label. Charts are scanned in list order, and the first
		/// one with a data point within a tolerance of 2 of the cursor supplies the label, placed 4
		/// pixels right of and below the cursor. Custom label text wins; otherwise the values are
		/// formatted with the axis label formats as "(x, y)" or just y.
		/// </summary>
		private void SChart_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// show data label
			if(!this.showDataLabel)
			{
				return;
			}
			if (coordinateSystem == null)
			{
				return;
			}
			coordinateSystem.ClearDataLabels();
			Point mousePoint = new Point(e.X,e.Y);
			int dataPointIndex = -1;
			int singleChartIndex = -1;
			bool foundMatch = false;
			coordinateSystem.CreateDataLabels(1);
			DataLabel[] dataLabels = coordinateSystem.GetDataLabels();
			for (int i = 0; i < charts.Count;i++)
			{
				AbstractChart abstractChart=(AbstractChart)charts[i];
				// The axis is chosen per chart, so that the values are formatted with the format
				// of the axis the chart is plotted against.
				Axis xAxis = coordinateSystem.GetAxis(0,abstractChart.GetUseSecondaryAxis(0));
				Axis yAxis = coordinateSystem.GetAxis(1,abstractChart.GetUseSecondaryAxis(1));
				if(abstractChart.ClosedToDataPoints(mousePoint,2,ref singleChartIndex,ref dataPointIndex))
				{
					if(typeof(SingleChart).IsInstanceOfType(abstractChart))
					{
						SingleChart singleChart = (SingleChart)abstractChart;
						double xData = singleChart.GetData(0,dataPointIndex);
						double yData = singleChart.GetData(1,dataPointIndex);
						string text;
						if (singleChart.GetDataLabelText(dataPointIndex) == null) 
						{
							if (singleChart.DataLabelShowX)
							{
								text = "(" + xData.ToString(xAxis.LabelTextFormat) + ", "+ yData.ToString(yAxis.LabelTextFormat) + ")";
							} 
							else 
							{
								text = yData.ToString(yAxis.LabelTextFormat);
							}
						} 
						else 
						{
							text = singleChart.GetDataLabelText(dataPointIndex);
						}
						dataLabels[0] = new DataLabel(e.X + 4,e.Y + 4,text);
						dataLabels[0].TextBrush = singleChart.TextBrush;
						foundMatch = true;
						break;
					} 
					else if (typeof(ComboChart).IsInstanceOfType(abstractChart))
					{
						ComboChart comboChart = (ComboChart)abstractChart;
						SingleChart[] subCharts = comboChart.GetSingleChartList();
						// A sub chart index outside the combo's list skips to the next chart.
						if (subCharts == null || subCharts.Length<=singleChartIndex)
						{
							continue;
						}
						double xData = subCharts[singleChartIndex].GetData(0,dataPointIndex);
						double yData = subCharts[singleChartIndex].GetData(1,dataPointIndex);
						string text;
						if (subCharts[singleChartIndex].GetDataLabelText(dataPointIndex) == null) 
						{
							if (subCharts[singleChartIndex].DataLabelShowX)
							{
								text = "(" + xData.ToString(xAxis.LabelTextFormat) + ", "+ yData.ToString(yAxis.LabelTextFormat) + ")";
							} 
							else 
							{
								text = yData.ToString(yAxis.LabelTextFormat);
							}
						} 
						else 
						{
							text = subCharts[singleChartIndex].GetDataLabelText(dataPointIndex);
						}
						dataLabels[0] = new DataLabel(e.X + 4,e.Y + 4,text);
						dataLabels[0].TextBrush = subCharts[singleChartIndex].TextBrush;
						foundMatch = true;
						break;
					}
					else 
					{
						foundMatch = false;
					}
				}
				else 
				{
					foundMatch = false;
				}
			}
			// The control is invalidated only when the state changes between a point found and
			// none found.
			if (foundMatch != preMouseInRange)
			{
				this.Invalidate();
			}
			preMouseInRange = foundMatch;
			
		}

		public bool ShowDataLabel
		{
			get
			{
				return this.showDataLabel;
			}
			set
			{
				this.showDataLabel = value;
			}
		}

		public void ChangeLegendOption()
		{
			FrmLegendOption dlg = new FrmLegendOption(this.LegendOption,this.PrinterLegendOption);
			if (dlg.ShowDialog(this)== DialogResult.OK)
			{
				// Both options go through their properties, so the screen legend is rebuilt and
				// the next print uses the new printer option.
				this.LegendOption = dlg.LegendOption;
				this.PrinterLegendOption = dlg.PrinterLegendOption;
			}
			dlg.Dispose();
		}
		
		public bool Change2DBarChartHatch(int chartIndex)
		{
			ArrayList chartList = this.GetCharts();
			// Only a chart at that index whose type is exactly ComboBlockChart opens the dialog;
			// the return value reports whether the dialog made any change.
			if(chartList.Count >chartIndex && chartList[chartIndex].GetType() == typeof(ComboBlockChart) )
			{
				ComboBlockChart comboBlockChart = (ComboBlockChart)chartList[chartIndex];
				FrmFormatBar dlg = new FrmFormatBar(this,comboBlockChart.GetSingleChartList());
				dlg.ShowDialog(this);
				if (dlg.HasAnyChange)
				{
					return true;
				}
			}
			return false;
		}
		/// <summary>
		/// Line makes OnPaint draw a 2-pixel black frame; the setter does not repaint.
		/// </summary>
		public BorderStyleType BorderStyle
		{
			get 
			{
				return this.borderStyle;
			}
			set
			{
				this.borderStyle = value;
			}
		}

		/// <summary>
		/// Checked on every right-button release.
		/// </summary>
		public bool EnableContextMenu
		{
			get 
			{
				return this.enableContextMenu;
			}
			set
			{
				this.enableContextMenu = value;
			}
		}
		private void CreateContextMenu()
		{
			chartContextMenu.Items.Clear();
			chartContextMenu.Items.Add(Properties.Resources.ContextMenuSave,null,new EventHandler(onSave));
		}
		private void onSave(object sender,EventArgs e)
		{
			this.Save();
		}
		private void SChart_MouseUp(object sender, MouseEventArgs e)
		{
			if(enableContextMenu && e.Button == MouseButtons.Right)
			{
				Point popUpPoint = new Point(e.X,e.Y);
				chartContextMenu.Show(this,popUpPoint);
			}
		}
		public void Save()
		{
			SaveFileDialog saveFileDialog = new SaveFileDialog();
			saveFileDialog.Filter = "Bitmap Image (*.bmp)|*.bmp|Jpeg Image (*.jpg)|*.jpg";
			saveFileDialog.Title = Properties.Resources.SaveDialogTitle;
			if (saveFileDialog.ShowDialog() == DialogResult.OK)
			{
				System.Drawing.Imaging.ImageFormat format;
				// FilterIndex is 1-based and follows the filter order: 1 is bitmap, 2 is JPEG.
				switch(saveFileDialog.FilterIndex)
				{
					case 1:
						format = System.Drawing.Imaging.ImageFormat.Bmp;
						break;
					case 2:
						format = System.Drawing.Imaging.ImageFormat.Jpeg;
						break;
					default:
						format = System.Drawing.Imaging.ImageFormat.Bmp;
						break;
				}
				Save(saveFileDialog.FileName,format);
			}
		}
		/// <summary>
		/// Does nothing for an empty name or a null format. Refresh paints synchronously first,
		/// then the pixels are copied from the screen at the control's position, so whatever is
		/// visible there is what gets saved.
		/// </summary>
		public void Save(string fileName,System.Drawing.Imaging.ImageFormat imageType)
		{
			if (!string.IsNullOrEmpty(fileName) && imageType != null)
			{
				using (Bitmap bitmap = new Bitmap(this.Width,this.Height))
				using (Graphics graphics = Graphics.FromImage(bitmap))
				{
					Refresh();
					Point point = this.PointToScreen(new Point(0,0));
					graphics.CopyFromScreen(point,new Point(0,0),this.Size);
					bitmap.Save(fileName,imageType);
				}
			}
		}
		public double MinPlotValue
		{
			get
			{
				return minPlotValue;
			}
			set
			{
				minPlotValue = value;
			}
		}
		/// <summary>
		/// Read only by AutoSetup, so a change takes effect on the next AutoSetup call.
		/// </summary>
		public bool YAxisMinFixed
		{
			get
			{
				return yAxisMinFixed;
			}
			set
			{
				yAxisMinFixed = value;
			}
		}
		public double YAxisMinValue
		{
			get
			{
				return yAxisMinValue;
			}
			set
			{
				yAxisMinValue = value;
			}
		}
	}
}
