/*
 * Shows a fixed notice in the display language, with Back as its only action and the notice itself
 * as the language toggle.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DL4m
{
	/// <summary>
	/// "Coming Soon..." notice for a feature not there yet. FormDL4 builds it but shows it nowhere.
	/// </summary>
	public class FormComingSoon : Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItemBack;
		private System.Windows.Forms.LinkLabel linkLabelComingSoon;

		public FormComingSoon()
		{
			InitializeComponent();
			// The notice doubles as the language toggle.
			linkLabelComingSoon.TabStop = false;
		}

		private void FormComingSoon_Load(object sender, EventArgs e)
		{
			// Texts are set on load, so they follow the language chosen before the form opened.
			SetupFormSettingText();
		}

		private void SetupFormSettingText()
		{
			Text = FormDL4.GetDisplayText(45);    //"Coming Soon..."
			linkLabelComingSoon.Text = FormDL4.GetDisplayText(46);
			menuItemBack.Text = FormDL4.GetDisplayText(8);
		}

		private void menuItemBack_Click(object sender, EventArgs e)
		{
			// StepCode is set to BACK before Close, which tells the caller which way to move.
			FormDL4.StepCode = FormDL4.ActionCode.BACK;
			Close();
		}

		private void linkLabelComingSoon_Click(object sender, EventArgs e)
		{
			// The notice switches the language, and its texts are set again at once.
			FormDL4.ToggleDisplayLanguage();
			SetupFormSettingText();
		}

		protected override void Dispose(bool disposing)
		{
			// InitializeComponent here never creates components, so this null check is what lets
			// Dispose run without failing.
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
			this.linkLabelComingSoon = new System.Windows.Forms.LinkLabel();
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
			// linkLabelComingSoon
			// 
			this.linkLabelComingSoon.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.linkLabelComingSoon.ForeColor = System.Drawing.Color.Black;
			this.linkLabelComingSoon.Location = new System.Drawing.Point(10, 40);
			this.linkLabelComingSoon.Name = "linkLabelComingSoon";
			this.linkLabelComingSoon.Size = new System.Drawing.Size(220, 100);
			this.linkLabelComingSoon.Text = "This feature will be implemented in the near future.";
			this.linkLabelComingSoon.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.linkLabelComingSoon.Click += new System.EventHandler(this.linkLabelComingSoon_Click);
			// 
			// FormComingSoon
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.ControlBox = false;
			this.Controls.Add(this.linkLabelComingSoon);
			this.Menu = this.mainMenu1;
			this.Name = "FormComingSoon";
			this.Text = "Coming Soon...";
			this.Load += new System.EventHandler(this.FormComingSoon_Load);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
