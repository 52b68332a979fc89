using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DL4m
{
	/// <summary>
	/// A list to tap one item from. The caller calls SetupTouchList, then ShowDialog, then reads
	/// SelectedInx: the index tapped, or -1 when the form was left with Back.
	/// </summary>
	public class FormTouchList : Form
	{
		public int SelectedInx;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItemBack;
		private System.Windows.Forms.ListBox listBoxItems;

		/// <summary>
		/// A tap closes the form only after Load, so the selection set up beforehand does not.
		/// </summary>
		private bool bFormLoaded;

		public FormTouchList()
		{
			InitializeComponent();
			SelectedInx = -1;
			bFormLoaded = false;
		}

		public void SetupTouchList(string strTitle, List<string> items, int selected)
		{
			this.Text = strTitle;
			this.listBoxItems.BeginUpdate();
			this.listBoxItems.Items.Clear();
			foreach (string strItem in items)
			{
				this.listBoxItems.Items.Add(strItem);
			}
			this.listBoxItems.EndUpdate();
			this.listBoxItems.SelectedIndex = selected;
			SelectedInx = -1;
		}

		private void FormTouchList_Load(object sender, EventArgs e)
		{
			this.menuItemBack.Text = FormDL4.GetDisplayText(FormDL4.Text.LIT_BACK);
			bFormLoaded = true;
		}

		// Item tapped ===
		private void listBoxItems_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (bFormLoaded && this.listBoxItems.SelectedIndex != -1)
			{
				bFormLoaded = false;
				SelectedInx = this.listBoxItems.SelectedIndex;
				Close();
			}
		}

		// Back: no choice ===
		private void menuItemBack_Click(object sender, EventArgs e)
		{
			if (bFormLoaded)
			{
				bFormLoaded = false;
				SelectedInx = -1;
				Close();
			}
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
			this.menuItemBack = new System.Windows.Forms.MenuItem();
			this.listBoxItems = new System.Windows.Forms.ListBox();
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
			// listBoxItems
			// 
			this.listBoxItems.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.listBoxItems.Location = new System.Drawing.Point(0, 0);
			this.listBoxItems.Name = "listBoxItems";
			this.listBoxItems.Size = new System.Drawing.Size(240, 268);
			this.listBoxItems.TabIndex = 0;
			this.listBoxItems.SelectedIndexChanged += new System.EventHandler(this.listBoxItems_SelectedIndexChanged);
			// 
			// FormTouchList
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.ControlBox = false;
			this.Controls.Add(this.listBoxItems);
			this.Menu = this.mainMenu1;
			this.Name = "FormTouchList";
			this.Text = "Open...";
			this.Load += new System.EventHandler(this.FormTouchList_Load);
			this.ResumeLayout(false);
		}
	}
}
