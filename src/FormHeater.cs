/*
 * Shows one entry step that reads a heater temperature into a numeric box and colours that box
 * against the heater specification limits. On Load, the limits and the starting value come from
 * FormDL4.appRegistry. Then every value change or key press re-runs the range check. Back and Next
 * each set FormDL4.StepCode and close the form, and only Next writes the value back to the
 * registry. The bFormLoaded flag is set at the end of Load and cleared before closing, and the
 * menu and input panel handlers depend on it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DL4m
{
	/// <summary>
	/// PDA/PPC interface to DL4 Boiler Commissioning equipment.
	/// </summary>
	public class FormHeater : System.Windows.Forms.Form
	{
		/// <summary>
		/// Set true only after Load finishes, and cleared by Back or Next before Close, so a second
		/// menu click does nothing.
		/// </summary>
		public bool bFormLoaded = false;
		/// <summary>
		/// Evaluates to 165. It is the fallback lower spec limit, and the box itself accepts one
		/// less (164).
		/// </summary>
		private short absoluteMin = (170 - 5);
		private short absoluteMax = 565;
		/// <summary>
		/// These are the limits used for colouring. Load replaces both from absoluteMin and
		/// absoluteMax or from the registry spec strings.
		/// </summary>
		private short htrTempMin = 0;
		private short htrTempMax = 0;
		KeyProcess processKey = new KeyProcess();
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItemBack;
		private System.Windows.Forms.MenuItem menuItemNext;
		private System.Windows.Forms.LinkLabel linkLabelSpecification;
		private Microsoft.WindowsCE.Forms.InputPanel inputPanelHeater;
		private System.Windows.Forms.Label labelOptionalExtTemp;
		private System.Windows.Forms.Label labelDegreeSymbol;
		private System.Windows.Forms.NumericUpDown numericUpDownExtTemp;

		public FormHeater()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		private void FormHeater_Load(object sender, System.EventArgs e)
		{
			this.htrTempMin = absoluteMin;
			this.htrTempMax = absoluteMax;
			// The maximum is read only when a minimum string is present. With no minimum, both
			// stay at 165..565 even if a maximum is stored. Convert.ToInt16 throws on text that is
			// not a number.
			if(FormDL4.appRegistry.MinSpecHeaterTemp.Length > 0)
			{
				this.htrTempMin = Convert.ToInt16(FormDL4.appRegistry.MinSpecHeaterTemp);
				if(FormDL4.appRegistry.MaxSpecMinSpecHeaterTemp.Length > 0)
				{
					this.htrTempMax = Convert.ToInt16(FormDL4.appRegistry.MaxSpecMinSpecHeaterTemp);
				}
			}
			// The box range becomes 164..566, one step wider on each side than the absolute
			// limits.
			numericUpDownExtTemp.Maximum = absoluteMax + 1;
			numericUpDownExtTemp.Minimum = absoluteMin - 1;
			short value = FormDL4.appRegistry.ExtProbeTemp;
			// The strict comparisons keep a stored value only from 165 to 565. Anything else, such
			// as 0, falls back to the midpoint.
			if(value > numericUpDownExtTemp.Minimum && value < numericUpDownExtTemp.Maximum)
			{
				numericUpDownExtTemp.Value = value;
			}
			else 
			{
				// The midpoint of the spec limits uses integer division. For example, 420 and 440
				// give 430, and the defaults 165 and 565 give 365.
				numericUpDownExtTemp.Value = (this.htrTempMax + this.htrTempMin) / 2;
			}
			this.labelDegreeSymbol.Text = FormDL4.appRegistry.TempUnitText;
			this.linkLabelSpecification.TabStop = false;
			this.SetupFormSettingText();
			// Colours the box for the starting value before the user edits anything.
			CheckEnteredValue();
			bFormLoaded = true;
		}

		private void SetupFormSettingText()
		{
			this.Text = FormDL4.GetDisplayText(23); 
			this.linkLabelSpecification.Text = FormDL4.GetDisplayText(155) + ": " + FormDL4.appRegistry.MinSpecHeaterTemp + FormDL4.appRegistry.TempUnitText + " - " + FormDL4.appRegistry.MaxSpecMinSpecHeaterTemp + FormDL4.appRegistry.TempUnitText;						
			this.labelOptionalExtTemp.Text = FormDL4.GetDisplayText(152);
			this.menuItemBack.Text = FormDL4.GetDisplayText(8);
			this.menuItemNext.Text = FormDL4.GetDisplayText(9);
		}
			
		/// <summary>
		/// Leaves the registry's ExtProbeTemp unchanged and marks the step as coming back.
		/// </summary>
		private void menuItemBack_Click(object sender, System.EventArgs e)
		{
			if(bFormLoaded)
			{
				this.bFormLoaded = false;
				this.inputPanelHeater.Enabled = false;
				FormDL4.StepCode = FormDL4.ActionCode.BACK;
				FormDL4.bBackFromNotesForm = true;
				this.Close();
			}
		}

		private void menuItemNext_Click(object sender, System.EventArgs e)
		{
			if(bFormLoaded)
			{
				// Stores the shown value, cast to short, before the form is marked unloaded and
				// closed.
				FormDL4.appRegistry.ExtProbeTemp = (short) this.numericUpDownExtTemp.Value;
				this.bFormLoaded = false;
				this.inputPanelHeater.Enabled = false;
				FormDL4.StepCode = FormDL4.ActionCode.NEXT;	
				FormDL4.bBackFromNotesForm = false;
				this.Close();
			}
		}

		private void linkLabelSpecification_Click(object sender, System.EventArgs e)
		{
			FormDL4.ToggleDisplayLanguage();
			SetupFormSettingText();
		}

		private void numericUpDownExtTemp_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			processKey.DigitKeysOnly(e);
			CheckEnteredValue();
		}

		/// <summary>
		/// Above htrTempMax gives red and below htrTempMin gives blue, both with white text.
		/// Otherwise the box gets black on white. For example, with a spec of 420..440, a value of
		/// 450 shows red and 430 shows white.
		/// </summary>
		private bool CheckEnteredValue()
		{
			bool ok = true;
			if(this.numericUpDownExtTemp.Value > htrTempMax)
			{
				this.numericUpDownExtTemp.BackColor = Color.Red;
				this.numericUpDownExtTemp.ForeColor = Color.White;
				ok = false;
			}
			else if(this.numericUpDownExtTemp.Value < htrTempMin)
			{
				this.numericUpDownExtTemp.BackColor = Color.Blue;
				this.numericUpDownExtTemp.ForeColor = Color.White;
				ok = false;
			}
			if(ok)
			{
				this.numericUpDownExtTemp.BackColor = Color.White;
				this.numericUpDownExtTemp.ForeColor = Color.Black;
			}
			return ok;
		}

		private void numericUpDownExtTemp_ValueChanged(object sender, System.EventArgs e)
		{
			CheckEnteredValue();
		}

		/// <summary>
		/// Once the form is loaded, any change to the panel's enabled state is switched straight
		/// back off. The Back and Next handlers clear the flag first, so their own disable does not
		/// re-enter this handler.
		/// </summary>
		private void inputPanelHeater_EnabledChanged(object sender, System.EventArgs e)
		{
			if(bFormLoaded)
				this.inputPanelHeater.Enabled = false;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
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
			this.linkLabelSpecification = new System.Windows.Forms.LinkLabel();
			this.inputPanelHeater = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
			this.labelOptionalExtTemp = new System.Windows.Forms.Label();
			this.labelDegreeSymbol = new System.Windows.Forms.Label();
			this.numericUpDownExtTemp = new System.Windows.Forms.NumericUpDown();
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
			// linkLabelSpecification
			// 
			this.linkLabelSpecification.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.linkLabelSpecification.ForeColor = System.Drawing.Color.Black;
			this.linkLabelSpecification.Location = new System.Drawing.Point(1, 3);
			this.linkLabelSpecification.Name = "linkLabelSpecification";
			this.linkLabelSpecification.Size = new System.Drawing.Size(239, 20);
			this.linkLabelSpecification.TabIndex = 0;
			this.linkLabelSpecification.Text = "Specification: 420°F - 440°F";
			this.linkLabelSpecification.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.linkLabelSpecification.Click += new System.EventHandler(this.linkLabelSpecification_Click);
			// 
			// inputPanelHeater
			// 
			this.inputPanelHeater.EnabledChanged += new System.EventHandler(this.inputPanelHeater_EnabledChanged);
			// 
			// labelOptionalExtTemp
			// 
			this.labelOptionalExtTemp.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.labelOptionalExtTemp.Location = new System.Drawing.Point(11, 69);
			this.labelOptionalExtTemp.Name = "labelOptionalExtTemp";
			this.labelOptionalExtTemp.Size = new System.Drawing.Size(220, 131);
			this.labelOptionalExtTemp.Text = "Enter Heater temperature measurement using keypad or up/down arrow keys.";
			this.labelOptionalExtTemp.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// labelDegreeSymbol
			// 
			this.labelDegreeSymbol.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.labelDegreeSymbol.Location = new System.Drawing.Point(155, 47);
			this.labelDegreeSymbol.Name = "labelDegreeSymbol";
			this.labelDegreeSymbol.Size = new System.Drawing.Size(33, 20);
			this.labelDegreeSymbol.Text = "°F";
			// 
			// numericUpDownExtTemp
			// 
			this.numericUpDownExtTemp.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.numericUpDownExtTemp.Location = new System.Drawing.Point(87, 43);
			this.numericUpDownExtTemp.Maximum = new decimal(new int[] {550, 0, 0, 0});
			this.numericUpDownExtTemp.Minimum = new decimal(new int[] {150, 0, 0, 0});
			this.numericUpDownExtTemp.Name = "numericUpDownExtTemp";
			this.numericUpDownExtTemp.Size = new System.Drawing.Size(67, 27);
			this.numericUpDownExtTemp.TabIndex = 5;
			this.numericUpDownExtTemp.Value = new decimal(new int[] {150, 0, 0, 0});
			this.numericUpDownExtTemp.ValueChanged += new System.EventHandler(this.numericUpDownExtTemp_ValueChanged);
			this.numericUpDownExtTemp.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericUpDownExtTemp_KeyPress);
			// 
			// FormHeater
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.ControlBox = false;
			this.Controls.Add(this.numericUpDownExtTemp);
			this.Controls.Add(this.labelDegreeSymbol);
			this.Controls.Add(this.labelOptionalExtTemp);
			this.Controls.Add(this.linkLabelSpecification);
			this.Menu = this.mainMenu1;
			this.Name = "FormHeater";
			this.Text = "Heater";
			this.Load += new System.EventHandler(this.FormHeater_Load);
			this.ResumeLayout(false);
		}
		#endregion
	}

}
