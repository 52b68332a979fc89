/*
 * First setup step: takes the machine ID, model and piston area with its unit, plus the fusion
 * type and specification, and stores them in appRegistry on Next. On load, the last stored values
 * are put back, and the stored FusionTypeSpecCode is turned into the two list choices. On Next,
 * those choices are turned back into a code. specCodes ties each specification list entry to its
 * code, so its order must match the items added in SetupFormSettingText. Back and Next set
 * FormDL4.StepCode so the caller knows which way to go.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DL4m
{
	/// <summary>
	/// Setup step 1: machine ID, model, piston area, and the fusion type and specification that
	/// pick the step 2 forms.
	/// </summary>
	public class FormMachine : Form
	{
		/// <summary>
		/// Filters the key presses of the text boxes.
		/// </summary>
		KeyProcess processKey = new KeyProcess();
		/// <summary>
		/// FusionCalc.eFusionTypeAndSpecCode of each butt fusion specification, in list order.
		/// </summary>
		private static readonly int[] specCodes = { 0, 1, 2, 3, 4, 5, 6, 10, 11, 13, 14, 9, 12 };
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItemBack;
		private System.Windows.Forms.MenuItem menuItemNext;
		private Microsoft.WindowsCE.Forms.InputPanel inputPanelMachine;
		private System.Windows.Forms.LinkLabel linkLabelMachineID;
		private System.Windows.Forms.TextBox textBoxMachineID;
		private System.Windows.Forms.Label labelModel;
		private System.Windows.Forms.TextBox textBoxModel;
		private System.Windows.Forms.Label labelPistonArea;
		private System.Windows.Forms.TextBox textBoxPistonArea;
		private System.Windows.Forms.ComboBox comboBoxPistonAreaUnit;
		private System.Windows.Forms.Label labelProcess;
		private System.Windows.Forms.Label labelFusionType;
		private System.Windows.Forms.ComboBox comboBoxFusionType;
		private System.Windows.Forms.Label labelSpecification;
		private System.Windows.Forms.ComboBox comboBoxSpecification;
		/// <summary>
		/// Set at the end of Load and cleared before Close; Back and Next act only while it is
		/// true.
		/// </summary>
		private bool bFormLoaded;

		public FormMachine()
		{
			InitializeComponent();
			// The ID label doubles as the language toggle.
			linkLabelMachineID.TabStop = false;
		}

		// Setup Form: the last entries are offered again on every show ===
		private void FormMachine_Load(object sender, EventArgs e)
		{
			textBoxMachineID.Text = FormDL4.appRegistry.MachineID;
			textBoxModel.Text = FormDL4.appRegistry.MachineModel;
			textBoxPistonArea.Text = FormDL4.appRegistry.PistonArea;
			// The lists are filled here first, because the indices chosen below need items in the
			// lists to select.
			SetupFormSettingText();
			// Example: a stored unit equal to the current mm² text selects index 1; any other
			// stored text selects 0, in².
			comboBoxPistonAreaUnit.SelectedIndex = (FormDL4.appRegistry.PistonAreaUnit == FormDL4.mmSqDisplayedText()) ? 1 : 0;
			int code = FormDL4.appRegistry.FusionTypeSpecCode;
			// 7 is Sidewall and 8 Dual Containment; every other code is a butt fusion specification.
			comboBoxFusionType.SelectedIndex = (code == 7) ? 1 : (code == 8) ? 2 : 0;
			// Example: code 9 is at position 11 of specCodes, the Other entry. Codes 7 and 8 are
			// not in specCodes, so IndexOf answers -1, and Math.Max turns that into 0, the first
			// entry.
			comboBoxSpecification.SelectedIndex = Math.Max(0, Array.IndexOf(specCodes, code));
			bFormLoaded = true;
		}

		/// <summary>
		/// The lists are filled again in the display language, keeping what is selected.
		/// </summary>
		private void SetupFormSettingText()
		{
			Text = FormDL4.GetDisplayText(15);    //"Machine"
			linkLabelMachineID.Text = FormDL4.GetDisplayText(16);    //"ID:"
			labelModel.Text = FormDL4.GetDisplayText(17);    //"Model:"
			labelPistonArea.Text = FormDL4.GetDisplayText(18);    //"Piston Area:"
			labelProcess.Text = FormDL4.GetDisplayText(20);    //"Process"
			labelFusionType.Text = FormDL4.GetDisplayText(21);    //"Fusion Type:"
			labelSpecification.Text = FormDL4.GetDisplayText(22);    //"Specification:"
			menuItemBack.Text = FormDL4.GetDisplayText(8);
			menuItemNext.Text = FormDL4.GetDisplayText(9);

			// Clearing the items resets the selection, so the index is saved first and restored
			// after the texts are added again. At the first call from Load the index is -1, and
			// the list stays unselected.
			int inx = comboBoxPistonAreaUnit.SelectedIndex;
			comboBoxPistonAreaUnit.Items.Clear();
			comboBoxPistonAreaUnit.Items.Add(FormDL4.InchSqDisplayedText());
			comboBoxPistonAreaUnit.Items.Add(FormDL4.mmSqDisplayedText());
			comboBoxPistonAreaUnit.SelectedIndex = inx;

			inx = comboBoxFusionType.SelectedIndex;
			comboBoxFusionType.Items.Clear();
			comboBoxFusionType.Items.Add(FormDL4.GetDisplayText(24));    //Butt Fusion
			comboBoxFusionType.Items.Add(FormDL4.GetDisplayText(25));    //Sidewall
			comboBoxFusionType.Items.Add(FormDL4.GetDisplayText(26));    //Dual Containment
			// Restoring the index raises SelectedIndexChanged, which sets the specification's
			// visibility again.
			comboBoxFusionType.SelectedIndex = inx;

			// One name per entry of specCodes, in the same order.
			inx = comboBoxSpecification.SelectedIndex;
			comboBoxSpecification.Items.Clear();
			comboBoxSpecification.Items.Add(FormDL4.GetDisplayText(27));    //ASTM F2620
			comboBoxSpecification.Items.Add("ISO 21307 " + FormDL4.GetDisplayText(28));
			comboBoxSpecification.Items.Add("ISO 21307 " + FormDL4.GetDisplayText(29));
			comboBoxSpecification.Items.Add("ISO 21307 " + FormDL4.GetDisplayText(30));
			comboBoxSpecification.Items.Add(FormDL4.GetDisplayText(31));    //British Gas
			comboBoxSpecification.Items.Add(FormDL4.GetDisplayText(32));    //Profuse
			comboBoxSpecification.Items.Add(FormDL4.GetDisplayText(33));    //British Water
			// These specification names are shown the same in every language.
			comboBoxSpecification.Items.Add("DVS 2207-1");
			comboBoxSpecification.Items.Add("DVS 2207-11 PP");
			comboBoxSpecification.Items.Add("DS/INF 70-2 PE-HD");
			comboBoxSpecification.Items.Add("DS/INF 70-2 PP");
			comboBoxSpecification.Items.Add(FormDL4.GetDisplayText(154));    //Other
			comboBoxSpecification.Items.Add(FormDL4.GetDisplayText(160));    //Miter
			comboBoxSpecification.SelectedIndex = inx;
		}

		// Back ---
		private void menuItemBack_Click(object sender, EventArgs e)
		{
			if (bFormLoaded)
			{
				bFormLoaded = false;
				inputPanelMachine.Enabled = false;
				FormDL4.StepCode = FormDL4.ActionCode.BACK;
				Close();
			}
		}

		// Next ---
		private void menuItemNext_Click(object sender, EventArgs e)
		{
			if (bFormLoaded)
			{
				// The recommended pressures divide by the piston area, so it must be there.
				if (FormPipeButt.GetEnteredValue(textBoxPistonArea.Text) <= 0)
				{
					// GetEnteredValue reads the box's text; empty, zero or negative input stops
					// here, and the focus goes back to the box.
					MessageBox.Show(FormDL4.GetDisplayText(18) + " " + FormDL4.GetDisplayText(139), FormDL4.GetDisplayText(15));    //"Piston Area: No Data"
					textBoxPistonArea.Focus();
					return;
				}
				FormDL4.appRegistry.MachineID = textBoxMachineID.Text.Trim();
				FormDL4.appRegistry.MachineModel = textBoxModel.Text.Trim();
				FormDL4.appRegistry.PistonArea = textBoxPistonArea.Text.Trim();
				// Only whether this is the mm² text is kept; see AppRegistry.PistonAreaUnit.
				FormDL4.appRegistry.PistonAreaUnit = comboBoxPistonAreaUnit.SelectedItem.ToString();
				FormDL4.appRegistry.FusionType = comboBoxFusionType.SelectedItem.ToString();
				if (comboBoxFusionType.SelectedIndex == 0)
				{
					// Example: the list entry at index 7 maps to specCodes[7], so code 10 is
					// stored.
					FormDL4.appRegistry.FusionTypeSpecCode = specCodes[comboBoxSpecification.SelectedIndex];
					FormDL4.appRegistry.FusionSpec = comboBoxSpecification.SelectedItem.ToString();
				}
				else
				{
					// Sidewall and Dual Containment have no specification to choose.
					FormDL4.appRegistry.FusionTypeSpecCode = (comboBoxFusionType.SelectedIndex == 1) ? 7 : 8;
					// Sidewall gets code 7 and Dual Containment 8, the same codes Load maps back
					// to list indices 1 and 2. The specification is stored empty.
					FormDL4.appRegistry.FusionSpec = "";
				}
				bFormLoaded = false;
				inputPanelMachine.Enabled = false;
				// NEXT tells the caller to go on to the next step.
				FormDL4.StepCode = FormDL4.ActionCode.NEXT;
				Close();
			}
		}

		private void linkLabelMachineID_Click(object sender, EventArgs e)
		{
			FormDL4.ToggleDisplayLanguage();
			SetupFormSettingText();
		}

		// The specification is chosen for butt fusion only.
		private void comboBoxFusionType_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Also runs when Load or SetupFormSettingText sets the index, so the visibility
			// follows the stored type as well as the user's choice.
			labelSpecification.Visible = comboBoxSpecification.Visible = (comboBoxFusionType.SelectedIndex == 0);
		}

		// The soft keyboard is up while a box has the focus.
		private void textBox_GotFocus(object sender, EventArgs e)
		{
			// Every text box on the form shares these two focus handlers.
			inputPanelMachine.Enabled = true;
		}

		private void textBox_LostFocus(object sender, EventArgs e)
		{
			inputPanelMachine.Enabled = false;
		}

		private void textBoxText_KeyPress(object sender, KeyPressEventArgs e)
		{
			// The machine ID and model boxes pass their key presses through RemoveReturnKey.
			processKey.RemoveReturnKey(e);
		}

		private void textBoxPistonArea_KeyPress(object sender, KeyPressEventArgs e)
		{
			// The piston area's key presses are checked against the box's current text by
			// NumericAndBackKeysOnly.
			processKey.NumericAndBackKeysOnly(textBoxPistonArea.Text, e);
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
			this.inputPanelMachine = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
			this.linkLabelMachineID = new System.Windows.Forms.LinkLabel();
			this.textBoxMachineID = new System.Windows.Forms.TextBox();
			this.labelModel = new System.Windows.Forms.Label();
			this.textBoxModel = new System.Windows.Forms.TextBox();
			this.labelPistonArea = new System.Windows.Forms.Label();
			this.textBoxPistonArea = new System.Windows.Forms.TextBox();
			this.comboBoxPistonAreaUnit = new System.Windows.Forms.ComboBox();
			this.labelProcess = new System.Windows.Forms.Label();
			this.labelFusionType = new System.Windows.Forms.Label();
			this.comboBoxFusionType = new System.Windows.Forms.ComboBox();
			this.labelSpecification = new System.Windows.Forms.Label();
			this.comboBoxSpecification = new System.Windows.Forms.ComboBox();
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
			// linkLabelMachineID
			// 
			this.linkLabelMachineID.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.linkLabelMachineID.ForeColor = System.Drawing.Color.Black;
			this.linkLabelMachineID.Location = new System.Drawing.Point(0, 8);
			this.linkLabelMachineID.Name = "linkLabelMachineID";
			this.linkLabelMachineID.Size = new System.Drawing.Size(90, 20);
			this.linkLabelMachineID.Text = "ID:";
			this.linkLabelMachineID.TextAlign = System.Drawing.ContentAlignment.TopRight;
			this.linkLabelMachineID.Click += new System.EventHandler(this.linkLabelMachineID_Click);
			// 
			// textBoxMachineID
			// 
			this.textBoxMachineID.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.textBoxMachineID.Location = new System.Drawing.Point(94, 6);
			this.textBoxMachineID.MaxLength = 20;
			this.textBoxMachineID.Name = "textBoxMachineID";
			this.textBoxMachineID.Size = new System.Drawing.Size(140, 21);
			this.textBoxMachineID.TabIndex = 0;
			this.textBoxMachineID.GotFocus += new System.EventHandler(this.textBox_GotFocus);
			this.textBoxMachineID.LostFocus += new System.EventHandler(this.textBox_LostFocus);
			this.textBoxMachineID.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxText_KeyPress);
			// 
			// labelModel
			// 
			this.labelModel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelModel.Location = new System.Drawing.Point(0, 35);
			this.labelModel.Name = "labelModel";
			this.labelModel.Size = new System.Drawing.Size(90, 20);
			this.labelModel.Text = "Model:";
			this.labelModel.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// textBoxModel
			// 
			this.textBoxModel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.textBoxModel.Location = new System.Drawing.Point(94, 33);
			this.textBoxModel.MaxLength = 20;
			this.textBoxModel.Name = "textBoxModel";
			this.textBoxModel.Size = new System.Drawing.Size(140, 21);
			this.textBoxModel.TabIndex = 1;
			this.textBoxModel.GotFocus += new System.EventHandler(this.textBox_GotFocus);
			this.textBoxModel.LostFocus += new System.EventHandler(this.textBox_LostFocus);
			this.textBoxModel.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxText_KeyPress);
			// 
			// labelPistonArea
			// 
			this.labelPistonArea.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelPistonArea.Location = new System.Drawing.Point(0, 62);
			this.labelPistonArea.Name = "labelPistonArea";
			this.labelPistonArea.Size = new System.Drawing.Size(90, 20);
			this.labelPistonArea.Text = "Piston Area:";
			this.labelPistonArea.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// textBoxPistonArea
			// 
			this.textBoxPistonArea.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.textBoxPistonArea.Location = new System.Drawing.Point(94, 60);
			this.textBoxPistonArea.MaxLength = 7;
			this.textBoxPistonArea.Name = "textBoxPistonArea";
			this.textBoxPistonArea.Size = new System.Drawing.Size(70, 21);
			this.textBoxPistonArea.TabIndex = 2;
			this.textBoxPistonArea.GotFocus += new System.EventHandler(this.textBox_GotFocus);
			this.textBoxPistonArea.LostFocus += new System.EventHandler(this.textBox_LostFocus);
			this.textBoxPistonArea.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxPistonArea_KeyPress);
			// 
			// comboBoxPistonAreaUnit
			// 
			this.comboBoxPistonAreaUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxPistonAreaUnit.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.comboBoxPistonAreaUnit.Location = new System.Drawing.Point(168, 60);
			this.comboBoxPistonAreaUnit.Name = "comboBoxPistonAreaUnit";
			this.comboBoxPistonAreaUnit.Size = new System.Drawing.Size(66, 22);
			this.comboBoxPistonAreaUnit.TabIndex = 3;
			// 
			// labelProcess
			// 
			this.labelProcess.BackColor = System.Drawing.SystemColors.Info;
			this.labelProcess.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelProcess.Location = new System.Drawing.Point(0, 94);
			this.labelProcess.Name = "labelProcess";
			this.labelProcess.Size = new System.Drawing.Size(240, 20);
			this.labelProcess.Text = "Process";
			this.labelProcess.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// labelFusionType
			// 
			this.labelFusionType.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelFusionType.Location = new System.Drawing.Point(0, 124);
			this.labelFusionType.Name = "labelFusionType";
			this.labelFusionType.Size = new System.Drawing.Size(90, 20);
			this.labelFusionType.Text = "Fusion Type:";
			this.labelFusionType.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// comboBoxFusionType
			// 
			this.comboBoxFusionType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxFusionType.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.comboBoxFusionType.Location = new System.Drawing.Point(94, 122);
			this.comboBoxFusionType.Name = "comboBoxFusionType";
			this.comboBoxFusionType.Size = new System.Drawing.Size(140, 22);
			this.comboBoxFusionType.TabIndex = 4;
			this.comboBoxFusionType.SelectedIndexChanged += new System.EventHandler(this.comboBoxFusionType_SelectedIndexChanged);
			// 
			// labelSpecification
			// 
			this.labelSpecification.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelSpecification.Location = new System.Drawing.Point(4, 152);
			this.labelSpecification.Name = "labelSpecification";
			this.labelSpecification.Size = new System.Drawing.Size(230, 20);
			this.labelSpecification.Text = "Specification:";
			// 
			// comboBoxSpecification
			// 
			this.comboBoxSpecification.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxSpecification.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.comboBoxSpecification.Location = new System.Drawing.Point(4, 172);
			this.comboBoxSpecification.Name = "comboBoxSpecification";
			this.comboBoxSpecification.Size = new System.Drawing.Size(230, 22);
			this.comboBoxSpecification.TabIndex = 5;
			// 
			// FormMachine
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.ControlBox = false;
			this.Controls.Add(this.comboBoxSpecification);
			this.Controls.Add(this.labelSpecification);
			this.Controls.Add(this.comboBoxFusionType);
			this.Controls.Add(this.labelFusionType);
			this.Controls.Add(this.labelProcess);
			this.Controls.Add(this.comboBoxPistonAreaUnit);
			this.Controls.Add(this.textBoxPistonArea);
			this.Controls.Add(this.labelPistonArea);
			this.Controls.Add(this.textBoxModel);
			this.Controls.Add(this.labelModel);
			this.Controls.Add(this.textBoxMachineID);
			this.Controls.Add(this.linkLabelMachineID);
			this.Menu = this.mainMenu1;
			this.Name = "FormMachine";
			this.Text = "Machine";
			this.Load += new System.EventHandler(this.FormMachine_Load);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
