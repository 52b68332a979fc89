/*
 * Builds the preparation screen, which shows the recommended pressures for each fusion stage and,
 * for most fusion specifications, the bead size and the soak, open/close, fuse and cool times.
 * When the form loads it reads pipe sizes from the shared FormDL4.appRegistry settings and picks
 * one parameter method by FusionTypeSpecCode. That method writes interfacial pressures, heater
 * temperature limits and time strings back into appRegistry and fills this form's psi-limit
 * fields. Load then converts each pressure through FusionCalc.RecommendedPressure, stores the
 * limits it returns, and builds row-aligned label texts. The Back and Next menu items record the
 * chosen step in FormDL4 and close the form.
 */
using System;
using System.Globalization;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using Microsoft.WindowsCE.Forms;
using System.ComponentModel;

namespace DL4m
{
	/// <summary>
	/// Each column label holds one line per fusion stage, so labelCycleNames, labelPressures and
	/// labelTimes must get the same rows in the same order, or values appear beside the wrong stage
	/// names.
	/// </summary>
	public class FormPrepare : System.Windows.Forms.Form
    {
        /// <summary>
        /// Helper that converts psi to the user's pressure unit and turns interfacial pressures
        /// into recommended readings. Both the parameter methods and Load use it.
        /// </summary>
        FusionCalc fusionCalc = new FusionCalc();

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.MenuItem menuItemBack;
        /// <summary>
        /// This panel is created on the components container, so Dispose releases it. Its
        /// EnabledChanged handler and the Next handler keep it turned off while the form is loaded.
        /// </summary>
        private Microsoft.WindowsCE.Forms.InputPanel inputPanelConfirm;
        private System.Windows.Forms.Label labelCycleNames;
        private System.Windows.Forms.Label labelPressures;
        private System.Windows.Forms.Label labelTimes;
        private System.Windows.Forms.Label labelInstructions;
        private System.Windows.Forms.Label labelPressureUnit;
        private System.Windows.Forms.Label labelOpenClose;
        private System.Windows.Forms.Label labelOpenCloseTime;
        /// <summary>
        /// Public, and set so the Tab key skips it. Clicking it switches the display language
        /// rather than following a link.
        /// </summary>
        public System.Windows.Forms.LinkLabel linkLabelPressureGauge;
        private System.Windows.Forms.MenuItem menuItemNext;
        /// <summary>
        /// Set true only at the end of Load and cleared by Back or Next before closing. The menu
        /// and input-panel handlers act only while it is true, so a second click after closing does
        /// nothing.
        /// </summary>
        public bool bFormLoaded;

        /// <summary>
        /// Pipe wall thickness and outside diameter in millimetres, parsed in Load before any
        /// parameter method runs. Every time and bead-size formula below reads them.
        /// </summary>
        double wallThicknessInMM, ODinMM;
        /// <summary>
        /// Per-stage interfacial pressure limits in psi, set by the parameter methods and passed to
        /// RecommendedPressure. A zero maximum makes Load store zero limits for the bead, fuse and
        /// cool stages.
        /// </summary>
        double MaxBeadIFPpsi, MinBeadIFPpsi, MaxSoakIFPpsi, MinSoakIFPpsi, MaxFuseIFPpsi, MinFuseIFPpsi, MaxCoolIFPpsi, MinCoolIFPpsi;
		
		public FormPrepare()
		{
			InitializeComponent();

            // TabStop is set after InitializeComponent because the designer code sets only the
            // TabIndex of this label.
            this.linkLabelPressureGauge.TabStop = false;
		}

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // disposing is true only for an explicit Dispose call. Only then are the managed
            // components, including the input panel, released before the base form cleans up.
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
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
            this.menuItemNext = new System.Windows.Forms.MenuItem();
            this.inputPanelConfirm = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
            this.labelCycleNames = new System.Windows.Forms.Label();
            this.labelPressures = new System.Windows.Forms.Label();
            this.labelTimes = new System.Windows.Forms.Label();
            this.labelInstructions = new System.Windows.Forms.Label();
            this.labelPressureUnit = new System.Windows.Forms.Label();
            this.labelOpenClose = new System.Windows.Forms.Label();
            this.labelOpenCloseTime = new System.Windows.Forms.Label();
            this.linkLabelPressureGauge = new System.Windows.Forms.LinkLabel();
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
            // inputPanelConfirm
            // 
            this.inputPanelConfirm.EnabledChanged += new System.EventHandler(this.inputPanelConfirm_EnabledChanged);
            // 
            // labelCycleNames
            // 
            this.labelCycleNames.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.labelCycleNames.Location = new System.Drawing.Point(-12, 64);
            this.labelCycleNames.Name = "labelCycleNames";
            this.labelCycleNames.Size = new System.Drawing.Size(130, 78);
            this.labelCycleNames.Text = "Bead:\r\nSoak:\r\nFuse:\r\nCool:";
            this.labelCycleNames.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelPressures
            // 
            this.labelPressures.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.labelPressures.Location = new System.Drawing.Point(116, 64);
            this.labelPressures.Name = "labelPressures";
            this.labelPressures.Size = new System.Drawing.Size(54, 78);
            this.labelPressures.Text = "530.0\r\n30.0\r\n530.0\r\n530.0";
            this.labelPressures.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelTimes
            // 
            this.labelTimes.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.labelTimes.Location = new System.Drawing.Point(170, 64);
            this.labelTimes.Name = "labelTimes";
            this.labelTimes.Size = new System.Drawing.Size(70, 78);
            this.labelTimes.Text = "0:00:00\r\n0:00:00\r\n0:00:00\r\n0:00:00";
            this.labelTimes.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelInstructions
            // 
            this.labelInstructions.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.labelInstructions.ForeColor = System.Drawing.Color.Red;
            this.labelInstructions.Location = new System.Drawing.Point(0, 168);
            this.labelInstructions.Name = "labelInstructions";
            this.labelInstructions.Size = new System.Drawing.Size(240, 80);
            this.labelInstructions.Text = "Prepare machine for these calculated parameters.";
            this.labelInstructions.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelPressureUnit
            // 
            this.labelPressureUnit.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.labelPressureUnit.Location = new System.Drawing.Point(100, 41);
            this.labelPressureUnit.Name = "labelPressureUnit";
            this.labelPressureUnit.Size = new System.Drawing.Size(70, 20);
            this.labelPressureUnit.Text = "kg/cm²";
            this.labelPressureUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelOpenClose
            // 
            this.labelOpenClose.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.labelOpenClose.Location = new System.Drawing.Point(0, 140);
            this.labelOpenClose.Name = "labelOpenClose";
            this.labelOpenClose.Size = new System.Drawing.Size(164, 20);
            this.labelOpenClose.Text = "Open/Close:";
            this.labelOpenClose.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelOpenCloseTime
            // 
            this.labelOpenCloseTime.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.labelOpenCloseTime.Location = new System.Drawing.Point(168, 140);
            this.labelOpenCloseTime.Name = "labelOpenCloseTime";
            this.labelOpenCloseTime.Size = new System.Drawing.Size(72, 20);
            this.labelOpenCloseTime.Text = "0:00:00";
            this.labelOpenCloseTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // linkLabelPressureGauge
            // 
            this.linkLabelPressureGauge.Font = new System.Drawing.Font("Tahoma", 20F, System.Drawing.FontStyle.Bold);
            this.linkLabelPressureGauge.ForeColor = System.Drawing.Color.Black;
            this.linkLabelPressureGauge.Location = new System.Drawing.Point(3, 13);
            this.linkLabelPressureGauge.Name = "linkLabelPressureGauge";
            this.linkLabelPressureGauge.Size = new System.Drawing.Size(167, 28);
            this.linkLabelPressureGauge.TabIndex = 10;
            this.linkLabelPressureGauge.Text = "999.9";
            this.linkLabelPressureGauge.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.linkLabelPressureGauge.Click += new System.EventHandler(this.linkLabelPressureGauge_Click);
            // 
            // FormPrepare
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Controls.Add(this.labelCycleNames);
            this.Controls.Add(this.labelOpenCloseTime);
            this.Controls.Add(this.labelOpenClose);
            this.Controls.Add(this.linkLabelPressureGauge);
            this.Controls.Add(this.labelPressureUnit);
            this.Controls.Add(this.labelInstructions);
            this.Controls.Add(this.labelTimes);
            this.Controls.Add(this.labelPressures);
            this.Menu = this.mainMenu1;
            this.Name = "FormPrepare";
            this.Text = "Preparation";
            this.Load += new System.EventHandler(this.FormConfirm_Load);
            this.ResumeLayout(false);

        }
        #endregion

