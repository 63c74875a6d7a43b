/*
 * Builds a chart window with a two-axis Cartesian system, a six-point line and a six-place,
 * two-bar parallel combo chart. The control is hosted in a form whose Chart menu opens the
 * control's legend, bar-format, print, page-setup and save dialogs. Data and hand-set axis values
 * go in before AutoSetup, which fills in whatever was left unset.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SimpleCharting;

// The host's part: one SChart on a form, and a menu that reaches the control's dialogs,
// printing and saving.
static class Program
{
	[STAThread]
	static void Main()
	{
		SChart chart = new SChart();
		chart.Dock = DockStyle.Fill;
		chart.CreateCoordinateSystem(CoordinateSystemType.CartesianSystem, 2);
		chart.Title = "Monthly sales";
		chart.SubTitle = "example data";
		for (int i = 0; i < 2; i++)
		{
			chart.GetAxis(i, false).LabelNumber = 5;
			chart.GetAxis(i, false).LabelTextFormat = "0";
		}
		chart.GetAxis(0, false).Title = "Month";
		// With X fixed at 0 to 7 below, seven label steps put one label on each whole month from 0
		// to 7.
		chart.GetAxis(0, false).LabelNumber = 7;
		chart.GetAxis(1, false).Title = "Units";

		LineChart line = (LineChart)chart.CreateChart(ChartType.Line, 6);
		line.LinePen = new Pen(Color.Red, 2);
		line.DataMarkerSize = 3;
		line.LegendText = "Target";
		// Six locations with two bars each; the first array given to SetBlockHeightData names the
		// location of each height.
		ComboBlockChart bars = (ComboBlockChart)chart.CreateComboChart(ChartType.ComboBlock, 6, 2);
		bars.ComboBlockType = ComboBlockChartType.Parallel;
		bars.HorizontalAlignment = BlockHorizontalAlignment.Center;
		bars.SetLegendText(0, "North");
		bars.SetLegendText(1, "South");
		for (int i = 0; i < 6; i++)
		{
			line.SetData(0, i, i + 1);
			line.SetData(1, i, 20 + 10 * i);
			bars.SetBlockLocationData(i, i + 1);
			bars.SetBlockHeightData(new int[] {i, i}, new double[] {15 + 7 * i, 40 - 4 * i});
		}
		chart.GetAxis(0, false).StartValue = 0;
		chart.GetAxis(0, false).EndValue = 7;
		// Only the Y start is fixed here; AutoSetup derives the end from the data.
		chart.GetAxis(1, false).StartValue = 0;
		chart.LegendOption = LegendOptionType.Bottom;
		chart.ShowDataLabel = true;
		chart.AutoSetup();

		Form form = new Form();
		form.Text = "SimpleCharting example";
		form.ClientSize = new Size(620, 540);
		MenuStrip menu = new MenuStrip();
		ToolStripMenuItem chartMenu = new ToolStripMenuItem("Chart");
		chartMenu.DropDownItems.Add("Legend option...", null, delegate { chart.ChangeLegendOption(); });
		// Index 1 is the bar chart, because the line chart was created first and took index 0.
		chartMenu.DropDownItems.Add("Bar format...", null, delegate { chart.Change2DBarChartHatch(1); });
		chartMenu.DropDownItems.Add("Print preview...", null, delegate { chart.PrintPreview(); });
		chartMenu.DropDownItems.Add("Print...", null, delegate { chart.Print(); });
		chartMenu.DropDownItems.Add("Page setup...", null, delegate { chart.PrintPageSetup(); });
		chartMenu.DropDownItems.Add("Save as...", null, delegate { chart.Save(); });
		menu.Items.Add(chartMenu);
		form.Controls.Add(chart);
		form.Controls.Add(menu);
		form.MainMenuStrip = menu;
		Application.Run(form);
	}
}
