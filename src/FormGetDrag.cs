/*
 * Collects a drag pressure and hands it back to FormDL4 through its static fields (strDragPressure
 * and StepCode) rather than a return value. Load fills in the unit and the localized texts, then
 * sets bFormLoaded, which every menu handler checks. The user either accepts a default that
 * depends on the unit or takes whatever text linkLabelGaugePressure holds. Both of those paths end
 * in ExitDialog; Back reports BACK and leaves strDragPressure untouched.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;

namespace DL4m
{
    public class FormGetDrag : System.Windows.Forms.Form
    {
        private System.ComponentModel.Container components = null;
        private System.Windows.Forms.MainMenu mainMenu1;
        private Microsoft.WindowsCE.Forms.InputPanel inputPanelDrag;
        private System.Windows.Forms.MenuItem menuItemBack;
        private System.Windows.Forms.MenuItem menuItemSetDrag;
		private System.Windows.Forms.Label labelPressureUnit;
		private System.Windows.Forms.Label labelDragInstructions;
		private System.Windows.Forms.MenuItem menuItemTo30psi;
		private System.Windows.Forms.MenuItem menuItemToDisplayed;
		public System.Windows.Forms.LinkLabel linkLabelGaugePressure;
        /// <summary>
        /// Gate for the menu handlers: true only from the end of Load until the first Back or exit,
        /// so a second tap cannot set StepCode or call Close twice.
        /// </summary>
        public bool bFormLoaded;
		/// <summary>
		/// Default drag text for the current unit, cached by SetupFormSettingText so the menu
		/// caption and the value stored by menuItemTo30psi_Click always match.
		/// </summary>
		private string strDefaultDrag;
       
        //-------------------------------------------------------------------------
        //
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
            this.menuItemSetDrag = new System.Windows.Forms.MenuItem();
			this.menuItemTo30psi = new System.Windows.Forms.MenuItem();
			this.menuItemToDisplayed = new System.Windows.Forms.MenuItem();
			this.inputPanelDrag = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
			this.labelPressureUnit = new System.Windows.Forms.Label();
			this.labelDragInstructions = new System.Windows.Forms.Label();
			this.linkLabelGaugePressure = new System.Windows.Forms.LinkLabel();
			this.SuspendLayout();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.Add(this.menuItemBack);
			this.mainMenu1.MenuItems.Add(this.menuItemSetDrag);
			// 
			// menuItemBack
			// 
			this.menuItemBack.Text = "<< Back";
			this.menuItemBack.Click += new System.EventHandler(this.menuItemBack_Click);
			// 
			// menuItemSetDrag
			// 
			this.menuItemSetDrag.MenuItems.Add(this.menuItemTo30psi);
			this.menuItemSetDrag.MenuItems.Add(this.menuItemToDisplayed);
			this.menuItemSetDrag.Text = "Set Drag";
			// 
			// menuItemTo30psi
			// 
			this.menuItemTo30psi.Text = "to 30 psi";
			this.menuItemTo30psi.Click += new System.EventHandler(this.menuItemTo30psi_Click);
			// 
			// menuItemToDisplayed
			// 
			this.menuItemToDisplayed.Text = "to Displayed";
			this.menuItemToDisplayed.Click += new System.EventHandler(this.menuItemToDisplayed_Click);
			// 
			// labelPressureUnit
			// 
			this.labelPressureUnit.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelPressureUnit.Location = new System.Drawing.Point(139, 16);
			this.labelPressureUnit.Name = "labelPressureUnit";
			this.labelPressureUnit.Size = new System.Drawing.Size(56, 20);
			this.labelPressureUnit.Text = "kg/cm²";
			// 
			// labelDragInstructions
			// 
			this.labelDragInstructions.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelDragInstructions.Location = new System.Drawing.Point(0, 50);
			this.labelDragInstructions.Name = "labelDragInstructions";
			this.labelDragInstructions.Size = new System.Drawing.Size(240, 190);
			this.labelDragInstructions.Text = "Follow proper procedure to measure drag pressure\r\nthen\r\ntap Drag > Displayed to reco" +
				"rd carriage pressure\r\nor\r\ntap Drag > 30psi to record default drag pressure.";
			this.labelDragInstructions.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// linkLabelGaugePressure
			// 
			this.linkLabelGaugePressure.Font = new System.Drawing.Font("Tahoma", 20F, System.Drawing.FontStyle.Bold);
			this.linkLabelGaugePressure.ForeColor = System.Drawing.Color.Black;
			this.linkLabelGaugePressure.Location = new System.Drawing.Point(0, 4);
			this.linkLabelGaugePressure.Name = "linkLabelGaugePressure";
			this.linkLabelGaugePressure.Size = new System.Drawing.Size(138, 34);
			this.linkLabelGaugePressure.TabIndex = 3;
			this.linkLabelGaugePressure.Text = "999.9";
			this.linkLabelGaugePressure.TextAlign = System.Drawing.ContentAlignment.TopRight;
			this.linkLabelGaugePressure.Click += new System.EventHandler(this.linkLabelGaugePressure_Click);
			// 
			// FormGetDrag
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.ControlBox = false;
			this.Controls.Add(this.linkLabelGaugePressure);
			this.Controls.Add(this.labelDragInstructions);
			this.Controls.Add(this.labelPressureUnit);
			this.Menu = this.mainMenu1;
			this.Name = "FormGetDrag";
			this.Text = "Drag Pressure";
			this.Load += new System.EventHandler(this.FormGetDrag_Load);
			this.ResumeLayout(false);

		}
        #endregion
        //
        //-------------------------------------------------------------------------
        //
        public FormGetDrag()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }
        //
        //-------------------------------------------------------------------------
        //
        private void FormGetDrag_Load(object sender, System.EventArgs e)
        {
			linkLabelGaugePressure.TabStop = false;
            inputPanelDrag.Enabled = false;
			labelPressureUnit.Text = FormDL4.appRegistry.PressureUnitText;
			SetupFormSettingText();
			bFormLoaded = true;
		}

		private void SetupFormSettingText()
		{
			this.Text = FormDL4.GetDisplayText(50);
			// Recomputed on every call, so a language toggle also refreshes the default that is
			// embedded in both the menu caption and the instructions.
			strDefaultDrag = GetDefaultDrag();
            menuItemBack.Text = FormDL4.GetDisplayText(008);
			menuItemSetDrag.Text = FormDL4.GetDisplayText(51);
			menuItemTo30psi.Text = FormDL4.GetDisplayText(52) + strDefaultDrag + FormDL4.appRegistry.PressureUnitText;
			menuItemToDisplayed.Text = FormDL4.GetDisplayText(53);
			labelDragInstructions.Text = FormDL4.GetDisplayText(54) + strDefaultDrag + FormDL4.appRegistry.PressureUnitText + "\"";
			labelDragInstructions.Text += FormDL4.GetDisplayText(55);
			//*** DO THIS TWICE BECAUSE FIRST TIME, SEMETIMES TEXT IS TRUNCATE.
			labelDragInstructions.Text = FormDL4.GetDisplayText(54) + strDefaultDrag + FormDL4.appRegistry.PressureUnitText + "\"";
			labelDragInstructions.Text += FormDL4.GetDisplayText(55);
		}
		private string GetDefaultDrag()
		{
			// Matches on the unit's display text, so any unit string not listed falls to "30".
			// Formatting with the current culture turns 2.1 into "2,1" under a comma-decimal
			// culture.
			switch (FormDL4.appRegistry.PressureUnitText)
			{
				case "bar":
					return Convert.ToString(2.1, CultureInfo.CurrentCulture);
				case "kg/cm²":
					return Convert.ToString(2.1, CultureInfo.CurrentCulture);
				case "MPa":
					return Convert.ToString(0.21, CultureInfo.CurrentCulture);
				default:
					return "30";
			}
		}

        private void menuItemBack_Click(object sender, System.EventArgs e)
        {
            if (bFormLoaded)
            {
                bFormLoaded = false;
                inputPanelDrag.Enabled = false;
                FormDL4.StepCode = FormDL4.ActionCode.BACK;
                Close();
            }
        }
        private void menuItemTo30psi_Click(object sender, System.EventArgs e)
        {
            if (bFormLoaded)
            {
				FormDL4.strDragPressure = strDefaultDrag;
				ExitDialog();
            }
        }

        private void menuItemToDisplayed_Click(object sender, System.EventArgs e) 
        {
			if (bFormLoaded)
				{
				// The label text is stored unchanged and the parse only validates it: "12.5" is
				// kept as "12.5", while text that throws, such as "abc", is replaced with "0".
				FormDL4.strDragPressure = this.linkLabelGaugePressure.Text;
				try
				{
					Convert.ToDouble(this.linkLabelGaugePressure.Text);
				}
				catch
				{
					FormDL4.strDragPressure = "0";
				}
				ExitDialog();
			}
		}

		/// <summary>
		/// Shared finish for both Set Drag choices: clears bFormLoaded before Close so later clicks
		/// are ignored, and reports NEXT to FormDL4.
		/// </summary>
		private void ExitDialog() 
		{
			bFormLoaded = false;
            inputPanelDrag.Enabled = false;
			FormDL4.StepCode = FormDL4.ActionCode.NEXT;
            Close();
		}

		private void linkLabelGaugePressure_Click(object sender, System.EventArgs e) 
		{
			// Tapping the reading switches the display language, then every caption, including the
			// default drag text, is rebuilt in the new language.
			FormDL4.ToggleDisplayLanguage();
			SetupFormSettingText();
		}	
    }
}