        private void SetupFormSettingText()
        {
            // Every visible string comes from FormDL4.GetDisplayText, so this method can run again
            // after a language toggle without touching any computed values.
            this.Text = FormDL4.GetDisplayText((int)FormDL4.DisplayTextCode.iPreparation);

            // When only one of the fuse and cool stages exists, it is labelled with the Buildup
            // text. Only when both exist do they get their own Fuse and Cool names.
            string bdFuse = FormDL4.GetDisplayText((int)FormDL4.DisplayTextCode.iBuildup);
            string bdCool = bdFuse;
            // This reads the "-----" markers that Load has just written, so it must run after the
            // pressures are computed. Called earlier, it would see the markers reset at the top of
            // Load and hide both rows.
            if (FormDL4.appRegistry.RecFusepressure != "-----" && FormDL4.appRegistry.RecCoolpressure != "-----")
            {
                bdFuse = FormDL4.GetDisplayText((int)FormDL4.DisplayTextCode.iFuse);
                bdCool = FormDL4.GetDisplayText((int)FormDL4.DisplayTextCode.iCool);
            }

            // Rows follow Load's pressure and time columns. Spec code 0 puts an Initialize row
            // after Soak, and spec code 1 puts it at the end. A Fuse or Cool row appears only if
            // that stage's recommended pressure is not "-----".
            labelCycleNames.Text = FormDL4.GetDisplayText((int)FormDL4.DisplayTextCode.iBead) + ":" + "\n"
                + FormDL4.GetDisplayText((int)FormDL4.DisplayTextCode.iSoak) + ":" + "\n"
                + ((FormDL4.appRegistry.FusionTypeSpecCode == 0) ? FormDL4.GetDisplayText((int)FormDL4.DisplayTextCode.iInitialize) + ":" + "\n" : "")
                + ((FormDL4.appRegistry.RecFusepressure == "-----") ? "" : (bdFuse + ":" + "\n"))
                + ((FormDL4.appRegistry.RecCoolpressure == "-----") ? "" : (bdCool + ":" + "\n"))
                + ((FormDL4.appRegistry.FusionTypeSpecCode == 1) ? FormDL4.GetDisplayText((int)FormDL4.DisplayTextCode.iInitialize) + ":" + "\n" : "");
            labelInstructions.Text = FormDL4.GetDisplayText((int)FormDL4.DisplayTextCode.iPrepareCaption);
            labelOpenClose.Text = FormDL4.GetDisplayText((int)FormDL4.DisplayTextCode.iClose);

            this.menuItemBack.Text = FormDL4.GetDisplayText((int)FormDL4.DisplayTextCode.iBack);
            this.menuItemNext.Text = FormDL4.GetDisplayText((int)FormDL4.DisplayTextCode.iNext);


            // Compares against the literal language name. Any other language takes the larger
            // font, and the names column is shifted left so the wider text fits.
            if (FormDL4.strDisplayLanguage == "Español")
            {
                //using smaller fonts for the spanish words
                labelCycleNames.Left = 3;
                labelCycleNames.Font = FormDL4.fontSmallPrepAndLog;
                labelPressures.Font = FormDL4.fontSmallPrepAndLog;
                labelTimes.Font = FormDL4.fontSmallPrepAndLog;
            }
            else
            {
                //using larger fonts for non spanish languages
                labelCycleNames.Left = -5;
                labelCycleNames.Font = FormDL4.fontBigPrepAndLog;
                labelPressures.Font = FormDL4.fontBigPrepAndLog;
                labelTimes.Font = FormDL4.fontBigPrepAndLog;
            }
        }

        /// <summary>
        /// Order matters here. Reset the outputs, parse the sizes, run one spec method, convert the
        /// pressures, then build the columns and localize. Each step reads what the one before it
        /// wrote.
        /// </summary>
        private void FormConfirm_Load(object sender, System.EventArgs e)
        {
            // The times column stays hidden unless the chosen spec method makes it visible.
            // Methods for specs without times leave it hidden.
            this.labelTimes.Visible = false;
            this.labelOpenClose.Visible = false;
            this.labelOpenCloseTime.Visible = false;

            // Clears every result left from an earlier visit. Specs or size bands that don't set a
            // time leave it as an empty string, and each pressure starts as the "-----" marker
            // that means "no row".
            FormDL4.appRegistry.RecBeadTime = "";
            FormDL4.appRegistry.RecSoakTime = "";
            FormDL4.appRegistry.RecOpenCloseTime = "";
            FormDL4.appRegistry.RecFuseTime = "";
            FormDL4.appRegistry.RecCoolTime = "";
            FormDL4.appRegistry.RecBeadpressure = "-----";
            FormDL4.appRegistry.RecSoakpressure = "-----";
            FormDL4.appRegistry.RecFusepressure = "-----";
            FormDL4.appRegistry.RecCoolpressure = "-----";
            // Parsing with the invariant culture reads the stored strings with a '.' decimal
            // separator whatever the device locale is. Both values must be set before dispatch,
            // because the spec methods use these fields.
            wallThicknessInMM = Convert.ToDouble(FormDL4.appRegistry.wallThicknessInMM, CultureInfo.InvariantCulture);
            ODinMM = Convert.ToDouble(FormDL4.appRegistry.ODinMM, CultureInfo.InvariantCulture);



            // Each spec code selects one method. Codes not listed here, such as 9 or 12, fall
            // through to GetOtherParameters, which shows no times.
            if (FormDL4.appRegistry.FusionTypeSpecCode == 1) //ISO21307_singleHighIP
            {
                GetButtISO21307singleHighIPparameters();
            }
            else if (FormDL4.appRegistry.FusionTypeSpecCode == 2) //ISO21307_singlelowIP
            {
                GetButtISO21307singleLowIPparameters();
            }
            else if (FormDL4.appRegistry.FusionTypeSpecCode == 3) //ISO21307_duallowIP
            {
                GetButtISO21307dualLowIPparameters();
            }
            else if (FormDL4.appRegistry.FusionTypeSpecCode == 4) //GIS_PL2_3
            {
                GetGIS_PL2_3parameters();
            }
            else if (FormDL4.appRegistry.FusionTypeSpecCode == 5) //BritishProfuse
            {
                GetBritishProfuseParameters();
            }
            else if (FormDL4.appRegistry.FusionTypeSpecCode == 6) //WIS_04_32_08
            {
                GetWIS_04_32_08parameters();
            }
            else if (FormDL4.appRegistry.FusionTypeSpecCode == 7) //Sidewall
            {
                GetSidewallparameters();
            }
            else if (FormDL4.appRegistry.FusionTypeSpecCode == 8) //DualContainment
            {
                GetDualContainmentparameters();
            }
            else if (FormDL4.appRegistry.FusionTypeSpecCode == 10) //DVS_2207_1
            {
                GetDVS_2207_1parameters();
            }
            else if (FormDL4.appRegistry.FusionTypeSpecCode == 0) //ASTM_F2620
            {
                GetButtASTM_F2620parameters();
            }
            else if (FormDL4.appRegistry.FusionTypeSpecCode == 11) //DVS_2207_11PP
            {
                GetDVS_2207_11_PPparameters();
            }
            else if (FormDL4.appRegistry.FusionTypeSpecCode == 13) //DS_INF_70_2_PE-HD
            {
                GetDS_INF_70_2_PE_HDparameters();
            }
            else if (FormDL4.appRegistry.FusionTypeSpecCode == 14) //DS_INF_70_2_PP
            {
                GetDS_INF_70_2_PPparameters();
            }
            else
            {
                // Shared with sidewall and dual containment, this only clears times and hides the
                // time labels. No pressures or psi limits are set for these cases.
                GetOtherParameters();
            }


            int PressUnitIndex = FormDL4.appRegistry.PressureUnitInx;
            string strDragPressure = FormDL4.strDragPressure;
            double PipeAreaInInches = 0;
            // Any conversion failure leaves a pipe area of zero instead of stopping the load. This
            // parse uses the current culture, unlike the two size fields above.
            try
            {
                PipeAreaInInches = Convert.ToDouble(FormDL4.appRegistry.pipeAreaInInches);
            }
            catch
            {
                PipeAreaInInches = 0;
            }
            string PistonArea = FormDL4.appRegistry.PistonArea;
            string PistonAreaUnit = FormDL4.appRegistry.PistonAreaUnit;
            int maxVal, minVal;
            // For sidewall (code 7) with the fitting-label option, the entered interfacial
            // pressures are shown as they are, with no cool row. No conversion is done and no psi
            // limits are stored.
            if (FormDL4.appRegistry.FusionTypeSpecCode == 7 && FormDL4.appRegistry.EnterForceFromFittingLabel)
            {   //Sidewall
                FormDL4.appRegistry.RecBeadpressure = FormDL4.appRegistry.BeadIFpressure;
                FormDL4.appRegistry.RecSoakpressure = FormDL4.appRegistry.SoakIFpressure;
                FormDL4.appRegistry.RecFusepressure = FormDL4.appRegistry.FuseIFpressure;
                FormDL4.appRegistry.RecCoolpressure = "-----";
                //nothing else needs to be done at this point for sidewall
            }
            else
            {   //all other fusion types

                // Converts the bead interfacial pressure into the string shown to the user. It
                // also returns integer max/min limits and writes the demo psi value straight into
                // the FormDL4 static field.
                FormDL4.appRegistry.RecBeadpressure = fusionCalc.RecommendedPressure(FormDL4.appRegistry.BeadIFpressure, PressUnitIndex,
                                strDragPressure, PipeAreaInInches, PistonArea, PistonAreaUnit, MaxBeadIFPpsi, MinBeadIFPpsi, out maxVal, out minVal, out FormDL4.DemoBeadPSI);

                // A zero maximum in psi is the spec methods' sign that a stage has no limits, so
                // the stored limits become 0 and 0 whatever RecommendedPressure returned.
                if (MaxBeadIFPpsi == 0) maxVal = minVal = 0;
                FormDL4.appRegistry.MaxBeadPressurePSI = maxVal;
                FormDL4.appRegistry.MinBeadPressurePSI = minVal;

                FormDL4.appRegistry.RecSoakpressure = fusionCalc.RecommendedPressure(FormDL4.appRegistry.SoakIFpressure, PressUnitIndex,
                                strDragPressure, PipeAreaInInches, PistonArea, PistonAreaUnit, MaxSoakIFPpsi, MinSoakIFPpsi, out maxVal, out minVal, out FormDL4.DemoSoakPSI);

                // The soak maximum is stored as returned with no zero check, and the soak minimum
                // is always stored as 0.
                FormDL4.appRegistry.MaxSoakPressurePSI = maxVal;
                FormDL4.appRegistry.MinSoakPressurePSI = 0;

                FormDL4.appRegistry.RecFusepressure = fusionCalc.RecommendedPressure(FormDL4.appRegistry.FuseIFpressure, PressUnitIndex,
                                strDragPressure, PipeAreaInInches, PistonArea, PistonAreaUnit, MaxFuseIFPpsi, MinFuseIFPpsi, out maxVal, out minVal, out FormDL4.DemoFusePSI);

                if (MaxFuseIFPpsi == 0) maxVal = minVal = 0;
                FormDL4.appRegistry.MaxFusePressurePSI = maxVal;
                FormDL4.appRegistry.MinFusePressurePSI = minVal;

                FormDL4.appRegistry.RecCoolpressure = fusionCalc.RecommendedPressure(FormDL4.appRegistry.CoolIFpressure, PressUnitIndex,
                                strDragPressure, PipeAreaInInches, PistonArea, PistonAreaUnit, MaxCoolIFPpsi, MinCoolIFPpsi, out maxVal, out minVal, out FormDL4.DemoCoolPSI);

                if (MaxCoolIFPpsi == 0) maxVal = minVal = 0;
                FormDL4.appRegistry.MaxCoolPressurePSI = maxVal;
                FormDL4.appRegistry.MinCoolPressurePSI = minVal;
            }
            
            // The unit text comes from settings, replacing the designer's default unit.
            labelPressureUnit.Text = FormDL4.appRegistry.PressureUnitText;
            // Row-aligned with labelCycleNames. Code 0 adds a blank line for its Initialize row,
            // and code 1 adds a single space for its trailing Initialize row. Rows whose pressure
            // is "-----" are left out.
            labelPressures.Text = FormDL4.appRegistry.RecBeadpressure + "\n" + FormDL4.appRegistry.RecSoakpressure + "\n"
                + ((FormDL4.appRegistry.FusionTypeSpecCode == 0) ? "\n" : "")
                + ((FormDL4.appRegistry.RecFusepressure == "-----") ? "" : FormDL4.appRegistry.RecFusepressure + "\n")
                + ((FormDL4.appRegistry.RecCoolpressure == "-----") ? "" : FormDL4.appRegistry.RecCoolpressure + "\n")
                + ((FormDL4.appRegistry.FusionTypeSpecCode == 1) ? " " : "");

            // The first time row normally shows RecBeadTime, which the spec methods use for the
            // bead size. Code 0 leaves it blank and shows the size on its Initialize row instead.
            // Code 1 shows a fixed "1.0mm" there and puts its computed size on the last row.
            string str = FormDL4.appRegistry.RecBeadTime;
            if (FormDL4.appRegistry.FusionTypeSpecCode == 0)
            {
                str = "";
            }
            else if (FormDL4.appRegistry.FusionTypeSpecCode == 1) //ISO21307_singleHighIP
            {
                str = "1.0" + "mm";
            }

            // Fuse and cool times are included or left out using the pressure markers, not the
            // time strings, so that rows stay aligned with labelPressures.
            labelTimes.Text = str + "\n" + FormDL4.appRegistry.RecSoakTime + "\n"
                + ((FormDL4.appRegistry.FusionTypeSpecCode == 0) ? FormDL4.appRegistry.RecBeadTime + "\n" : "")
                + ((FormDL4.appRegistry.RecFusepressure == "-----") ? "" : FormDL4.appRegistry.RecFuseTime + "\n")
                + ((FormDL4.appRegistry.RecCoolpressure == "-----") ? "" : FormDL4.appRegistry.RecCoolTime + "\n")
                + ((FormDL4.appRegistry.FusionTypeSpecCode == 1) ? FormDL4.appRegistry.RecBeadTime : "");

            // Shown only when a spec method made the open/close labels visible. Otherwise it holds
            // an empty string.
            labelOpenCloseTime.Text = FormDL4.appRegistry.RecOpenCloseTime;

            // Must come after the pressures are set, because the stage names depend on which
            // pressure rows exist.
            SetupFormSettingText();

            // Enables the menu and input-panel handlers only now that every label has its final
            // text.
            this.bFormLoaded = true;
            
        }

