/*
 * Collects fitting data: pipe material (or a typed unlisted name), fitting type, main and outlet
 * sizes with units, base type, and whether forces come from the fitting label or pressures are
 * calculated. The constructor restores every field from FormDL4.appRegistry. On Load the form
 * fills its localized text and lists, then sets bFormLoaded so the Back and Next menu items
 * respond. Next writes the fields back to appRegistry, builds a multi-line report string, sets
 * FormDL4.StepCode and closes. Back only sets StepCode and closes. Clicking the Material link
 * switches the display language and rebuilds all text in place.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;


namespace DL4m
{
    /// <summary>
    /// Fitting screen and data entry.
    /// </summary>
    public class FormFitting : Form
    {
        // Attribute
        KeyProcess processKey = new KeyProcess();
        private System.ComponentModel.IContainer components;
        private MainMenu mainMenu1;
        private MenuItem menuItemBack;
        private MenuItem menuItemNext;
        /// <summary>
        /// Fills comboBoxMaterial. Throughout this form the combo's last item is treated as the
        /// "unlisted" entry that reveals textBoxUnlistedMaterial.
        /// </summary>
        PipeMaterial pipeMaterial = new PipeMaterial();
        /// <summary>
        /// Gates Back and Next. It stays false until Load has finished and is cleared before Close,
        /// so a second menu click during closing does nothing.
        /// </summary>
        bool bFormLoaded;
        private InputPanel inputPanelFitting;
        private LinkLabel linkLabelMaterial;
        private TextBox textBoxUnlistedMaterial;
        private ComboBox comboBoxMaterial;
        private Label labelType;
        private ComboBox comboBoxFittingType;
        private Label labelMain;
        private Label labelOutlet;
        private TextBox textBoxMainSize;
        private ComboBox comboBoxMainSizeUnit;
        private ComboBox comboBoxOutletSizeUnit;
        private TextBox textBoxOutletSize;
        private Label labelBaseType;
        private ComboBox comboBoxBaseType;
        /// <summary>
        /// Holds the English text at the same index as each display item in comboBoxFittingType, so
        /// a SelectedIndex maps to its English name.
        /// </summary>
        private List<string> listFittingTypeInEnglish = new List<string>();
        private List<string> listFittingBaseTypeInEnglish = new List<string>();
        private Panel panelPressureDataSource;
        private RadioButton radioButtonCalcPressure;
        private RadioButton radioButtonEnterForces;

        /// <summary>
        /// Constructor.
        /// </summary>
        public FormFitting()
        {
            // Init. GUI components
            InitializeComponent();

            // Flags
            bFormLoaded = false;

            // Remove Tab Stop
            linkLabelMaterial.TabStop = false;

            // Load List of Pipe Materials for combobox
            pipeMaterial.LoadPipeMaterialList(comboBoxMaterial);

            // Set the combo to the last material used
            comboBoxMaterial.SelectedIndex = FormDL4.appRegistry.MaterialInx;
            // Convert.ToString turns a null SelectedItem into an empty string rather than
            // throwing.
            comboBoxMaterial.Text = Convert.ToString(comboBoxMaterial.SelectedItem);

            // If last index is empty... select the first one
            if (comboBoxMaterial.SelectedIndex == -1)
            {
                comboBoxMaterial.SelectedIndex = 0;
            }

            // Load Data
            comboBoxMaterial.SelectedIndex = FormDL4.appRegistry.MaterialInx;
            // Restores by stored index, then by stored material name. The next line falls back to
            // the stored index, clamped at 0 by Math.Max, if nothing is selected; for example, a
            // MaterialInx of -1 becomes 0.
            comboBoxMaterial.SelectedItem = FormDL4.appRegistry.PipeMaterial;
            if (comboBoxMaterial.SelectedIndex == -1) comboBoxMaterial.SelectedIndex = Math.Max(FormDL4.appRegistry.MaterialInx, 0);
            textBoxUnlistedMaterial.Text = FormDL4.appRegistry.UnlistedMaterial;
            textBoxMainSize.Text = FormDL4.appRegistry.FittingMainSize;
            comboBoxMainSizeUnit.SelectedItem = FormDL4.appRegistry.FittingMainUnit;
            textBoxOutletSize.Text = FormDL4.appRegistry.FittingOutletSize;
            comboBoxOutletSizeUnit.SelectedItem = FormDL4.appRegistry.FittingOutletUnit;
            // Setting both buttons from one stored flag leaves exactly one of the pair checked.
            radioButtonEnterForces.Checked = FormDL4.appRegistry.EnterForceFromFittingLabel;
            radioButtonCalcPressure.Checked = !radioButtonEnterForces.Checked;
        }

        // Event Procedures...

        /// <summary>
        /// textBoxUnlistedMaterial KeyPress Event Procedure.
        /// </summary>
        /// <param name="sender">Ignored.</param>
        /// <param name="e">Contains Key Down Information.</param>
        private void textBoxUnlistedMaterial_KeyPress(object sender, KeyPressEventArgs e)
        {
            processKey.RemoveReturnKey(e);
        }

        /// <summary>
        /// FormFitting Load Event Procedure.
        /// </summary>
        /// <param name="sender">Ignored.</param>
        /// <param name="e">Ignored.</param>
        private void FormFitting_Load(object sender, EventArgs e)
        {
            // CheckAndUpdateUnlisted runs before the text rebuild, and bFormLoaded is set last so
            // menu clicks arriving earlier are ignored.
            CheckAndUpdateUnlisted();
            SetupFormSettingText();
            bFormLoaded = true;
        }

        /// <summary>
        /// Load the form with text based on selected language.
        /// </summary>
        private void SetupFormSettingText()
        {
            // Numbers are text ids passed to FormDL4's lookup; the trailing comments give the
            // English text.
            Text = FormDL4.GetDisplayText(118);    //"Fitting Data";
            menuItemBack.Text = FormDL4.GetDisplayText(8);    //"<< Back";
            menuItemNext.Text = FormDL4.GetDisplayText(9);    //"Next >>";
            linkLabelMaterial.Text = FormDL4.GetDisplayText(36);    //"Material";
            labelType.Text = FormDL4.GetDisplayText(145) + ":";    //Type
            labelMain.Text = FormDL4.GetDisplayText(123) + ":";    //Main
            labelOutlet.Text = FormDL4.GetDisplayText(124) + ":";    //Outlet
            labelBaseType.Text = FormDL4.GetDisplayText(125) + ":";    //Base

            // Fill in display combo list and save backup english list
            comboBoxFittingType.Items.Clear();
            // Both the combo and its English list are cleared so this method can rerun on each
            // language switch without duplicating items.
            listFittingTypeInEnglish.Clear();
            // Each display string and its English counterpart are added at the same index, which
            // keeps the two lists aligned.
            comboBoxFittingType.Items.Add(FormDL4.GetDisplayText(119));    //Tee
            listFittingTypeInEnglish.Add(FormDL4.GetEnglishText(119));
            comboBoxFittingType.Items.Add(FormDL4.GetDisplayText(120));    //Lateral
            listFittingTypeInEnglish.Add(FormDL4.GetEnglishText(120));
            comboBoxFittingType.Items.Add(FormDL4.GetDisplayText(121));    //90 deg Bend
            listFittingTypeInEnglish.Add(FormDL4.GetEnglishText(121));
            comboBoxFittingType.Items.Add(FormDL4.GetDisplayText(122));    //45 deg Bend
            listFittingTypeInEnglish.Add(FormDL4.GetEnglishText(122));
            // Clearing the items drops the selection, so the stored fitting type index is
            // reapplied after the refill.
            comboBoxFittingType.SelectedIndex = FormDL4.appRegistry.FittingTypeInx;

            // Fill in display combo list and save backup english list
            comboBoxBaseType.Items.Clear();
            listFittingBaseTypeInEnglish.Clear();
            comboBoxBaseType.Items.Add(FormDL4.GetDisplayText(126));    //Concrete
            listFittingBaseTypeInEnglish.Add(FormDL4.GetEnglishText(126));
            comboBoxBaseType.Items.Add(FormDL4.GetDisplayText(127));    //Turned
            listFittingBaseTypeInEnglish.Add(FormDL4.GetEnglishText(127));
            // Same reselection for the base type after its list is rebuilt.
            comboBoxBaseType.SelectedIndex = FormDL4.appRegistry.FittingBaseTypeInx;

            radioButtonEnterForces.Text = FormDL4.GetDisplayText(128); // Enter Forces from Fitting Label
            radioButtonCalcPressure.Text = FormDL4.GetDisplayText(129); // Calculate Pressures

            // Fix Unlisted combo text
            int inx;
            // The last material item is replaced with the localized unlisted text. The selected
            // index is saved first because removing the item clears a selection that sat on it.
            // For example, with 5 items and index 4 selected, RemoveAt(4) loses the selection, Add
            // puts the new text back at index 4, and index 4 is then reselected.
            inx = comboBoxMaterial.SelectedIndex;
            comboBoxMaterial.Items.RemoveAt(comboBoxMaterial.Items.Count - 1);
            comboBoxMaterial.Items.Add(FormDL4.GetDisplayText(19));
            comboBoxMaterial.SelectedIndex = inx;

            // With the Russian display language the enter-forces radio button uses the regular
            // font; every other language uses bold.
            if (FormDL4.strDisplayLanguage == "Русский")
            {
                radioButtonEnterForces.Font = FormDL4.fontRegular;
            }
            else
            {
                radioButtonEnterForces.Font = FormDL4.fontBold;
            }

        }

        /// <summary>
        /// Modify the Unlisted Material Text box, visible or not.
        /// </summary>
        private void CheckAndUpdateUnlisted()
        {
            // An empty item list also takes this branch, because Count - 1 is -1 and matches a
            // SelectedIndex of -1. When the box is shown, its text is reloaded from the registry.
            if (comboBoxMaterial.SelectedIndex == comboBoxMaterial.Items.Count - 1)
            {
                textBoxUnlistedMaterial.Visible = true;
                textBoxUnlistedMaterial.Text = FormDL4.appRegistry.UnlistedMaterial;
            }
            else
            {
                textBoxUnlistedMaterial.Visible = false;
            }
        }

        /// <summary>
        /// Back button Event Procedure.
        /// </summary>
        /// <param name="sender">Ignored.</param>
        /// <param name="e">Ignored.</param>
        private void menuItemBack_Click(object sender, EventArgs e)
        {
            // Back stores nothing in the registry; only the step code changes.
            if (bFormLoaded)
            {
                bFormLoaded = false;

                // Disables the soft input panel before the form closes.
                inputPanelFitting.Enabled = false;
                // StepCode is how the caller learns which direction the user chose.
                FormDL4.StepCode = FormDL4.ActionCode.BACK;
                Close();
            }
        }

        /// <summary>
        /// Next button Event Procedure.
        /// </summary>
        /// <param name="sender">Ignored.</param>
        /// <param name="e">Ignored.</param>
        private void menuItemNext_Click(object sender, EventArgs e)
        {
            if (bFormLoaded)
            {
                // Save Registry Data
                FormDL4.appRegistry.MaterialInx = comboBoxMaterial.SelectedIndex;
                // For the unlisted entry this stores the localized unlisted label, while the typed
                // name is kept separately in UnlistedMaterial.
                FormDL4.appRegistry.PipeMaterial = comboBoxMaterial.SelectedItem.ToString().Trim();
                FormDL4.appRegistry.UnlistedMaterial = textBoxUnlistedMaterial.Text.Trim();

                FormDL4.appRegistry.FittingMainSize = textBoxMainSize.Text.Trim();
                FormDL4.appRegistry.FittingMainUnit = Convert.ToString(comboBoxMainSizeUnit.SelectedItem).Trim();
                FormDL4.appRegistry.FittingTypeInx = comboBoxFittingType.SelectedIndex;
                FormDL4.appRegistry.FittingMainSize = textBoxMainSize.Text;
                FormDL4.appRegistry.FittingMainUnit = comboBoxMainSizeUnit.Text;
                FormDL4.appRegistry.FittingOutletSize = textBoxOutletSize.Text;
                FormDL4.appRegistry.FittingOutletUnit = comboBoxOutletSizeUnit.Text;
                FormDL4.appRegistry.FittingBaseTypeInx = comboBoxBaseType.SelectedIndex;
                FormDL4.appRegistry.EnterForceFromFittingLabel = radioButtonEnterForces.Checked;
                // Must run after the registry writes above, because it reads PipeMaterial and
                // UnlistedMaterial back from appRegistry.
                AssemblePipeInfo();

                bFormLoaded = false;

                inputPanelFitting.Enabled = false;
                FormDL4.StepCode = FormDL4.ActionCode.NEXT;
                Close();
            }
        }

        /// <summary>
        /// Assemble the Area data for reporting.
        /// </summary>
        private void AssemblePipeInfo()
        {
            string strData;

            // Fitting
            if (comboBoxMaterial.SelectedIndex == comboBoxMaterial.Items.Count - 1)
            {
                strData = FormDL4.appRegistry.UnlistedMaterial;
            }
            else
            {
                strData = FormDL4.appRegistry.PipeMaterial;
            }

            strData = strData + "\r\n" + FormDL4.strIndentSpacing + comboBoxFittingType.SelectedItem;
            // Size and unit are joined without a space. For example, main "8" with unit "\" IPS"
            // and outlet "6" with "mm" gives 8" IPS x 6mm.
            strData = strData + "\r\n" + FormDL4.strIndentSpacing + textBoxMainSize.Text + comboBoxMainSizeUnit.SelectedItem + " x " + textBoxOutletSize.Text + comboBoxOutletSizeUnit.SelectedItem;
            // Base line: the base type item, a space, then the localized word looked up by id.
            strData = strData + "\r\n" + FormDL4.strIndentSpacing + comboBoxBaseType.SelectedItem + " " + FormDL4.GetDisplayText(130);//" Base";

            // Save for report
            FormDL4.appRegistry.strPipeDataForReport = strData;
        }

        /// <summary>
        /// textBoxMainSize KeyPress Event Procedure.
        /// </summary>
        /// <param name="sender">Ignored.</param>
        /// <param name="e">Contains Key Down Information.</param>
        private void textBoxMainSize_KeyPress(object sender, KeyPressEventArgs e)
        {
            // After the numeric key filter runs, the background is reset to white, so any other
            // color set on the box is cleared as soon as the user types.
            processKey.NumericAndBackKeysOnly(textBoxMainSize.Text, e);
            textBoxMainSize.BackColor = Color.White;
        }

        /// <summary>
        /// Material combo box change Event Procedure.
        /// </summary>
        /// <param name="sender">Ignored.</param>
        /// <param name="e">Ignored.</param>
        private void comboBoxMaterial_SelectedIndexChanged(object sender, EventArgs e)
        {
            // CheckAndUpdateUnlisted reloads the registry value whenever the unlisted item is
            // selected. Saving the typed text first keeps the user's current entry instead. If the
            // box was blank, it stays blank even when the registry holds a name.
            string strSaved = "";

            if (textBoxUnlistedMaterial.Text.Trim() != "")
            {
                strSaved = textBoxUnlistedMaterial.Text.Trim();
            }
            
            CheckAndUpdateUnlisted();

            textBoxUnlistedMaterial.Text = strSaved;
        }

        /// <summary>
        /// textBoxOutletSize KeyPress Event Procedure.
        /// </summary>
        /// <param name="sender">Ignored.</param>
        /// <param name="e">Contains Key Down Information.</param>
        private void textBoxOutletSize_KeyPress(object sender, KeyPressEventArgs e)
        {
            processKey.NumericAndBackKeysOnly(textBoxOutletSize.Text, e);
            textBoxOutletSize.BackColor = Color.White;
        }

        /// <summary>
        /// Language toggle Event Procedure.
        /// </summary>
        /// <param name="sender">Ignored.</param>
        /// <param name="e">Ignored.</param>
        private void linkLabelMaterial_Click(object sender, EventArgs e)
        {
            // SetupFormSettingText also reapplies the stored type and base indices, so unsaved
            // changes to those two combos revert to the registry values on a language switch.
            FormDL4.ToggleDisplayLanguage();
            SetupFormSettingText();
        }

        /// <summary>
        /// Dispose of resources.
        /// </summary>
        /// <param name="disposing">Disposing flag.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // components owns inputPanelFitting, which was created with it as its container,
                // so disposing components also releases the input panel.
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }


        //NON-STANDARD

        /// <summary>
        /// Init GUI components.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menuItemBack = new System.Windows.Forms.MenuItem();
            this.menuItemNext = new System.Windows.Forms.MenuItem();
            this.inputPanelFitting = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
            this.linkLabelMaterial = new System.Windows.Forms.LinkLabel();
            this.textBoxUnlistedMaterial = new System.Windows.Forms.TextBox();
            this.comboBoxMaterial = new System.Windows.Forms.ComboBox();
            this.labelType = new System.Windows.Forms.Label();
            this.comboBoxFittingType = new System.Windows.Forms.ComboBox();
            this.labelMain = new System.Windows.Forms.Label();
            this.labelOutlet = new System.Windows.Forms.Label();
            this.textBoxMainSize = new System.Windows.Forms.TextBox();
            this.comboBoxMainSizeUnit = new System.Windows.Forms.ComboBox();
            this.comboBoxOutletSizeUnit = new System.Windows.Forms.ComboBox();
            this.textBoxOutletSize = new System.Windows.Forms.TextBox();
            this.labelBaseType = new System.Windows.Forms.Label();
            this.comboBoxBaseType = new System.Windows.Forms.ComboBox();
            this.panelPressureDataSource = new System.Windows.Forms.Panel();
            this.radioButtonCalcPressure = new System.Windows.Forms.RadioButton();
            this.radioButtonEnterForces = new System.Windows.Forms.RadioButton();
            this.panelPressureDataSource.SuspendLayout();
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
            this.linkLabelMaterial.Location = new System.Drawing.Point(9, 5);
            this.linkLabelMaterial.Name = "linkLabelMaterial";
            this.linkLabelMaterial.Size = new System.Drawing.Size(100, 20);
            this.linkLabelMaterial.TabIndex = 28;
            this.linkLabelMaterial.Text = "Material:";
            this.linkLabelMaterial.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.linkLabelMaterial.Click += new System.EventHandler(this.linkLabelMaterial_Click);
            // 
            // textBoxUnlistedMaterial
            // 
            this.textBoxUnlistedMaterial.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.textBoxUnlistedMaterial.Location = new System.Drawing.Point(19, 26);
            this.textBoxUnlistedMaterial.MaxLength = 25;
            this.textBoxUnlistedMaterial.Name = "textBoxUnlistedMaterial";
            this.textBoxUnlistedMaterial.Size = new System.Drawing.Size(212, 21);
            this.textBoxUnlistedMaterial.TabIndex = 27;
            // 
            // comboBoxMaterial
            // 
            this.comboBoxMaterial.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.comboBoxMaterial.Location = new System.Drawing.Point(110, 5);
            this.comboBoxMaterial.Name = "comboBoxMaterial";
            this.comboBoxMaterial.Size = new System.Drawing.Size(121, 22);
            this.comboBoxMaterial.TabIndex = 26;
            this.comboBoxMaterial.SelectedIndexChanged += new System.EventHandler(this.comboBoxMaterial_SelectedIndexChanged);
            // 
            // labelType
            // 
            this.labelType.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelType.Location = new System.Drawing.Point(0, 52);
            this.labelType.Name = "labelType";
            this.labelType.Size = new System.Drawing.Size(51, 20);
            this.labelType.Text = "Type:";
            this.labelType.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // comboBoxFittingType
            // 
            this.comboBoxFittingType.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.comboBoxFittingType.Location = new System.Drawing.Point(51, 49);
            this.comboBoxFittingType.Name = "comboBoxFittingType";
            this.comboBoxFittingType.Size = new System.Drawing.Size(189, 22);
            this.comboBoxFittingType.TabIndex = 30;
            // 
            // labelMain
            // 
            this.labelMain.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelMain.Location = new System.Drawing.Point(4, 71);
            this.labelMain.Name = "labelMain";
            this.labelMain.Size = new System.Drawing.Size(116, 20);
            this.labelMain.Text = "Main:";
            // 
            // labelOutlet
            // 
            this.labelOutlet.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelOutlet.Location = new System.Drawing.Point(124, 71);
            this.labelOutlet.Name = "labelOutlet";
            this.labelOutlet.Size = new System.Drawing.Size(112, 20);
            this.labelOutlet.Text = "Outlet:";
            // 
            // textBoxMainSize
            // 
            this.textBoxMainSize.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.textBoxMainSize.Location = new System.Drawing.Point(4, 85);
            this.textBoxMainSize.MaxLength = 5;
            this.textBoxMainSize.Name = "textBoxMainSize";
            this.textBoxMainSize.Size = new System.Drawing.Size(47, 21);
            this.textBoxMainSize.TabIndex = 34;
            this.textBoxMainSize.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxMainSize_KeyPress);
            // 
            // comboBoxMainSizeUnit
            // 
            this.comboBoxMainSizeUnit.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.comboBoxMainSizeUnit.Items.Add("\" IPS");
            this.comboBoxMainSizeUnit.Items.Add("\" DIPS");
            this.comboBoxMainSizeUnit.Items.Add("\" CTS");
            this.comboBoxMainSizeUnit.Items.Add("mm");
            this.comboBoxMainSizeUnit.Location = new System.Drawing.Point(51, 85);
            this.comboBoxMainSizeUnit.Name = "comboBoxMainSizeUnit";
            this.comboBoxMainSizeUnit.Size = new System.Drawing.Size(68, 22);
            this.comboBoxMainSizeUnit.TabIndex = 35;
            // 
            // comboBoxOutletSizeUnit
            // 
            this.comboBoxOutletSizeUnit.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.comboBoxOutletSizeUnit.Items.Add("\" IPS");
            this.comboBoxOutletSizeUnit.Items.Add("\" DIPS");
            this.comboBoxOutletSizeUnit.Items.Add("\" CTS");
            this.comboBoxOutletSizeUnit.Items.Add("mm");
            this.comboBoxOutletSizeUnit.Location = new System.Drawing.Point(176, 85);
            this.comboBoxOutletSizeUnit.Name = "comboBoxOutletSizeUnit";
            this.comboBoxOutletSizeUnit.Size = new System.Drawing.Size(60, 22);
            this.comboBoxOutletSizeUnit.TabIndex = 40;
            // 
            // textBoxOutletSize
            // 
            this.textBoxOutletSize.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.textBoxOutletSize.Location = new System.Drawing.Point(126, 85);
            this.textBoxOutletSize.MaxLength = 5;
            this.textBoxOutletSize.Name = "textBoxOutletSize";
            this.textBoxOutletSize.Size = new System.Drawing.Size(50, 21);
            this.textBoxOutletSize.TabIndex = 39;
            this.textBoxOutletSize.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxOutletSize_KeyPress);
            // 
            // labelBaseType
            // 
            this.labelBaseType.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelBaseType.Location = new System.Drawing.Point(36, 111);
            this.labelBaseType.Name = "labelBaseType";
            this.labelBaseType.Size = new System.Drawing.Size(63, 20);
            this.labelBaseType.Text = "Base:";
            this.labelBaseType.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // comboBoxBaseType
            // 
            this.comboBoxBaseType.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.comboBoxBaseType.Location = new System.Drawing.Point(100, 111);
            this.comboBoxBaseType.Name = "comboBoxBaseType";
            this.comboBoxBaseType.Size = new System.Drawing.Size(129, 22);
            this.comboBoxBaseType.TabIndex = 42;
            // 
            // panelPressureDataSource
            // 
            this.panelPressureDataSource.BackColor = System.Drawing.SystemColors.Info;
            this.panelPressureDataSource.Controls.Add(this.radioButtonCalcPressure);
            this.panelPressureDataSource.Controls.Add(this.radioButtonEnterForces);
            this.panelPressureDataSource.Location = new System.Drawing.Point(0, 135);
            this.panelPressureDataSource.Name = "panelPressureDataSource";
            this.panelPressureDataSource.Size = new System.Drawing.Size(240, 48);
            // 
            // radioButtonCalcPressure
            // 
            this.radioButtonCalcPressure.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.radioButtonCalcPressure.Location = new System.Drawing.Point(6, 25);
            this.radioButtonCalcPressure.Name = "radioButtonCalcPressure";
            this.radioButtonCalcPressure.Size = new System.Drawing.Size(230, 20);
            this.radioButtonCalcPressure.TabIndex = 1;
            this.radioButtonCalcPressure.Text = "Calculate Pressures";
            // 
            // radioButtonEnterForces
            // 
            this.radioButtonEnterForces.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.radioButtonEnterForces.Location = new System.Drawing.Point(6, 3);
            this.radioButtonEnterForces.Name = "radioButtonEnterForces";
            this.radioButtonEnterForces.Size = new System.Drawing.Size(230, 20);
            this.radioButtonEnterForces.TabIndex = 0;
            this.radioButtonEnterForces.Text = "Enter Forces from Fitting Label";
            // 
            // FormFitting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Controls.Add(this.panelPressureDataSource);
            this.Controls.Add(this.comboBoxBaseType);
            this.Controls.Add(this.labelBaseType);
            this.Controls.Add(this.comboBoxOutletSizeUnit);
            this.Controls.Add(this.textBoxOutletSize);
            this.Controls.Add(this.comboBoxMainSizeUnit);
            this.Controls.Add(this.textBoxMainSize);
            this.Controls.Add(this.labelOutlet);
            this.Controls.Add(this.labelMain);
            this.Controls.Add(this.comboBoxFittingType);
            this.Controls.Add(this.labelType);
            this.Controls.Add(this.linkLabelMaterial);
            this.Controls.Add(this.textBoxUnlistedMaterial);
            this.Controls.Add(this.comboBoxMaterial);
            this.Menu = this.mainMenu1;
            this.Name = "FormFitting";
            this.Text = "Fitting";
            this.Load += new System.EventHandler(this.FormFitting_Load);
            this.panelPressureDataSource.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
