/*
 * Sidewall fusion parameter step. Depending on EnterForceFromFittingLabel, it either takes three
 * interface pressures typed from the fitting label, or takes the fitting base dimensions and
 * derives the fusion area plus fixed 60 psi pressures. Load reads the mode and base type into two
 * flags. These flags choose the visible panel, the label texts and the branch taken in Next. Both
 * panels sit at the same location, so only one shows. Next also sets the cool pressure and heater
 * limits, then marks ParametersEntered as 1. Back stores nothing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DL4m
{
	/// <summary>
	/// Setup step 2 for sidewall fusion, after FormFitting: the forces from the fitting label, or
	/// the fitting base dimensions that give the fusion area.
	/// </summary>
	public class FormParameters : Form
	{
		KeyProcess processKey = new KeyProcess();
		/// <summary>
		/// Converts the fixed psi value into the user's pressure unit in Next.
		/// </summary>
		FusionCalc fusionCalc = new FusionCalc();
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItemBack;
		private System.Windows.Forms.MenuItem menuItemNext;
		private Microsoft.WindowsCE.Forms.InputPanel inputPanelParameters;
		private System.Windows.Forms.LinkLabel linkLabelTitle;
		private System.Windows.Forms.Panel panelForces;
		private System.Windows.Forms.Label labelBead;
		private System.Windows.Forms.TextBox textBoxBead;
		private System.Windows.Forms.Label labelSoak;
		private System.Windows.Forms.TextBox textBoxSoak;
		private System.Windows.Forms.Label labelFuse;
		private System.Windows.Forms.TextBox textBoxFuse;
		private System.Windows.Forms.Panel panelBase;
		private System.Windows.Forms.Label labelODorLength;
		private System.Windows.Forms.TextBox textBoxODorLength;
		private System.Windows.Forms.Label labelWidth;
		private System.Windows.Forms.TextBox textBoxWidth;
		private System.Windows.Forms.Label labelHole;
		private System.Windows.Forms.TextBox textBoxHole;
		private bool bFormLoaded;
		/// <summary>
		/// Both flags are set in Load and read again by SetupFormSettingText and Next, so a
		/// language toggle keeps the same layout.
		/// </summary>
		private bool bForcesFromLabel;
		private bool bRoundBase;

		public FormParameters()
		{
			InitializeComponent();
			// The title label doubles as the language toggle.
			linkLabelTitle.TabStop = false;
		}

		// Setup Form: FormFitting has just chosen forces or base, and the base type ===
		private void FormParameters_Load(object sender, EventArgs e)
		{
			bForcesFromLabel = FormDL4.appRegistry.EnterForceFromFittingLabel;
			// Index 0 is a round base. Any other index is handled as a rectangular base with a
			// width.
			bRoundBase = (FormDL4.appRegistry.FittingBaseTypeInx == 0);
			panelForces.Visible = bForcesFromLabel;
			panelBase.Visible = !bForcesFromLabel;
			// A round base has no width.
			labelWidth.Visible = textBoxWidth.Visible = !bRoundBase;
			// Only the pressure boxes are pre-filled from the registry; the base dimension boxes
			// are not.
			textBoxBead.Text = FormDL4.appRegistry.BeadIFpressure;
			textBoxSoak.Text = FormDL4.appRegistry.SoakIFpressure;
			textBoxFuse.Text = FormDL4.appRegistry.FuseIFpressure;
			SetupFormSettingText();
			bFormLoaded = true;
		}

		private void SetupFormSettingText()
		{
			Text = FormDL4.GetDisplayText(131);    //"Parameters"
			// The title carries the unit in use: the pressure unit for label forces, or the base
			// length unit otherwise.
			if (bForcesFromLabel)
				linkLabelTitle.Text = FormDL4.GetDisplayText(132) + " (" + FormDL4.appRegistry.PressureUnitText + ")";
			else
				linkLabelTitle.Text = FormDL4.GetDisplayText(130) + " (" + FormDL4.GetDisplayText(137) + ")";    //"Fitting Base (in.)"
			labelBead.Text = FormDL4.GetDisplayText(40) + ":";
			labelSoak.Text = FormDL4.GetDisplayText(41) + ":";
			labelFuse.Text = FormDL4.GetDisplayText(42) + ":";
			// Text 133 is used for a round base and 135 otherwise, matching the dimension the box
			// holds.
			labelODorLength.Text = FormDL4.GetDisplayText(bRoundBase ? 133 : 135) + ":";    //"OD" or "Base Length"
			labelWidth.Text = FormDL4.GetDisplayText(136) + ":";    //"Base Width"
			labelHole.Text = FormDL4.GetDisplayText(134) + ":";    //"Base Hole Diameter"
			menuItemBack.Text = FormDL4.GetDisplayText(8);
			menuItemNext.Text = FormDL4.GetDisplayText(9);
		}

		// Back ---
		private void menuItemBack_Click(object sender, EventArgs e)
		{
			if (bFormLoaded)
			{
				bFormLoaded = false;
				inputPanelParameters.Enabled = false;
				FormDL4.StepCode = FormDL4.ActionCode.BACK;
				Close();
			}
		}

		// Next ---
		private void menuItemNext_Click(object sender, EventArgs e)
		{
			if (bFormLoaded)
			{
				// Label pressures are stored as typed, already in the unit shown in the title,
				// with no conversion.
				if (bForcesFromLabel)
				{
					// FormPrepare shows these as the recommended gauge pressures.
					FormDL4.appRegistry.BeadIFpressure = textBoxBead.Text.Trim();
					FormDL4.appRegistry.SoakIFpressure = textBoxSoak.Text.Trim();
					FormDL4.appRegistry.FuseIFpressure = textBoxFuse.Text.Trim();
				}
				else
				{
					// The base area less the hole, in square inches.
					double hole = FormPipeButt.GetEnteredValue(textBoxHole.Text);
					double ODorLength = FormPipeButt.GetEnteredValue(textBoxODorLength.Text);
					double area;
					// A round base gives an annulus. For example, OD 4 and hole 2 give (16 - 4) *
					// 3.1416 / 4 = 9.4248. A rectangle of 4 by 3 with hole 2 gives 12 - 3.1416 =
					// 8.8584.
					if (bRoundBase)
						area = (ODorLength * ODorLength - hole * hole) * 3.1416 / 4.0;
					else
						area = ODorLength * FormPipeButt.GetEnteredValue(textBoxWidth.Text) - hole * hole * 3.1416 / 4.0;
					// Stored as text at full double precision, for example "9.4248".
					FormDL4.appRegistry.pipeAreaInInches = area.ToString();

					// ASTM F2620 saddle fusion: 60 psi to heat and to fuse, no soak pressure.
					string strIFP = fusionCalc.PSItoUserPressureValue(60, FormDL4.appRegistry.PressureUnitInx);
					FormDL4.appRegistry.BeadIFpressure = strIFP;
					FormDL4.appRegistry.SoakIFpressure = "0";
					FormDL4.appRegistry.FuseIFpressure = strIFP;
				}
				// No cool phase: FormPrepare shows it as "-----". A blank is kept rather than
				// "-----", which FormPipeButt would offer again and RecommendedPressure can't read.
				FormDL4.appRegistry.CoolIFpressure = "";
				// ASTM F2620 saddle fusion heater: 490 to 510 °F (254 to 266 °C).
				if (FormDL4.appRegistry.TempUnitText == "°C")
				{
					FormDL4.appRegistry.MinSpecHeaterTemp = "254";
					FormDL4.appRegistry.MaxSpecMinSpecHeaterTemp = "266";
				}
				else
				{
					// Any TempUnitText other than exactly "°C" gets the Fahrenheit limits.
					FormDL4.appRegistry.MinSpecHeaterTemp = "490";
					FormDL4.appRegistry.MaxSpecMinSpecHeaterTemp = "510";
				}
				// Both branches reach this point. FormNextJointParam's No sets it back to 0.
				FormDL4.appRegistry.ParametersEntered = 1;

				bFormLoaded = false;
				inputPanelParameters.Enabled = false;
				FormDL4.StepCode = FormDL4.ActionCode.NEXT;
				Close();
			}
		}

		private void linkLabelTitle_Click(object sender, EventArgs e)
		{
			FormDL4.ToggleDisplayLanguage();
			SetupFormSettingText();
		}

		// The soft keyboard is up while a box has the focus.
		private void textBox_GotFocus(object sender, EventArgs e)
		{
			inputPanelParameters.Enabled = true;
		}

		private void textBox_LostFocus(object sender, EventArgs e)
		{
			inputPanelParameters.Enabled = false;
		}

		private void textBoxNumber_KeyPress(object sender, KeyPressEventArgs e)
		{
			// The box's current text is passed along with the key. All six number boxes share this
			// filter.
			processKey.NumericAndBackKeysOnly(((TextBox)sender).Text, e);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menuItemBack = new System.Windows.Forms.MenuItem();
			this.menuItemNext = new System.Windows.Forms.MenuItem();
			this.inputPanelParameters = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
			this.linkLabelTitle = new System.Windows.Forms.LinkLabel();
			this.panelForces = new System.Windows.Forms.Panel();
			this.labelBead = new System.Windows.Forms.Label();
			this.textBoxBead = new System.Windows.Forms.TextBox();
			this.labelSoak = new System.Windows.Forms.Label();
			this.textBoxSoak = new System.Windows.Forms.TextBox();
			this.labelFuse = new System.Windows.Forms.Label();
			this.textBoxFuse = new System.Windows.Forms.TextBox();
			this.panelBase = new System.Windows.Forms.Panel();
			this.labelODorLength = new System.Windows.Forms.Label();
			this.textBoxODorLength = new System.Windows.Forms.TextBox();
			this.labelWidth = new System.Windows.Forms.Label();
			this.textBoxWidth = new System.Windows.Forms.TextBox();
			this.labelHole = new System.Windows.Forms.Label();
			this.textBoxHole = new System.Windows.Forms.TextBox();
			this.panelForces.SuspendLayout();
			this.panelBase.SuspendLayout();
			this.SuspendLayout();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.Add(this.menuItemBack);
			this.mainMenu1.MenuItems.Add(this.menuItemNext);
			// 
			// menuItemBack
			// 
			this.menuItemBack.Text = "<< Back";
			this.menuItemBack.Click += new System.EventHandler(this.menuItemBack_Click);
			// 
			// menuItemNext
			// 
			this.menuItemNext.Text = "Next >>";
			this.menuItemNext.Click += new System.EventHandler(this.menuItemNext_Click);
			// 
			// linkLabelTitle
			// 
			this.linkLabelTitle.BackColor = System.Drawing.SystemColors.Info;
			this.linkLabelTitle.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.linkLabelTitle.ForeColor = System.Drawing.Color.Black;
			this.linkLabelTitle.Location = new System.Drawing.Point(0, 3);
			this.linkLabelTitle.Name = "linkLabelTitle";
			this.linkLabelTitle.Size = new System.Drawing.Size(240, 20);
			this.linkLabelTitle.Text = "Fitting Base (in.)";
			this.linkLabelTitle.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.linkLabelTitle.Click += new System.EventHandler(this.linkLabelTitle_Click);
			// 
			// panelForces
			// 
			this.panelForces.Controls.Add(this.textBoxFuse);
			this.panelForces.Controls.Add(this.labelFuse);
			this.panelForces.Controls.Add(this.textBoxSoak);
			this.panelForces.Controls.Add(this.labelSoak);
			this.panelForces.Controls.Add(this.textBoxBead);
			this.panelForces.Controls.Add(this.labelBead);
			this.panelForces.Location = new System.Drawing.Point(0, 30);
			this.panelForces.Name = "panelForces";
			this.panelForces.Size = new System.Drawing.Size(240, 80);
			// 
			// labelBead
			// 
			this.labelBead.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelBead.Location = new System.Drawing.Point(0, 4);
			this.labelBead.Name = "labelBead";
			this.labelBead.Size = new System.Drawing.Size(150, 20);
			this.labelBead.Text = "Bead:";
			this.labelBead.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// textBoxBead
			// 
			this.textBoxBead.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.textBoxBead.Location = new System.Drawing.Point(154, 2);
			this.textBoxBead.MaxLength = 6;
			this.textBoxBead.Name = "textBoxBead";
			this.textBoxBead.Size = new System.Drawing.Size(60, 21);
			this.textBoxBead.TabIndex = 0;
			this.textBoxBead.GotFocus += new System.EventHandler(this.textBox_GotFocus);
			this.textBoxBead.LostFocus += new System.EventHandler(this.textBox_LostFocus);
			this.textBoxBead.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxNumber_KeyPress);
			// 
			// labelSoak
			// 
			this.labelSoak.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelSoak.Location = new System.Drawing.Point(0, 30);
			this.labelSoak.Name = "labelSoak";
			this.labelSoak.Size = new System.Drawing.Size(150, 20);
			this.labelSoak.Text = "Soak:";
			this.labelSoak.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// textBoxSoak
			// 
			this.textBoxSoak.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.textBoxSoak.Location = new System.Drawing.Point(154, 28);
			this.textBoxSoak.MaxLength = 6;
			this.textBoxSoak.Name = "textBoxSoak";
			this.textBoxSoak.Size = new System.Drawing.Size(60, 21);
			this.textBoxSoak.TabIndex = 1;
			this.textBoxSoak.GotFocus += new System.EventHandler(this.textBox_GotFocus);
			this.textBoxSoak.LostFocus += new System.EventHandler(this.textBox_LostFocus);
			this.textBoxSoak.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxNumber_KeyPress);
			// 
			// labelFuse
			// 
			this.labelFuse.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelFuse.Location = new System.Drawing.Point(0, 56);
			this.labelFuse.Name = "labelFuse";
			this.labelFuse.Size = new System.Drawing.Size(150, 20);
			this.labelFuse.Text = "Fuse:";
			this.labelFuse.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// textBoxFuse
			// 
			this.textBoxFuse.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.textBoxFuse.Location = new System.Drawing.Point(154, 54);
			this.textBoxFuse.MaxLength = 6;
			this.textBoxFuse.Name = "textBoxFuse";
			this.textBoxFuse.Size = new System.Drawing.Size(60, 21);
			this.textBoxFuse.TabIndex = 2;
			this.textBoxFuse.GotFocus += new System.EventHandler(this.textBox_GotFocus);
			this.textBoxFuse.LostFocus += new System.EventHandler(this.textBox_LostFocus);
			this.textBoxFuse.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxNumber_KeyPress);
			// 
			// panelBase
			// 
			this.panelBase.Controls.Add(this.textBoxHole);
			this.panelBase.Controls.Add(this.labelHole);
			this.panelBase.Controls.Add(this.textBoxWidth);
			this.panelBase.Controls.Add(this.labelWidth);
			this.panelBase.Controls.Add(this.textBoxODorLength);
			this.panelBase.Controls.Add(this.labelODorLength);
			this.panelBase.Location = new System.Drawing.Point(0, 30);
			this.panelBase.Name = "panelBase";
			this.panelBase.Size = new System.Drawing.Size(240, 80);
			// 
			// labelODorLength
			// 
			this.labelODorLength.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelODorLength.Location = new System.Drawing.Point(0, 4);
			this.labelODorLength.Name = "labelODorLength";
			this.labelODorLength.Size = new System.Drawing.Size(150, 20);
			this.labelODorLength.Text = "OD:";
			this.labelODorLength.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// textBoxODorLength
			// 
			this.textBoxODorLength.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.textBoxODorLength.Location = new System.Drawing.Point(154, 2);
			this.textBoxODorLength.MaxLength = 6;
			this.textBoxODorLength.Name = "textBoxODorLength";
			this.textBoxODorLength.Size = new System.Drawing.Size(60, 21);
			this.textBoxODorLength.TabIndex = 3;
			this.textBoxODorLength.GotFocus += new System.EventHandler(this.textBox_GotFocus);
			this.textBoxODorLength.LostFocus += new System.EventHandler(this.textBox_LostFocus);
			this.textBoxODorLength.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxNumber_KeyPress);
			// 
			// labelWidth
			// 
			this.labelWidth.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelWidth.Location = new System.Drawing.Point(0, 30);
			this.labelWidth.Name = "labelWidth";
			this.labelWidth.Size = new System.Drawing.Size(150, 20);
			this.labelWidth.Text = "Base Width:";
			this.labelWidth.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// textBoxWidth
			// 
			this.textBoxWidth.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.textBoxWidth.Location = new System.Drawing.Point(154, 28);
			this.textBoxWidth.MaxLength = 6;
			this.textBoxWidth.Name = "textBoxWidth";
			this.textBoxWidth.Size = new System.Drawing.Size(60, 21);
			this.textBoxWidth.TabIndex = 4;
			this.textBoxWidth.GotFocus += new System.EventHandler(this.textBox_GotFocus);
			this.textBoxWidth.LostFocus += new System.EventHandler(this.textBox_LostFocus);
			this.textBoxWidth.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxNumber_KeyPress);
			// 
			// labelHole
			// 
			this.labelHole.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelHole.Location = new System.Drawing.Point(0, 56);
			this.labelHole.Name = "labelHole";
			this.labelHole.Size = new System.Drawing.Size(150, 20);
			this.labelHole.Text = "Base Hole Diameter:";
			this.labelHole.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// textBoxHole
			// 
			this.textBoxHole.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.textBoxHole.Location = new System.Drawing.Point(154, 54);
			this.textBoxHole.MaxLength = 6;
			this.textBoxHole.Name = "textBoxHole";
			this.textBoxHole.Size = new System.Drawing.Size(60, 21);
			this.textBoxHole.TabIndex = 5;
			this.textBoxHole.GotFocus += new System.EventHandler(this.textBox_GotFocus);
			this.textBoxHole.LostFocus += new System.EventHandler(this.textBox_LostFocus);
			this.textBoxHole.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxNumber_KeyPress);
			// 
			// FormParameters
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.ControlBox = false;
			this.Controls.Add(this.panelBase);
			this.Controls.Add(this.panelForces);
			this.Controls.Add(this.linkLabelTitle);
			this.Menu = this.mainMenu1;
			this.Name = "FormParameters";
			this.Text = "Parameters";
			this.Load += new System.EventHandler(this.FormParameters_Load);
			this.panelForces.ResumeLayout(false);
			this.panelBase.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
