/*
 * Collects the pipe for a butt fusion joint and passes it on through FormDL4.appRegistry. Load
 * fills the controls from the saved registry values and chooses which panels show: size and wall,
 * or a typed pipe area when the spec code is 12, plus the interfacial-pressure boxes when
 * bEnterIFP holds. Next converts size and wall to inches through PipeMaterial and computes the
 * area. It refuses a zero area, then writes the entries, the area and the report text back to the
 * registry and closes with StepCode NEXT. The inner pipe pass leaves pipeAreaInInches and
 * strPipeDataForReport behind for the outer pass to extend, so the inner pass must run first.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace DL4m
{
	/// <summary>
	/// Setup step 2 for butt fusion: the pipe, or for dual containment the inner pipe and then the
	/// outer pipe (the same form shown twice, DualContainmentPipeType 1 then 2).
	/// </summary>
	public class FormPipeButt : Form
	{
		KeyProcess processKey = new KeyProcess();
		/// <summary>
		/// Supplies the material list and the inch conversions and area calculation that Next
		/// checks before saving anything.
		/// </summary>
		PipeMaterial pipeMaterial = new PipeMaterial();
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItemBack;
		private System.Windows.Forms.MenuItem menuItemNext;
		private Microsoft.WindowsCE.Forms.InputPanel inputPanelPipe;
		private System.Windows.Forms.LinkLabel linkLabelMaterial;
		private System.Windows.Forms.ComboBox comboBoxMaterial;
		private System.Windows.Forms.TextBox textBoxUnlistedMaterial;
		private System.Windows.Forms.Panel panelSizeAndWall;
		private System.Windows.Forms.Label labelSize;
		private System.Windows.Forms.TextBox textBoxSize;
		private System.Windows.Forms.ComboBox comboBoxSizeUnit;
		private System.Windows.Forms.Label labelWallThickness;
		private System.Windows.Forms.TextBox textBoxWallThickness;
		private System.Windows.Forms.ComboBox comboBoxWallThicknessUnit;
		private System.Windows.Forms.Panel panelPipeArea;
		private System.Windows.Forms.Label labelPipeArea;
		private System.Windows.Forms.TextBox textBoxPipeArea;
		private System.Windows.Forms.ComboBox comboBoxPipeAreaUnit;
		private System.Windows.Forms.Panel panelIFP;
		private System.Windows.Forms.Label labelIFP;
		private System.Windows.Forms.Label labelBead;
		private System.Windows.Forms.TextBox textBoxBead;
		private System.Windows.Forms.Label labelSoak;
		private System.Windows.Forms.TextBox textBoxSoak;
		private System.Windows.Forms.Label labelFuse;
		private System.Windows.Forms.TextBox textBoxFuse;
		private System.Windows.Forms.Label labelCool;
		private System.Windows.Forms.TextBox textBoxCool;
		/// <summary>
		/// Set at the end of Load and cleared by Back or Next, so a second menu click while the
		/// form is closing does nothing.
		/// </summary>
		private bool bFormLoaded;
		/// <summary>
		/// True only when the spec code is 12; the pipe area is then typed directly instead of
		/// being derived from size and wall.
		/// </summary>
		private bool bMiter;
		/// <summary>
		/// No standard gives the interfacial pressures of Dual Containment, Other and Miter: they
		/// are entered with the last (or only) pipe.
		/// </summary>
		private bool bEnterIFP;

		public FormPipeButt()
		{
			InitializeComponent();
			// The material label doubles as the language toggle.
			linkLabelMaterial.TabStop = false;
			// Filled once per form instance; SetupFormSettingText later replaces only the final
			// item, so the list must end with the unlisted entry.
			pipeMaterial.LoadPipeMaterialList(comboBoxMaterial);
		}

		/// <summary>
		/// A number typed into an entry box, read in the current culture; 0 when blank or
		/// unreadable. FormMachine and FormParameters read their entries with it too.
		/// </summary>
		public static double GetEnteredValue(string strValue)
		{
			try
			{
				// A null string throws in Trim, and the bare catch turns that into 0, the same as
				// a format or overflow error.
				return Convert.ToDouble(strValue.Trim());
			}
			catch
			{
				return 0;
			}
		}

		// Setup Form: the last entries are offered again on every show ===
		private void FormPipeButt_Load(object sender, EventArgs e)
		{
			int code = FormDL4.appRegistry.FusionTypeSpecCode;
			bMiter = (code == 12);
			// The inner pipe (type 1) never takes pressures, so for dual containment they are
			// asked for only on the outer pass.
			bEnterIFP = (code == 8 || code == 9 || code == 12) && FormDL4.appRegistry.DualContainmentPipeType != 1;
			panelSizeAndWall.Visible = !bMiter;
			panelPipeArea.Visible = bMiter;
			panelIFP.Visible = bEnterIFP;

			int inx = comboBoxMaterial.Items.IndexOf(FormDL4.appRegistry.PipeMaterial);
			// The saved material text wins; when IndexOf returns -1 the saved index is used
			// instead.
			comboBoxMaterial.SelectedIndex = (inx > -1) ? inx : FormDL4.appRegistry.MaterialInx;
			textBoxUnlistedMaterial.Text = FormDL4.appRegistry.UnlistedMaterial;
			textBoxSize.Text = FormDL4.appRegistry.PipeSize;
			// Math.Max turns an unknown saved unit (-1) into the first item, "\" IPS"; the wall
			// unit below falls back to "DR" the same way.
			comboBoxSizeUnit.SelectedIndex = Math.Max(0, comboBoxSizeUnit.Items.IndexOf(FormDL4.appRegistry.PipeSizeUnit));
			textBoxWallThickness.Text = FormDL4.appRegistry.WallThickness;
			comboBoxWallThicknessUnit.SelectedIndex = Math.Max(0, comboBoxWallThicknessUnit.Items.IndexOf(FormDL4.appRegistry.WallThicknessUnit));
			textBoxPipeArea.Text = FormDL4.appRegistry.MiterPipeArea;
			textBoxBead.Text = FormDL4.appRegistry.BeadIFpressure;
			textBoxSoak.Text = FormDL4.appRegistry.SoakIFpressure;
			textBoxFuse.Text = FormDL4.appRegistry.FuseIFpressure;
			textBoxCool.Text = FormDL4.appRegistry.CoolIFpressure;
			// Must follow the material selection, because it rebuilds the last material item and
			// restores the current index. It also fills the pipe-area unit list, which is still
			// empty before this call, so that list's index is set only afterwards.
			SetupFormSettingText();
			// Any saved index other than 0 maps to 1, the second unit added.
			comboBoxPipeAreaUnit.SelectedIndex = (FormDL4.appRegistry.MiterPipeAreaUnitInx == 0) ? 0 : 1;
			bFormLoaded = true;
		}

		private void SetupFormSettingText()
		{
			if (FormDL4.appRegistry.DualContainmentPipeType == 1)
				Text = FormDL4.GetDisplayText(144);    //"Inner Pipe"
			else if (FormDL4.appRegistry.DualContainmentPipeType == 2)
				Text = FormDL4.GetDisplayText(143);    //"Outer Pipe"
			else
				Text = FormDL4.GetDisplayText(44);    //"Pipe"
			linkLabelMaterial.Text = FormDL4.GetDisplayText(36);    //"Material:"
			labelSize.Text = FormDL4.GetDisplayText(37);    //"Size:"
			labelWallThickness.Text = FormDL4.GetDisplayText(38);    //"Wall Thickness:"
			labelPipeArea.Text = FormDL4.GetDisplayText(161) + ":";    //"Pipe Area"
			labelIFP.Text = FormDL4.GetDisplayText(39) + " (" + FormDL4.appRegistry.PressureUnitText + ")";
			labelBead.Text = FormDL4.GetDisplayText(40) + ":";
			labelSoak.Text = FormDL4.GetDisplayText(41) + ":";
			labelFuse.Text = FormDL4.GetDisplayText(42) + ":";
			labelCool.Text = FormDL4.GetDisplayText(43) + ":";
			menuItemBack.Text = FormDL4.GetDisplayText(8);
			menuItemNext.Text = FormDL4.GetDisplayText(9);

			// The last material is the unlisted entry; only its text is translated.
			int inx = comboBoxMaterial.SelectedIndex;
			// Removes the last item in whatever language it is currently in and adds it back
			// translated. The index is saved first because removing the selected item can clear
			// the selection.
			comboBoxMaterial.Items.RemoveAt(comboBoxMaterial.Items.Count - 1);
			comboBoxMaterial.Items.Add(FormDL4.GetDisplayText(19));
			comboBoxMaterial.SelectedIndex = inx;

			inx = comboBoxPipeAreaUnit.SelectedIndex;
			// Index 0 is always the square-inch text and index 1 the square-millimetre text,
			// matching the division in Next.
			comboBoxPipeAreaUnit.Items.Clear();
			comboBoxPipeAreaUnit.Items.Add(FormDL4.InchSqDisplayedText());
			comboBoxPipeAreaUnit.Items.Add(FormDL4.mmSqDisplayedText());
			comboBoxPipeAreaUnit.SelectedIndex = inx;
		}

		// Back ---
		private void menuItemBack_Click(object sender, EventArgs e)
		{
			if (bFormLoaded)
			{
				bFormLoaded = false;
				// Hides the soft keyboard so it is not left up for the next step.
				inputPanelPipe.Enabled = false;
				FormDL4.StepCode = FormDL4.ActionCode.BACK;
				Close();
			}
		}

		// Next ---
		private void menuItemNext_Click(object sender, EventArgs e)
		{
			if (bFormLoaded)
			{
				int code = FormDL4.appRegistry.FusionTypeSpecCode;
				string strSizeUnit = comboBoxSizeUnit.SelectedItem.ToString();
				string strWallUnit = comboBoxWallThicknessUnit.SelectedItem.ToString();
				double ODinInches = pipeMaterial.GetPipeODinInches(textBoxSize.Text.Trim(), strSizeUnit);
				// Needs ODinInches, so the size must be converted before the wall.
				double WTinInches = pipeMaterial.GetPipeWTinInches(textBoxWallThickness.Text.Trim(), strWallUnit, ODinInches, code);
				// Computed even for a miter joint, where the typed area then replaces it.
				double area = pipeMaterial.CalculatePipeArea(WTinInches, ODinInches);
				if (bMiter)
				{
					// 645.16 mm² to the square inch.
					area = GetEnteredValue(textBoxPipeArea.Text);
					// For example, 1000 mm² gives 1000 / 645.16 ≈ 1.55 in².
					if (comboBoxPipeAreaUnit.SelectedIndex != 0) area = area / 645.16;
				}
				// A blank or unknown size or wall gives no area, and no pressure can be computed.
				if (area <= 0)
				{
					// The message shows the pipe-area label with 0 under the form's title. Nothing
					// is saved and the form stays open for correction.
					MessageBox.Show(FormDL4.GetDisplayText(161) + ": 0", Text);
					return;
				}

				FormDL4.appRegistry.MaterialInx = comboBoxMaterial.SelectedIndex;
				FormDL4.appRegistry.PipeMaterial = comboBoxMaterial.SelectedItem.ToString().Trim();
				FormDL4.appRegistry.UnlistedMaterial = textBoxUnlistedMaterial.Text.Trim();
				FormDL4.appRegistry.PipeSize = textBoxSize.Text.Trim();
				FormDL4.appRegistry.PipeSizeUnit = strSizeUnit;
				FormDL4.appRegistry.WallThickness = textBoxWallThickness.Text.Trim();
				FormDL4.appRegistry.WallThicknessUnit = strWallUnit;
				// Written as invariant-culture text so the digits do not depend on the device
				// culture; for example, 4.5 in is stored as 114.3 mm.
				FormDL4.appRegistry.ODinMM = (ODinInches * 25.4).ToString(CultureInfo.InvariantCulture);
				FormDL4.appRegistry.wallThicknessInMM = (WTinInches * 25.4).ToString(CultureInfo.InvariantCulture);
				if (bMiter)
				{
					FormDL4.appRegistry.MiterPipeArea = textBoxPipeArea.Text.Trim();
					FormDL4.appRegistry.MiterPipeAreaUnitInx = comboBoxPipeAreaUnit.SelectedIndex;
				}
				// Both rings of a dual containment joint are fused at once: the outer pipe adds its
				// area to the inner pipe's, kept when the inner pipe was entered.
				if (FormDL4.appRegistry.DualContainmentPipeType == 2)
					area = area + GetEnteredValue(FormDL4.appRegistry.pipeAreaInInches);
				// Stored in the current culture, the same culture GetEnteredValue uses when the
				// outer pass reads it back. For example, an inner pipe of 10 in² and an outer pipe
				// of 25 in² store 35.
				FormDL4.appRegistry.pipeAreaInInches = area.ToString();

				if (code == 8 || code == 9 || code == 12)
				{
					// No standard gives a heater range for these.
					FormDL4.appRegistry.MinSpecHeaterTemp = "";
					FormDL4.appRegistry.MaxSpecMinSpecHeaterTemp = "";
				}
				if (bEnterIFP)
				{
					// A blank phase is not used.
					FormDL4.appRegistry.BeadIFpressure = textBoxBead.Text.Trim();
					FormDL4.appRegistry.SoakIFpressure = textBoxSoak.Text.Trim();
					FormDL4.appRegistry.FuseIFpressure = textBoxFuse.Text.Trim();
					FormDL4.appRegistry.CoolIFpressure = textBoxCool.Text.Trim();
				}
				// Runs after the registry holds the new material, size and wall, because
				// AssemblePipeInfo reads them from there.
				AssemblePipeInfo();
				// The inner pipe is not the last one.
				if (FormDL4.appRegistry.DualContainmentPipeType != 1) FormDL4.appRegistry.ParametersEntered = 1;

				bFormLoaded = false;
				inputPanelPipe.Enabled = false;
				FormDL4.StepCode = FormDL4.ActionCode.NEXT;
				Close();
			}
		}

		/// <summary>
		/// The pipe for the report: material, then size and wall (or the miter pipe area). The outer
		/// pipe of a dual containment joint is added after the inner one.
		/// </summary>
		private void AssemblePipeInfo()
		{
			string strData;
			// The last list item is the unlisted entry, so the report shows the typed name instead
			// of the list text.
			if (comboBoxMaterial.SelectedIndex == comboBoxMaterial.Items.Count - 1)
				strData = FormDL4.appRegistry.UnlistedMaterial;
			else
				strData = FormDL4.appRegistry.PipeMaterial;

			// For example 4" IPS DR 11, 110mm OD 10mm WT, or Pipe Area: 12 in².
			if (bMiter)
				strData = strData + "\r\n" + FormDL4.strIndentSpacing + FormDL4.GetDisplayText(161) + ": " + FormDL4.GetMiterPipeAreaAndUnit();
			else
				strData = strData + "\r\n" + FormDL4.strIndentSpacing + FormDL4.appRegistry.PipeSize + FormDL4.appRegistry.PipeSizeUnit + " "
					+ (FormDL4.appRegistry.WallThicknessUnit == "DR" ? "DR " + FormDL4.appRegistry.WallThickness : FormDL4.appRegistry.WallThickness + FormDL4.appRegistry.WallThicknessUnit);

			// The inner pass puts its heading in front. The outer pass appends its heading and
			// data after the inner text saved earlier, giving inner then outer on separate
			// indented lines. Any other type replaces the report text outright.
			if (FormDL4.appRegistry.DualContainmentPipeType == 1)
				strData = FormDL4.GetDisplayText(144) + ": " + strData;
			else if (FormDL4.appRegistry.DualContainmentPipeType == 2)
				strData = FormDL4.appRegistry.strPipeDataForReport + "\r\n" + FormDL4.strIndentSpacing + FormDL4.GetDisplayText(143) + ": " + strData;

			FormDL4.appRegistry.strPipeDataForReport = strData;
		}

		private void linkLabelMaterial_Click(object sender, EventArgs e)
		{
			FormDL4.ToggleDisplayLanguage();
			// Reapplies every text in the new language while keeping the current selections.
			SetupFormSettingText();
		}

		// The name box is shown for the unlisted material only.
		private void comboBoxMaterial_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Also fires when Load sets the material index, so the box's visibility matches the
			// restored selection.
			textBoxUnlistedMaterial.Visible = (comboBoxMaterial.SelectedIndex == comboBoxMaterial.Items.Count - 1);
		}

		// The soft keyboard is up while a box has the focus.
		private void textBox_GotFocus(object sender, EventArgs e)
		{
			inputPanelPipe.Enabled = true;
		}

		private void textBox_LostFocus(object sender, EventArgs e)
		{
			inputPanelPipe.Enabled = false;
		}

		private void textBoxUnlistedMaterial_KeyPress(object sender, KeyPressEventArgs e)
		{
			processKey.RemoveReturnKey(e);
		}

		private void textBoxNumber_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Passes the box's current text so KeyProcess can judge the key against what is
			// already typed.
			processKey.NumericAndBackKeysOnly(((TextBox)sender).Text, e);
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
		/// <summary>
		/// Builds the controls. panelSizeAndWall and panelPipeArea share the location (0, 54)
		/// because Load shows only one of them.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menuItemBack = new System.Windows.Forms.MenuItem();
			this.menuItemNext = new System.Windows.Forms.MenuItem();
			this.inputPanelPipe = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
			this.linkLabelMaterial = new System.Windows.Forms.LinkLabel();
			this.comboBoxMaterial = new System.Windows.Forms.ComboBox();
			this.textBoxUnlistedMaterial = new System.Windows.Forms.TextBox();
			this.panelSizeAndWall = new System.Windows.Forms.Panel();
			this.labelSize = new System.Windows.Forms.Label();
			this.textBoxSize = new System.Windows.Forms.TextBox();
			this.comboBoxSizeUnit = new System.Windows.Forms.ComboBox();
			this.labelWallThickness = new System.Windows.Forms.Label();
			this.textBoxWallThickness = new System.Windows.Forms.TextBox();
			this.comboBoxWallThicknessUnit = new System.Windows.Forms.ComboBox();
			this.panelPipeArea = new System.Windows.Forms.Panel();
			this.labelPipeArea = new System.Windows.Forms.Label();
			this.textBoxPipeArea = new System.Windows.Forms.TextBox();
			this.comboBoxPipeAreaUnit = new System.Windows.Forms.ComboBox();
			this.panelIFP = new System.Windows.Forms.Panel();
			this.labelIFP = new System.Windows.Forms.Label();
			this.labelBead = new System.Windows.Forms.Label();
			this.textBoxBead = new System.Windows.Forms.TextBox();
			this.labelSoak = new System.Windows.Forms.Label();
			this.textBoxSoak = new System.Windows.Forms.TextBox();
			this.labelFuse = new System.Windows.Forms.Label();
			this.textBoxFuse = new System.Windows.Forms.TextBox();
			this.labelCool = new System.Windows.Forms.Label();
			this.textBoxCool = new System.Windows.Forms.TextBox();
			this.panelSizeAndWall.SuspendLayout();
			this.panelPipeArea.SuspendLayout();
			this.panelIFP.SuspendLayout();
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
			// linkLabelMaterial
			// 
			this.linkLabelMaterial.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.linkLabelMaterial.ForeColor = System.Drawing.Color.Black;
			this.linkLabelMaterial.Location = new System.Drawing.Point(0, 5);
			this.linkLabelMaterial.Name = "linkLabelMaterial";
			this.linkLabelMaterial.Size = new System.Drawing.Size(100, 20);
			this.linkLabelMaterial.Text = "Material:";
			this.linkLabelMaterial.TextAlign = System.Drawing.ContentAlignment.TopRight;
			this.linkLabelMaterial.Click += new System.EventHandler(this.linkLabelMaterial_Click);
			// 
			// comboBoxMaterial
			// 
			this.comboBoxMaterial.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxMaterial.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.comboBoxMaterial.Location = new System.Drawing.Point(104, 3);
			this.comboBoxMaterial.Name = "comboBoxMaterial";
			this.comboBoxMaterial.Size = new System.Drawing.Size(130, 22);
			this.comboBoxMaterial.TabIndex = 0;
			this.comboBoxMaterial.SelectedIndexChanged += new System.EventHandler(this.comboBoxMaterial_SelectedIndexChanged);
			// 
			// textBoxUnlistedMaterial
			// 
			this.textBoxUnlistedMaterial.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.textBoxUnlistedMaterial.Location = new System.Drawing.Point(22, 28);
			this.textBoxUnlistedMaterial.MaxLength = 25;
			this.textBoxUnlistedMaterial.Name = "textBoxUnlistedMaterial";
			this.textBoxUnlistedMaterial.Size = new System.Drawing.Size(212, 21);
			this.textBoxUnlistedMaterial.TabIndex = 1;
			this.textBoxUnlistedMaterial.GotFocus += new System.EventHandler(this.textBox_GotFocus);
			this.textBoxUnlistedMaterial.LostFocus += new System.EventHandler(this.textBox_LostFocus);
			this.textBoxUnlistedMaterial.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxUnlistedMaterial_KeyPress);
			// 
			// panelSizeAndWall
			// 
			this.panelSizeAndWall.Controls.Add(this.comboBoxWallThicknessUnit);
			this.panelSizeAndWall.Controls.Add(this.textBoxWallThickness);
			this.panelSizeAndWall.Controls.Add(this.labelWallThickness);
			this.panelSizeAndWall.Controls.Add(this.comboBoxSizeUnit);
			this.panelSizeAndWall.Controls.Add(this.textBoxSize);
			this.panelSizeAndWall.Controls.Add(this.labelSize);
			this.panelSizeAndWall.Location = new System.Drawing.Point(0, 54);
			this.panelSizeAndWall.Name = "panelSizeAndWall";
			this.panelSizeAndWall.Size = new System.Drawing.Size(240, 50);
			// 
			// labelSize
			// 
			this.labelSize.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelSize.Location = new System.Drawing.Point(0, 2);
			this.labelSize.Name = "labelSize";
			this.labelSize.Size = new System.Drawing.Size(100, 20);
			this.labelSize.Text = "Size:";
			this.labelSize.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// textBoxSize
			// 
			this.textBoxSize.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.textBoxSize.Location = new System.Drawing.Point(104, 0);
			this.textBoxSize.MaxLength = 5;
			this.textBoxSize.Name = "textBoxSize";
			this.textBoxSize.Size = new System.Drawing.Size(50, 21);
			this.textBoxSize.TabIndex = 2;
			this.textBoxSize.GotFocus += new System.EventHandler(this.textBox_GotFocus);
			this.textBoxSize.LostFocus += new System.EventHandler(this.textBox_LostFocus);
			this.textBoxSize.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxNumber_KeyPress);
			// 
			// comboBoxSizeUnit
			// 
			this.comboBoxSizeUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxSizeUnit.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.comboBoxSizeUnit.Items.Add("\" IPS");
			this.comboBoxSizeUnit.Items.Add("\" DIPS");
			this.comboBoxSizeUnit.Items.Add("\" OD");
			this.comboBoxSizeUnit.Items.Add("mm OD");
			this.comboBoxSizeUnit.Items.Add("mm JIS");
			this.comboBoxSizeUnit.Location = new System.Drawing.Point(156, 0);
			this.comboBoxSizeUnit.Name = "comboBoxSizeUnit";
			this.comboBoxSizeUnit.Size = new System.Drawing.Size(78, 22);
			this.comboBoxSizeUnit.TabIndex = 3;
			// 
			// labelWallThickness
			// 
			this.labelWallThickness.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelWallThickness.Location = new System.Drawing.Point(0, 28);
			this.labelWallThickness.Name = "labelWallThickness";
			this.labelWallThickness.Size = new System.Drawing.Size(100, 20);
			this.labelWallThickness.Text = "Wall Thickness:";
			this.labelWallThickness.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// textBoxWallThickness
			// 
			this.textBoxWallThickness.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.textBoxWallThickness.Location = new System.Drawing.Point(104, 26);
			this.textBoxWallThickness.MaxLength = 6;
			this.textBoxWallThickness.Name = "textBoxWallThickness";
			this.textBoxWallThickness.Size = new System.Drawing.Size(50, 21);
			this.textBoxWallThickness.TabIndex = 4;
			this.textBoxWallThickness.GotFocus += new System.EventHandler(this.textBox_GotFocus);
			this.textBoxWallThickness.LostFocus += new System.EventHandler(this.textBox_LostFocus);
			this.textBoxWallThickness.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxNumber_KeyPress);
			// 
			// comboBoxWallThicknessUnit
			// 
			this.comboBoxWallThicknessUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxWallThicknessUnit.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.comboBoxWallThicknessUnit.Items.Add("DR");
			this.comboBoxWallThicknessUnit.Items.Add("\" WT");
			this.comboBoxWallThicknessUnit.Items.Add("mm WT");
			this.comboBoxWallThicknessUnit.Location = new System.Drawing.Point(156, 26);
			this.comboBoxWallThicknessUnit.Name = "comboBoxWallThicknessUnit";
			this.comboBoxWallThicknessUnit.Size = new System.Drawing.Size(78, 22);
			this.comboBoxWallThicknessUnit.TabIndex = 5;
			// 
			// panelPipeArea
			// 
			this.panelPipeArea.Controls.Add(this.comboBoxPipeAreaUnit);
			this.panelPipeArea.Controls.Add(this.textBoxPipeArea);
			this.panelPipeArea.Controls.Add(this.labelPipeArea);
			this.panelPipeArea.Location = new System.Drawing.Point(0, 54);
			this.panelPipeArea.Name = "panelPipeArea";
			this.panelPipeArea.Size = new System.Drawing.Size(240, 50);
			// 
			// labelPipeArea
			// 
			this.labelPipeArea.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelPipeArea.Location = new System.Drawing.Point(0, 2);
			this.labelPipeArea.Name = "labelPipeArea";
			this.labelPipeArea.Size = new System.Drawing.Size(100, 20);
			this.labelPipeArea.Text = "Pipe Area:";
			this.labelPipeArea.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// textBoxPipeArea
			// 
			this.textBoxPipeArea.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.textBoxPipeArea.Location = new System.Drawing.Point(104, 0);
			this.textBoxPipeArea.MaxLength = 8;
			this.textBoxPipeArea.Name = "textBoxPipeArea";
			this.textBoxPipeArea.Size = new System.Drawing.Size(60, 21);
			this.textBoxPipeArea.TabIndex = 6;
			this.textBoxPipeArea.GotFocus += new System.EventHandler(this.textBox_GotFocus);
			this.textBoxPipeArea.LostFocus += new System.EventHandler(this.textBox_LostFocus);
			this.textBoxPipeArea.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxNumber_KeyPress);
			// 
			// comboBoxPipeAreaUnit
			// 
			this.comboBoxPipeAreaUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxPipeAreaUnit.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.comboBoxPipeAreaUnit.Location = new System.Drawing.Point(166, 0);
			this.comboBoxPipeAreaUnit.Name = "comboBoxPipeAreaUnit";
			this.comboBoxPipeAreaUnit.Size = new System.Drawing.Size(68, 22);
			this.comboBoxPipeAreaUnit.TabIndex = 7;
			// 
			// panelIFP
			// 
			this.panelIFP.Controls.Add(this.textBoxCool);
			this.panelIFP.Controls.Add(this.labelCool);
			this.panelIFP.Controls.Add(this.textBoxFuse);
			this.panelIFP.Controls.Add(this.labelFuse);
			this.panelIFP.Controls.Add(this.textBoxSoak);
			this.panelIFP.Controls.Add(this.labelSoak);
			this.panelIFP.Controls.Add(this.textBoxBead);
			this.panelIFP.Controls.Add(this.labelBead);
			this.panelIFP.Controls.Add(this.labelIFP);
			this.panelIFP.Location = new System.Drawing.Point(0, 108);
			this.panelIFP.Name = "panelIFP";
			this.panelIFP.Size = new System.Drawing.Size(240, 114);
			// 
			// labelIFP
			// 
			this.labelIFP.BackColor = System.Drawing.SystemColors.Info;
			this.labelIFP.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelIFP.Location = new System.Drawing.Point(0, 0);
			this.labelIFP.Name = "labelIFP";
			this.labelIFP.Size = new System.Drawing.Size(240, 20);
			this.labelIFP.Text = "Interfacial Pressures (psi)";
			this.labelIFP.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// labelBead
			// 
			this.labelBead.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelBead.Location = new System.Drawing.Point(0, 26);
			this.labelBead.Name = "labelBead";
			this.labelBead.Size = new System.Drawing.Size(100, 20);
			this.labelBead.Text = "Bead:";
			this.labelBead.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// textBoxBead
			// 
			this.textBoxBead.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.textBoxBead.Location = new System.Drawing.Point(104, 24);
			this.textBoxBead.MaxLength = 6;
			this.textBoxBead.Name = "textBoxBead";
			this.textBoxBead.Size = new System.Drawing.Size(60, 21);
			this.textBoxBead.TabIndex = 8;
			this.textBoxBead.GotFocus += new System.EventHandler(this.textBox_GotFocus);
			this.textBoxBead.LostFocus += new System.EventHandler(this.textBox_LostFocus);
			this.textBoxBead.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxNumber_KeyPress);
			// 
			// labelSoak
			// 
			this.labelSoak.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelSoak.Location = new System.Drawing.Point(0, 48);
			this.labelSoak.Name = "labelSoak";
			this.labelSoak.Size = new System.Drawing.Size(100, 20);
			this.labelSoak.Text = "Soak:";
			this.labelSoak.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// textBoxSoak
			// 
			this.textBoxSoak.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.textBoxSoak.Location = new System.Drawing.Point(104, 46);
			this.textBoxSoak.MaxLength = 6;
			this.textBoxSoak.Name = "textBoxSoak";
			this.textBoxSoak.Size = new System.Drawing.Size(60, 21);
			this.textBoxSoak.TabIndex = 9;
			this.textBoxSoak.GotFocus += new System.EventHandler(this.textBox_GotFocus);
			this.textBoxSoak.LostFocus += new System.EventHandler(this.textBox_LostFocus);
			this.textBoxSoak.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxNumber_KeyPress);
			// 
			// labelFuse
			// 
			this.labelFuse.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelFuse.Location = new System.Drawing.Point(0, 70);
			this.labelFuse.Name = "labelFuse";
			this.labelFuse.Size = new System.Drawing.Size(100, 20);
			this.labelFuse.Text = "Fuse:";
			this.labelFuse.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// textBoxFuse
			// 
			this.textBoxFuse.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.textBoxFuse.Location = new System.Drawing.Point(104, 68);
			this.textBoxFuse.MaxLength = 6;
			this.textBoxFuse.Name = "textBoxFuse";
			this.textBoxFuse.Size = new System.Drawing.Size(60, 21);
			this.textBoxFuse.TabIndex = 10;
			this.textBoxFuse.GotFocus += new System.EventHandler(this.textBox_GotFocus);
			this.textBoxFuse.LostFocus += new System.EventHandler(this.textBox_LostFocus);
			this.textBoxFuse.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxNumber_KeyPress);
			// 
			// labelCool
			// 
			this.labelCool.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelCool.Location = new System.Drawing.Point(0, 92);
			this.labelCool.Name = "labelCool";
			this.labelCool.Size = new System.Drawing.Size(100, 20);
			this.labelCool.Text = "Cool:";
			this.labelCool.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// textBoxCool
			// 
			this.textBoxCool.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.textBoxCool.Location = new System.Drawing.Point(104, 90);
			this.textBoxCool.MaxLength = 6;
			this.textBoxCool.Name = "textBoxCool";
			this.textBoxCool.Size = new System.Drawing.Size(60, 21);
			this.textBoxCool.TabIndex = 11;
			this.textBoxCool.GotFocus += new System.EventHandler(this.textBox_GotFocus);
			this.textBoxCool.LostFocus += new System.EventHandler(this.textBox_LostFocus);
			this.textBoxCool.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxNumber_KeyPress);
			// 
			// FormPipeButt
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.ControlBox = false;
			this.Controls.Add(this.panelIFP);
			this.Controls.Add(this.panelPipeArea);
			this.Controls.Add(this.panelSizeAndWall);
			this.Controls.Add(this.textBoxUnlistedMaterial);
			this.Controls.Add(this.comboBoxMaterial);
			this.Controls.Add(this.linkLabelMaterial);
			this.Menu = this.mainMenu1;
			this.Name = "FormPipeButt";
			this.Text = "Pipe";
			this.Load += new System.EventHandler(this.FormPipeButt_Load);
			this.panelSizeAndWall.ResumeLayout(false);
			this.panelPipeArea.ResumeLayout(false);
			this.panelIFP.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
