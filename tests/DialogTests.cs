/*
 * Drives the legend-option and bar-format dialogs. Charts.WhenOpen arms a timer before the
 * blocking call that shows the dialog, and the timer's tick sets the dialog's named controls and
 * clicks a button. Chart puts a two-bar combo chart at index 0 and a line chart at index 1.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.Windows.Forms;
using SimpleCharting;
using Xunit;

public class DialogTests
{
	static T Find<T>(Form form, string name) where T : Control
	{
		return (T)form.Controls.Find(name, true)[0];
	}

	static SChart Chart()
	{
		SChart chart = Charts.New();
		ComboBlockChart bars = (ComboBlockChart)chart.CreateComboChart(ChartType.ComboBlock, 2, 2);
		bars.SetLegendText(0, "North");
		bars.SetLegendText(1, "South");
		chart.CreateChart(ChartType.Line, 2);
		chart.AutoSetup();
		return chart;
	}

	[Fact]
	public void LegendOptionDialogAppliesOnOkOnly()
	{
		SChart chart = Chart();
		// Armed before ChangeLegendOption, because that call returns only once the dialog closes.
		Charts.WhenOpen(form => form.Name == "FrmLegendOption", form =>
		{
			Find<RadioButton>(form, "radRight").Checked = true;
			Find<RadioButton>(form, "radUsedScreen").Checked = true;
			Find<Button>(form, "btnCancel").PerformClick();
		});
		chart.ChangeLegendOption();
		// Cancel keeps the defaults: the legend stays hidden and the printer option stays on
		// printable layout.
		Assert.Equal(LegendOptionType.Hide, chart.LegendOption);
		Assert.Equal(LegendOptionType.PrintableLayout, chart.PrinterLegendOption);

		string description = null;
		Charts.WhenOpen(form => form.Name == "FrmLegendOption", form =>
		{
			description = Find<Label>(form, "lblPrinterLayoutDesc").Text;
			Find<RadioButton>(form, "radLeft").Checked = true;
			// radUsedScreen makes the printer option follow the screen choice, so both become
			// Left.
			Find<RadioButton>(form, "radUsedScreen").Checked = true;
			Find<Button>(form, "btnOK").PerformClick();
		});
		chart.ChangeLegendOption();
		Assert.Equal("Optimize layout legends according to the printer paper selection.", description);
		Assert.Equal(LegendOptionType.Left, chart.LegendOption);
		Assert.Equal(LegendOptionType.Left, chart.PrinterLegendOption);
	}

	[Fact]
	public void BarFormatDialogAppliesTheChosenPatternToTheChosenBar()
	{
		SChart chart = Chart();
		ComboBlockChart bars = (ComboBlockChart)chart.GetCharts()[0];
		Brush first = bars.GetBlockBrush(0);
		string patternName = null;
		Charts.WhenOpen(form => form.Name == "FrmFormatBar", form =>
		{
			Find<ComboBox>(form, "combSelectBar").SelectedIndex = 1;
			// The protected OnClick is invoked on the pattern box tagged 5, which the dialog names
			// Percent40.
			foreach (Control control in form.Controls)
				if (control is PictureBox && 5.Equals(control.Tag))
					typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] {EventArgs.Empty});
			patternName = Find<Label>(form, "lbPatternName").Text;
			Find<Button>(form, "btnApply").PerformClick();
			Find<Button>(form, "btnClose").PerformClick();
		});
		// This returns true because a bar chart is at index 0; the second bar gets the hatch and
		// the first keeps its brush object.
		Assert.True(chart.Change2DBarChartHatch(0));
		Assert.Equal("Percent40", patternName);
		Assert.Equal(HatchStyle.Percent40, ((HatchBrush)bars.GetBlockBrush(1)).HatchStyle);
		Assert.Same(first, bars.GetBlockBrush(0));
		// The line chart at index 1 opens no dialog.
		Assert.False(chart.Change2DBarChartHatch(1));
	}
}
