/*
 * Collects operator ID, job number and joint number into FormDL4.appRegistry, pre-filling the
 * boxes from it on every Load. Next trims the text entries, parses the joint number and stores all
 * three. Back stores nothing. Both switch the soft keyboard off and set FormDL4.StepCode before
 * closing. Key presses go through one KeyProcess: Return is removed in the two text boxes, and the
 * joint box takes digits only.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DL4m
{
	/// <summary>
	/// Setup step 0: operator ID, job number and joint number.
	/// </summary>
	public class FormOperator : Form
	{
		/// <summary>
		/// The key filter shared by both KeyPress handlers.
		/// </summary>
		KeyProcess processKey = new KeyProcess();
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItemBack;
		private System.Windows.Forms.MenuItem menuItemNext;
		private Microsoft.WindowsCE.Forms.InputPanel inputPanelOperator;
		private System.Windows.Forms.LinkLabel linkLabelOperatorID;
		private System.Windows.Forms.TextBox textBoxOperatorID;
		private System.Windows.Forms.Label labelJobNumber;
		private System.Windows.Forms.TextBox textBoxJobNumber;
		private System.Windows.Forms.Label labelJointNumber;
		private System.Windows.Forms.TextBox textBoxJointNumber;
		/// <summary>
		/// Guards the menu handlers as in the other setup forms: true only between Load and the
		/// first Back or Next.
		/// </summary>
		private bool bFormLoaded;

		public FormOperator()
		{
			InitializeComponent();
			// The ID label doubles as the language toggle.
			linkLabelOperatorID.TabStop = false;
		}

		// Setup Form: the last entries are offered again on every show ===
		private void FormOperator_Load(object sender, EventArgs e)
		{
			textBoxOperatorID.Text = FormDL4.appRegistry.OperatorID;
			textBoxJobNumber.Text = FormDL4.appRegistry.JobNumber;
			// JointNumber is an int, shown as its decimal text. After Yes in FormNextJointParam it
			// already carries the incremented number.
			textBoxJointNumber.Text = FormDL4.appRegistry.JointNumber.ToString();
			SetupFormSettingText();
			bFormLoaded = true;
		}

		private void SetupFormSettingText()
		{
			Text = FormDL4.GetDisplayText(7);    //"Operator"
			linkLabelOperatorID.Text = FormDL4.GetDisplayText(12);    //"ID #:"
			labelJobNumber.Text = FormDL4.GetDisplayText(13);    //"Job #:"
			labelJointNumber.Text = FormDL4.GetDisplayText(14);    //"Joint #:"
			menuItemBack.Text = FormDL4.GetDisplayText(8);
			menuItemNext.Text = FormDL4.GetDisplayText(9);
		}

		// Back ends the wizard ---
		private void menuItemBack_Click(object sender, EventArgs e)
		{
			if (bFormLoaded)
			{
				bFormLoaded = false;
				inputPanelOperator.Enabled = false;
				FormDL4.StepCode = FormDL4.ActionCode.BACK;
				Close();
			}
		}

		// Next ---
		private void menuItemNext_Click(object sender, EventArgs e)
		{
			if (bFormLoaded)
			{
				// Leading and trailing spaces are dropped, so " 12 " is stored as "12".
				FormDL4.appRegistry.OperatorID = textBoxOperatorID.Text.Trim();
				FormDL4.appRegistry.JobNumber = textBoxJobNumber.Text.Trim();
				// Digits only, so only a blank box fails to convert; it counts as joint 0.
				try
				{
					// The box's MaxLength of 6 caps a digits-only entry at 999999, well inside
					// Int32.
					FormDL4.appRegistry.JointNumber = Convert.ToInt32(textBoxJointNumber.Text);
				}
				catch
				{
					FormDL4.appRegistry.JointNumber = 0;
				}
				bFormLoaded = false;
				// The soft keyboard is switched off explicitly before the form closes.
				inputPanelOperator.Enabled = false;
				FormDL4.StepCode = FormDL4.ActionCode.NEXT;
				Close();
			}
		}

		private void linkLabelOperatorID_Click(object sender, EventArgs e)
		{
			FormDL4.ToggleDisplayLanguage();
			SetupFormSettingText();
		}

		// The soft keyboard is up while a box has the focus.
		private void textBox_GotFocus(object sender, EventArgs e)
		{
			// All three boxes share these handlers. Moving between boxes turns the panel off and
			// then on again, so it stays up.
			inputPanelOperator.Enabled = true;
		}

		private void textBox_LostFocus(object sender, EventArgs e)
		{
			inputPanelOperator.Enabled = false;
		}

		private void textBoxText_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Used by the ID and job boxes.
			processKey.RemoveReturnKey(e);
		}

		private void textBoxJointNumber_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Used only by the joint number box.
			processKey.DigitKeysOnly(e);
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
			this.inputPanelOperator = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
			this.linkLabelOperatorID = new System.Windows.Forms.LinkLabel();
			this.textBoxOperatorID = new System.Windows.Forms.TextBox();
			this.labelJobNumber = new System.Windows.Forms.Label();
			this.textBoxJobNumber = new System.Windows.Forms.TextBox();
			this.labelJointNumber = new System.Windows.Forms.Label();
			this.textBoxJointNumber = new System.Windows.Forms.TextBox();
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
			// linkLabelOperatorID
			// 
			this.linkLabelOperatorID.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.linkLabelOperatorID.ForeColor = System.Drawing.Color.Black;
			this.linkLabelOperatorID.Location = new System.Drawing.Point(4, 14);
			this.linkLabelOperatorID.Name = "linkLabelOperatorID";
			this.linkLabelOperatorID.Size = new System.Drawing.Size(80, 20);
			this.linkLabelOperatorID.Text = "ID #:";
			this.linkLabelOperatorID.TextAlign = System.Drawing.ContentAlignment.TopRight;
			this.linkLabelOperatorID.Click += new System.EventHandler(this.linkLabelOperatorID_Click);
			// 
			// textBoxOperatorID
			// 
			this.textBoxOperatorID.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.textBoxOperatorID.Location = new System.Drawing.Point(88, 12);
			this.textBoxOperatorID.MaxLength = 20;
			this.textBoxOperatorID.Name = "textBoxOperatorID";
			this.textBoxOperatorID.Size = new System.Drawing.Size(144, 21);
			this.textBoxOperatorID.TabIndex = 0;
			this.textBoxOperatorID.GotFocus += new System.EventHandler(this.textBox_GotFocus);
			this.textBoxOperatorID.LostFocus += new System.EventHandler(this.textBox_LostFocus);
			this.textBoxOperatorID.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxText_KeyPress);
			// 
			// labelJobNumber
			// 
			this.labelJobNumber.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelJobNumber.Location = new System.Drawing.Point(4, 46);
			this.labelJobNumber.Name = "labelJobNumber";
			this.labelJobNumber.Size = new System.Drawing.Size(80, 20);
			this.labelJobNumber.Text = "Job #:";
			this.labelJobNumber.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// textBoxJobNumber
			// 
			this.textBoxJobNumber.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.textBoxJobNumber.Location = new System.Drawing.Point(88, 44);
			this.textBoxJobNumber.MaxLength = 20;
			this.textBoxJobNumber.Name = "textBoxJobNumber";
			this.textBoxJobNumber.Size = new System.Drawing.Size(144, 21);
			this.textBoxJobNumber.TabIndex = 1;
			this.textBoxJobNumber.GotFocus += new System.EventHandler(this.textBox_GotFocus);
			this.textBoxJobNumber.LostFocus += new System.EventHandler(this.textBox_LostFocus);
			this.textBoxJobNumber.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxText_KeyPress);
			// 
			// labelJointNumber
			// 
			this.labelJointNumber.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelJointNumber.Location = new System.Drawing.Point(4, 78);
			this.labelJointNumber.Name = "labelJointNumber";
			this.labelJointNumber.Size = new System.Drawing.Size(80, 20);
			this.labelJointNumber.Text = "Joint #:";
			this.labelJointNumber.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// textBoxJointNumber
			// 
			this.textBoxJointNumber.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.textBoxJointNumber.Location = new System.Drawing.Point(88, 76);
			this.textBoxJointNumber.MaxLength = 6;
			this.textBoxJointNumber.Name = "textBoxJointNumber";
			this.textBoxJointNumber.Size = new System.Drawing.Size(60, 21);
			this.textBoxJointNumber.TabIndex = 2;
			this.textBoxJointNumber.GotFocus += new System.EventHandler(this.textBox_GotFocus);
			this.textBoxJointNumber.LostFocus += new System.EventHandler(this.textBox_LostFocus);
			this.textBoxJointNumber.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxJointNumber_KeyPress);
			// 
			// FormOperator
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.ControlBox = false;
			this.Controls.Add(this.textBoxJointNumber);
			this.Controls.Add(this.labelJointNumber);
			this.Controls.Add(this.textBoxJobNumber);
			this.Controls.Add(this.labelJobNumber);
			this.Controls.Add(this.textBoxOperatorID);
			this.Controls.Add(this.linkLabelOperatorID);
			this.Menu = this.mainMenu1;
			this.Name = "FormOperator";
			this.Text = "Operator";
			this.Load += new System.EventHandler(this.FormOperator_Load);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
