/*
 * Loads the stored language, English-toggle, pressure-unit and temperature-unit choices into a
 * dialog, and writes them back only when Save is clicked. Pressure and temperature units are kept
 * as small integer indexes in FormDL4.appRegistry. Load and Save map these indexes to the same
 * radio buttons in both directions, with psi and °F as the fallbacks. Captions are rebuilt by
 * SetupFormSettingText, both on Load and each time the language link toggles the display language.
 * bFormLoaded is set after Load and cleared before the dialog closes, and it controls whether the
 * input panel is held off.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DL4m
{
	/// <summary>
	/// Settings Dialog
	/// </summary>
	public class FormSettings : System.Windows.Forms.Form
	{
		/// <summary>
		/// Set at the end of Load and cleared by Save and Cancel, so the input panel handler acts
		/// only while the dialog is open.
		/// </summary>
		private bool bFormLoaded = false;
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItemSave;
		private System.Windows.Forms.MenuItem menuItemCancel;
		private System.Windows.Forms.ComboBox comboBoxLanguages;
		private System.Windows.Forms.CheckBox checkBoxAllowEnglishToggle;
		private System.Windows.Forms.Panel panelPressureUnits;
		private System.Windows.Forms.RadioButton radioButtonMPa;
		private System.Windows.Forms.RadioButton radioButtonBAR;
		private System.Windows.Forms.RadioButton radioButtonKgcm2;
		private System.Windows.Forms.RadioButton radioButtonPSI;
		private System.Windows.Forms.Label labelPressureUnits;
		private System.Windows.Forms.Panel panelSeparator;
		private System.Windows.Forms.Panel panelTemperatureUnits;
		private System.Windows.Forms.RadioButton radioButtonDegreesF;
		private System.Windows.Forms.Label labelTemperatureUnits;
		private System.Windows.Forms.RadioButton radioButtonDegreesC;
		private System.Windows.Forms.LinkLabel linkLabelLanguage;
		private Microsoft.WindowsCE.Forms.InputPanel inputPanelSettings;
		private System.Windows.Forms.CheckBox checkBoxMultipleTempPoints;

		public FormSettings()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			
			// Keeps keyboard focus off the language link, so it reacts only to clicks.
			this.linkLabelLanguage.TabStop = false;
		}		

		/// <summary>
		/// Rebuilds every caption in the current display language. It also re-reads the
		/// multiple-temperature checkbox from the registry, so a language toggle replaces an
		/// unsaved tick.
		/// </summary>
		private void SetupFormSettingText()
		{
			this.Text = FormDL4.GetDisplayText(2);
			this.menuItemSave.Text = FormDL4.GetDisplayText(3);
			this.menuItemCancel.Text = FormDL4.GetDisplayText(4);
			this.linkLabelLanguage.Text = FormDL4.GetDisplayText(5) + ":";
			this.checkBoxAllowEnglishToggle.Text = FormDL4.GetDisplayText(10);
			this.labelPressureUnits.Text = FormDL4.GetDisplayText(34);
			this.labelTemperatureUnits.Text  = FormDL4.GetDisplayText(35);
			this.radioButtonPSI.Text = "psi";
			this.radioButtonKgcm2.Text = FormDL4.kg_cmSqDisplayedText();
			this.radioButtonMPa.Text = FormDL4.MPaDisplayedText();
			this.radioButtonBAR.Text = FormDL4.barDisplayedText();
			this.checkBoxMultipleTempPoints.Text = FormDL4.GetDisplayText(169);
			this.checkBoxMultipleTempPoints.Checked = FormDL4.appRegistry.bMultipleTemperaturePoints;
		}				

		/// <summary>
		/// Closes the dialog without writing anything back.
		/// </summary>
		private void menuItemCancel_Click(object sender, System.EventArgs e)
		{
			bFormLoaded = false;		// Stop event processing			
			this.Close();
		}
		
		/// <summary>
		/// This only loads the stored values into the controls. Nothing is saved until Save is
		/// clicked.
		/// </summary>
		private void FormSettings_Load(object sender, System.EventArgs e)
		{
			this.checkBoxAllowEnglishToggle.Checked = FormDL4.bAllowToggleToEnglish;
			this.comboBoxLanguages.Text = FormDL4.strUsersLanguage;
						
			int pressInx = FormDL4.appRegistry.PressureUnitInx;
			switch(pressInx) 
			{
				// Any index other than 1, 2 or 3, including 0, shows psi. Save then writes 0 for
				// psi.
				default:
					this.radioButtonPSI.Checked = true;
					break;
				case 1:
					this.radioButtonBAR.Checked = true;
					break;
				case 2:		
					this.radioButtonKgcm2.Checked = true;
					break;
				case 3:		
					this.radioButtonMPa.Checked = true;
					break;
			}
			int tempInx = FormDL4.appRegistry.TempUnitInx;
			// Index 1 means °C and any other value shows °F. Save writes 1 or 0, matching this.
			if(tempInx != 1) 
			{
				this.radioButtonDegreesF.Checked = true;
			}
			else
			{
				this.radioButtonDegreesC.Checked = true;
			}
			// The captions are set before bFormLoaded turns true.
			SetupFormSettingText();
			bFormLoaded = true;
		}

		private void menuItemSave_Click(object sender, System.EventArgs e)
		{
			// The chosen combo text becomes both the user language and the current display
			// language, in FormDL4's static fields and in the registry.
			FormDL4.strUsersLanguage = this.comboBoxLanguages.Text; 
			FormDL4.strDisplayLanguage = this.comboBoxLanguages.Text; 
			FormDL4.appRegistry.strUsersLanguage = FormDL4.strUsersLanguage;
			FormDL4.appRegistry.strDisplayLanguage = FormDL4.strDisplayLanguage;
			FormDL4.appRegistry.bAllowToggleToEnglish = this.checkBoxAllowEnglishToggle.Checked;
			FormDL4.bAllowToggleToEnglish = this.checkBoxAllowEnglishToggle.Checked; 			
			// This is the reverse of the Load mapping: bar is 1, kg/cm² is 2, MPa is 3, and
			// anything else is 0 (psi).
			if(radioButtonBAR.Checked)
			{
				FormDL4.appRegistry.PressureUnitInx = 1;
			}
			else if(radioButtonKgcm2.Checked)
			{
				FormDL4.appRegistry.PressureUnitInx = 2; 
			}
			else if(radioButtonMPa.Checked)
			{
				FormDL4.appRegistry.PressureUnitInx = 3;
			}
			else
			{
				FormDL4.appRegistry.PressureUnitInx = 0;
			}
			if(radioButtonDegreesC.Checked)
			{
				FormDL4.appRegistry.TempUnitInx = 1;
			}
			else
			{
				FormDL4.appRegistry.TempUnitInx = 0;
			}

			FormDL4.appRegistry.bMultipleTemperaturePoints = checkBoxMultipleTempPoints.Checked;

			// Sets ParametersEntered to zero every time settings are saved.
			FormDL4.appRegistry.ParametersEntered = 0x00;								
			bFormLoaded = false;		// Stop event processing
			this.Close();
		}

		private void linkLabelLanguage_Click(object sender, System.EventArgs e)
		{
			FormDL4.ToggleDisplayLanguage();
			SetupFormSettingText();
		}

		/// <summary>
		/// While the dialog is loaded, any change to the panel's enabled state is switched straight
		/// back off.
		/// </summary>
		private void inputPanelSettings_EnabledChanged(object sender, System.EventArgs e)
		{
			if(bFormLoaded)
				this.inputPanelSettings.Enabled = false;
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
			this.menuItemSave = new System.Windows.Forms.MenuItem();
			this.menuItemCancel = new System.Windows.Forms.MenuItem();
			this.comboBoxLanguages = new System.Windows.Forms.ComboBox();
			this.checkBoxAllowEnglishToggle = new System.Windows.Forms.CheckBox();
			this.panelPressureUnits = new System.Windows.Forms.Panel();
			this.radioButtonMPa = new System.Windows.Forms.RadioButton();
			this.radioButtonBAR = new System.Windows.Forms.RadioButton();
			this.radioButtonKgcm2 = new System.Windows.Forms.RadioButton();
			this.radioButtonPSI = new System.Windows.Forms.RadioButton();
			this.labelPressureUnits = new System.Windows.Forms.Label();
			this.panelSeparator = new System.Windows.Forms.Panel();
			this.panelTemperatureUnits = new System.Windows.Forms.Panel();
			this.checkBoxMultipleTempPoints = new System.Windows.Forms.CheckBox();
			this.radioButtonDegreesC = new System.Windows.Forms.RadioButton();
			this.radioButtonDegreesF = new System.Windows.Forms.RadioButton();
			this.labelTemperatureUnits = new System.Windows.Forms.Label();
			this.linkLabelLanguage = new System.Windows.Forms.LinkLabel();
			this.inputPanelSettings = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
			this.panelPressureUnits.SuspendLayout();
			this.panelTemperatureUnits.SuspendLayout();
			this.SuspendLayout();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.Add(this.menuItemSave);
			this.mainMenu1.MenuItems.Add(this.menuItemCancel);
			// 
			// menuItemSave
			// 
			this.menuItemSave.Text = "Save";
			this.menuItemSave.Click += new System.EventHandler(this.menuItemSave_Click);
			// 
			// menuItemCancel
			// 
			this.menuItemCancel.Text = "Cancel";
			this.menuItemCancel.Click += new System.EventHandler(this.menuItemCancel_Click);
			// 
			// comboBoxLanguages
			// 
			this.comboBoxLanguages.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.comboBoxLanguages.Items.Add("English");
			this.comboBoxLanguages.Items.Add("Español");
			this.comboBoxLanguages.Items.Add("Português");
			this.comboBoxLanguages.Items.Add("Русский");
			this.comboBoxLanguages.Items.Add("简体中文");
			this.comboBoxLanguages.Location = new System.Drawing.Point(18, 22);
			this.comboBoxLanguages.Name = "comboBoxLanguages";
			this.comboBoxLanguages.Size = new System.Drawing.Size(99, 22);
			this.comboBoxLanguages.TabIndex = 1;
			// 
			// checkBoxAllowEnglishToggle
			// 
			this.checkBoxAllowEnglishToggle.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.checkBoxAllowEnglishToggle.Location = new System.Drawing.Point(18, 46);
			this.checkBoxAllowEnglishToggle.Name = "checkBoxAllowEnglishToggle";
			this.checkBoxAllowEnglishToggle.Size = new System.Drawing.Size(222, 20);
			this.checkBoxAllowEnglishToggle.TabIndex = 3;
			this.checkBoxAllowEnglishToggle.Text = "Allow Toggle to English";
			// 
			// panelPressureUnits
			// 
			this.panelPressureUnits.BackColor = System.Drawing.SystemColors.Info;
			this.panelPressureUnits.Controls.Add(this.radioButtonMPa);
			this.panelPressureUnits.Controls.Add(this.radioButtonBAR);
			this.panelPressureUnits.Controls.Add(this.radioButtonKgcm2);
			this.panelPressureUnits.Controls.Add(this.radioButtonPSI);
			this.panelPressureUnits.Controls.Add(this.labelPressureUnits);
			this.panelPressureUnits.Location = new System.Drawing.Point(18, 77);
			this.panelPressureUnits.Name = "panelPressureUnits";
			this.panelPressureUnits.Size = new System.Drawing.Size(202, 74);
			// 
			// radioButtonMPa
			// 
			this.radioButtonMPa.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.radioButtonMPa.Location = new System.Drawing.Point(114, 51);
			this.radioButtonMPa.Name = "radioButtonMPa";
			this.radioButtonMPa.Size = new System.Drawing.Size(72, 20);
			this.radioButtonMPa.TabIndex = 4;
			this.radioButtonMPa.TabStop = false;
			this.radioButtonMPa.Text = "MPa";
			// 
			// radioButtonBAR
			// 
			this.radioButtonBAR.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.radioButtonBAR.Location = new System.Drawing.Point(15, 51);
			this.radioButtonBAR.Name = "radioButtonBAR";
			this.radioButtonBAR.Size = new System.Drawing.Size(77, 20);
			this.radioButtonBAR.TabIndex = 3;
			this.radioButtonBAR.TabStop = false;
			this.radioButtonBAR.Text = "bar";
			// 
			// radioButtonKgcm2
			// 
			this.radioButtonKgcm2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.radioButtonKgcm2.Location = new System.Drawing.Point(114, 24);
			this.radioButtonKgcm2.Name = "radioButtonKgcm2";
			this.radioButtonKgcm2.Size = new System.Drawing.Size(85, 20);
			this.radioButtonKgcm2.TabIndex = 2;
			this.radioButtonKgcm2.TabStop = false;
			this.radioButtonKgcm2.Text = "kg/cm²";
			// 
			// radioButtonPSI
			// 
			this.radioButtonPSI.Checked = true;
			this.radioButtonPSI.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.radioButtonPSI.Location = new System.Drawing.Point(15, 24);
			this.radioButtonPSI.Name = "radioButtonPSI";
			this.radioButtonPSI.Size = new System.Drawing.Size(62, 20);
			this.radioButtonPSI.TabIndex = 1;
			this.radioButtonPSI.Text = "psi";
			// 
			// labelPressureUnits
			// 
			this.labelPressureUnits.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelPressureUnits.Location = new System.Drawing.Point(4, 0);
			this.labelPressureUnits.Name = "labelPressureUnits";
			this.labelPressureUnits.Size = new System.Drawing.Size(195, 20);
			this.labelPressureUnits.Text = "Pressure Units:";
			// 
			// panelSeparator
			// 
			this.panelSeparator.BackColor = System.Drawing.SystemColors.WindowText;
			this.panelSeparator.Location = new System.Drawing.Point(4, 67);
			this.panelSeparator.Name = "panelSeparator";
			this.panelSeparator.Size = new System.Drawing.Size(228, 3);
			// 
			// panelTemperatureUnits
			// 
			this.panelTemperatureUnits.BackColor = System.Drawing.SystemColors.ScrollBar;
			this.panelTemperatureUnits.Controls.Add(this.checkBoxMultipleTempPoints);
			this.panelTemperatureUnits.Controls.Add(this.radioButtonDegreesC);
			this.panelTemperatureUnits.Controls.Add(this.radioButtonDegreesF);
			this.panelTemperatureUnits.Controls.Add(this.labelTemperatureUnits);
			this.panelTemperatureUnits.Location = new System.Drawing.Point(18, 164);
			this.panelTemperatureUnits.Name = "panelTemperatureUnits";
			this.panelTemperatureUnits.Size = new System.Drawing.Size(202, 64);
			// 
			// checkBoxMultipleTempPoints
			// 
			this.checkBoxMultipleTempPoints.Location = new System.Drawing.Point(13, 42);
			this.checkBoxMultipleTempPoints.Name = "checkBoxMultipleTempPoints";
			this.checkBoxMultipleTempPoints.Size = new System.Drawing.Size(184, 20);
			this.checkBoxMultipleTempPoints.TabIndex = 4;
			this.checkBoxMultipleTempPoints.Text = "Multiple Data Points";
			this.checkBoxMultipleTempPoints.Visible = false;
			// 
			// radioButtonDegreesC
			// 
			this.radioButtonDegreesC.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.radioButtonDegreesC.Location = new System.Drawing.Point(114, 15);
			this.radioButtonDegreesC.Name = "radioButtonDegreesC";
			this.radioButtonDegreesC.Size = new System.Drawing.Size(68, 20);
			this.radioButtonDegreesC.TabIndex = 2;
			this.radioButtonDegreesC.TabStop = false;
			this.radioButtonDegreesC.Text = "°C";
			// 
			// radioButtonDegreesF
			// 
			this.radioButtonDegreesF.Checked = true;
			this.radioButtonDegreesF.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.radioButtonDegreesF.Location = new System.Drawing.Point(15, 15);
			this.radioButtonDegreesF.Name = "radioButtonDegreesF";
			this.radioButtonDegreesF.Size = new System.Drawing.Size(51, 20);
			this.radioButtonDegreesF.TabIndex = 1;
			this.radioButtonDegreesF.Text = "°F";
			// 
			// labelTemperatureUnits
			// 
			this.labelTemperatureUnits.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelTemperatureUnits.Location = new System.Drawing.Point(4, 0);
			this.labelTemperatureUnits.Name = "labelTemperatureUnits";
			this.labelTemperatureUnits.Size = new System.Drawing.Size(182, 20);
			this.labelTemperatureUnits.Text = "Temperature Units:";
			// 
			// linkLabelLanguage
			// 
			this.linkLabelLanguage.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.linkLabelLanguage.ForeColor = System.Drawing.Color.Black;
			this.linkLabelLanguage.Location = new System.Drawing.Point(18, 4);
			this.linkLabelLanguage.Name = "linkLabelLanguage";
			this.linkLabelLanguage.Size = new System.Drawing.Size(100, 20);
			this.linkLabelLanguage.TabIndex = 5;
			this.linkLabelLanguage.Text = "Language";
			this.linkLabelLanguage.Click += new System.EventHandler(this.linkLabelLanguage_Click);
			// 
			// inputPanelSettings
			// 
			this.inputPanelSettings.EnabledChanged += new System.EventHandler(this.inputPanelSettings_EnabledChanged);
			// 
			// FormSettings
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.ControlBox = false;
			this.Controls.Add(this.panelTemperatureUnits);
			this.Controls.Add(this.panelSeparator);
			this.Controls.Add(this.panelPressureUnits);
			this.Controls.Add(this.checkBoxAllowEnglishToggle);
			this.Controls.Add(this.comboBoxLanguages);
			this.Controls.Add(this.linkLabelLanguage);
			this.Menu = this.mainMenu1;
			this.MinimizeBox = false;
			this.Name = "FormSettings";
			this.Text = "Settings";
			this.Load += new System.EventHandler(this.FormSettings_Load);
			this.panelPressureUnits.ResumeLayout(false);
			this.panelTemperatureUnits.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}

}