        /// <summary>
        /// Spec code 13. Bead and cool rows are at 22 psi (limits 18.85–24.65), soak is zero, and
        /// there is no fuse stage. All times are linear in wall thickness except open/close, which
        /// is linear in outside diameter.
        /// </summary>
        private void GetDS_INF_70_2_PE_HDparameters()
        {
            this.labelTimes.Visible = true;
            this.labelOpenClose.Visible = true;
            this.labelOpenCloseTime.Visible = true;
            // The heater limits are stored as strings in the unit the user chose. Any unit text
            // other than °F or °C gives empty limits.
            if (FormDL4.appRegistry.TempUnitText == "°F")
            {
                FormDL4.appRegistry.MinSpecHeaterTemp = "392";
                FormDL4.appRegistry.MaxSpecMinSpecHeaterTemp = "446";
            }
            else if (FormDL4.appRegistry.TempUnitText == "°C")
            {
                FormDL4.appRegistry.MinSpecHeaterTemp = "200";
                FormDL4.appRegistry.MaxSpecMinSpecHeaterTemp = "230";
            }
            else
            {
                FormDL4.appRegistry.MinSpecHeaterTemp = "";
                FormDL4.appRegistry.MaxSpecMinSpecHeaterTemp = "";
            }


            int PressUnitIndex = FormDL4.appRegistry.PressureUnitInx;


            // PSItoUserPressureValue returns a string in the user's unit, which Load later passes
            // to RecommendedPressure.
            FormDL4.appRegistry.BeadIFpressure = fusionCalc.PSItoUserPressureValue(22, PressUnitIndex);
            MaxBeadIFPpsi = 24.65;
            MinBeadIFPpsi = 18.85;

            // Soak is "0" with zero limits, so Load stores 0/0 as the soak limits.
            FormDL4.appRegistry.SoakIFpressure = "0";
            MaxSoakIFPpsi = 0;
            MinSoakIFPpsi = 0;

            // An empty fuse pressure with a zero maximum marks a spec without a fuse stage. The
            // fuse row then shows only if RecommendedPressure returns something other than
            // "-----".
            FormDL4.appRegistry.FuseIFpressure = "";
            MaxFuseIFPpsi = 0;
            MinFuseIFPpsi = 0;

            FormDL4.appRegistry.CoolIFpressure = fusionCalc.PSItoUserPressureValue(22, PressUnitIndex);
            MaxCoolIFPpsi = 24.65;
            MinCoolIFPpsi = 18.85;

            // For a 10 mm wall, 0.5 + 1.0 gives "1.5mm". ToString("F1") formats with the current
            // culture's decimal separator.
            FormDL4.appRegistry.RecBeadTime = (0.5 + 0.1 * wallThicknessInMM).ToString("F1") + "mm";
            // Adding 0.5 before the int cast rounds to the nearest second. A 10 mm wall gives 150
            // s, shown as "0:02:30".
            FormDL4.appRegistry.RecSoakTime = TimeInHmmSS((int)(15 * wallThicknessInMM + 0.5));
            // For a 110 mm outside diameter, 3 + 1.1 + 0.5 = 4.6, which becomes 4 s.
            FormDL4.appRegistry.RecOpenCloseTime = TimeInHmmSS((int)(3 + 0.01 * ODinMM + 0.5));
            FormDL4.appRegistry.RecFuseTime = "-----";
            // Rounds to whole minutes first, then multiplies by 60. A 10 mm wall gives (int)15.5 =
            // 15 minutes, or 900 s, shown as "0:15:00".
            FormDL4.appRegistry.RecCoolTime = TimeInHmmSS((int)(10 + 0.5 * wallThicknessInMM + 0.5) * 60);



        }

        /// <summary>
        /// Spec code 14. It uses the same time formulas as code 13, with 26.1 psi (limits 23.2–29)
        /// and a lower minimum heater temperature.
        /// </summary>
        private void GetDS_INF_70_2_PPparameters()
        {
            this.labelTimes.Visible = true;
            this.labelOpenClose.Visible = true;
            this.labelOpenCloseTime.Visible = true;
            if (FormDL4.appRegistry.TempUnitText == "°F")
            {
                FormDL4.appRegistry.MinSpecHeaterTemp = "374";
                FormDL4.appRegistry.MaxSpecMinSpecHeaterTemp = "446";
            }
            else if (FormDL4.appRegistry.TempUnitText == "°C")
            {
                FormDL4.appRegistry.MinSpecHeaterTemp = "190";
                FormDL4.appRegistry.MaxSpecMinSpecHeaterTemp = "230";
            }
            else
            {
                FormDL4.appRegistry.MinSpecHeaterTemp = "";
                FormDL4.appRegistry.MaxSpecMinSpecHeaterTemp = "";
            }


            int PressUnitIndex = FormDL4.appRegistry.PressureUnitInx;


            // Bead and cool use the same 26.1 psi target. Fuse stays empty, so no fuse row is
            // shown.
            FormDL4.appRegistry.BeadIFpressure = fusionCalc.PSItoUserPressureValue(26.1, PressUnitIndex);
            MaxBeadIFPpsi = 29;
            MinBeadIFPpsi = 23.2;

            FormDL4.appRegistry.SoakIFpressure = "0";
            MaxSoakIFPpsi = 0;
            MinSoakIFPpsi = 0;

            FormDL4.appRegistry.FuseIFpressure = "";
            MaxFuseIFPpsi = 0;
            MinFuseIFPpsi = 0;

            FormDL4.appRegistry.CoolIFpressure = fusionCalc.PSItoUserPressureValue(26.1, PressUnitIndex);
            MaxCoolIFPpsi = 29;
            MinCoolIFPpsi = 23.2;

            // A 6 mm wall gives 0.5 + 0.6 = "1.1mm", and soak (int)(90 + 0.5) = 90 s.
            FormDL4.appRegistry.RecBeadTime = (0.5 + 0.1 * wallThicknessInMM).ToString("F1") + "mm";
            FormDL4.appRegistry.RecSoakTime = TimeInHmmSS((int)(15 * wallThicknessInMM + 0.5));
            FormDL4.appRegistry.RecOpenCloseTime = TimeInHmmSS((int)(3 + 0.01 * ODinMM + 0.5));
            FormDL4.appRegistry.RecFuseTime = "-----";
            FormDL4.appRegistry.RecCoolTime = TimeInHmmSS((int)(10 + 0.5 * wallThicknessInMM + 0.5) * 60);



        }


