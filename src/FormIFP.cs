/*
 * Lets the user pick the ASTM interfacial pressure in psi within 60–90 and saves it to
 * FormDL4.appRegistry.ASTM_IFPpsi when Next is chosen. Load copies the unit index, narrows the
 * spin box range and loads the saved value, then sets bFormLoaded to enable the menu handlers.
 * Each value change refreshes a secondary label that shows the value converted through FusionCalc,
 * and the range caption is converted the same way. Both menu handlers report a step code to
 * FormDL4 and close the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DL4m
{
    public class FormIFP : System.Windows.Forms.Form
    {
        private System.ComponentModel.Container components = null;
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.MenuItem menuItemBack;
        private System.Windows.Forms.MenuItem menuItemNext;
		private FusionCalc fusionCalc = new FusionCalc();
		private System.Windows.Forms.NumericUpDown numericUpDownIFP;
		private System.Windows.Forms.Label labelPressureUnit;
		private System.Windows.Forms.Label labelIFPinstruction;
		private System.Windows.Forms.LinkLabel linkLabelRange;
		private Microsoft.WindowsCE.Forms.InputPanel inputPanelIFP;
        public bool bFormLoaded;
		/// <summary>
		/// Unit index copied from the registry at Load; the FusionCalc conversions use this copy.
		/// </summary>
		private int PressureUnitInx;
		private System.Windows.Forms.Label labelifpOtherUnit;
       
        public FormIFP()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
		}
		private void SetupFormSettingText()
		{
			// The range caption converts the current Minimum and Maximum, cast to int, so after
			// Load it shows 60 and 90 psi in the user's unit.
			Text = FormDL4.GetDisplayText(93);
			//Setup display text according to Metric or English Selection
			linkLabelRange.Text = FormDL4.GetDisplayText(155) + ": " + fusionCalc.PSItoUserPressureValue((int)numericUpDownIFP.Minimum, PressureUnitInx) + FormDL4.appRegistry.PressureUnitText + 
				" - " + fusionCalc.PSItoUserPressureValue((int)numericUpDownIFP.Maximum, PressureUnitInx) + FormDL4.appRegistry.PressureUnitText;
			labelIFPinstruction.Text = FormDL4.GetDisplayText(157);
			menuItemBack.Text = FormDL4.GetDisplayText(008);
			menuItemNext.Text = FormDL4.GetDisplayText(009);
		}

        private void menuItemBack_Click(object sender, System.EventArgs e)
        {
            if (bFormLoaded)
            {
                bFormLoaded = false;
                inputPanelIFP.Enabled = false;
                FormDL4.StepCode = FormDL4.ActionCode.BACK;
                Close();
            }
        }

        private void menuItemNext_Click(object sender, System.EventArgs e)
        {
            if (bFormLoaded)
            {
				// Only Next saves the value; Back leaves the stored ASTM_IFPpsi unchanged.
				FormDL4.appRegistry.ASTM_IFPpsi = (int)this.numericUpDownIFP.Value;
                bFormLoaded = false;
                inputPanelIFP.Enabled = false;
                FormDL4.StepCode = FormDL4.ActionCode.NEXT;
                Close();
            }
        }
        
        private void inputPanelIFP_EnabledChanged(object sender, System.EventArgs e)
        {
            if (bFormLoaded)
            {
                // Once the form is loaded, any attempt to enable the soft input panel is undone at
                // once, so the value is set only with the up/down keys.
                inputPanelIFP.Enabled = false;
            }
        }

		private void linkLabelRange_Click(object sender, System.EventArgs e)
		{
			FormDL4.ToggleDisplayLanguage();
			SetupFormSettingText();
		}

		private void UpdateIFPinOtherPressureUnit()
		{
			// Index 0 clears the secondary label because the main unit label already reads psi;
			// any other index shows the converted value and unit in parentheses.
			if (FormDL4.appRegistry.PressureUnitInx != 0)
                labelifpOtherUnit.Text = "(" + fusionCalc.PSItoUserPressureValue((double)numericUpDownIFP.Value, PressureUnitInx) + 
					" " + FormDL4.appRegistry.PressureUnitText + ")";
			else
				labelifpOtherUnit.Text = "";
		}

        private void FormIFP_Load(object sender, System.EventArgs e)
        {
			// Set first because assigning Value below can raise ValueChanged, whose handler
			// converts using this field.
			PressureUnitInx = FormDL4.appRegistry.PressureUnitInx;
            // These limits replace the designer's 150–550 range. A stored ASTM_IFPpsi outside
            // 60–90 makes the Value assignment below throw ArgumentOutOfRangeException.
            numericUpDownIFP.Minimum = 60;	//psi
            numericUpDownIFP.Maximum = 90;	//psi
			this.numericUpDownIFP.Value = FormDL4.appRegistry.ASTM_IFPpsi;
			UpdateIFPinOtherPressureUnit();
            labelPressureUnit.Text = "psi";

			linkLabelRange.TabStop = false;
			SetupFormSettingText();
            bFormLoaded = true;
        }

		private void numericUpDownIFP_ValueChanged(object sender, System.EventArgs e)
		{
			UpdateIFPinOtherPressureUnit();
		}

        #region Windows Form Designer generated code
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

		private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menuItemBack = new System.Windows.Forms.MenuItem();
            this.menuItemNext = new System.Windows.Forms.MenuItem();
			this.numericUpDownIFP = new System.Windows.Forms.NumericUpDown();
			this.labelPressureUnit = new System.Windows.Forms.Label();
			this.labelIFPinstruction = new System.Windows.Forms.Label();
			this.linkLabelRange = new System.Windows.Forms.LinkLabel();
			this.inputPanelIFP = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
			this.labelifpOtherUnit = new System.Windows.Forms.Label();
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
			// numericUpDownIFP
			// 
			this.numericUpDownIFP.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.numericUpDownIFP.Location = new System.Drawing.Point(87, 55);
			this.numericUpDownIFP.Maximum = new System.Decimal(new int[] {
																			 550,
																			 0,
																			 0,
																			 0});
			this.numericUpDownIFP.Minimum = new System.Decimal(new int[] {
																			 150,
																			 0,
																			 0,
																			 0});
			this.numericUpDownIFP.Name = "numericUpDownIFP";
			this.numericUpDownIFP.Size = new System.Drawing.Size(67, 27);
			this.numericUpDownIFP.TabIndex = 9;
			this.numericUpDownIFP.Value = new System.Decimal(new int[] {
																		   150,
																		   0,
																		   0,
																		   0});
			this.numericUpDownIFP.ValueChanged += new System.EventHandler(this.numericUpDownIFP_ValueChanged);
			// 
			// labelPressureUnit
			// 
			this.labelPressureUnit.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.labelPressureUnit.Location = new System.Drawing.Point(155, 59);
			this.labelPressureUnit.Name = "labelPressureUnit";
			this.labelPressureUnit.Size = new System.Drawing.Size(55, 20);
			this.labelPressureUnit.Text = "psi";
			// 
			// labelIFPinstruction
			// 
			this.labelIFPinstruction.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.labelIFPinstruction.Location = new System.Drawing.Point(11, 81);
			this.labelIFPinstruction.Name = "labelIFPinstruction";
			this.labelIFPinstruction.Size = new System.Drawing.Size(220, 131);
			this.labelIFPinstruction.Text = "Use up/down arrow keys to set interfacial pressure.";
			this.labelIFPinstruction.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// linkLabelRange
			// 
			this.linkLabelRange.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.linkLabelRange.ForeColor = System.Drawing.Color.Black;
			this.linkLabelRange.Location = new System.Drawing.Point(1, 3);
			this.linkLabelRange.Name = "linkLabelRange";
			this.linkLabelRange.Size = new System.Drawing.Size(239, 20);
			this.linkLabelRange.TabIndex = 8;
			this.linkLabelRange.Text = "Range: 60psi - 90psi";
			this.linkLabelRange.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.linkLabelRange.Click += new System.EventHandler(this.linkLabelRange_Click);
			// 
			// inputPanelIFP
			// 
			this.inputPanelIFP.EnabledChanged += new System.EventHandler(this.inputPanelIFP_EnabledChanged);
			// 
			// labelifpOtherUnit
			// 
			this.labelifpOtherUnit.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.labelifpOtherUnit.Location = new System.Drawing.Point(45, 34);
			this.labelifpOtherUnit.Name = "labelifpOtherUnit";
			this.labelifpOtherUnit.Size = new System.Drawing.Size(144, 21);
			this.labelifpOtherUnit.Text = "(5.2 Kg/cm)";
			this.labelifpOtherUnit.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// FormIFP
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.Controls.Add(this.numericUpDownIFP);
			this.Controls.Add(this.labelPressureUnit);
			this.Controls.Add(this.labelIFPinstruction);
			this.Controls.Add(this.linkLabelRange);
			this.Controls.Add(this.labelifpOtherUnit);
			this.Menu = this.mainMenu1;
			this.Name = "FormIFP";
			this.Text = "IFP (ASTM)";
			this.Load += new System.EventHandler(this.FormIFP_Load);
			this.ResumeLayout(false);

		}
		#endregion 
    }
}
