/*
 * A dialog that chooses where chart legends go on screen (hidden, bottom, left or right) and how
 * they are laid out when printing. The constructor stores the incoming options, the Load handler
 * shows them in the radio buttons, and OK reads the buttons back into LegendOption and
 * PrinterLegendOption. The printer option ends up either as PrintableLayout or as a copy of the
 * screen option.
 */
using System;
using System.Windows.Forms;

namespace SimpleCharting
{
	/// <summary>
	/// Summary description for FrmLegendOption.
	/// </summary>
	class FrmLegendOption : System.Windows.Forms.Form
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.RadioButton radRight;
		private System.Windows.Forms.RadioButton radLeft;
		private System.Windows.Forms.RadioButton radBottom;
		private System.Windows.Forms.RadioButton radHide;
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.GroupBox grpBoxScreen;
		private System.Windows.Forms.GroupBox grpBoxPrint;
		private System.Windows.Forms.RadioButton radPrinterOpt;
		private System.Windows.Forms.RadioButton radUsedScreen;
		private System.Windows.Forms.Label lblPrinterLayoutDesc;

		/// <summary>
		/// Holds the user's choice after OK; otherwise it still holds the value passed to the
		/// constructor.
		/// </summary>
		public LegendOptionType LegendOption
		{
			get
			{
				return legendOption;
			}
		}

		public LegendOptionType PrinterLegendOption
		{
			get
			{
				return printerLegendOption;
			}
		}

		private LegendOptionType legendOption = LegendOptionType.Bottom;
		private LegendOptionType printerLegendOption = LegendOptionType.PrintableLayout;

