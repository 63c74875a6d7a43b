/*
 * Checks printing, page setup and saving. PrintableChart exposes the base control's print document
 * and context menu, so tests can swap in a PreviewPrintController and count pages, or open the
 * menu. Chart(entries) adds that many line charts, each with a legend entry, under a bottom
 * legend. Modal dialogs are driven through Charts.WhenOpen, armed before each blocking call.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using SimpleCharting;
using Xunit;

public class PrintSaveTests
{
	/// <summary>Hands the test the chart's own print document.</summary>
	class PrintableChart : SChart
	{
		public PrintDocument Document { get { return printDocument; } }
		public ContextMenuStrip Menu { get { return chartContextMenu; } }
	}

	static PrintableChart Chart(int entries)
	{
		PrintableChart chart = new PrintableChart();
		chart.CreateCoordinateSystem(CoordinateSystemType.CartesianSystem, 2);
		for (int i = 0; i < entries; i++)
		{
			LineChart line = (LineChart)chart.CreateChart(ChartType.Line, 2);
			line.LinePen = new Pen(Color.Red, 2);
			line.LegendText = "Series " + i;
			// Only point 1 is set, at (1, i); point 0 is left as created.
			line.SetData(0, 1, 1);
			line.SetData(1, 1, i);
		}
		chart.AutoSetup();
		chart.LegendOption = LegendOptionType.Bottom;
		return chart;
	}

	static int PreviewPages(PrintableChart chart)
	{
		// A preview controller renders pages in memory, one page info per page, so Print here
		// reaches no printer.
		PreviewPrintController controller = new PreviewPrintController();
		chart.Document.PrintController = controller;
		chart.Document.Print();
		return controller.GetPreviewPageInfo().Length;
	}

	static void Click(Form form, string text)
	{
		foreach (Control control in form.Controls)
			if (control is Button && control.Text == text)
				((Button)control).PerformClick();
	}

	[Fact]
	public void PrintableLayoutPagesTheLegendAndRestoresTheScreenOption()
	{
		// 120 legend entries overflow one page under the default printable layout.
		PrintableChart chart = Chart(120);
		int pages = PreviewPages(chart);
		Assert.True(pages > 1, "pages: " + pages);
		Assert.Equal(LegendOptionType.Bottom, chart.LegendOption);
		// A second run gives the same count and leaves the screen option on Bottom, so printing
		// leaves no layout change behind.
		Assert.Equal(pages, PreviewPages(chart));
	}

	[Fact]
	public void ScreenLegendOptionPrintsChartAndLegendOnOnePage()
	{
		PrintableChart chart = Chart(4);
		chart.PrinterLegendOption = LegendOptionType.Bottom;
		Assert.Equal(1, PreviewPages(chart));
		Assert.Equal(LegendOptionType.Bottom, chart.LegendOption);
	}

	[Fact]
	public void PrintAfterPreviewGoesToThePrinter()
	{
		PrintableChart chart = Chart(3);
		int printed = 0;
		bool preview = true;
		chart.Document.PrintPage += delegate { printed++; preview = chart.Document.PrintController.IsPreview; };
		// Closes the preview only after a page has been rendered into it.
		Charts.WhenOpen(form => form is PrintPreviewDialog && printed > 0, form => form.Close());
		chart.PrintPreview();
		Assert.Equal(1, printed);
		Charts.WhenOpen(form => form.Text == "Print", form => Click(form, "OK"));
		chart.Print();
		Assert.Equal(2, printed);
		// The page handler saw a controller that is not a preview, so Print did not reuse the
		// preview's controller.
		Assert.False(preview);
	}

	[Fact]
	public void PageSetupChangesThePrintedPage()
	{
		PrintableChart chart = Chart(3);
		Charts.WhenOpen(form => form.Text == "Page Setup", form =>
		{
			((RadioButton)form.Controls.Find("radio_landscape", true)[0]).Checked = true;
			Click(form, "OK");
		});
		chart.PrintPageSetup();
		Assert.True(chart.Document.DefaultPageSettings.Landscape);
	}

	[Fact]
	public void SaveWritesTheChartAsShown()
	{
		PrintableChart chart = Chart(1);
		chart.LegendOption = LegendOptionType.Hide;
		// The control is shown in a form and pending messages are pumped once before saving.
		Form form = new Form();
		form.ClientSize = chart.Size;
		form.Controls.Add(chart);
		form.Show();
		Application.DoEvents();
		// A fresh folder lets the file count below see only this test's output.
		string folder = Path.Combine(Path.GetTempPath(), "schart-save");
		if (Directory.Exists(folder))
			Directory.Delete(folder, true);
		Directory.CreateDirectory(folder);
		foreach (ImageFormat format in new ImageFormat[] {ImageFormat.Bmp, ImageFormat.Jpeg})
		{
			string file = Path.Combine(folder, "chart." + format);
			chart.Save(file, format);
			using (Bitmap saved = new Bitmap(file))
			{
				Assert.Equal(chart.Size, saved.Size);
				int reddish = 0;
				for (int x = 100; x < 500; x++)
					for (int y = 80; y < 420; y++)
					{
						Color c = saved.GetPixel(x, y);
						// The loose colour test lets JPEG's colour shifts still count as red.
						if (c.R > 200 && c.G < 80 && c.B < 80) reddish++;
					}
				Assert.True(reddish > 200, format + ": " + reddish);
			}
		}
		// An empty name writes no file, so the folder keeps two.
		chart.Save("", ImageFormat.Bmp);
		Assert.Equal(2, Directory.GetFiles(folder).Length);

		// Right click, "Save as...", then the file name and the JPEG type in the dialog.
		string chosen = Path.Combine(folder, "chosen.jpg");
		typeof(Control).GetMethod("OnMouseUp", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
			.Invoke(chart, new object[] {new MouseEventArgs(MouseButtons.Right, 1, 50, 50, 0)});
		Assert.True(chart.Menu.Visible);
		Assert.Equal("Save as...", chart.Menu.Items[0].Text);
		Charts.WhenOpen(dialog => dialog.Text == "Save Chart", dialog =>
		{
			// The combo box with empty text is taken as the file name box and the other as the
			// type list, whose second entry is JPEG.
			foreach (Control control in dialog.Controls)
				if (control is ComboBox && control.Text == "")
					control.Text = chosen;
				else if (control is ComboBox)
					((ComboBox)control).SelectedIndex = 1;
			Click(dialog, "Save");
		});
		chart.Menu.Items[0].PerformClick();
		byte[] head = File.ReadAllBytes(chosen);
		// A JPEG file starts with the bytes FF D8.
		Assert.Equal(new byte[] {0xFF, 0xD8}, new byte[] {head[0], head[1]});
		form.Close();
	}
}