        /// <summary>
        /// Spec code 10. Times come from wall-thickness bands, and inside each band they are
        /// interpolated linearly from the band's lower edge. Bead and cool are at 21.75 psi (limits
        /// 20.3–23.2), with no fuse stage.
        /// </summary>
        private void GetDVS_2207_1parameters()
        {
            this.labelTimes.Visible = true;
            this.labelOpenClose.Visible = true;
            this.labelOpenCloseTime.Visible = true;
            if (FormDL4.appRegistry.TempUnitText == "°F")
            {
                FormDL4.appRegistry.MinSpecHeaterTemp = "392";
                FormDL4.appRegistry.MaxSpecMinSpecHeaterTemp = "428";
            }
            else if (FormDL4.appRegistry.TempUnitText == "°C")
            {
                FormDL4.appRegistry.MinSpecHeaterTemp = "200";
                FormDL4.appRegistry.MaxSpecMinSpecHeaterTemp = "220";
            }
            else
            {
                FormDL4.appRegistry.MinSpecHeaterTemp = "";
                FormDL4.appRegistry.MaxSpecMinSpecHeaterTemp = "";
            }


            int PressUnitIndex = FormDL4.appRegistry.PressureUnitInx;

            // Bead and cool share the same target and limits. The soak pressure is zero.
            FormDL4.appRegistry.BeadIFpressure = fusionCalc.PSItoUserPressureValue(21.75, PressUnitIndex);
            MaxBeadIFPpsi = 23.2;
            MinBeadIFPpsi = 20.3;

            FormDL4.appRegistry.SoakIFpressure = "0";
            MaxSoakIFPpsi = 0;
            MinSoakIFPpsi = 0;

            FormDL4.appRegistry.FuseIFpressure = "";
            MaxFuseIFPpsi = 0;
            MinFuseIFPpsi = 0;

            FormDL4.appRegistry.CoolIFpressure = fusionCalc.PSItoUserPressureValue(21.75, PressUnitIndex);
            MaxCoolIFPpsi = 23.2;
            MinCoolIFPpsi = 20.3;

            // Walls of 4.5 mm or less get fixed times. Walls over 70 mm match no band, so the time
            // strings keep the empty values set in Load.
            if (wallThicknessInMM <= 4.5)
            {
                FormDL4.appRegistry.RecBeadTime = "0.5" + "mm";
                FormDL4.appRegistry.RecSoakTime = TimeInHmmSS(45); //45s
                FormDL4.appRegistry.RecOpenCloseTime = TimeInHmmSS(5); //5s
                FormDL4.appRegistry.RecFuseTime = "-----";
                FormDL4.appRegistry.RecCoolTime = TimeInHmmSS(360); //360s
            }
            else if (wallThicknessInMM > 4.5 && wallThicknessInMM <= 7)
            {
                FormDL4.appRegistry.RecBeadTime = "1.0" + "mm";
                // For a 5.5 mm wall: soak (int)(25 × 1 / 2.5) + 45 = 55 s, open/close (int)0.4 + 5
                // = 5 s, and cool (int)(1.6 + 6) = 7 minutes, or 420 s. Cool truncates after
                // adding the base, so it is always whole minutes.
                FormDL4.appRegistry.RecSoakTime = TimeInHmmSS((int)(25 * (wallThicknessInMM - 4.5) / 2.5) + 45);
                FormDL4.appRegistry.RecOpenCloseTime = TimeInHmmSS((int)(1 * (wallThicknessInMM - 4.5) / 2.5) + 5);
                FormDL4.appRegistry.RecFuseTime = "-----";
                FormDL4.appRegistry.RecCoolTime = TimeInHmmSS((int)(4 * (wallThicknessInMM - 4.5) / 2.5 + 6) * 60);
            }
            else if (wallThicknessInMM > 7 && wallThicknessInMM <= 12)
            {
                FormDL4.appRegistry.RecBeadTime = "1.5" + "mm";
                // Example for a 10 mm wall: soak 50 * 3 / 5 + 70 = 100 s, open/close 1.2, which
                // becomes 1 + 6 = 7 s, and cool 13.6, which becomes 13 min, or 780 s.
                FormDL4.appRegistry.RecSoakTime = TimeInHmmSS((int)(50 * (wallThicknessInMM - 7) / 5) + 70);
                FormDL4.appRegistry.RecOpenCloseTime = TimeInHmmSS((int)(2 * (wallThicknessInMM - 7) / 5) + 6);
                FormDL4.appRegistry.RecFuseTime = "-----";
                FormDL4.appRegistry.RecCoolTime = TimeInHmmSS((int)(6 * (wallThicknessInMM - 7) / 5 + 10) * 60);
            }
            else if (wallThicknessInMM > 12 && wallThicknessInMM <= 19)
            {
                FormDL4.appRegistry.RecBeadTime = "2.0" + "mm";
                FormDL4.appRegistry.RecSoakTime = TimeInHmmSS((int)(70 * (wallThicknessInMM - 12) / 7) + 120);
                FormDL4.appRegistry.RecOpenCloseTime = TimeInHmmSS((int)(2 * (wallThicknessInMM - 12) / 7) + 8);
                FormDL4.appRegistry.RecFuseTime = "-----";
                FormDL4.appRegistry.RecCoolTime = TimeInHmmSS((int)(8 * (wallThicknessInMM - 12) / 7 + 16) * 60);
            }
            else if (wallThicknessInMM > 19 && wallThicknessInMM <= 26)
            {
                FormDL4.appRegistry.RecBeadTime = "2.5" + "mm";
                FormDL4.appRegistry.RecSoakTime = TimeInHmmSS((int)(70 * (wallThicknessInMM - 19) / 7) + 190);
                FormDL4.appRegistry.RecOpenCloseTime = TimeInHmmSS((int)(2 * (wallThicknessInMM - 19) / 7) + 10);
                FormDL4.appRegistry.RecFuseTime = "-----";
                FormDL4.appRegistry.RecCoolTime = TimeInHmmSS((int)(8 * (wallThicknessInMM - 19) / 7 + 24) * 60);
            }
            else if (wallThicknessInMM > 26 && wallThicknessInMM <= 37)
            {
                FormDL4.appRegistry.RecBeadTime = "3.0" + "mm";
                FormDL4.appRegistry.RecSoakTime = TimeInHmmSS((int)(110 * (wallThicknessInMM - 26) / 11) + 260);
                FormDL4.appRegistry.RecOpenCloseTime = TimeInHmmSS((int)(4 * (wallThicknessInMM - 26) / 11) + 12);
                FormDL4.appRegistry.RecFuseTime = "-----";
                FormDL4.appRegistry.RecCoolTime = TimeInHmmSS((int)(13 * (wallThicknessInMM - 26) / 11 + 32) * 60);
            }
            else if (wallThicknessInMM > 37 && wallThicknessInMM <= 50)
            {
                FormDL4.appRegistry.RecBeadTime = "3.5" + "mm";
                FormDL4.appRegistry.RecSoakTime = TimeInHmmSS((int)(130 * (wallThicknessInMM - 37) / 13) + 370);
                FormDL4.appRegistry.RecOpenCloseTime = TimeInHmmSS((int)(4 * (wallThicknessInMM - 37) / 13) + 16);
                FormDL4.appRegistry.RecFuseTime = "-----";
                FormDL4.appRegistry.RecCoolTime = TimeInHmmSS((int)(15 * (wallThicknessInMM - 37) / 13 + 45) * 60);
            }
            else if (wallThicknessInMM > 50 && wallThicknessInMM <= 70)
            {
                // The top band ends at 70 mm. At exactly 70 mm, soak is 200 + 500 = 700 s and cool
                // is 80 minutes.
                FormDL4.appRegistry.RecBeadTime = "4.0" + "mm";
                FormDL4.appRegistry.RecSoakTime = TimeInHmmSS((int)(200 * (wallThicknessInMM - 50) / 20) + 500);
                FormDL4.appRegistry.RecOpenCloseTime = TimeInHmmSS((int)(5 * (wallThicknessInMM - 50) / 20) + 20);
                FormDL4.appRegistry.RecFuseTime = "-----";
                FormDL4.appRegistry.RecCoolTime = TimeInHmmSS((int)(20 * (wallThicknessInMM - 50) / 20 + 60) * 60);
            }

        }