		public FrmLegendOption(LegendOptionType legendOption, LegendOptionType printerLegendOption)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			this.legendOption = legendOption;
			// Any printer option other than PrintableLayout is replaced by the screen option; for
			// example, a screen option of Left with a printer option of Hide gives Left for both.
			if(printerLegendOption == LegendOptionType.PrintableLayout)
			{
				this.printerLegendOption = printerLegendOption;
			}
			else
			{
				this.printerLegendOption = legendOption;
			}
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmLegendOption));
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.grpBoxScreen = new System.Windows.Forms.GroupBox();
            this.radRight = new System.Windows.Forms.RadioButton();
            this.radLeft = new System.Windows.Forms.RadioButton();
            this.radBottom = new System.Windows.Forms.RadioButton();
            this.radHide = new System.Windows.Forms.RadioButton();
            this.grpBoxPrint = new System.Windows.Forms.GroupBox();
            this.lblPrinterLayoutDesc = new System.Windows.Forms.Label();
            this.radUsedScreen = new System.Windows.Forms.RadioButton();
            this.radPrinterOpt = new System.Windows.Forms.RadioButton();
            this.grpBoxScreen.SuspendLayout();
            this.grpBoxPrint.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // grpBoxScreen
            // 
            this.grpBoxScreen.Controls.Add(this.radRight);
            this.grpBoxScreen.Controls.Add(this.radLeft);
            this.grpBoxScreen.Controls.Add(this.radBottom);
            this.grpBoxScreen.Controls.Add(this.radHide);
            resources.ApplyResources(this.grpBoxScreen, "grpBoxScreen");
            this.grpBoxScreen.Name = "grpBoxScreen";
            this.grpBoxScreen.TabStop = false;
            // 
            // radRight
            // 
            resources.ApplyResources(this.radRight, "radRight");
            this.radRight.Name = "radRight";
            // 
            // radLeft
            // 
            resources.ApplyResources(this.radLeft, "radLeft");
            this.radLeft.Name = "radLeft";
            // 
            // radBottom
            // 
            this.radBottom.Checked = true;
            resources.ApplyResources(this.radBottom, "radBottom");
            this.radBottom.Name = "radBottom";
            this.radBottom.TabStop = true;
            // 
            // radHide
            // 
            resources.ApplyResources(this.radHide, "radHide");
            this.radHide.Name = "radHide";
            // 
            // grpBoxPrint
            // 
            this.grpBoxPrint.Controls.Add(this.lblPrinterLayoutDesc);
            this.grpBoxPrint.Controls.Add(this.radUsedScreen);
            this.grpBoxPrint.Controls.Add(this.radPrinterOpt);
            resources.ApplyResources(this.grpBoxPrint, "grpBoxPrint");
            this.grpBoxPrint.Name = "grpBoxPrint";
            this.grpBoxPrint.TabStop = false;
            // 
            // lblPrinterLayoutDesc
            // 
            resources.ApplyResources(this.lblPrinterLayoutDesc, "lblPrinterLayoutDesc");
            this.lblPrinterLayoutDesc.Name = "lblPrinterLayoutDesc";
            // 
            // radUsedScreen
            // 
            resources.ApplyResources(this.radUsedScreen, "radUsedScreen");
            this.radUsedScreen.Name = "radUsedScreen";
            this.radUsedScreen.CheckedChanged += new System.EventHandler(this.radUsedScreen_CheckedChanged);
            // 
            // radPrinterOpt
            // 
            this.radPrinterOpt.Checked = true;
            resources.ApplyResources(this.radPrinterOpt, "radPrinterOpt");
            this.radPrinterOpt.Name = "radPrinterOpt";
            this.radPrinterOpt.TabStop = true;
            this.radPrinterOpt.CheckedChanged += new System.EventHandler(this.radPrinterOpt_CheckedChanged);
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.grpBoxPrint);
            this.Controls.Add(this.grpBoxScreen);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "FrmLegendOption";
            this.Load += new System.EventHandler(this.FrmLegendOption_Load);
            this.grpBoxScreen.ResumeLayout(false);
            this.grpBoxPrint.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		private void FrmLegendOption_Load(object sender, System.EventArgs e)
		{
			switch(legendOption)
			{
				case LegendOptionType.Hide:
					radHide.Checked = true;
					break;
				case LegendOptionType.Bottom:
					radBottom.Checked = true;
					break;
				case LegendOptionType.Left:
					radLeft.Checked = true;
					break;
				case LegendOptionType.Right:
					radRight.Checked = true;
					break;
				// Values that have no screen button, such as PrintableLayout, are shown as Bottom.
				default:
					radBottom.Checked = true;
					break;
			}

			if(printerLegendOption == LegendOptionType.PrintableLayout)
			{
				radPrinterOpt.Checked = true;
				lblPrinterLayoutDesc.Text = "Optimize layout legends according to the printer paper selection.";
			}
			else
			{
				radUsedScreen.Checked = true;
				lblPrinterLayoutDesc.Text = "Use screen legend positioning option.";
			}
		}

		/// <summary>
		/// Closes without setting DialogResult to OK, so both properties keep their constructor
		/// values.
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			Close();		
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			if(radHide.Checked)
			{
				legendOption = LegendOptionType.Hide;
			}
			if(radBottom.Checked)
			{
				legendOption = LegendOptionType.Bottom;
			}
			if(radLeft.Checked)
			{
				legendOption = LegendOptionType.Left;
			}
			if(radRight.Checked)
			{
				legendOption = LegendOptionType.Right;
			}

			if(radPrinterOpt.Checked)
			{
				printerLegendOption = LegendOptionType.PrintableLayout;
			}
			else
			{
				// Choosing the screen option stores the concrete screen position, so a caller
				// never sees a printer position that differs from the screen one.
				printerLegendOption = legendOption;
			}

			DialogResult = DialogResult.OK;
			Close();
		}

		/// <summary>
		/// Runs on every change of this button's checked state, in either direction, and sets the
		/// text without testing Checked.
		/// </summary>
		private void radPrinterOpt_CheckedChanged(object sender, System.EventArgs e)
		{
			lblPrinterLayoutDesc.Text = "Optimize layout legends according to the printer paper selection.";
		}

		private void radUsedScreen_CheckedChanged(object sender, System.EventArgs e)
		{
			lblPrinterLayoutDesc.Text = "Use screen legend positioning option.";
		}
	}
}
