/*
 * Lets the user add text to the saved notes of FormDL4.JointReport while leaving what is already
 * there unchanged. On load, the free room is computed from the existing notes, and a counter under
 * the read-only box shows how much of it is left as the user types. Append joins the trimmed new
 * text to the old notes with a line break, writes the notes to file and sets bNotesAppended. Back
 * drops the new text after a Yes/No confirmation.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DL4m
{
	/// <summary>
	/// Adds text to the notes of the report in FormDL4.JointReport. The caller fills textBoxNotes
	/// with the report's notes before ShowDialog; they can't be changed here, only added to, up
	/// to the room FormNotes gives. bNotesAppended tells the caller the notes changed.
	/// </summary>
	public class FormAppendNotes : Form
	{
		public System.Windows.Forms.TextBox textBoxNotes;
		public bool bNotesAppended;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItemBack;
		private System.Windows.Forms.TextBox textBoxAppend;
		private System.Windows.Forms.LinkLabel linkLabelCharCount;
		private System.Windows.Forms.LinkLabel linkLabelWarning;
		private System.Windows.Forms.Button buttonAppend;
		private Microsoft.WindowsCE.Forms.InputPanel inputPanelAppendNotes;

		/// <summary>
		/// The room FormNotes gives (its MaxLength).
		/// </summary>
		private const int MaxNotesLength = 200;

		/// <summary>
		/// Set at the end of Load. Append and Back act only while it is true, and it is cleared
		/// before Close, so a second click during closing does nothing.
		/// </summary>
		private bool bFormLoaded;

		public FormAppendNotes()
		{
			InitializeComponent();
			bNotesAppended = false;
			bFormLoaded = false;
			this.linkLabelCharCount.TabStop = false;
		}

		// Setup Display Text --------------
		private void SetupFormSettingText()
		{
			this.Text = FormDL4.GetDisplayText(108);
			this.buttonAppend.Text = FormDL4.GetDisplayText(108);
			this.menuItemBack.Text = FormDL4.GetDisplayText(FormDL4.Text.LIT_BACK);
			this.linkLabelWarning.Text = FormDL4.GetDisplayText(109);
			this.linkLabelCharCount.Text = FormDL4.GetDisplayText(110) + " " + (this.textBoxAppend.MaxLength - this.textBoxAppend.TextLength).ToString() + " " + FormDL4.GetDisplayText(111);
		}

		// Setup Form ===
		private void FormAppendNotes_Load(object sender, EventArgs e)
		{
			// Whatever the saved notes leave of the room can be added.
			this.textBoxAppend.MaxLength = Math.Max(MaxNotesLength - this.textBoxNotes.TextLength, 0);
			// Example: saved notes of 150 characters leave room for 50. Notes of 230 characters
			// leave 0, and the box is then disabled so nothing can be typed.
			this.textBoxAppend.Enabled = this.textBoxAppend.MaxLength > 0;
			SetupFormSettingText();
			bFormLoaded = true;
		}

		// Append: the longer notes go into the report and its file ===
		private void buttonAppend_Click(object sender, EventArgs e)
		{
			if (bFormLoaded)
			{
				// Surrounding blanks are trimmed, so text made only of spaces counts as nothing
				// added.
				string strAdded = this.textBoxAppend.Text.Trim();
				if (strAdded != "")
				{
					// Old and new text are joined with CR LF. With no saved notes the new text
					// stands alone, so the notes never begin with an empty line. strNotes is set
					// before WriteNotesToFile is called.
					FormDL4.JointReport.strNotes = (this.textBoxNotes.Text == "") ? strAdded : this.textBoxNotes.Text + "\r\n" + strAdded;
					FormDL4.JointReport.WriteNotesToFile();
					bNotesAppended = true;
				}
				// Reached even when nothing was added, so Append with an empty box just closes and
				// leaves bNotesAppended false.
				bFormLoaded = false;
				this.inputPanelAppendNotes.Enabled = false;
				Close();
			}
		}

		// Back: new text not appended is dropped, once the user confirms ===
		private void menuItemBack_Click(object sender, EventArgs e)
		{
			if (bFormLoaded)
			{
				if (this.textBoxAppend.Text.Trim() != "")
				{
					// No is the default button; only Yes leaves and loses the typed text.
					if (DialogResult.Yes != MessageBox.Show(FormDL4.GetDisplayText(112), FormDL4.GetDisplayText(113), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
						return;
				}
				bFormLoaded = false;
				this.inputPanelAppendNotes.Enabled = false;
				Close();
			}
		}

		// Toggle display language ==========
		private void linkLabelCharCount_Click(object sender, EventArgs e)
		{
			// The counter label also switches the display language, and the texts and count are
			// rebuilt in the new language.
			FormDL4.ToggleDisplayLanguage();
			SetupFormSettingText();
		}

		// Edit has changed, update character count ===
		private void textBoxAppend_TextChanged(object sender, EventArgs e)
		{
			// Example: with MaxLength 50 and 12 characters typed, the count shows 38.
			this.linkLabelCharCount.Text = FormDL4.GetDisplayText(110) + " " + (this.textBoxAppend.MaxLength - this.textBoxAppend.TextLength).ToString() + " " + FormDL4.GetDisplayText(111);
		}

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
			this.textBoxNotes = new System.Windows.Forms.TextBox();
			this.textBoxAppend = new System.Windows.Forms.TextBox();
			this.linkLabelCharCount = new System.Windows.Forms.LinkLabel();
			this.linkLabelWarning = new System.Windows.Forms.LinkLabel();
			this.buttonAppend = new System.Windows.Forms.Button();
			this.inputPanelAppendNotes = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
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
			// textBoxNotes
			// 
			this.textBoxNotes.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.textBoxNotes.Location = new System.Drawing.Point(18, 3);
			this.textBoxNotes.Multiline = true;
			this.textBoxNotes.Name = "textBoxNotes";
			this.textBoxNotes.ReadOnly = true;
			this.textBoxNotes.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.textBoxNotes.Size = new System.Drawing.Size(206, 80);
			this.textBoxNotes.TabIndex = 4;
			this.textBoxNotes.TabStop = false;
			// 
			// linkLabelCharCount
			// 
			this.linkLabelCharCount.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.linkLabelCharCount.ForeColor = System.Drawing.Color.Black;
			this.linkLabelCharCount.Location = new System.Drawing.Point(0, 86);
			this.linkLabelCharCount.Name = "linkLabelCharCount";
			this.linkLabelCharCount.Size = new System.Drawing.Size(240, 16);
			this.linkLabelCharCount.TabIndex = 2;
			this.linkLabelCharCount.Text = "You can add 200 characters";
			this.linkLabelCharCount.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.linkLabelCharCount.Click += new System.EventHandler(this.linkLabelCharCount_Click);
			// 
			// textBoxAppend
			// 
			this.textBoxAppend.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.textBoxAppend.Location = new System.Drawing.Point(18, 104);
			this.textBoxAppend.MaxLength = 200;
			this.textBoxAppend.Multiline = true;
			this.textBoxAppend.Name = "textBoxAppend";
			this.textBoxAppend.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.textBoxAppend.Size = new System.Drawing.Size(206, 80);
			this.textBoxAppend.TabIndex = 0;
			this.textBoxAppend.TextChanged += new System.EventHandler(this.textBoxAppend_TextChanged);
			// 
			// linkLabelWarning
			// 
			this.linkLabelWarning.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.linkLabelWarning.ForeColor = System.Drawing.Color.Red;
			this.linkLabelWarning.Location = new System.Drawing.Point(0, 188);
			this.linkLabelWarning.Name = "linkLabelWarning";
			this.linkLabelWarning.Size = new System.Drawing.Size(240, 44);
			this.linkLabelWarning.TabIndex = 3;
			this.linkLabelWarning.TabStop = false;
			this.linkLabelWarning.Text = "Once appended, notes cannot be changed or deleted.";
			this.linkLabelWarning.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// buttonAppend
			// 
			this.buttonAppend.Location = new System.Drawing.Point(47, 236);
			this.buttonAppend.Name = "buttonAppend";
			this.buttonAppend.Size = new System.Drawing.Size(147, 22);
			this.buttonAppend.TabIndex = 1;
			this.buttonAppend.Text = "Append Notes";
			this.buttonAppend.Click += new System.EventHandler(this.buttonAppend_Click);
			// 
			// FormAppendNotes
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.ControlBox = false;
			this.Controls.Add(this.buttonAppend);
			this.Controls.Add(this.linkLabelWarning);
			this.Controls.Add(this.textBoxAppend);
			this.Controls.Add(this.linkLabelCharCount);
			this.Controls.Add(this.textBoxNotes);
			this.Menu = this.mainMenu1;
			this.Name = "FormAppendNotes";
			this.Text = "Append Notes";
			this.Load += new System.EventHandler(this.FormAppendNotes_Load);
			this.ResumeLayout(false);
		}
	}
}
