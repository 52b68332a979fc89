/*
 * Runs the optional notes step of a multi-step flow. It edits FormDL4.appRegistry.Notes in a
 * 200-character box and shows a live count of characters left. Back discards edits and Next saves
 * the trimmed text; both record the step result in FormDL4's static fields and close. Clicking the
 * count label toggles the display language.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DL4m
{
	public class FormNotes : Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItemBack;
		private System.Windows.Forms.MenuItem menuItemNext;
		private System.Windows.Forms.TextBox textBoxNotes;
		private System.Windows.Forms.LinkLabel linkLabelMoreChar;
		private Microsoft.WindowsCE.Forms.InputPanel inputPanelNotes;
		private System.Windows.Forms.LinkLabel linkLabelCharCount;

		/// <summary>
		/// Set true only at the end of Load and cleared by Back or Next, so menu clicks before Load
		/// or after closing has begun are ignored.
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
			this.textBoxNotes = new System.Windows.Forms.TextBox();
			this.linkLabelMoreChar = new System.Windows.Forms.LinkLabel();
			this.inputPanelNotes = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
			this.linkLabelCharCount = new System.Windows.Forms.LinkLabel();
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
			// textBoxNotes
			// 
			this.textBoxNotes.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.textBoxNotes.Location = new System.Drawing.Point(18, 20);
			this.textBoxNotes.MaxLength = 200;
			this.textBoxNotes.Multiline = true;
			this.textBoxNotes.Name = "textBoxNotes";
			this.textBoxNotes.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.textBoxNotes.Size = new System.Drawing.Size(206, 134);
			this.textBoxNotes.TabIndex = 0;
			this.textBoxNotes.TextChanged += new System.EventHandler(this.textBoxNotes_TextChanged);
			// 
			// linkLabelMoreChar
			// 
			this.linkLabelMoreChar.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.linkLabelMoreChar.ForeColor = System.Drawing.SystemColors.WindowText;
			this.linkLabelMoreChar.Location = new System.Drawing.Point(0, 156);
			this.linkLabelMoreChar.Name = "linkLabelMoreChar";
			this.linkLabelMoreChar.Size = new System.Drawing.Size(240, 47);
			this.linkLabelMoreChar.TabIndex = 1;
			this.linkLabelMoreChar.Text = "More characters can be appeneded after joint is made.";
			this.linkLabelMoreChar.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// linkLabelCharCount
			// 
			this.linkLabelCharCount.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.linkLabelCharCount.ForeColor = System.Drawing.Color.Black;
			this.linkLabelCharCount.Location = new System.Drawing.Point(0, 3);
			this.linkLabelCharCount.Name = "linkLabelCharCount";
			this.linkLabelCharCount.Size = new System.Drawing.Size(240, 13);
			this.linkLabelCharCount.TabIndex = 2;
			this.linkLabelCharCount.Text = "Number of characters left: ";
			this.linkLabelCharCount.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.linkLabelCharCount.Click += new System.EventHandler(this.linkLabelCharCount_Click);
			// 
			// FormNotes
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.ControlBox = false;
			this.Controls.Add(this.linkLabelCharCount);
			this.Controls.Add(this.linkLabelMoreChar);
			this.Controls.Add(this.textBoxNotes);
			this.Menu = this.mainMenu1;
			this.Name = "FormNotes";
			this.Text = "Notes (Optional)";
			this.Load += new System.EventHandler(this.FormNotes_Load);
			this.ResumeLayout(false);
		}

		public FormNotes()
		{
			InitializeComponent();
			// Because TextChanged is already wired, setting the text here fills in the count label
			// before Load runs.
			this.textBoxNotes.Text = FormDL4.appRegistry.Notes.Trim();
			bFormLoaded = false;
			this.linkLabelCharCount.TabStop = false; // TITLE
		}

		// Setup Display Text --------------
		private void SetupFormSettingText()
		{
			this.Text = FormDL4.GetDisplayText(FormDL4.Text.LIT_NOTES);
			this.menuItemBack.Text = FormDL4.GetDisplayText(FormDL4.Text.LIT_BACK);
			this.menuItemNext.Text = FormDL4.GetDisplayText(FormDL4.Text.LIT_NEXT);
			this.linkLabelMoreChar.Text = FormDL4.GetDisplayText(FormDL4.Text.MSG_FIELDS_CAN_BE);
			// Characters left is MaxLength minus TextLength: 37 typed characters show 200 - 37 =
			// 163.
			this.linkLabelCharCount.Text = FormDL4.GetDisplayText(FormDL4.Text.LIT_NUM_CHARACTERS) + (this.textBoxNotes.MaxLength - this.textBoxNotes.TextLength).ToString();
		}

		// Back ---
		private void menuItemBack_Click(object sender, System.EventArgs e)
		{
			if (bFormLoaded)
			{
				bFormLoaded = false;
				this.inputPanelNotes.Enabled = false;
				// Back does not save the notes, and it resets ParametersEntered to 0.
				FormDL4.appRegistry.ParametersEntered = 0;
				FormDL4.StepCode = FormDL4.ActionCode.BACK;
				FormDL4.bBackFromNotesForm = true;
				Close();
			}
		}

		// Next ---
		private void menuItemNext_Click(object sender, System.EventArgs e)
		{
			if (bFormLoaded)
			{
				// The trimmed text is written back to the box so the saved value and the value
				// shown match.
				this.textBoxNotes.Text = this.textBoxNotes.Text.Trim();
				FormDL4.appRegistry.Notes = this.textBoxNotes.Text;
				bFormLoaded = false;
				this.inputPanelNotes.Enabled = false;
				FormDL4.StepCode = FormDL4.ActionCode.NEXT;
				FormDL4.bBackFromNotesForm = false;
				Close();
			}
		}

		// Toggle display language ==========
		private void linkLabelCharCount_Click(object sender, EventArgs e)
		{
			// The count label doubles as the language toggle, so every caption is rebuilt in the
			// new language.
			FormDL4.ToggleDisplayLanguage();
			SetupFormSettingText();
		}

		// Edit has changed, update character count ===
		private void textBoxNotes_TextChanged(object sender, EventArgs e)
		{
			// Same count as in SetupFormSettingText, recomputed on every edit.
			this.linkLabelCharCount.Text = FormDL4.GetDisplayText(FormDL4.Text.LIT_NUM_CHARACTERS) + (this.textBoxNotes.MaxLength - this.textBoxNotes.TextLength).ToString();
		}

		// Setup Form ===
		private void FormNotes_Load(object sender, EventArgs e)
		{
			SetupFormSettingText();
			bFormLoaded = true;
		}

	}
}
