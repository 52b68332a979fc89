/*
 * Asks for the 20-character license in four boxes of five characters and accepts it only when it
 * equals FormDL4.strSoftwareLicense. The serial number in the hint comes from strSerialNum, which
 * must be set before the form loads because the hint is built in Load. A matching entry is stored
 * in appRegistry and closes the form. A mismatch shows a message and keeps the form open, and Back
 * closes without storing anything.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DL4m
{
	/// <summary>
	/// Asks for the software license of this computer. The caller sets strSerialNum before
	/// ShowDialog. Next keeps the entry in appRegistry only when it is the license that belongs to
	/// the serial number (FormDL4.strSoftwareLicense); Back keeps nothing.
	/// </summary>
	public class FormGetSwLicense : Form
	{
		public string strSerialNum;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItemBack;
		private System.Windows.Forms.MenuItem menuItemNext;
		private System.Windows.Forms.Label labelEnterLicense;
		private System.Windows.Forms.TextBox textBoxLicense1;
		private System.Windows.Forms.TextBox textBoxLicense2;
		private System.Windows.Forms.TextBox textBoxLicense3;
		private System.Windows.Forms.TextBox textBoxLicense4;
		private System.Windows.Forms.Label labelSerialNum;
		private Microsoft.WindowsCE.Forms.InputPanel inputPanelGetSwLicense;

		/// <summary>
		/// True from Load until the form starts closing; Back and Next do nothing outside that
		/// span.
		/// </summary>
		private bool bFormLoaded;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menuItemBack = new System.Windows.Forms.MenuItem();
			this.menuItemNext = new System.Windows.Forms.MenuItem();
			this.labelEnterLicense = new System.Windows.Forms.Label();
			this.textBoxLicense1 = new System.Windows.Forms.TextBox();
			this.textBoxLicense2 = new System.Windows.Forms.TextBox();
			this.textBoxLicense3 = new System.Windows.Forms.TextBox();
			this.textBoxLicense4 = new System.Windows.Forms.TextBox();
			this.labelSerialNum = new System.Windows.Forms.Label();
			this.inputPanelGetSwLicense = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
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
			// labelEnterLicense
			// 
			this.labelEnterLicense.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelEnterLicense.Location = new System.Drawing.Point(3, 8);
			this.labelEnterLicense.Name = "labelEnterLicense";
			this.labelEnterLicense.Size = new System.Drawing.Size(234, 45);
			this.labelEnterLicense.Text = "Enter the 20-character license key in groups of 5 characters below:";
			this.labelEnterLicense.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// textBoxLicense1
			// 
			this.textBoxLicense1.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.textBoxLicense1.Location = new System.Drawing.Point(8, 58);
			this.textBoxLicense1.MaxLength = 5;
			this.textBoxLicense1.Name = "textBoxLicense1";
			this.textBoxLicense1.Size = new System.Drawing.Size(52, 23);
			this.textBoxLicense1.TabIndex = 0;
			// 
			// textBoxLicense2
			// 
			this.textBoxLicense2.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.textBoxLicense2.Location = new System.Drawing.Point(65, 58);
			this.textBoxLicense2.MaxLength = 5;
			this.textBoxLicense2.Name = "textBoxLicense2";
			this.textBoxLicense2.Size = new System.Drawing.Size(52, 23);
			this.textBoxLicense2.TabIndex = 1;
			// 
			// textBoxLicense3
			// 
			this.textBoxLicense3.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.textBoxLicense3.Location = new System.Drawing.Point(122, 58);
			this.textBoxLicense3.MaxLength = 5;
			this.textBoxLicense3.Name = "textBoxLicense3";
			this.textBoxLicense3.Size = new System.Drawing.Size(52, 23);
			this.textBoxLicense3.TabIndex = 2;
			// 
			// textBoxLicense4
			// 
			this.textBoxLicense4.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.textBoxLicense4.Location = new System.Drawing.Point(179, 58);
			this.textBoxLicense4.MaxLength = 5;
			this.textBoxLicense4.Name = "textBoxLicense4";
			this.textBoxLicense4.Size = new System.Drawing.Size(52, 23);
			this.textBoxLicense4.TabIndex = 3;
			// 
			// labelSerialNum
			// 
			this.labelSerialNum.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelSerialNum.Location = new System.Drawing.Point(3, 96);
			this.labelSerialNum.Name = "labelSerialNum";
			this.labelSerialNum.Size = new System.Drawing.Size(234, 75);
			this.labelSerialNum.Text = "If you do not have the software license, please contact AlreTix and provide serial number: ";
			this.labelSerialNum.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// FormGetSwLicense
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.ControlBox = false;
			this.Controls.Add(this.labelSerialNum);
			this.Controls.Add(this.textBoxLicense4);
			this.Controls.Add(this.textBoxLicense3);
			this.Controls.Add(this.textBoxLicense2);
			this.Controls.Add(this.textBoxLicense1);
			this.Controls.Add(this.labelEnterLicense);
			this.Menu = this.mainMenu1;
			this.Name = "FormGetSwLicense";
			this.Text = "Software License";
			this.Load += new System.EventHandler(this.FormGetSwLicense_Load);
			this.ResumeLayout(false);
		}

		public FormGetSwLicense()
		{
			InitializeComponent();
			strSerialNum = "";
			bFormLoaded = false;
		}

		// Setup Display Text --------------
		private void SetupFormSettingText()
		{
			this.Text = FormDL4.GetDisplayText(69);
			this.menuItemBack.Text = FormDL4.GetDisplayText(FormDL4.Text.LIT_BACK);
			this.menuItemNext.Text = FormDL4.GetDisplayText(FormDL4.Text.LIT_NEXT);
			this.labelEnterLicense.Text = FormDL4.GetDisplayText(70);
			// strSerialNum is appended to the hint text, so it is read when the form loads.
			this.labelSerialNum.Text = FormDL4.GetDisplayText(71) + strSerialNum;
		}

		// Back ---
		private void menuItemBack_Click(object sender, System.EventArgs e)
		{
			if (bFormLoaded)
			{
				// Nothing entered here is kept.
				bFormLoaded = false;
				// The soft keyboard is turned off before the form closes.
				this.inputPanelGetSwLicense.Enabled = false;
				Close();
			}
		}

		// Next ---
		private void menuItemNext_Click(object sender, System.EventArgs e)
		{
			if (bFormLoaded)
			{
				// The four boxes are joined into one text and uppercased, so the case typed does
				// not matter. Trim removes blanks only at the two ends of the joined text, not
				// between boxes.
				string strLicense = (this.textBoxLicense1.Text + this.textBoxLicense2.Text +
					this.textBoxLicense3.Text + this.textBoxLicense4.Text).Trim().ToUpper();
				// A wrong license is not kept, and the form stays for another try or Back.
				if (strLicense != FormDL4.strSoftwareLicense)
				{
					// The message repeats the entry instructions.
					MessageBox.Show(FormDL4.GetDisplayText(70), FormDL4.GetDisplayText(140));
					return;
				}
				// Only an entry equal to the expected license reaches the registry.
				FormDL4.appRegistry.strSoftwareLicense = strLicense;
				bFormLoaded = false;
				this.inputPanelGetSwLicense.Enabled = false;
				Close();
			}
		}

		// Setup Form ===
		private void FormGetSwLicense_Load(object sender, EventArgs e)
		{
			SetupFormSettingText();
			bFormLoaded = true;
		}
	}
}
