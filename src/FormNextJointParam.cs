/*
 * Asks whether the last joint's parameters should be used for the next joint, and stores the
 * answer in FormDL4.appRegistry and FormDL4.StepCode before closing. Yes moves JointNumber on by
 * one and leaves ParametersEntered as it was. No clears ParametersEntered. Back changes only
 * StepCode. The bFormLoaded guard lets only the first action after Load take effect.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DL4m
{
	/// <summary>
	/// Setup step 0 while the last joint's parameters are kept: Yes reuses them for the next joint,
	/// No enters them again from the operator form.
	/// </summary>
	public class FormNextJointParam : Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItemBack;
		private System.Windows.Forms.LinkLabel linkLabelQuestion;
		private System.Windows.Forms.Button buttonYes;
		private System.Windows.Forms.Button buttonNo;
		/// <summary>
		/// Set true only after Load has written the texts. Each handler clears it before Close, so
		/// a repeated tap during closing, or one before Load, does nothing.
		/// </summary>
		private bool bFormLoaded;

		public FormNextJointParam()
		{
			InitializeComponent();
			// The question doubles as the language toggle.
			linkLabelQuestion.TabStop = false;
		}

		private void FormNextJointParam_Load(object sender, EventArgs e)
		{
			SetupFormSettingText();
			bFormLoaded = true;
		}

		private void SetupFormSettingText()
		{
			Text = FormDL4.GetDisplayText(116);    //"Next Joint"
			linkLabelQuestion.Text = FormDL4.GetDisplayText(115);    //"Use these data for next joint?"
			buttonYes.Text = FormDL4.GetDisplayText(63);    //"Yes"
			buttonNo.Text = FormDL4.GetDisplayText(117);    //"No"
			menuItemBack.Text = FormDL4.GetDisplayText(8);
		}

		// Back ends the wizard ---
		private void menuItemBack_Click(object sender, EventArgs e)
		{
			if (bFormLoaded)
			{
				bFormLoaded = false;
				FormDL4.StepCode = FormDL4.ActionCode.BACK;
				Close();
			}
		}

		// Yes: same parameters, next joint number; the wizard goes on to the notes ---
		private void buttonYes_Click(object sender, EventArgs e)
		{
			if (bFormLoaded)
			{
				// For example, joint 7 becomes 8. FormOperator shows this value the next time it
				// loads.
				FormDL4.appRegistry.JointNumber = FormDL4.appRegistry.JointNumber + 1;
				bFormLoaded = false;
				FormDL4.StepCode = FormDL4.ActionCode.NEXT;
				Close();
			}
		}

		// No: the wizard goes on to the operator form ---
		private void buttonNo_Click(object sender, EventArgs e)
		{
			if (bFormLoaded)
			{
				// Zero marks the parameters as not entered. FormParameters sets it back to 1 when
				// its Next is taken.
				FormDL4.appRegistry.ParametersEntered = 0;
				bFormLoaded = false;
				FormDL4.StepCode = FormDL4.ActionCode.NEXT;
				Close();
			}
		}

		private void linkLabelQuestion_Click(object sender, EventArgs e)
		{
			// This is not guarded by bFormLoaded. The texts are written again straight away so the
			// open form follows the new language.
			FormDL4.ToggleDisplayLanguage();
			SetupFormSettingText();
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
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menuItemBack = new System.Windows.Forms.MenuItem();
			this.linkLabelQuestion = new System.Windows.Forms.LinkLabel();
			this.buttonYes = new System.Windows.Forms.Button();
			this.buttonNo = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.Add(this.menuItemBack);
			// 
			// menuItemBack
			// 
			this.menuItemBack.Text = "<< Back";
			this.menuItemBack.Click += new System.EventHandler(this.menuItemBack_Click);
			// 
			// linkLabelQuestion
			// 
			this.linkLabelQuestion.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.linkLabelQuestion.ForeColor = System.Drawing.Color.Black;
			this.linkLabelQuestion.Location = new System.Drawing.Point(10, 40);
			this.linkLabelQuestion.Name = "linkLabelQuestion";
			this.linkLabelQuestion.Size = new System.Drawing.Size(220, 60);
			this.linkLabelQuestion.Text = "Use these data for next joint?";
			this.linkLabelQuestion.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.linkLabelQuestion.Click += new System.EventHandler(this.linkLabelQuestion_Click);
			// 
			// buttonYes
			// 
			this.buttonYes.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.buttonYes.Location = new System.Drawing.Point(30, 120);
			this.buttonYes.Name = "buttonYes";
			this.buttonYes.Size = new System.Drawing.Size(80, 30);
			this.buttonYes.TabIndex = 0;
			this.buttonYes.Text = "Yes";
			this.buttonYes.Click += new System.EventHandler(this.buttonYes_Click);
			// 
			// buttonNo
			// 
			this.buttonNo.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.buttonNo.Location = new System.Drawing.Point(130, 120);
			this.buttonNo.Name = "buttonNo";
			this.buttonNo.Size = new System.Drawing.Size(80, 30);
			this.buttonNo.TabIndex = 1;
			this.buttonNo.Text = "No";
			this.buttonNo.Click += new System.EventHandler(this.buttonNo_Click);
			// 
			// FormNextJointParam
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.ControlBox = false;
			this.Controls.Add(this.buttonNo);
			this.Controls.Add(this.buttonYes);
			this.Controls.Add(this.linkLabelQuestion);
			this.Menu = this.mainMenu1;
			this.Name = "FormNextJointParam";
			this.Text = "Next Joint";
			this.Load += new System.EventHandler(this.FormNextJointParam_Load);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
