/*
 * A Windows CE form that shows the logging instruction and records the user's choice before
 * closing. Start (under the Log menu), Back or Cancel each write an action code into the shared
 * static FormDL4.StepCode and then close the form. All captions come from FormDL4.GetDisplayText.
 * Tapping the instruction text switches the display language and refreshes every caption.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;
using PowerButtonOverride;

namespace DL4m
{
	public class FormReadyToLog : Form
	{
		#region items
		/// <summary>
		/// Set true once Load has applied the captions. Start and Back do nothing while it is
		/// false, and each clears it before closing, so a repeated tap cannot overwrite StepCode.
		/// </summary>
		public bool bFormLoaded = false;
		private System.ComponentModel.IContainer components;
		MainMenu mainMenu1;
		MenuItem menuItemBack;
		MenuItem menuItemLog;
		MenuItem menuItemStart;
		LinkLabel linkLabelInstruction;
		InputPanel inputPanelReadyToLog;
		Button buttonCancel;
		#endregion items

		public FormReadyToLog()
		{
			InitializeComponent();
			linkLabelInstruction.TabStop = false;
		}

		#region events
		private void FormReadyToLog_Load(object sender, EventArgs e)
		{
 			SetupFormSettingText();
			bFormLoaded = true;
		}

		private void SetupFormSettingText()
		{
			// Every caption is looked up by its DISPLAY index, so calling this again after a
			// language toggle relabels the whole form.
			this.Text = FormDL4.GetDisplayText((int) FormDL4.DISPLAY.READY_TO_LOG);
			linkLabelInstruction.Text = FormDL4.GetDisplayText((int) FormDL4.DISPLAY.START_LOGGING_INST);
			menuItemBack.Text = FormDL4.GetDisplayText((int) FormDL4.DISPLAY.BACK);
			menuItemLog.Text = FormDL4.GetDisplayText((int) FormDL4.DISPLAY.LOG);
			menuItemStart.Text = FormDL4.GetDisplayText((int) FormDL4.DISPLAY.START);
			buttonCancel.Text = FormDL4.GetDisplayText((int) FormDL4.DISPLAY.CANCEL);
		}

		private void menuItemStart_Click(object sender, EventArgs e)
		{
			if (bFormLoaded == true)
			{
				bFormLoaded = false;
				inputPanelReadyToLog.Enabled = false;
				// The choice leaves the form only through this static field.
				FormDL4.StepCode = FormDL4.ActionCode.NEXT;
				this.Close();
			}
		}

		private void menuItemBack_Click(object sender, EventArgs e)
		{
			if (bFormLoaded == true)
			{
				bFormLoaded = false;
				inputPanelReadyToLog.Enabled = false;
				FormDL4.StepCode = FormDL4.ActionCode.BACK;
				this.Close();
			}
		}

		private void linkLabelInstruction_Click(object sender, EventArgs e)
		{
   			// The language is toggled first so the refresh below picks up the new text.
   			FormDL4.ToggleDisplayLanguage();
			SetupFormSettingText();
		}

		private void buttonCancel_Click(object sender, EventArgs e)
		{
			// Cancel does not check bFormLoaded, so it acts whenever it is tapped.
			bFormLoaded = false;
			inputPanelReadyToLog.Enabled = false;
			FormDL4.StepCode = FormDL4.ActionCode.CANCEL;
			this.Close();
		}

		#endregion events

		#region WindowsItems

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Child components are released only on an explicit Dispose, not during finalization.
			if (disposing == true)
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menuItemBack = new System.Windows.Forms.MenuItem();
			this.menuItemLog = new System.Windows.Forms.MenuItem();
			this.menuItemStart = new System.Windows.Forms.MenuItem();
			this.linkLabelInstruction = new System.Windows.Forms.LinkLabel();
			this.inputPanelReadyToLog = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
			this.buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.Add(this.menuItemBack);
			this.mainMenu1.MenuItems.Add(this.menuItemLog);
			// 
			// menuItemBack
			// 
			this.menuItemBack.Text = "<< Back";
			this.menuItemBack.Click += new System.EventHandler(this.menuItemBack_Click);
			// 
			// menuItemLog
			// 
			this.menuItemLog.MenuItems.Add(this.menuItemStart);
			this.menuItemLog.Text = "Log";
			// 
			// menuItemStart
			// 
			this.menuItemStart.Text = "Start";
			this.menuItemStart.Click += new System.EventHandler(this.menuItemStart_Click);
			// 
			// linkLabelInstruction
			// 
			this.linkLabelInstruction.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
			this.linkLabelInstruction.ForeColor = System.Drawing.Color.Black;
			this.linkLabelInstruction.Location = new System.Drawing.Point(0, 21);
			this.linkLabelInstruction.Name = "linkLabelInstruction";
			this.linkLabelInstruction.Size = new System.Drawing.Size(240, 101);
			this.linkLabelInstruction.TabIndex = 0;
			this.linkLabelInstruction.Text = "Tap \"Log > Start\" to begin logging, then close carriage to heat pipe.";
			this.linkLabelInstruction.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.linkLabelInstruction.Click += new System.EventHandler(this.linkLabelInstruction_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.Location = new System.Drawing.Point(84, 162);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(72, 20);
			this.buttonCancel.TabIndex = 1;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// FormReadyToLog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.ControlBox = false;
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.linkLabelInstruction);
			this.Menu = this.mainMenu1;
			this.Name = "FormReadyToLog";
			this.Text = "Ready To Log";
			this.Load += new System.EventHandler(this.FormReadyToLog_Load);
			this.ResumeLayout(false);

		}
		#endregion Windows Form Designer generated code
		#endregion WindowsItems
	}
}
