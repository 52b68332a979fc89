namespace DL4m
{
    partial class FormAbout
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.PictureBox pictureBoxLogo;
        private System.Windows.Forms.Label labelCopyright;
        private Microsoft.WindowsCE.Forms.InputPanel inputPanelAbout;
        private System.Windows.Forms.Timer timerAbout;
        private System.Windows.Forms.MenuItem menuItemBack;
        private System.Windows.Forms.MenuItem menuItemMore;
        private System.Windows.Forms.MenuItem menuItemZeroPressure;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAbout));
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menuItemBack = new System.Windows.Forms.MenuItem();
            this.menuItemMore = new System.Windows.Forms.MenuItem();
            this.menuItemZeroPressure = new System.Windows.Forms.MenuItem();
            this.pictureBoxLogo = new System.Windows.Forms.PictureBox();
            this.labelCopyright = new System.Windows.Forms.Label();
            this.inputPanelAbout = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
            this.timerAbout = new System.Windows.Forms.Timer();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.menuItemBack);
            this.mainMenu1.MenuItems.Add(this.menuItemMore);
            // 
            // menuItemBack
            // 
            this.menuItemBack.Text = "<< Back";
            this.menuItemBack.Click += new System.EventHandler(this.menuItemBack_Click);
            // 
            // menuItemMore
            // 
            this.menuItemMore.MenuItems.Add(this.menuItemZeroPressure);
            this.menuItemMore.Text = "More...";
            this.menuItemMore.Popup += new System.EventHandler(this.menuItemMore_Popup);
            // 
            // menuItemZeroPressure
            // 
            this.menuItemZeroPressure.Text = "Zero Pressure Offset...";
            this.menuItemZeroPressure.Click += new System.EventHandler(this.menuItemZeroPressure_Click);
            // 
            // pictureBoxLogo
            // 
            this.pictureBoxLogo.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxLogo.Image")));
            this.pictureBoxLogo.Location = new System.Drawing.Point(96, 23);
            this.pictureBoxLogo.Name = "pictureBoxLogo";
            this.pictureBoxLogo.Size = new System.Drawing.Size(48, 48);
            this.pictureBoxLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxLogo.Click += new System.EventHandler(this.pictureBoxLogo_Click);
            // 
            // labelCopyright
            // 
            this.labelCopyright.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelCopyright.Location = new System.Drawing.Point(0, 82);
            this.labelCopyright.Name = "labelCopyright";
            this.labelCopyright.Size = new System.Drawing.Size(240, 184);
            this.labelCopyright.Text = "AlreTix DL4m\r\nv0.0.0\r\nCopyright © 2011\r\nAlreTix Manufacturing, Inc.\r\nwww.alretix.example";
            this.labelCopyright.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // timerAbout
            // 
            this.timerAbout.Interval = 200;
            this.timerAbout.Tick += new System.EventHandler(this.timerAbout_Tick);
            // 
            // FormAbout
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Controls.Add(this.labelCopyright);
            this.Controls.Add(this.pictureBoxLogo);
            this.Menu = this.mainMenu1;
            this.Name = "FormAbout";
            this.Text = "About";
            this.Load += new System.EventHandler(this.FormAbout_Load);
            this.ResumeLayout(false);
        }
    }
}