        /// <summary>
        /// Spec code 11. It has the same band layout as code 10 but different soak, open/close and
        /// cool tables, at 14.5 psi (limits 13.05–15.95). Walls over 50 mm match no band and leave
        /// the times empty.
        /// </summary>
        private void GetDVS_2207_11_PPparameters()
        {
            this.labelTimes.Visible = true;
            this.labelOpenClose.Visible = true;
            this.labelOpenCloseTime.Visible = true;
            if (FormDL4.appRegistry.TempUnitText == "°F")
            {
                FormDL4.appRegistry.MinSpecHeaterTemp = "392";
                FormDL4.appRegistry.MaxSpecMinSpecHeaterTemp = "428";
            }
            else if (FormDL4.appRegistry.TempUnitText == "°C")
            {
                FormDL4.appRegistry.MinSpecHeaterTemp = "200";
                FormDL4.appRegistry.MaxSpecMinSpecHeaterTemp = "220";
            }
            else
            {
                FormDL4.appRegistry.MinSpecHeaterTemp = "";
                FormDL4.appRegistry.MaxSpecMinSpecHeaterTemp = "";
            }


            int PressUnitIndex = FormDL4.appRegistry.PressureUnitInx;


            // Bead and cool are at 14.5 psi. Soak is zero and fuse is empty, so no fuse row is
            // shown.
            FormDL4.appRegistry.BeadIFpressure = fusionCalc.PSItoUserPressureValue(14.5, PressUnitIndex);
            MaxBeadIFPpsi = 15.95;
            MinBeadIFPpsi = 13.05;

            FormDL4.appRegistry.SoakIFpressure = "0";
            MaxSoakIFPpsi = 0;
            MinSoakIFPpsi = 0;

            FormDL4.appRegistry.FuseIFpressure = "";
            MaxFuseIFPpsi = 0;
            MinFuseIFPpsi = 0;

            FormDL4.appRegistry.CoolIFpressure = fusionCalc.PSItoUserPressureValue(14.5, PressUnitIndex);
            MaxCoolIFPpsi = 15.95;
            MinCoolIFPpsi = 13.05;


            // Thin walls up to 4.5 mm get fixed times: 135 s soak, 5 s open/close and 6 minutes
            // cool.
            if (wallThicknessInMM <= 4.5)
            {
                FormDL4.appRegistry.RecBeadTime = "0.5" + "mm";
                FormDL4.appRegistry.RecSoakTime = TimeInHmmSS(135); //135s
                FormDL4.appRegistry.RecOpenCloseTime = TimeInHmmSS(5); //5s
                FormDL4.appRegistry.RecFuseTime = "-----";
                FormDL4.appRegistry.RecCoolTime = TimeInHmmSS(360); //360s
            }
            else if (wallThicknessInMM > 4.5 && wallThicknessInMM <= 7)
            {
                FormDL4.appRegistry.RecBeadTime = "0.5" + "mm";
                FormDL4.appRegistry.RecSoakTime = TimeInHmmSS((int)(40 * (wallThicknessInMM - 4.5) / 2.5) + 135);
                FormDL4.appRegistry.RecOpenCloseTime = TimeInHmmSS((int)(1 * (wallThicknessInMM - 4.5) / 2.5) + 5);
                FormDL4.appRegistry.RecFuseTime = "-----";
                FormDL4.appRegistry.RecCoolTime = TimeInHmmSS((int)(6 * (wallThicknessInMM - 4.5) / 2.5 + 6) * 60);
            }
            else if (wallThicknessInMM > 7 && wallThicknessInMM <= 12)
            {
                FormDL4.appRegistry.RecBeadTime = "1.0" + "mm";
                FormDL4.appRegistry.RecSoakTime = TimeInHmmSS((int)(70 * (wallThicknessInMM - 7) / 5) + 175);
                FormDL4.appRegistry.RecOpenCloseTime = TimeInHmmSS((int)(1 * (wallThicknessInMM - 7) / 5) + 6);
                FormDL4.appRegistry.RecFuseTime = "-----";
                FormDL4.appRegistry.RecCoolTime = TimeInHmmSS((int)(8 * (wallThicknessInMM - 7) / 5 + 12) * 60);
            }
            else if (wallThicknessInMM > 12 && wallThicknessInMM <= 19)
            {
                FormDL4.appRegistry.RecBeadTime = "1.0" + "mm";
                FormDL4.appRegistry.RecSoakTime = TimeInHmmSS((int)(85 * (wallThicknessInMM - 12) / 7) + 245);
                FormDL4.appRegistry.RecOpenCloseTime = TimeInHmmSS((int)(2 * (wallThicknessInMM - 12) / 7) + 7);
                FormDL4.appRegistry.RecFuseTime = "-----";
                FormDL4.appRegistry.RecCoolTime = TimeInHmmSS((int)(10 * (wallThicknessInMM - 12) / 7 + 20) * 60);
            }
            else if (wallThicknessInMM > 19 && wallThicknessInMM <= 26)
            {
                FormDL4.appRegistry.RecBeadTime = "1.5" + "mm";
                // For a 20 mm wall: soak (int)(70 / 7) + 330 = 340 s ("0:05:40"), open/close
                // (int)(2 / 7) + 9 = 9 s, and cool (int)(10 / 7 + 30) = 31 minutes ("0:31:00").
                FormDL4.appRegistry.RecSoakTime = TimeInHmmSS((int)(70 * (wallThicknessInMM - 19) / 7) + 330);
                FormDL4.appRegistry.RecOpenCloseTime = TimeInHmmSS((int)(2 * (wallThicknessInMM - 19) / 7) + 9);
                FormDL4.appRegistry.RecFuseTime = "-----";
                FormDL4.appRegistry.RecCoolTime = TimeInHmmSS((int)(10 * (wallThicknessInMM - 19) / 7 + 30) * 60);
            }
            else if (wallThicknessInMM > 26 && wallThicknessInMM <= 37)
            {
                FormDL4.appRegistry.RecBeadTime = "2.0" + "mm";
                FormDL4.appRegistry.RecSoakTime = TimeInHmmSS((int)(85 * (wallThicknessInMM - 26) / 11) + 400);
                FormDL4.appRegistry.RecOpenCloseTime = TimeInHmmSS((int)(3 * (wallThicknessInMM - 26) / 11) + 11);
                FormDL4.appRegistry.RecFuseTime = "-----";
                FormDL4.appRegistry.RecCoolTime = TimeInHmmSS((int)(15 * (wallThicknessInMM - 26) / 11 + 40) * 60);
            }
            else if (wallThicknessInMM > 37 && wallThicknessInMM <= 50)
            {
                FormDL4.appRegistry.RecBeadTime = "2.5" + "mm";
                FormDL4.appRegistry.RecSoakTime = TimeInHmmSS((int)(75 * (wallThicknessInMM - 37) / 13) + 485);
                FormDL4.appRegistry.RecOpenCloseTime = TimeInHmmSS((int)(3 * (wallThicknessInMM - 37) / 13) + 14);
                FormDL4.appRegistry.RecFuseTime = "-----";
                FormDL4.appRegistry.RecCoolTime = TimeInHmmSS((int)(15 * (wallThicknessInMM - 37) / 13 + 55) * 60);
            }

        }

        /// <summary>
        /// Spec code 4. Bead size and open/close time come from outside-diameter thresholds. Soak
        /// and cool scale with the square root of the outside diameter. Bead and cool are at 22
        /// psi, with no fuse stage.
        /// </summary>
        private void GetGIS_PL2_3parameters()
        {
            this.labelTimes.Visible = true;
            this.labelOpenClose.Visible = true;
            this.labelOpenCloseTime.Visible = true;
            if (FormDL4.appRegistry.TempUnitText == "°F")
            {
                FormDL4.appRegistry.MinSpecHeaterTemp = "437";
                FormDL4.appRegistry.MaxSpecMinSpecHeaterTemp = "464";
            }
            else if (FormDL4.appRegistry.TempUnitText == "°C")
            {
                FormDL4.appRegistry.MinSpecHeaterTemp = "225";
                FormDL4.appRegistry.MaxSpecMinSpecHeaterTemp = "240";
            }
            else
            {
                FormDL4.appRegistry.MinSpecHeaterTemp = "";
                FormDL4.appRegistry.MaxSpecMinSpecHeaterTemp = "";
            }


            int PressUnitIndex = FormDL4.appRegistry.PressureUnitInx;

            FormDL4.appRegistry.BeadIFpressure = fusionCalc.PSItoUserPressureValue(22, PressUnitIndex);
            MaxBeadIFPpsi = 24.65;
            MinBeadIFPpsi = 18.85;

            FormDL4.appRegistry.SoakIFpressure = "0";
            MaxSoakIFPpsi = 0;
            MinSoakIFPpsi = 0;

            FormDL4.appRegistry.FuseIFpressure = "";
            MaxFuseIFPpsi = 0;
            MinFuseIFPpsi = 0;

            FormDL4.appRegistry.CoolIFpressure = fusionCalc.PSItoUserPressureValue(22, PressUnitIndex);
            MaxCoolIFPpsi = 24.65;
            MinCoolIFPpsi = 18.85;

            // Checked from the largest diameter down: over 315 mm gives 4.0 mm, over 180 mm gives
            // 3.0 mm, and anything else gives 2.0 mm.
            if (ODinMM > 315)
            {
                FormDL4.appRegistry.RecBeadTime = "4.0" + "mm";
            }
            else if (ODinMM > 180)
            {
                FormDL4.appRegistry.RecBeadTime = "3.0" + "mm";
            }
            else
            {
                FormDL4.appRegistry.RecBeadTime = "2.0" + "mm";
            }
            // For a 250 mm outside diameter, √250 × 10 ≈ 158.1, which truncates to 158 s
            // ("0:02:38").
            FormDL4.appRegistry.RecSoakTime = TimeInHmmSS((int)(Math.Sqrt(ODinMM) * 10));
            // The 315 mm cutoff matches the bead-size split above, so pipes given the 4.0 mm bead
            // also get the 8 s open/close time.
            if (ODinMM <= 315)
            {
                FormDL4.appRegistry.RecOpenCloseTime = TimeInHmmSS(4);
            }
            else
            {
                FormDL4.appRegistry.RecOpenCloseTime = TimeInHmmSS(8);
            }
            FormDL4.appRegistry.RecFuseTime = "-----";
            // For a 250 mm outside diameter, √250 × 30 ≈ 474.3, which gives 474 s ("0:07:54").
            FormDL4.appRegistry.RecCoolTime = TimeInHmmSS((int)(Math.Sqrt(ODinMM) * 30));
        }

        /// <summary>
        /// Spec code 5. It uses the same pressures and heater limits as code 4, but times come from
        /// fixed outside-diameter tables instead of formulas.
        /// </summary>
        private void GetBritishProfuseParameters()
        {
            this.labelTimes.Visible = true;
            this.labelOpenClose.Visible = true;
            this.labelOpenCloseTime.Visible = true;
            if (FormDL4.appRegistry.TempUnitText == "°F")
            {
                FormDL4.appRegistry.MinSpecHeaterTemp = "437";
                FormDL4.appRegistry.MaxSpecMinSpecHeaterTemp = "464";
            }
            else if (FormDL4.appRegistry.TempUnitText == "°C")
            {
                FormDL4.appRegistry.MinSpecHeaterTemp = "225";
                FormDL4.appRegistry.MaxSpecMinSpecHeaterTemp = "240";
            }
            else
            {
                FormDL4.appRegistry.MinSpecHeaterTemp = "";
                FormDL4.appRegistry.MaxSpecMinSpecHeaterTemp = "";
            }


            int PressUnitIndex = FormDL4.appRegistry.PressureUnitInx;

            FormDL4.appRegistry.BeadIFpressure = fusionCalc.PSItoUserPressureValue(22, PressUnitIndex);
            MaxBeadIFPpsi = 24.65;
            MinBeadIFPpsi = 18.85;

            FormDL4.appRegistry.SoakIFpressure = "0";
            MaxSoakIFPpsi = 0;
            MinSoakIFPpsi = 0;

            FormDL4.appRegistry.FuseIFpressure = "";
            MaxFuseIFPpsi = 0;
            MinFuseIFPpsi = 0;

            FormDL4.appRegistry.CoolIFpressure = fusionCalc.PSItoUserPressureValue(22, PressUnitIndex);
            MaxCoolIFPpsi = 24.65;
            MinCoolIFPpsi = 18.85;

            // Bead size is 3.0 mm only above 250 mm. At 250 mm and below it is 2.0 mm.
            if (ODinMM > 250)
            {
                FormDL4.appRegistry.RecBeadTime = "3.0" + "mm";
            }
            else
            {
                FormDL4.appRegistry.RecBeadTime = "2.0" + "mm";
            }
            // A step table over outside diameter. For example, 315 mm gives 180 s. Diameters above
            // 630 mm match no step, so the soak time stays empty.
            if (ODinMM <= 280)
            {
                FormDL4.appRegistry.RecSoakTime = TimeInHmmSS(160);
            }
            else if (ODinMM <= 315)
            {
                FormDL4.appRegistry.RecSoakTime = TimeInHmmSS(180);
            }
            else if (ODinMM <= 355)
            {
                FormDL4.appRegistry.RecSoakTime = TimeInHmmSS(190);
            }
            else if (ODinMM <= 400)
            {
                FormDL4.appRegistry.RecSoakTime = TimeInHmmSS(200);
            }
            else if (ODinMM <= 469)
            {
                FormDL4.appRegistry.RecSoakTime = TimeInHmmSS(215);
            }
            else if (ODinMM <= 500)
            {
                FormDL4.appRegistry.RecSoakTime = TimeInHmmSS(225);
            }
            else if (ODinMM <= 630)
            {
                FormDL4.appRegistry.RecSoakTime = TimeInHmmSS(255);
            }

            // Open/close is always 10 s for this spec.
            FormDL4.appRegistry.RecOpenCloseTime = TimeInHmmSS(10);
            FormDL4.appRegistry.RecFuseTime = "-----";

            // Cool is 10 minutes up to 400 mm and 15 minutes above that.
            if (ODinMM <= 400)
            {
                FormDL4.appRegistry.RecCoolTime = TimeInHmmSS(600);
            }
            else
            {
                FormDL4.appRegistry.RecCoolTime = TimeInHmmSS(900);
            }

        }

