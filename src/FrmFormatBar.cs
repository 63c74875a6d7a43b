/*
 * Lets the user pick a hatch pattern and foreground and background colors for one bar of a chart,
 * then apply them as that bar's brush. On load it fills a 48-entry table of hatch styles and
 * copies the designer-placed picFill swatch into 47 more boxes laid out in a grid. Each box's Tag
 * is its index into that table. The combo lists the bars, and choosing one loads that bar's hatch
 * brush into curHatchStyle, foregroundColor and backgroundColor, which every swatch and the sample
 * box paint with. Apply writes a new HatchBrush to the chosen bar, repaints the chart and records
 * the change in HasAnyChange.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace SimpleCharting
{
	/// <summary>
	/// Summary description for FrmFormatBar.
	/// </summary>
	class FrmFormatBar : System.Windows.Forms.Form
	{
		private System.Windows.Forms.PictureBox picFill;
		private System.Windows.Forms.Label lbPatternName;
		private System.Windows.Forms.PictureBox picSample;
		private System.Windows.Forms.Label lbPattern;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox combSelectBar;
		private System.Windows.Forms.Label lbSelectBar;
		private System.Windows.Forms.Label lbForeColor;
		private System.Windows.Forms.Label lbBackColor;
		private System.Windows.Forms.Button btnChangeForeColor;
		private System.Windows.Forms.Button btnChangeBackColor;
		private System.Windows.Forms.ColorDialog colorDialog;
		private System.Windows.Forms.Button btnApply;
		private System.Windows.Forms.Button btnClose;

		/// <summary>
		/// Swatch boxes indexed by hatch index; slot 0 stays null because index 0 is the designer's
		/// picFill, so every loop over this array starts at 1.
		/// </summary>
		private PictureBox[] picFillArr = new PictureBox[48];
		private Color foregroundColor = Color.Black;
		private Color backgroundColor = Color.White;

		/// <summary>
		/// Maps a swatch's Tag to a hatch style; it is filled in FrmFormatBar_Load and searched in
		/// reverse when a bar's brush is loaded.
		/// </summary>
		private HatchStyle[] hatchStyles = new HatchStyle[48];
		private HatchStyle curHatchStyle = HatchStyle.Percent05;
		private SingleChart[] barCharts;
		private SChart sChartDisplay;

		/// <summary>
		/// Set by every Apply and never cleared, so it reports whether at least one bar brush was
		/// replaced while the form was open.
		/// </summary>
		private bool hasAnyChange = false;
		
		/// <summary>
		/// barCharts must hold at least one element, and each must be a BlockChart, because Load
		/// casts every element and selects index 0.
		/// </summary>
		public FrmFormatBar(SChart sChartDisplay, SingleChart[] barCharts)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			this.barCharts = barCharts;
			this.sChartDisplay = sChartDisplay;
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region "Windows Form Designer generated code"
		/// <summary>
		/// Required method for Designer support - Do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmFormatBar));
			this.picFill = new System.Windows.Forms.PictureBox();
			this.lbPattern = new System.Windows.Forms.Label();
			this.lbPatternName = new System.Windows.Forms.Label();
			this.btnApply = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.picSample = new System.Windows.Forms.PictureBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.combSelectBar = new System.Windows.Forms.ComboBox();
			this.lbSelectBar = new System.Windows.Forms.Label();
			this.lbForeColor = new System.Windows.Forms.Label();
			this.lbBackColor = new System.Windows.Forms.Label();
			this.btnChangeForeColor = new System.Windows.Forms.Button();
			this.btnChangeBackColor = new System.Windows.Forms.Button();
			this.colorDialog = new System.Windows.Forms.ColorDialog();
			((System.ComponentModel.ISupportInitialize)(this.picFill)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picSample)).BeginInit();
			this.SuspendLayout();
			// 
			// picFill
			// 
			this.picFill.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.picFill.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.picFill, "picFill");
			this.picFill.Name = "picFill";
			this.picFill.TabStop = false;
			this.picFill.Click += new System.EventHandler(this.picFill_Click);
			this.picFill.Paint += new System.Windows.Forms.PaintEventHandler(this.picFill_Paint);
			// 
			// lbPattern
			// 
			resources.ApplyResources(this.lbPattern, "lbPattern");
			this.lbPattern.Name = "lbPattern";
			// 
			// lbPatternName
			// 
			this.lbPatternName.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			resources.ApplyResources(this.lbPatternName, "lbPatternName");
			this.lbPatternName.Name = "lbPatternName";
			// 
			// btnApply
			// 
			resources.ApplyResources(this.btnApply, "btnApply");
			this.btnApply.Name = "btnApply";
			this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
			// 
			// btnClose
			// 
			resources.ApplyResources(this.btnClose, "btnClose");
			this.btnClose.Name = "btnClose";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// picSample
			// 
			this.picSample.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			resources.ApplyResources(this.picSample, "picSample");
			this.picSample.Name = "picSample";
			this.picSample.TabStop = false;
			this.picSample.Paint += new System.Windows.Forms.PaintEventHandler(this.picSample_Paint);
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// combSelectBar
			// 
			this.combSelectBar.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.combSelectBar, "combSelectBar");
			this.combSelectBar.Name = "combSelectBar";
			this.combSelectBar.SelectedIndexChanged += new System.EventHandler(this.combSelectBar_SelectedIndexChanged);
			// 
			// lbSelectBar
			// 
			resources.ApplyResources(this.lbSelectBar, "lbSelectBar");
			this.lbSelectBar.Name = "lbSelectBar";
			// 
			// lbForeColor
			// 
			this.lbForeColor.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			resources.ApplyResources(this.lbForeColor, "lbForeColor");
			this.lbForeColor.Name = "lbForeColor";
			// 
			// lbBackColor
			// 
			this.lbBackColor.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			resources.ApplyResources(this.lbBackColor, "lbBackColor");
			this.lbBackColor.Name = "lbBackColor";
			// 
			// btnChangeForeColor
			// 
			resources.ApplyResources(this.btnChangeForeColor, "btnChangeForeColor");
			this.btnChangeForeColor.Name = "btnChangeForeColor";
			this.btnChangeForeColor.Click += new System.EventHandler(this.btnChangeForeColor_Click);
			// 
			// btnChangeBackColor
			// 
			resources.ApplyResources(this.btnChangeBackColor, "btnChangeBackColor");
			this.btnChangeBackColor.Name = "btnChangeBackColor";
			this.btnChangeBackColor.Click += new System.EventHandler(this.btnChangeBackColor_Click);
			// 
			// $this
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.btnChangeBackColor);
			this.Controls.Add(this.btnChangeForeColor);
			this.Controls.Add(this.lbBackColor);
			this.Controls.Add(this.lbForeColor);
			this.Controls.Add(this.lbSelectBar);
			this.Controls.Add(this.combSelectBar);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.picSample);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.btnApply);
			this.Controls.Add(this.lbPatternName);
			this.Controls.Add(this.lbPattern);
			this.Controls.Add(this.picFill);
			this.MaximizeBox = false;
			this.Name = "FrmFormatBar";
			this.Load += new System.EventHandler(this.FrmFormatBar_Load);
			((System.ComponentModel.ISupportInitialize)(this.picFill)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picSample)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void FrmFormatBar_Load(object sender, System.EventArgs e)
		{
			// picFill is swatch 0; its Tag is a boxed int that picFill_Paint and picFill_Click
			// read back.
			picFill.Tag = 0;
			hatchStyles[0] = HatchStyle.Percent05;
			hatchStyles[1] = HatchStyle.Percent10;
			hatchStyles[2] = HatchStyle.Percent20;
			hatchStyles[3] = HatchStyle.Percent25;
			hatchStyles[4] = HatchStyle.Percent30;
			hatchStyles[5] = HatchStyle.Percent40;
			hatchStyles[6] = HatchStyle.Percent50;
			hatchStyles[7] = HatchStyle.Percent60;
			hatchStyles[8] = HatchStyle.Percent70;
			hatchStyles[9] = HatchStyle.Percent75;
			hatchStyles[10] = HatchStyle.Percent80;
			hatchStyles[11] = HatchStyle.Percent90;
			hatchStyles[12] = HatchStyle.LightDownwardDiagonal;
			hatchStyles[13] = HatchStyle.LightUpwardDiagonal;
			hatchStyles[14] = HatchStyle.DarkDownwardDiagonal;
			hatchStyles[15] = HatchStyle.DarkUpwardDiagonal;
			hatchStyles[16] = HatchStyle.WideDownwardDiagonal;
			hatchStyles[17] = HatchStyle.WideUpwardDiagonal;
			hatchStyles[18] = HatchStyle.LightVertical;
			hatchStyles[19] = HatchStyle.LightHorizontal;
			hatchStyles[20] = HatchStyle.NarrowVertical;
			hatchStyles[21] = HatchStyle.NarrowHorizontal;
			hatchStyles[22] = HatchStyle.DarkVertical;
			hatchStyles[23] = HatchStyle.DarkHorizontal;
			hatchStyles[24] = HatchStyle.DashedDownwardDiagonal;
			hatchStyles[25] = HatchStyle.DashedUpwardDiagonal;
			hatchStyles[26] = HatchStyle.DashedHorizontal;
			hatchStyles[27] = HatchStyle.DashedVertical;
			hatchStyles[28] = HatchStyle.SmallConfetti;
			hatchStyles[29] = HatchStyle.LargeConfetti;
			hatchStyles[30] = HatchStyle.ZigZag;
			hatchStyles[31] = HatchStyle.Wave;
			hatchStyles[32] = HatchStyle.DiagonalBrick;
			hatchStyles[33] = HatchStyle.HorizontalBrick;
			hatchStyles[34] = HatchStyle.Weave;
			hatchStyles[35] = HatchStyle.Plaid;
			hatchStyles[36] = HatchStyle.Divot;
			hatchStyles[37] = HatchStyle.DottedGrid;
			hatchStyles[38] = HatchStyle.DottedDiamond;
			hatchStyles[39] = HatchStyle.Shingle;
			hatchStyles[40] = HatchStyle.Trellis;
			hatchStyles[41] = HatchStyle.Sphere;
			hatchStyles[42] = HatchStyle.SmallGrid;
			hatchStyles[43] = HatchStyle.Cross;
			hatchStyles[44] = HatchStyle.SmallCheckerBoard;
			hatchStyles[45] = HatchStyle.LargeCheckerBoard;
			hatchStyles[46] = HatchStyle.OutlinedDiamond;
			hatchStyles[47] = HatchStyle.SolidDiamond;

			int j = 0;
			int i = 0;
			BlockChart curBar;
			// DivRem gives column i = n / 6 and row j = n % 6, so swatches fill six rows per
			// column; for n = 7, i = 1 and j = 1, which places the box 26 pixels below and 33
			// pixels right of picFill.
			for(int n = 1; n < 48;n++)
			{
				i = Math.DivRem(n,6,out j);
				picFillArr[n] = new PictureBox();
				picFillArr[n].Top = picFill.Top + j * 26;
				picFillArr[n].Left = picFill.Left + i * 33;
				picFillArr[n].Size = picFill.Size;
				picFillArr[n].BorderStyle = picFill.BorderStyle;
				picFillArr[n].Cursor = picFill.Cursor;
				// The copied boxes share picFill's handlers, which tell the boxes apart only by
				// Tag.
				picFillArr[n].Click += new System.EventHandler(this.picFill_Click);
				picFillArr[n].Paint += new System.Windows.Forms.PaintEventHandler(this.picFill_Paint);
				picFillArr[n].Tag = n;
				this.Controls.Add(picFillArr[n]);
			}

			for(int n = 0; n < barCharts.Length; n++)
			{
				curBar = (BlockChart)barCharts[n];
				combSelectBar.Items.Add(curBar.LegendText);
			}
			// Selecting index 0 raises SelectedIndexChanged, which touches every box in
			// picFillArr, so this step must come after the grid is built.
			combSelectBar.SelectedIndex = 0;
		}

		/// <summary>
		/// Paints one swatch in its own hatch style but with the current colors, so after
		/// RefreshPainting a color change shows on every swatch.
		/// </summary>
		private void picFill_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			PictureBox tempPictureBox = (PictureBox)sender;

			int index = (int)tempPictureBox.Tag;

			Rectangle rect = new Rectangle(new Point(0,0),tempPictureBox.Size);

			Brush br = new HatchBrush(hatchStyles[index], foregroundColor, backgroundColor);
			g.FillRectangle(br, rect);
			br.Dispose();
		}

		/// <summary>
		/// Marks the clicked swatch as selected by giving it a single border and resetting all the
		/// others to 3D, then makes its style the current one for the sample and for Apply.
		/// </summary>
		private void picFill_Click(object sender, System.EventArgs e)
		{
			picFill.BorderStyle = BorderStyle.Fixed3D;
			for(int n = 1; n < 48; n++)
			{
				picFillArr[n].BorderStyle = BorderStyle.Fixed3D;
			}
			PictureBox tempPictureBox = (PictureBox)sender;
			tempPictureBox.BorderStyle = BorderStyle.FixedSingle;
			int index = (int)tempPictureBox.Tag;
			curHatchStyle = hatchStyles[index];

			RefreshPainting();


			lbPatternName.Text = curHatchStyle.ToString();
		}

		/// <summary>
		/// Loads the chosen bar's hatch brush into the editing state. If the bar's brush is not a
		/// HatchBrush, the previous style and colors stay as they were. The selection border moves
		/// only when the style is found in the table; otherwise j stays -1 and the borders are left
		/// alone.
		/// </summary>
		private void combSelectBar_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			int index = ((ComboBox)sender).SelectedIndex;
			if(index < 0)
			{
				return;
			}
			BlockChart curBar = (BlockChart)barCharts[index];
			if(typeof(HatchBrush).IsInstanceOfType(curBar.BlockBrush))
			{
				HatchBrush hbr = (HatchBrush)curBar.BlockBrush;
				foregroundColor = hbr.ForegroundColor;
				backgroundColor = hbr.BackgroundColor;
				curHatchStyle = hbr.HatchStyle;
				lbForeColor.BackColor = foregroundColor;
				lbBackColor.BackColor = backgroundColor;
				RefreshPainting();
				lbPatternName.Text = curHatchStyle.ToString();

				int n;
				int j = -1;
				for(n = 0; n < 48; n++)
				{
					if(hatchStyles[n] == curHatchStyle)
					{
						j = n;
						break;
					}
				}
				if(j >= 0)
				{
					picFill.BorderStyle = BorderStyle.Fixed3D;
					for(n = 1; n < 48; n++)
					{
						picFillArr[n].BorderStyle = BorderStyle.Fixed3D;
					}
					// Index 0 has no entry in picFillArr, so the designer box is marked directly.
					if(j == 0)
					{
						picFill.BorderStyle = BorderStyle.FixedSingle;
					}
					else
					{
						picFillArr[j].BorderStyle = BorderStyle.FixedSingle;
					}
				}
			}
		}

		/// <summary>
		/// Invalidates the sample box and all 48 swatches so they repaint with the current style
		/// and colors.
		/// </summary>
		private void RefreshPainting()
		{
			picSample.Invalidate();
			picFill.Invalidate();
			for(int n = 1; n < 48; n++)
			{
				picFillArr[n].Invalidate();
			}
		}

		private void picSample_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			Rectangle rect = new Rectangle(new Point(0,0),picSample.Size);
			Brush br = new HatchBrush(curHatchStyle, foregroundColor, backgroundColor);
			g.FillRectangle(br, rect);
			br.Dispose();
		}

		/// <summary>
		/// The dialog opens on the current foreground color; if the user cancels, nothing changes.
		/// </summary>
		private void btnChangeForeColor_Click(object sender, System.EventArgs e)
		{
			colorDialog.Color = foregroundColor;
			if(colorDialog.ShowDialog(this) == DialogResult.OK)
			{
				foregroundColor = colorDialog.Color;
				lbForeColor.BackColor = foregroundColor;
				RefreshPainting();
			}
		}

		private void btnChangeBackColor_Click(object sender, System.EventArgs e)
		{
			colorDialog.Color = backgroundColor;
			if(colorDialog.ShowDialog(this) == DialogResult.OK)
			{
				backgroundColor = colorDialog.Color;
				lbBackColor.BackColor = backgroundColor;
				RefreshPainting();
			}
		}

		/// <summary>
		/// Replaces the selected bar's brush with a new HatchBrush built from the current style and
		/// colors, then repaints the chart display so the change shows at once.
		/// </summary>
		private void btnApply_Click(object sender, System.EventArgs e)
		{
			int index = combSelectBar.SelectedIndex;
			if(index < 0)
			{
				return;
			}
			BlockChart curBar = (BlockChart)barCharts[index];
			curBar.BlockBrush = new HatchBrush(curHatchStyle, foregroundColor, backgroundColor);
			sChartDisplay.Repaint();
			hasAnyChange = true;
		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		public bool HasAnyChange
		{
			get
			{
				return hasAnyChange;
			}
		}
	}
}
