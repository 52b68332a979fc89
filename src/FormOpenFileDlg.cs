/*
 * Does all its work in Load. It lists the .dl4 files in strReportFolder, newest name first and
 * capped at 2000, with a Delete entry added last, in a FormTouchList. A file choice sets
 * strFileName to its full path, and the form then closes itself. Choosing Delete removes the whole
 * folder after two confirmations. The caller must set strReportFolder before showing the form,
 * because an empty folder makes Load do nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace DL4m
{
	public class FormOpenFileDlg : Form
	{
		public string strReportFolder;
		/// <summary>
		/// Result for the caller; it stays empty when nothing is picked or Delete is chosen.
		/// </summary>
		public string strFileName;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MainMenu mainMenu1;

		public FormOpenFileDlg()
		{
			InitializeComponent();
			strReportFolder = "";
		}

		// WHEN USER PRESSED OPEN IN FORM 0 ===
		private void FormOpenFileDlg_Load(object sender, EventArgs e)
		{
			this.Text = FormDL4.GetDisplayText(FormDL4.Text.LIT_OPEN);
			strFileName = "";

			if (strReportFolder != "")
			{
				Cursor.Current = Cursors.WaitCursor;
				List<string> reportFiles = new List<string>();

				reportFiles.Clear();
				foreach (string strFile in System.IO.Directory.GetFiles(strReportFolder, "*" + ".dl4"))
				{
					// The first four characters of each name are dropped from the list, and "DL4 "
					// is put back when the full path is built.
					reportFiles.Add(System.IO.Path.GetFileName(strFile).Substring(4));
				}

				// Names are sorted in descending string order, so "b.dl4" is listed before
				// "a.dl4".
				reportFiles = reportFiles.OrderByDescending(x => x).ToList();

				const int MaxAllowed = 2000;
				int n = reportFiles.Count;
				bool bRemovedItems = false;
				// With 2150 files, RemoveRange(2000, 150) keeps the first 2000 and drops the 150
				// that sort lowest; the flag triggers a warning.
				if (n > MaxAllowed)
				{
					reportFiles.RemoveRange(MaxAllowed, n - MaxAllowed);
					bRemovedItems = true;
				}

				// Delete must stay last, since a selected index equal to Count - 1 is read as
				// Delete.
				reportFiles.Add(FormDL4.GetDisplayText(FormDL4.Text.LIT_DELETE)); // LAST ONE !! ====

				// A count above 1 means at least one file besides the Delete entry.
				if (reportFiles.Count > 1)
				{
					FormTouchList oDlgTouch = new FormTouchList();
					oDlgTouch.SetupTouchList(FormDL4.GetDisplayText(FormDL4.Text.LIT_OPEN), reportFiles, -1);
					if (bRemovedItems)
					{
						MessageBox.Show(FormDL4.GetDisplayText(FormDL4.Text.MSG_MAX_ALLOWED) + "\n\n" + FormDL4.GetDisplayText(FormDL4.Text.MSG_REMOVED_OLDEST_FILE), FormDL4.GetDisplayText(FormDL4.Text.MSG_INFORMATION), MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
					}
					Cursor.Current = Cursors.Default;
					oDlgTouch.ShowDialog();
					if (oDlgTouch.SelectedInx == (reportFiles.Count - 1))
					{
						// Delete ALL FILES ===
						// CONFIRM USER REALLY WANTS TO DO THIS !!! ====
						DeleteAllfiles();
					} else if (oDlgTouch.SelectedInx != -1)
					{
						// Any other index except -1 maps straight back to a file name in the list.
						strFileName = strReportFolder + @"\DL4 " + reportFiles[oDlgTouch.SelectedInx];
					}
					oDlgTouch.Dispose();
				} else
				{
					Cursor.Current = Cursors.Default;
					MessageBox.Show(FormDL4.GetDisplayText(FormDL4.Text.MSG_NO_FILES), FormDL4.GetDisplayText(FormDL4.Text.LIT_OPEN));
				}

				Close();
			}
		}

		private void DeleteAllfiles()
		{
			// CONFIRM USER ACTION ===
			if (DialogResult.Yes == MessageBox.Show(FormDL4.GetDisplayText(FormDL4.Text.MSG_DO_YOU_WISH), FormDL4.GetDisplayText(FormDL4.Text.LIT_CONFIRM), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
			{
				if (DialogResult.Yes == MessageBox.Show(FormDL4.GetDisplayText(FormDL4.Text.MSG_ARE_YOU_SURE), FormDL4.GetDisplayText(FormDL4.Text.LIT_CONFIRM), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2))
				{
					try
					{
						// Deletes the folder recursively, including any non-.dl4 contents; only
						// IOException is caught and shown.
						System.IO.Directory.Delete(strReportFolder, true);
					} catch (System.IO.IOException exc)
					{
						MessageBox.Show(exc.Message, FormDL4.GetDisplayText(FormDL4.Text.LIT_DELETE));
					}

				}
			}
			Close();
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
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.SuspendLayout();
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.ControlBox = false;
			this.Menu = this.mainMenu1;
			this.Name = "FormOpenFileDlg";
			this.Text = "Open...";
			this.Load += new System.EventHandler(this.FormOpenFileDlg_Load);
			this.ResumeLayout(false);
		}
	}
}