        /// <summary>
        /// Spec code 6. It starts with bead, fuse and cool all at 22 psi. Then it adjusts the cool
        /// pressure for thick walls, drops the fuse stage unless the wall or diameter is large, and
        /// derives the cool time from whether a fuse stage remains.
        /// </summary>
        private void GetWIS_04_32_08parameters()
        {
            this.labelTimes.Visible = true;
            this.labelOpenClose.Visible = true;
            this.labelOpenCloseTime.Visible = true;
            if (FormDL4.appRegistry.TempUnitText == "°F")
            {
                FormDL4.appRegistry.MinSpecHeaterTemp = "437";
                FormDL4.appRegistry.MaxSpecMinSpecHeaterTemp = "464";
            }
            else if (FormDL4.appRegistry.TempUnitText == "°C")
            {
                FormDL4.appRegistry.MinSpecHeaterTemp = "225";
                FormDL4.appRegistry.MaxSpecMinSpecHeaterTemp = "240";
            }
            else
            {
                FormDL4.appRegistry.MinSpecHeaterTemp = "";
                FormDL4.appRegistry.MaxSpecMinSpecHeaterTemp = "";
            }


            int PressUnitIndex = FormDL4.appRegistry.PressureUnitInx;

            FormDL4.appRegistry.BeadIFpressure = fusionCalc.PSItoUserPressureValue(22, PressUnitIndex);
            MaxBeadIFPpsi = 24.65;
            MinBeadIFPpsi = 18.85;

            FormDL4.appRegistry.SoakIFpressure = "0";
            MaxSoakIFPpsi = 0;
            MinSoakIFPpsi = 0;

            // The fuse pressure is set before it is known whether this pipe has a fuse stage. The
            // branch below clears it when neither size condition holds.
            FormDL4.appRegistry.FuseIFpressure = fusionCalc.PSItoUserPressureValue(22, PressUnitIndex);
            MaxFuseIFPpsi = 24.65;
            MinFuseIFPpsi = 18.85;

            FormDL4.appRegistry.CoolIFpressure = fusionCalc.PSItoUserPressureValue(22, PressUnitIndex);
            MaxCoolIFPpsi = 24.65;
            MinCoolIFPpsi = 18.85;

            // Walls of 22 mm or more get a 4 psi cool pressure with limits 3.14–4.11. The maximum
            // must be nonzero, or Load would store zero cool limits.
            if (wallThicknessInMM >= 22)
            {
                //values cannot be zero, so using a very small value
                FormDL4.appRegistry.CoolIFpressure = fusionCalc.PSItoUserPressureValue(4, PressUnitIndex);
                MaxCoolIFPpsi = 4.108333333333333;
                MinCoolIFPpsi = 3.141666666666667;
            }
            // At 280 mm and above the bead is 3.0 mm, but the check below sets it back to 2.0 mm
            // for a 280 mm pipe with a wall under 15 mm.
            if (ODinMM >= 280)
            {
                FormDL4.appRegistry.RecBeadTime = "3.0" + "mm";
            }
            else
            {
                FormDL4.appRegistry.RecBeadTime = "2.0" + "mm";
            }

            if (ODinMM == 280 && wallThicknessInMM < 15) //exception for ODinMM = 280
            {
                FormDL4.appRegistry.RecBeadTime = "2.0" + "mm";
            }



            // Rounds to the nearest 5 s. For an 18.4 mm wall, (184 + 60 + 2.5) / 5 = 49.3, which
            // truncates to 49, times 5 gives 245 s.
            int soakTimeInSeconds = (int)(((wallThicknessInMM * 10) + 60 + 2.5) / 5) * 5; //round to nearest 5s
            FormDL4.appRegistry.RecSoakTime = TimeInHmmSS(soakTimeInSeconds);
            FormDL4.appRegistry.RecOpenCloseTime = TimeInHmmSS(10);

            // A fuse stage with a 10 s time exists only for walls of at least 22 mm or diameters
            // over 315 mm. Otherwise the fuse pressure is cleared, so Load can hide the row.
            if ((wallThicknessInMM >= 22) || (ODinMM > 315))
            {
                FormDL4.appRegistry.RecFuseTime = TimeInHmmSS(10);
            }
            else
            {
                FormDL4.appRegistry.FuseIFpressure = ""; //only when described in the specs should it be set
                MaxFuseIFPpsi = 0;
                MinFuseIFPpsi = 0;
                FormDL4.appRegistry.RecFuseTime = "-----";
            }
            // Ten minutes is the base. The longer times below apply only when the fuse pressure
            // survived the branch above, so this must run after it.
            int CoolTimeInMinutes = 10; //default for 3mm bead, if not a wall greater than 34 or 55
            // For a 40 mm wall on a 500 mm pipe the fuse stage stays, the wall is over 34 mm, and
            // cool becomes 20 minutes ("0:20:00").
            if (FormDL4.appRegistry.FuseIFpressure != "") //more cool time required for larger fused sections, or more heat up time
            {
                if (wallThicknessInMM > 55)
                {
                    CoolTimeInMinutes = 25;
                }
                else if (wallThicknessInMM > 34)
                {
                    CoolTimeInMinutes = 20;
                }
                else if (wallThicknessInMM > 20)
                {
                    CoolTimeInMinutes = 15;
                }
            }
            // This override runs last, so a 630 mm pipe with a wall under 36 mm always gets 15
            // minutes, even without a fuse stage.
            if (ODinMM == 630 && wallThicknessInMM < 36) //exception for ODinMM 630
            {
                CoolTimeInMinutes = 15;
            }
            FormDL4.appRegistry.RecCoolTime = TimeInHmmSS(CoolTimeInMinutes * 60);



        }

        /// <summary>
        /// Fallback for spec codes without their own method. It hides the times and clears them. No
        /// pressures or psi limits are written here, so Load works with whatever interfacial
        /// pressures appRegistry already holds.
        /// </summary>
        private void GetOtherParameters()
        {
            this.labelTimes.Visible = false;
            this.labelOpenClose.Visible = false;
            this.labelOpenCloseTime.Visible = false;

            FormDL4.appRegistry.RecBeadTime = "";
            FormDL4.appRegistry.RecSoakTime = "";
            FormDL4.appRegistry.RecOpenCloseTime = "";
            FormDL4.appRegistry.RecFuseTime = "";
            FormDL4.appRegistry.RecCoolTime = "";
        }


        /// <summary>
        /// Spec code 0. Bead and fuse pressures come from the user's ASTM_IFPpsi setting (limits
        /// 60–90 psi). The cool stage is empty. Bead size and open/close time use inch bands for
        /// inch-sized pipe and millimetre bands otherwise.
        /// </summary>
        private void GetButtASTM_F2620parameters()
        {
            this.labelTimes.Visible = true;
            this.labelOpenClose.Visible = true;
            this.labelOpenCloseTime.Visible = true;
            if (FormDL4.appRegistry.TempUnitText == "°F")
            {
                FormDL4.appRegistry.MinSpecHeaterTemp = "400";
                FormDL4.appRegistry.MaxSpecMinSpecHeaterTemp = "450";
            }
            else if (FormDL4.appRegistry.TempUnitText == "°C")
            {
                FormDL4.appRegistry.MinSpecHeaterTemp = "204";
                FormDL4.appRegistry.MaxSpecMinSpecHeaterTemp = "232";
            }
            else
            {
                FormDL4.appRegistry.MinSpecHeaterTemp = "";
                FormDL4.appRegistry.MaxSpecMinSpecHeaterTemp = "";
            }


            int PressUnitIndex = FormDL4.appRegistry.PressureUnitInx;
            // The target pressure is a stored setting, not a constant, but the 60–90 psi limits
            // are fixed.
            FormDL4.appRegistry.BeadIFpressure = fusionCalc.PSItoUserPressureValue(FormDL4.appRegistry.ASTM_IFPpsi, PressUnitIndex);
            MaxBeadIFPpsi = 90;
            MinBeadIFPpsi = 60;

            FormDL4.appRegistry.SoakIFpressure = "0";
            MaxSoakIFPpsi = 0;
            MinSoakIFPpsi = 0;

            FormDL4.appRegistry.FuseIFpressure = fusionCalc.PSItoUserPressureValue(FormDL4.appRegistry.ASTM_IFPpsi, PressUnitIndex);
            MaxFuseIFPpsi = 90;
            MinFuseIFPpsi = 60;

            // No cool stage. RecCoolTime is also set to "-----" at the end of this method.
            FormDL4.appRegistry.CoolIFpressure = "";
            MaxCoolIFPpsi = 0;
            MinCoolIFPpsi = 0;

            PipeMaterial pipeMaterial = new PipeMaterial();
            string stringBeadSize = "";
            double pipeODinInches;
            // Any pipe-size unit containing a double-quote character is treated as inch sizing.
            // Its outside diameter is then looked up through PipeMaterial instead of using ODinMM.
            if (FormDL4.appRegistry.PipeSizeUnit.IndexOf("\"") > -1) //convert "IPS" or "CTS"
            {
                pipeODinInches = pipeMaterial.GetPipeODinInches(FormDL4.appRegistry.PipeSize.Trim(), FormDL4.appRegistry.PipeSizeUnit.Trim());

                if (pipeODinInches < 2.37)
                {
                    stringBeadSize = "1/32\"";
                }
                else if (pipeODinInches >= 2.37 && pipeODinInches <= 3.5)
                {
                    stringBeadSize = "1/16\"";
                }
                else if (pipeODinInches > 3.5 && pipeODinInches <= 8.62)
                {
                    stringBeadSize = "3/16\"";
                }
                else if (pipeODinInches > 8.62 && pipeODinInches <= 12.75)
                {
                    stringBeadSize = "1/4\"";
                }
                else if (pipeODinInches > 12.75 && pipeODinInches <= 24)
                {
                    stringBeadSize = "3/8\"";
                }
                else if (pipeODinInches > 24 && pipeODinInches <= 36)
                {
                    stringBeadSize = "7/16\"";
                }
                else
                {
                    stringBeadSize = "9/16\"";
                }
            }
            else //must be metric
            {
                // Metric sizes use ODinMM directly. For example, a 160 mm pipe falls in the
                // over-89-to-219 band and gets "5.0mm".
                if (ODinMM < 60)
                {
                    stringBeadSize = "1.0" + "mm";
                }
                else if (ODinMM >= 60 && ODinMM <= 89)
                {
                    stringBeadSize = "1.5" + "mm";
                }
                else if (ODinMM > 89 && ODinMM <= 219)
                {
                    stringBeadSize = "5.0" + "mm";
                }
                else if (ODinMM > 219 && ODinMM <= 324)
                {
                    stringBeadSize = "6.0" + "mm";
                }
                else if (ODinMM > 324 && ODinMM <= 610)
                {
                    stringBeadSize = "10.0" + "mm";
                }
                else if (ODinMM > 610 && ODinMM <= 900)
                {
                    stringBeadSize = "11.0" + "mm";
                }
                else
                {
                    stringBeadSize = "14.0" + "mm";
                }

            }
            // For this spec RecBeadTime holds a bead size, which Load shows on the Initialize row,
            // with the first time row left blank.
            FormDL4.appRegistry.RecBeadTime = stringBeadSize;

            // Truncated to whole seconds. A 10 mm wall gives 106 s ("0:01:46").
            FormDL4.appRegistry.RecSoakTime = TimeInHmmSS((int)(wallThicknessInMM * 10.63));

            double pipeWTinInches;
            // The inch branch fetches the outside diameter again and passes it, with the spec
            // code, to PipeMaterial to get the wall thickness in inches.
            if (FormDL4.appRegistry.PipeSizeUnit.IndexOf("\"") > -1) //convert "IPS" or "CTS"
            {
                pipeODinInches = pipeMaterial.GetPipeODinInches(FormDL4.appRegistry.PipeSize.Trim(), FormDL4.appRegistry.PipeSizeUnit.Trim());
                pipeWTinInches = pipeMaterial.GetPipeWTinInches(FormDL4.appRegistry.WallThickness.Trim(), FormDL4.appRegistry.WallThicknessUnit.Trim(), pipeODinInches, FormDL4.appRegistry.FusionTypeSpecCode);
                if (pipeWTinInches < 0.17)
                {
                    FormDL4.appRegistry.RecOpenCloseTime = TimeInHmmSS(4);
                }
                else if (pipeWTinInches >= 0.17 && pipeWTinInches <= 0.36)
                {
                    FormDL4.appRegistry.RecOpenCloseTime = TimeInHmmSS(8);
                }
                else if (pipeWTinInches > 0.36 && pipeWTinInches <= 0.55)
                {
                    FormDL4.appRegistry.RecOpenCloseTime = TimeInHmmSS(10);
                }
                else if (pipeWTinInches > 0.55 && pipeWTinInches <= 1.18)
                {
                    FormDL4.appRegistry.RecOpenCloseTime = TimeInHmmSS(15);
                }
                else if (pipeWTinInches > 1.18 && pipeWTinInches <= 2.5)
                {
                    FormDL4.appRegistry.RecOpenCloseTime = TimeInHmmSS(20);
                }
                else
                {
                    FormDL4.appRegistry.RecOpenCloseTime = TimeInHmmSS(25);
                }
            }
            else //must be metric
            {
                // The metric bands mirror the inch ones. For example, a 12 mm wall falls in the
                // over-9-to-14 band and gets 10 s.
                if (wallThicknessInMM < 5)
                {
                    FormDL4.appRegistry.RecOpenCloseTime = TimeInHmmSS(4);
                }
                else if (wallThicknessInMM >= 5 && wallThicknessInMM <= 9)
                {
                    FormDL4.appRegistry.RecOpenCloseTime = TimeInHmmSS(8);
                }
                else if (wallThicknessInMM > 9 && wallThicknessInMM <= 14)
                {
                    FormDL4.appRegistry.RecOpenCloseTime = TimeInHmmSS(10);
                }
                else if (wallThicknessInMM > 14 && wallThicknessInMM <= 30)
                {
                    FormDL4.appRegistry.RecOpenCloseTime = TimeInHmmSS(15);
                }
                else if (wallThicknessInMM > 30 && wallThicknessInMM <= 64)
                {
                    FormDL4.appRegistry.RecOpenCloseTime = TimeInHmmSS(20);
                }
                else
                {
                    FormDL4.appRegistry.RecOpenCloseTime = TimeInHmmSS(25);
                }
            }
            // This spec's fuse time comes from the wall thickness. A 10 mm wall gives 259.8, which
            // truncates to 259 s ("0:04:19").
            FormDL4.appRegistry.RecFuseTime = TimeInHmmSS((int)(wallThicknessInMM * 25.98));

            // A "-----" time string, but the cool row itself depends only on the cool pressure
            // marker set in Load.
            FormDL4.appRegistry.RecCoolTime = "-----";

        }

        /// <summary>
        /// Spec code 8. It has no times: the time labels are hidden, the times are cleared, and no
        /// pressures or limits are set.
        /// </summary>
        private void GetDualContainmentparameters()
        {
            this.labelTimes.Visible = false;
            this.labelOpenClose.Visible = false;
            this.labelOpenCloseTime.Visible = false;

            FormDL4.appRegistry.RecBeadTime = "";
            FormDL4.appRegistry.RecSoakTime = "";
            FormDL4.appRegistry.RecOpenCloseTime = "";
            FormDL4.appRegistry.RecFuseTime = "";
            FormDL4.appRegistry.RecCoolTime = "";
        }

        /// <summary>
        /// Spec code 7. It clears times like dual containment. When pressures are entered from the
        /// fitting label, Load then copies them as they are instead of converting them.
        /// </summary>
        private void GetSidewallparameters()
        {
            this.labelTimes.Visible = false;
            this.labelOpenClose.Visible = false;
            this.labelOpenCloseTime.Visible = false;

            FormDL4.appRegistry.RecBeadTime = "";
            FormDL4.appRegistry.RecSoakTime = "";
            FormDL4.appRegistry.RecOpenCloseTime = "";
            FormDL4.appRegistry.RecFuseTime = "";
            FormDL4.appRegistry.RecCoolTime = "";
        }

        /// <summary>
        /// Spec code 3. Bead and fuse are at 24.65 psi (limits 21.75–27.55). The cool pressure
        /// drops for walls over 20 mm, fuse lasts 10 s, and the cool time is derived from a heat-up
        /// estimate.
        /// </summary>
        private void GetButtISO21307dualLowIPparameters()
        {

            this.labelTimes.Visible = true;
            this.labelOpenClose.Visible = true;
            this.labelOpenCloseTime.Visible = true;
            if (FormDL4.appRegistry.TempUnitText == "°F")
            {
                FormDL4.appRegistry.MinSpecHeaterTemp = "392";
                FormDL4.appRegistry.MaxSpecMinSpecHeaterTemp = "473";
            }
            else if (FormDL4.appRegistry.TempUnitText == "°C")
            {
                FormDL4.appRegistry.MinSpecHeaterTemp = "200";
                FormDL4.appRegistry.MaxSpecMinSpecHeaterTemp = "245";
            }
            else
            {
                FormDL4.appRegistry.MinSpecHeaterTemp = "";
                FormDL4.appRegistry.MaxSpecMinSpecHeaterTemp = "";
            }


            int PressUnitIndex = FormDL4.appRegistry.PressureUnitInx;
            FormDL4.appRegistry.BeadIFpressure = fusionCalc.PSItoUserPressureValue(24.65, PressUnitIndex);
            MaxBeadIFPpsi = 27.55;
            MinBeadIFPpsi = 21.75;

            FormDL4.appRegistry.SoakIFpressure = "0";
            MaxSoakIFPpsi = 0;
            MinSoakIFPpsi = 0;

            FormDL4.appRegistry.FuseIFpressure = fusionCalc.PSItoUserPressureValue(24.65, PressUnitIndex);
            MaxFuseIFPpsi = 27.55;
            MinFuseIFPpsi = 21.75;

            // The int cast means a 20.9 mm wall still counts as 20, so the reduced cool pressure
            // starts only at 21 mm.
            if ((int)wallThicknessInMM > 20)
            {
                // For thick walls the 24.65 psi target is divided by 6.8, giving about 3.625 psi,
                // with limits 3.335–3.915.
                FormDL4.appRegistry.CoolIFpressure = fusionCalc.PSItoUserPressureValue(24.65 / 6.8, PressUnitIndex);
                MaxCoolIFPpsi = 3.915;
                MinCoolIFPpsi = 3.335;
            }
            else
            {
                FormDL4.appRegistry.CoolIFpressure = fusionCalc.PSItoUserPressureValue(24.65, PressUnitIndex);
                MaxCoolIFPpsi = 27.55;
                MinCoolIFPpsi = 21.75;
            }

            // The size is capped at 6 mm by BeadSizeInMM. A 20 mm wall gives 2.0 + 0.5 = "2.5mm".
            FormDL4.appRegistry.RecBeadTime = BeadSizeInMM(wallThicknessInMM * 0.1 + 0.5);

            // Truncated to whole seconds. A 20 mm wall gives 260 s ("0:04:20").
            FormDL4.appRegistry.RecSoakTime = TimeInHmmSS((int)(wallThicknessInMM * 10 + 60));

            // Adding 4.49 before truncation adds 4 and rounds the fractional part, with values at
            // exactly .5 or above .5 rounding up. A 20 mm wall gives (int)6.49 = 6 s.
            FormDL4.appRegistry.RecOpenCloseTime = TimeInHmmSS((int)(wallThicknessInMM * 0.1 + 4.49));

            FormDL4.appRegistry.RecFuseTime = TimeInHmmSS(10);

            // The base heat time is 10 s per mm of wall, plus 60 s up to a 500 mm diameter and 120
            // s above it.
            double totalHeatTime = wallThicknessInMM * 10;
            if (ODinMM <= 500)
            {
                totalHeatTime += 60;
            }
            else
            {
                totalHeatTime += 120;
            }

            // For a 20 mm wall on a 400 mm pipe: 260 × 1.75 + 210 = 665 s.
            double totalHeatUpTime = totalHeatTime * 1.75 + 210;
            // The cast applies before the division, so 665 / 60 = 11. Then (11 + 5) / 5 × 5 = 15
            // minutes, which is 900 s or "0:15:00".
            int CoolTimeInMinutes = ((int)totalHeatUpTime / 60 + 5) / 5 * 5;//add 5 mins, round down to 5 mins
            FormDL4.appRegistry.RecCoolTime = TimeInHmmSS(CoolTimeInMinutes * 60);


        }

        /// <summary>
        /// Spec code 1. Bead and cool are at 75 psi (limits 60–90), with no fuse stage. All times
        /// scale with wall thickness. Load shows "1.0mm" on the first time row and this size on the
        /// trailing Initialize row.
        /// </summary>
        private void GetButtISO21307singleHighIPparameters()
        {

            this.labelTimes.Visible = true;
            this.labelOpenClose.Visible = true;
            this.labelOpenCloseTime.Visible = true;
            if (FormDL4.appRegistry.TempUnitText == "°F")
            {
                FormDL4.appRegistry.MinSpecHeaterTemp = "392";
                FormDL4.appRegistry.MaxSpecMinSpecHeaterTemp = "446";
            }
            else if (FormDL4.appRegistry.TempUnitText == "°C")
            {
                FormDL4.appRegistry.MinSpecHeaterTemp = "200";
                FormDL4.appRegistry.MaxSpecMinSpecHeaterTemp = "230";
            }
            else
            {
                FormDL4.appRegistry.MinSpecHeaterTemp = "";
                FormDL4.appRegistry.MaxSpecMinSpecHeaterTemp = "";
            }


            int PressUnitIndex = FormDL4.appRegistry.PressureUnitInx;

            //using the widest spected pressures: max = 90, min = 60   ave = 75
            FormDL4.appRegistry.BeadIFpressure = fusionCalc.PSItoUserPressureValue(75, PressUnitIndex);
            // Bead and cool share these limits. Soak is zero, and fuse is empty so no fuse row is
            // shown.
            MaxBeadIFPpsi = 90;
            MinBeadIFPpsi = 60;

            FormDL4.appRegistry.SoakIFpressure = "0";
            MaxSoakIFPpsi = 0;
            MinSoakIFPpsi = 0;

            FormDL4.appRegistry.FuseIFpressure = "";
            MaxFuseIFPpsi = 0;
            MinFuseIFPpsi = 0;

            FormDL4.appRegistry.CoolIFpressure = fusionCalc.PSItoUserPressureValue(75, PressUnitIndex);
            MaxCoolIFPpsi = 90;
            MinCoolIFPpsi = 60;

            // A 20 mm wall gives 3 + 1 = "4.0mm". A 40 mm wall gives 7, which is capped to
            // "6.0mm".
            FormDL4.appRegistry.RecBeadTime = BeadSizeInMM(wallThicknessInMM * 0.15 + 1);

            FormDL4.appRegistry.RecSoakTime = TimeInHmmSS((int)(wallThicknessInMM * 11));

            // Adding 8.49 works like the 4.49 above: 8 plus the rounded wall term. A 20 mm wall
            // gives 10 s.
            FormDL4.appRegistry.RecOpenCloseTime = TimeInHmmSS((int)(wallThicknessInMM * 0.1 + 8.49));

            FormDL4.appRegistry.RecFuseTime = "-----";

            // Cool runs 0.43 minutes per mm of wall, truncated to seconds. A 20 mm wall gives 516
            // s ("0:08:36").
            FormDL4.appRegistry.RecCoolTime = TimeInHmmSS((int)(wallThicknessInMM * 0.43 * 60));


        }

        /// <summary>
        /// Spec code 2. It uses the same pressures as code 3 but has no fuse stage and no
        /// thick-wall cool adjustment. Cool time is simply the wall thickness plus 3, in minutes.
        /// </summary>
        private void GetButtISO21307singleLowIPparameters()
        {

            this.labelTimes.Visible = true;
            this.labelOpenClose.Visible = true;
            this.labelOpenCloseTime.Visible = true;
            if (FormDL4.appRegistry.TempUnitText == "°F")
            {
                FormDL4.appRegistry.MinSpecHeaterTemp = "392";
                FormDL4.appRegistry.MaxSpecMinSpecHeaterTemp = "473";
            }
            else if (FormDL4.appRegistry.TempUnitText == "°C")
            {
                FormDL4.appRegistry.MinSpecHeaterTemp = "200";
                FormDL4.appRegistry.MaxSpecMinSpecHeaterTemp = "245";
            }
            else
            {
                FormDL4.appRegistry.MinSpecHeaterTemp = "";
                FormDL4.appRegistry.MaxSpecMinSpecHeaterTemp = "";
            }


            int PressUnitIndex = FormDL4.appRegistry.PressureUnitInx;
            FormDL4.appRegistry.BeadIFpressure = fusionCalc.PSItoUserPressureValue(24.65, PressUnitIndex);
            MaxBeadIFPpsi = 27.55;
            MinBeadIFPpsi = 21.75;

            FormDL4.appRegistry.SoakIFpressure = "0";
            MaxSoakIFPpsi = 0;
            MinSoakIFPpsi = 0;

            FormDL4.appRegistry.FuseIFpressure = "";
            MaxFuseIFPpsi = 0;
            MinFuseIFPpsi = 0;

            FormDL4.appRegistry.CoolIFpressure = fusionCalc.PSItoUserPressureValue(24.65, PressUnitIndex);
            MaxCoolIFPpsi = 27.55;
            MinCoolIFPpsi = 21.75;

            // A 20 mm wall gives "2.5mm", capped at 6 mm like the other ISO sizes.
            FormDL4.appRegistry.RecBeadTime = BeadSizeInMM(wallThicknessInMM * 0.1 + 0.5);

            FormDL4.appRegistry.RecSoakTime = TimeInHmmSS((int)(wallThicknessInMM * 11));

            FormDL4.appRegistry.RecOpenCloseTime = TimeInHmmSS((int)(wallThicknessInMM * 0.1 + 4.49));

            FormDL4.appRegistry.RecFuseTime = "-----";

            // A 20 mm wall gives 23 minutes, or 1380 s ("0:23:00").
            FormDL4.appRegistry.RecCoolTime = TimeInHmmSS((int)((wallThicknessInMM + 3) * 60));

        }

        /// <summary>
        /// Turns a computed bead size in millimetres into display text with one decimal place and
        /// an "mm" suffix.
        /// </summary>
        private string BeadSizeInMM(double BeadSize)
        {
            // Any size above 6 becomes 6, so the displayed bead size never exceeds "6.0mm".
            if (BeadSize > 6) BeadSize = 6;
            // "F1" formats with the current culture, so the decimal separator follows the device
            // locale.
            return BeadSize.ToString("F1") + "mm";
        }

        /// <summary>
        /// Formats a count of seconds as H:MM:SS by dropping the first character of TimeSpan's
        /// hh:mm:ss text.
        /// </summary>
        private string TimeInHmmSS(int TimeInSeconds)
        {
            TimeSpan ts = TimeSpan.FromSeconds(TimeInSeconds);
            // TimeSpan.ToString gives "00:02:30" for 150 s, always with two hour digits below one
            // day.
            string str = ts.ToString();
            // Removing the first character turns "00:02:30" into "0:02:30". This gives the H:MM:SS
            // form for spans under ten hours.
            return str.Remove(0, 1);
        }

        /// <summary>
        /// Advances only once the form has finished loading. While the input panel is on, the first
        /// press just turns it off, and a second press moves on.
        /// </summary>
        private void menuItemNext_Click(object sender, System.EventArgs e)
        {
            if (bFormLoaded)
            {
                // This checks the panel's state, but both branches turn the panel off. Only the
                // else branch records the step and closes the form.
                if (inputPanelConfirm.Enabled)
                {
                    this.inputPanelConfirm.Enabled = false;
                }
                else
                {
                    // FormDL4 reads StepCode after this form closes. NEXT with bBackFromNotesForm
                    // false means the user moved forward from this screen.
                    this.inputPanelConfirm.Enabled = false;

                    FormDL4.StepCode = FormDL4.ActionCode.NEXT;
                    FormDL4.bBackFromNotesForm = false;
                    // Cleared before Close so that no further menu or panel event runs the handler
                    // logic again.
                    this.bFormLoaded = false;
                    this.Close();
                }
            }
        }

       /// <summary>
       /// Unlike Next, Back leaves right away even if the input panel is on. It clears the loaded
       /// flag first and then turns the panel off.
       /// </summary>
       private void menuItemBack_Click(object sender, System.EventArgs e)
        {
            if (bFormLoaded)
            {
                bFormLoaded = false;
                this.inputPanelConfirm.Enabled = false;

                FormDL4.StepCode = FormDL4.ActionCode.BACK;
                // Set true here but false on Next, so FormDL4 can tell in which direction the user
                // left this screen.
                FormDL4.bBackFromNotesForm = true;
                this.Close();
            }
        }

        /// <summary>
        /// The large pressure label works as a language switch. After toggling, only the localized
        /// captions and fonts are refreshed. The computed pressures and times stay as they are.
        /// </summary>
        private void linkLabelPressureGauge_Click(object sender, System.EventArgs e)
        {
            FormDL4.ToggleDisplayLanguage();
            // Safe to repeat because SetupFormSettingText reads only settings and the pressure
            // markers, and it recomputes nothing.
            SetupFormSettingText();
        }

        /// <summary>
        /// While the form is loaded, any change to the panel's enabled state is answered by turning
        /// the panel off, so the soft keyboard stays hidden on this display-only screen.
        /// </summary>
        private void inputPanelConfirm_EnabledChanged(object sender, System.EventArgs e)
        {
            if (bFormLoaded)
            {
                this.inputPanelConfirm.Enabled = false;
            }
        }

 	}
}
