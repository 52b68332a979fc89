/*
 * Shows a joint report over seven pages taken from the shared FormDL4.JointReport data. Pages 1 to
 * 3 are numbered text, page 4 shows the notes, and pages 5 to 7 are pressure-versus-time graphs:
 * the front end, the open/close window and the whole recording. On load it builds the text,
 * smooths small bumps out of the pressure list and then searches that smoothed list for the
 * front-end point, which both the graphs and the spec boxes are anchored to. Back and Next change
 * PageIndex, hide every page, disable both menu items and start a short timer, and the timer tick
 * shows the new page. Each graph panel's Paint handler calls DrawPressureProfile. That method
 * fills the shared m_* axis fields first, and the coordinate helpers and drawing methods then read
 * those fields.
 */
namespace DL4m
{
    using Microsoft.WindowsCE.Forms;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Threading;
    using System.Windows.Forms;

    public class FormReport : Form
    {
        private const int CUT_OFF_PSI = 5;
        /// <summary>
        /// Milliseconds per second. Sample times in aListTimeMS and all plot times here are in
        /// milliseconds, and spec durations given in seconds are multiplied by this value.
        /// </summary>
        private const int _SECONDS = 1000;
        private const int _MINUTES = 60000;
        private const int _HOURS = 3600000;
        /// <summary>
        /// Set true only at the end of FormReport_Load. Both menu click handlers do nothing while
        /// it is false, and it is cleared just before the form closes, so a click that arrives
        /// during closing is ignored.
        /// </summary>
        private bool bFormLoaded;
        protected Bitmap bitmapFrontEnd;
        protected Bitmap bitmapOpenClose;
        protected Bitmap bitmapSummary;
        private IContainer components;
        /// <summary>
        /// The open/close graph starts 30,000 ms before FrontEndTime and ends FrontEndStopOffset
        /// (5,000 ms) after it. SetupFrontEndPoint also uses this offset to find the first sample
        /// that the open/close plot draws.
        /// </summary>
        private const int FrontEndStartOffset = 30000;
        private const int FrontEndStopOffset = 5000;
        private Button buttonAppendNotes;
        /// <summary>
        /// Time in ms of the sample that SetupFrontEndPoint picks as the front end. A value of 0
        /// means no front end was found, and PlotRanges then uses a spec-derived anchor instead.
        /// </summary>
        private int FrontEndTime;
        /// <summary>
        /// Ascending step sizes used by both axes: milliseconds for time and display pressure units
        /// for pressure. GetGridSizeInx and GetPlotParameters pick a step from this list.
        /// </summary>
        private int[] GridSizeArray;
        /// <summary>
        /// Running item number shared by the three text pages, so each page continues the numbering
        /// of the page before it. Page 1 uses 1 to 8, so page 2 starts at 9.
        /// </summary>
        private int ItemNum;
        private LinkLabel linkLabelReportTitle;
        private LinkLabel linkLabelTextPage1;
        private LinkLabel linkLabelTextPage2;
        private LinkLabel linkLabelTextPage3;
        private MainMenu mainMenu1;
        /// <summary>
        /// The m_* fields are recomputed by GetPlotParameters on every paint and read by the
        /// coordinate and range helpers, so they describe only the graph painted last. m_dPressFact
        /// is psi per display unit, m_nPressMax is the axis top in display units, and m_npsiMax is
        /// that same top converted back to psi.
        /// </summary>
        private double m_dPressFact;
        private int m_nPressGridSize;
        private int m_nPressMax;
        private int m_nTimeGridSize;
        private int m_nTimeMax;
        private int m_nTimeMin;
        private int m_npsiMax;
        private MenuItem menuItemBack;
        private MenuItem menuItemNextEnd;
        /// <summary>
        /// Pages 1 to 3 are text, page 4 is notes, and pages 5 to 7 are graphs, matching the cases
        /// in ShowReportPage.
        /// </summary>
        private int NumPages;
        private Panel panelFrontEnd;
        private Panel panelOpenClose;
        private Panel panelSummary;
        private int PageIndex;
        /// <summary>
        /// Percentage of the final sample time that bounds the front-end search. It is set to 100
        /// and is shown in the front-end graph title.
        /// </summary>
        private int SearchPercent;
        /// <summary>
        /// Index of the first sample the open/close graph draws. SetupFrontEndPoint sets it, and
        /// PlotData reads it.
        /// </summary>
        private int FrontEndPlotStartInx;
        /// <summary>
        /// Set by DrawPressureProfile before any plotting helper runs. GetPlotParameters, PlotGrids
        /// and PlotData all branch on it.
        /// </summary>
        private ePlotType graphType;
        private InputPanel inputPanelReport;
        private TextBox textBoxNotes;
        private System.Windows.Forms.Timer timerJointReport;
        /// <summary>
        /// Six spaces that indent each stage row under its numbered heading in the page 2 tables.
        /// </summary>
        private string strPressureLabelIndentation;

        /// <summary>
        /// Gives every page control the whole client area, then moves it down and shortens it by
        /// the title height, so all pages overlap below the title and only visibility decides which
        /// one shows. The notes box loses three title heights, leaving room under it for the append
        /// button. With the designer values (client area 240×268, title height 31), text pages and
        /// panels sit at top 31 with height 237, and the notes box gets height 175.
        /// </summary>
        public FormReport()
        {
            this.NumPages = 7;
            this.SearchPercent = 100;
            this.GridSizeArray = new int[] { 1, 2, 5, 10, 20, 50, 100, 200, 500, 1000, 2000, 5000, 10000, 20000, 30000, 60000, 120000, 180000, 300000, 600000, 1200000, 1800000, 3600000, 7200000, 10800000, 18000000 };
            this.strPressureLabelIndentation = "      ";
            this.InitializeComponent();
            this.PageIndex = 1;
            Point location = new Point(0, 0);
            this.linkLabelTextPage1.Size = base.ClientSize;
            this.linkLabelTextPage1.Location = location;
            this.linkLabelTextPage1.Height -= this.linkLabelReportTitle.Size.Height;
            this.linkLabelTextPage1.Top += this.linkLabelReportTitle.Size.Height;
            this.linkLabelTextPage2.Size = base.ClientSize;
            this.linkLabelTextPage2.Location = location;
            this.linkLabelTextPage2.Height -= this.linkLabelReportTitle.Size.Height;
            this.linkLabelTextPage2.Top += this.linkLabelReportTitle.Size.Height;
            this.linkLabelTextPage3.Size = base.ClientSize;
            this.linkLabelTextPage3.Location = location;
            this.linkLabelTextPage3.Height -= this.linkLabelReportTitle.Size.Height;
            this.linkLabelTextPage3.Top += this.linkLabelReportTitle.Size.Height;
            this.textBoxNotes.Size = base.ClientSize;
            this.textBoxNotes.Location = location;
            this.textBoxNotes.Height -= this.linkLabelReportTitle.Size.Height * 3;
            this.textBoxNotes.Top += this.linkLabelReportTitle.Size.Height;
            this.panelFrontEnd.Size = base.ClientSize;
            this.panelFrontEnd.Location = location;
            this.panelFrontEnd.Height -= this.linkLabelReportTitle.Size.Height;
            this.panelFrontEnd.Top += this.linkLabelReportTitle.Size.Height;
            this.panelOpenClose.Size = base.ClientSize;
            this.panelOpenClose.Location = location;
            this.panelOpenClose.Height -= this.linkLabelReportTitle.Size.Height;
            this.panelOpenClose.Top += this.linkLabelReportTitle.Size.Height;
            this.panelSummary.Size = base.ClientSize;
            this.panelSummary.Location = location;
            this.panelSummary.Height -= this.linkLabelReportTitle.Size.Height;
            this.panelSummary.Top += this.linkLabelReportTitle.Size.Height;
        }

        /// <summary>
        /// Rebuilds everything that depends on the display language. It runs on load and again
        /// after each language toggle. It ends by calling UpdateReportPage, which shows the current
        /// page again after the timer, and FilterPressureData, so every toggle filters the already
        /// filtered pressure list once more.
        /// </summary>
        private void SetupFormSettingText()
        {
            this.Text = FormDL4.GetDisplayText(67);
            this.SetBackOrEndText();
            this.SetNextOrEndText();
            this.BuildReportTextPages();
            this.textBoxNotes.Text = FormDL4.JointReport.strNotes;
            // Both text pages default to bold. Page 1 switches to regular for fusion code 7, which
            // BuildReportPage2 maps to the sidewall table. Page 2 switches to regular for Español
            // or in recon mode.
            this.linkLabelTextPage1.Font = FormDL4.fontBold;
            this.linkLabelTextPage2.Font = FormDL4.fontBold;
            if (FormDL4.JointReport.FusionTypeAndSpecCode == 7)
            {
                this.linkLabelTextPage1.Font = FormDL4.fontRegular;
            }
            if ((FormDL4.strDisplayLanguage == "Español") || FormDL4.bIsRecon)
            {
                this.linkLabelTextPage2.Font = FormDL4.fontRegular;
            }
            this.UpdateReportPage();
            this.FilterPressureData();
        }

        /// <summary>
        /// Order matters here. SetupFormSettingText filters the pressure list before
        /// SetupFrontEndPoint searches it, so the front end is found on smoothed data. bFormLoaded
        /// is set last, so menu clicks during setup are ignored.
        /// </summary>
        private void FormReport_Load(object sender, EventArgs e)
        {
            this.linkLabelTextPage1.TabStop = false;
            this.linkLabelReportTitle.TabStop = false;
            this.PageIndex = 1;
            this.textBoxNotes.BackColor = Color.White;
            this.SetupFormSettingText();
            this.SearchPercent = 100;
            this.SetupFrontEndPoint();
            this.bFormLoaded = true;
        }

        /// <summary>
        /// Resets ItemNum to 1 and then builds the pages in order. Calling one page builder on its
        /// own would continue numbering from wherever ItemNum was left.
        /// </summary>
        private void BuildReportTextPages()
        {
            this.ItemNum = 1;
            this.BuildReportPage1();
            this.BuildReportPage2();
            this.BuildReportPage3();
        }

        /// <summary>
        /// Writes eight numbered lines, 1 to 8. Each line is a translated label followed directly
        /// by its value. Each ItemNum++ uses the current number and then increments it.
        /// </summary>
        private void BuildReportPage1()
        {
            this.linkLabelTextPage1.Text = "";
            this.linkLabelTextPage1.Text += this.ItemNum++.ToString() + ". " + FormDL4.GetDisplayText(81) + FormDL4.JointReport.strDateAndTime + "\r\n";
            this.linkLabelTextPage1.Text += this.ItemNum++.ToString() + ". " + FormDL4.GetDisplayText(82) + FormDL4.JointReport.JointNumber.ToString() + "\r\n";
            this.linkLabelTextPage1.Text += this.ItemNum++.ToString() + ". " + FormDL4.GetDisplayText(83) + FormDL4.JointReport.strJobNumber + "\r\n";
            this.linkLabelTextPage1.Text += this.ItemNum++.ToString() + ". " + FormDL4.GetDisplayText(84) + FormDL4.JointReport.strOperatorNumber + "\r\n";
            this.linkLabelTextPage1.Text += this.ItemNum++.ToString() + ". " + FormDL4.GetDisplayText(85) + FormDL4.JointReport.strMachineID + "\r\n";
            this.linkLabelTextPage1.Text += this.ItemNum++.ToString() + ". " + FormDL4.GetDisplayText(86) + FormDL4.JointReport.strMachineModel + "\r\n";
            this.linkLabelTextPage1.Text += this.ItemNum++.ToString() + ". " + FormDL4.GetDisplayText(87) + FormDL4.JointReport.strPistonArea + "\r\n";
            this.linkLabelTextPage1.Text += this.ItemNum++.ToString() + ". " + FormDL4.GetDisplayText(88) + FormDL4.JointReport.strPipeMaterial + "\r\n";
        }

        /// <summary>
        /// Writes three fixed lines, then a stage table chosen by fusion code, then drag pressure.
        /// For code 0 it also adds the fuse IFP line. A code that is not in the switch gets no
        /// table, but the lines before and after the table are still written.
        /// </summary>
        private void BuildReportPage2()
        {
            this.linkLabelTextPage2.Text = "";
            this.linkLabelTextPage2.Text += this.ItemNum++.ToString() + ". " + FormDL4.GetDisplayText(21) + "\r\n" + FormDL4.strIndentSpacing + FormDL4.JointReport.strFusionTypeAndSpec + "\r\n";
            this.linkLabelTextPage2.Text += this.ItemNum++.ToString() + ". " + FormDL4.GetDisplayText(23) + ": " + FormDL4.JointReport.strMinSpecHeaterTempAndUnit + "\r\n";
            this.linkLabelTextPage2.Text += this.ItemNum++.ToString() + ". " + FormDL4.GetDisplayText(153) + ": " + FormDL4.JointReport.strExtProbeTemp + "\r\n";
            int fusionTypeAndSpecCode = FormDL4.JointReport.FusionTypeAndSpecCode;
            // Codes 0–6, 10, 11, 13 and 14 share the ISO-style table. Code 7 gets the sidewall
            // table, code 8 the dual containment table, and codes 9 and 12 the other-butt table.
            switch (fusionTypeAndSpecCode)
            {
                case 0:
                case 1:
                case 2:
                case 3:
                case 4:
                case 5:
                case 6:
                case 10:
                case 11:
                case 13:
                case 14:
                    this.BuildButtISOreport();
                    break;

                case 7:
                    this.BuildSidewallreport();
                    break;

                case 8:
                    this.BuildDualContainmentReport();
                    break;

                case 9:
                case 12:
                    this.BuildButtOtherReport();
                    break;
            }
            this.linkLabelTextPage2.Text += this.ItemNum++.ToString() + ". " + FormDL4.GetDisplayText(50) + ": " + FormDL4.JointReport.strDragPressure + "\r\n";
            if (FormDL4.JointReport.FusionTypeAndSpecCode == 0)
            {
                this.linkLabelTextPage2.Text += this.ItemNum++.ToString() + ". " + FormDL4.GetDisplayText(158) + ": " + FormDL4.JointReport.strFuseIFP + FormDL4.JointReport.strPressureUnit + "\r\n";
            }
        }

        /// <summary>
        /// When SidewallEnterForceFromLabel is 1, it writes heading 138 with three indented IFP
        /// values and no recorded column. Otherwise it writes heading 91, a header row, and three
        /// rows that each hold the IFP value and then the recorded pressure, separated by tabs.
        /// </summary>
        private void BuildSidewallreport()
        {
            if (FormDL4.JointReport.SidewallEnterForceFromLabel == 1)
            {
                this.linkLabelTextPage2.Text += this.ItemNum++.ToString() + ". " + FormDL4.GetDisplayText(138) + " (" + FormDL4.JointReport.strPressureUnit + "): \r\n";
                this.linkLabelTextPage2.Text += "\r\n";
                this.linkLabelTextPage2.Text += this.strPressureLabelIndentation + FormDL4.GetDisplayText(162) + ": " + FormDL4.JointReport.strBeadIFP + "\r\n";
                this.linkLabelTextPage2.Text += this.strPressureLabelIndentation + FormDL4.GetDisplayText(163) + ": " + FormDL4.JointReport.strSoakIFP + "\r\n";
                this.linkLabelTextPage2.Text += this.strPressureLabelIndentation + FormDL4.GetDisplayText(165) + ": " + FormDL4.JointReport.strFuseIFP + "\r\n";
            }
            else
            {
                this.linkLabelTextPage2.Text += this.ItemNum++.ToString() + ". " + FormDL4.GetDisplayText(91) + " (" + FormDL4.JointReport.strPressureUnit + "): \r\n";
                // The extra tab shifts the header row right for these language and mode
                // combinations. strTab is reset to "" before each row, so one row's choice never
                // carries into the next.
                string strTab = "";
                if (FormDL4.bIsRecon)
                {
                    if (((FormDL4.strDisplayLanguage == "Español") || (FormDL4.strDisplayLanguage == "Русский")) || (FormDL4.strDisplayLanguage == "Português"))
                    {
                        strTab = "\t";
                    }
                }
                else if (FormDL4.strDisplayLanguage == "Español")
                {
                    strTab = "\t";
                }
                this.linkLabelTextPage2.Text += "\t\t" + strTab + FormDL4.GetDisplayText(93) + "\t" + FormDL4.JointReport.strPressureUnit + "\r\n";
                strTab = "";
                if (FormDL4.bIsRecon && (FormDL4.strDisplayLanguage == "Русский"))
                {
                    strTab = "\t";
                }
                this.linkLabelTextPage2.Text += this.strPressureLabelIndentation + FormDL4.GetDisplayText(162) + strTab + "\t" + FormDL4.JointReport.strBeadIFP + "\t" + FormDL4.JointReport.strRecBeadPressure + "\r\n";
                strTab = "";
                if (FormDL4.bIsRecon)
                {
                    if (FormDL4.strDisplayLanguage == "Русский")
                    {
                        strTab = "\t";
                    }
                }
                else if (FormDL4.strDisplayLanguage == "Español")
                {
                    strTab = "\t";
                }
                this.linkLabelTextPage2.Text += this.strPressureLabelIndentation + FormDL4.GetDisplayText(163) + "\t" + strTab + FormDL4.JointReport.strSoakIFP + "\t" + FormDL4.JointReport.strRecSoakPressure + "\r\n";
                this.linkLabelTextPage2.Text += this.strPressureLabelIndentation + FormDL4.GetDisplayText(165) + "\t" + FormDL4.JointReport.strFuseIFP + "\t" + FormDL4.JointReport.strRecFusePressure + "\r\n";
            }
        }

        /// <summary>
        /// Builds a table with IFP and recorded-pressure columns. The bead and soak rows are always
        /// written. The fuse row (text 42) and cool row (text 43) appear only when their recorded
        /// pressure is not "-----".
        /// </summary>
        private void BuildButtOtherReport()
        {
            this.linkLabelTextPage2.Text += this.ItemNum++.ToString() + ". " + FormDL4.GetDisplayText(91) + " (" + FormDL4.JointReport.strPressureUnit + "): \r\n";
            string strTab = "";
            if (FormDL4.bIsRecon)
            {
                if ((FormDL4.strDisplayLanguage == "Español") || (FormDL4.strDisplayLanguage == "Português"))
                {
                    strTab = "\t";
                }
            }
            else if (FormDL4.strDisplayLanguage == "Español")
            {
                strTab = "\t";
            }
            this.linkLabelTextPage2.Text += "\t\t" + strTab + FormDL4.GetDisplayText(93) + "\t" + FormDL4.JointReport.strPressureUnit + "\r\n";
            this.linkLabelTextPage2.Text += this.strPressureLabelIndentation + FormDL4.GetDisplayText(162) + "\t" + FormDL4.JointReport.strBeadIFP + "\t" + FormDL4.JointReport.strRecBeadPressure + "\r\n";
            strTab = "";
            if (!FormDL4.bIsRecon && (FormDL4.strDisplayLanguage == "Español"))
            {
                strTab = "\t";
            }
            this.linkLabelTextPage2.Text += this.strPressureLabelIndentation + FormDL4.GetDisplayText(163) + strTab + "\t" + FormDL4.JointReport.strSoakIFP + "\t" + FormDL4.JointReport.strRecSoakPressure + "\r\n";
            // Unlike strTab, this tab is appended to the label itself. In recon mode every
            // language except English and Русский gets it. Otherwise only Español, English,
            // Português and 简体中文 get it.
            string strFuseLabel = FormDL4.GetDisplayText(42);
            if (FormDL4.bIsRecon)
            {
                if ((FormDL4.strDisplayLanguage != "English") && (FormDL4.strDisplayLanguage != "Русский"))
                {
                    strFuseLabel = strFuseLabel + "\t";
                }
            }
            else if ((((FormDL4.strDisplayLanguage == "Español") || (FormDL4.strDisplayLanguage == "English")) || (FormDL4.strDisplayLanguage == "Português")) || (FormDL4.strDisplayLanguage == "简体中文"))
            {
                strFuseLabel = strFuseLabel + "\t";
            }
            if (FormDL4.JointReport.strRecFusePressure != "-----")
            {
                this.linkLabelTextPage2.Text += this.strPressureLabelIndentation + strFuseLabel + "\t" + FormDL4.JointReport.strFuseIFP + "\t" + FormDL4.JointReport.strRecFusePressure + "\r\n";
            }
            // The cool label gets its tab for a different language set than the fuse label. In
            // recon mode every language except Português and Русский gets it. Otherwise Español,
            // English and 简体中文 get it.
            string strCoolLabel = FormDL4.GetDisplayText(43);
            if (FormDL4.bIsRecon)
            {
                if ((FormDL4.strDisplayLanguage != "Português") && (FormDL4.strDisplayLanguage != "Русский"))
                {
                    strCoolLabel = strCoolLabel + "\t";
                }
            }
            else if (((FormDL4.strDisplayLanguage == "Español") || (FormDL4.strDisplayLanguage == "English")) || (FormDL4.strDisplayLanguage == "简体中文"))
            {
                strCoolLabel = strCoolLabel + "\t";
            }
            if (FormDL4.JointReport.strRecCoolPressure != "-----")
            {
                this.linkLabelTextPage2.Text += this.strPressureLabelIndentation + strCoolLabel + "\t" + FormDL4.JointReport.strCoolIFP + "\t" + FormDL4.JointReport.strRecCoolPressure + "\r\n";
            }
        }

        /// <summary>
        /// Produces, branch by branch, the same lines as BuildButtOtherReport: IFP and recorded
        /// columns, with fuse and cool rows only when their recorded pressure is not "-----".
        /// </summary>
        private void BuildDualContainmentReport()
        {
            this.linkLabelTextPage2.Text += this.ItemNum++.ToString() + ". " + FormDL4.GetDisplayText(91) + " (" + FormDL4.JointReport.strPressureUnit + "): \r\n";
            string strTab = "";
            if (FormDL4.bIsRecon)
            {
                if ((FormDL4.strDisplayLanguage == "Español") || (FormDL4.strDisplayLanguage == "Português"))
                {
                    strTab = "\t";
                }
            }
            else if (FormDL4.strDisplayLanguage == "Español")
            {
                strTab = "\t";
            }
            this.linkLabelTextPage2.Text += "\t\t" + strTab + FormDL4.GetDisplayText(93) + "\t" + FormDL4.JointReport.strPressureUnit + "\r\n";
            this.linkLabelTextPage2.Text += this.strPressureLabelIndentation + FormDL4.GetDisplayText(162) + "\t" + FormDL4.JointReport.strBeadIFP + "\t" + FormDL4.JointReport.strRecBeadPressure + "\r\n";
            strTab = "";
            if (!FormDL4.bIsRecon && (FormDL4.strDisplayLanguage == "Español"))
            {
                strTab = "\t";
            }
            this.linkLabelTextPage2.Text += this.strPressureLabelIndentation + FormDL4.GetDisplayText(163) + strTab + "\t" + FormDL4.JointReport.strSoakIFP + "\t" + FormDL4.JointReport.strRecSoakPressure + "\r\n";
            string strFuseLabel = FormDL4.GetDisplayText(42);
            if (FormDL4.bIsRecon)
            {
                if ((FormDL4.strDisplayLanguage != "English") && (FormDL4.strDisplayLanguage != "Русский"))
                {
                    strFuseLabel = strFuseLabel + "\t";
                }
            }
            else if ((((FormDL4.strDisplayLanguage == "Español") || (FormDL4.strDisplayLanguage == "English")) || (FormDL4.strDisplayLanguage == "Português")) || (FormDL4.strDisplayLanguage == "简体中文"))
            {
                strFuseLabel = strFuseLabel + "\t";
            }
            if (FormDL4.JointReport.strRecFusePressure != "-----")
            {
                this.linkLabelTextPage2.Text += this.strPressureLabelIndentation + strFuseLabel + "\t" + FormDL4.JointReport.strFuseIFP + "\t" + FormDL4.JointReport.strRecFusePressure + "\r\n";
            }
            string strCoolLabel = FormDL4.GetDisplayText(43);
            if (FormDL4.bIsRecon)
            {
                if ((FormDL4.strDisplayLanguage != "Português") && (FormDL4.strDisplayLanguage != "Русский"))
                {
                    strCoolLabel = strCoolLabel + "\t";
                }
            }
            else if (((FormDL4.strDisplayLanguage == "Español") || (FormDL4.strDisplayLanguage == "English")) || (FormDL4.strDisplayLanguage == "简体中文"))
            {
                strCoolLabel = strCoolLabel + "\t";
            }
            if (FormDL4.JointReport.strRecCoolPressure != "-----")
            {
                this.linkLabelTextPage2.Text += this.strPressureLabelIndentation + strCoolLabel + "\t" + FormDL4.JointReport.strCoolIFP + "\t" + FormDL4.JointReport.strRecCoolPressure + "\r\n";
            }
        }

        /// <summary>
        /// Builds a table of recorded pressure and time per stage. Code 0 leaves the bead time
        /// column blank and adds a separate line with text 164 and the bead time after soak. Code
        /// 1 shows "1.0mm" in that column and adds the 164 line after fuse and cool instead.
        /// </summary>
        private void BuildButtISOreport()
        {
            string strTab = "";
            // This heading appends text 114 after the unit. Unlike the other tables, these rows
            // show recorded pressure and recorded time rather than IFP beside recorded pressure.
            this.linkLabelTextPage2.Text += this.ItemNum++.ToString() + ". " + FormDL4.GetDisplayText(91) + " (" + FormDL4.JointReport.strPressureUnit + ") " + FormDL4.GetDisplayText(114) + ":\r\n";
            strTab = "";
            if (FormDL4.strDisplayLanguage == "Español")
            {
                strTab = "\t";
            }
            else if (FormDL4.bIsRecon && ((FormDL4.strDisplayLanguage == "Português") || (FormDL4.strDisplayLanguage == "Русский")))
            {
                strTab = "\t";
            }
            this.linkLabelTextPage2.Text += "\t\t" + strTab + FormDL4.JointReport.strPressureUnit + "\t\r\n";
            string strRecBeadTime = FormDL4.JointReport.strRecBeadTime;
            if (FormDL4.JointReport.FusionTypeAndSpecCode == 0)
            {
                strRecBeadTime = "";
            }
            else if (FormDL4.JointReport.FusionTypeAndSpecCode == 1)
            {
                strRecBeadTime = "1.0mm";
            }
            strTab = "";
            if (FormDL4.bIsRecon && (FormDL4.strDisplayLanguage == "Русский"))
            {
                strTab = "\t";
            }
            this.linkLabelTextPage2.Text += this.strPressureLabelIndentation + FormDL4.GetDisplayText(162) + "\t" + strTab + FormDL4.JointReport.strRecBeadPressure + "\t" + strRecBeadTime + "\r\n";
            strTab = "";
            if (FormDL4.strDisplayLanguage == "Español")
            {
                strTab = "\t";
            }
            // In recon mode the Español tab chosen just above is discarded, and only Русский keeps
            // a tab before the soak values.
            if (FormDL4.bIsRecon)
            {
                strTab = "";
                if (FormDL4.strDisplayLanguage == "Русский")
                {
                    strTab = "\t";
                }
            }
            this.linkLabelTextPage2.Text += this.strPressureLabelIndentation + FormDL4.GetDisplayText(163) + "\t" + strTab + FormDL4.JointReport.strRecSoakPressure + "\t" + FormDL4.JointReport.strRecSoakTime + "\r\n";
            strTab = "";
            if (FormDL4.strDisplayLanguage == "Español")
            {
                strTab = "\t";
            }
            else if (FormDL4.bIsRecon && (FormDL4.strDisplayLanguage == "Русский"))
            {
                strTab = "\t";
            }
            if (FormDL4.JointReport.FusionTypeAndSpecCode == 0)
            {
                this.linkLabelTextPage2.Text += this.strPressureLabelIndentation + FormDL4.GetDisplayText(164) + "\t" + strTab + "\t" + FormDL4.JointReport.strRecBeadTime + "\r\n";
            }
            string strFuseLabel = FormDL4.GetDisplayText(42);
            if (FormDL4.bIsRecon)
            {
                if (FormDL4.strDisplayLanguage != "English")
                {
                    strFuseLabel = strFuseLabel + "\t";
                }
            }
            else if ((((FormDL4.strDisplayLanguage == "Español") || (FormDL4.strDisplayLanguage == "English")) || (FormDL4.strDisplayLanguage == "Português")) || (FormDL4.strDisplayLanguage == "简体中文"))
            {
                strFuseLabel = strFuseLabel + "\t";
            }
            // Fuse and cool lines appear only when their recorded pressure is not "-----". When
            // just one of them is present, it takes label 165 in place of its own.
            if (FormDL4.JointReport.strRecFusePressure != "-----")
            {
                this.linkLabelTextPage2.Text += this.strPressureLabelIndentation + (((FormDL4.JointReport.strRecCoolPressure != "-----") ? strFuseLabel : FormDL4.GetDisplayText(165))) + "\t" + FormDL4.JointReport.strRecFusePressure + "\t" + FormDL4.JointReport.strRecFuseTime + "\r\n";
            }
            string strCoolLabel = FormDL4.GetDisplayText(43);
            if (FormDL4.bIsRecon)
            {
                if (FormDL4.strDisplayLanguage != "Português")
                {
                    strCoolLabel = strCoolLabel + "\t";
                }
            }
            else if (((FormDL4.strDisplayLanguage == "Español") || (FormDL4.strDisplayLanguage == "English")) || (FormDL4.strDisplayLanguage == "简体中文"))
            {
                strCoolLabel = strCoolLabel + "\t";
            }
            if (FormDL4.JointReport.strRecCoolPressure != "-----")
            {
                this.linkLabelTextPage2.Text += this.strPressureLabelIndentation + (((FormDL4.JointReport.strRecFusePressure != "-----") ? strCoolLabel : FormDL4.GetDisplayText(165))) + "\t" + FormDL4.JointReport.strRecCoolPressure + "\t" + FormDL4.JointReport.strRecCoolTime + "\r\n";
            }
            strTab = "";
            if (FormDL4.bIsRecon && (FormDL4.strDisplayLanguage == "Русский"))
            {
                strTab = "\t";
            }
            if (FormDL4.JointReport.FusionTypeAndSpecCode == 1)
            {
                this.linkLabelTextPage2.Text += this.strPressureLabelIndentation + FormDL4.GetDisplayText(164) + "\t" + ((FormDL4.strDisplayLanguage == "Español") ? "\t" : "    ") + strTab + "\t" + FormDL4.JointReport.strRecBeadTime + "\r\n";
            }
            // The open/close row is always written last. It has no pressure value, just two tabs
            // and the recorded open/close time.
            string strOpenCloseLabel = FormDL4.GetDisplayText(75);
            strTab = "";
            if (!FormDL4.bIsRecon && (FormDL4.strDisplayLanguage == "Español"))
            {
                strTab = "\t";
            }
            this.linkLabelTextPage2.Text += this.strPressureLabelIndentation + strOpenCloseLabel + "\t\t" + strTab + FormDL4.JointReport.strRecOpenCloseTime + "\r\n";
        }

        /// <summary>
        /// Writes five numbered lines that continue from page 2's numbering. The DataLogger® line
        /// is the only label here not taken from GetDisplayText, so it reads the same in every
        /// language.
        /// </summary>
        private void BuildReportPage3()
        {
            this.linkLabelTextPage3.Text = "";
            this.linkLabelTextPage3.Text += this.ItemNum++.ToString() + ". " + FormDL4.GetDisplayText(95) + FormDL4.JointReport.strReconSerialNum + "\r\n";
            this.linkLabelTextPage3.Text += this.ItemNum++.ToString() + ". " + FormDL4.GetDisplayText(96) + FormDL4.JointReport.strSoftwareProductName + " " + FormDL4.JointReport.strSoftwareVersion + "\r\n";
            this.linkLabelTextPage3.Text += this.ItemNum++.ToString() + ". DataLogger®: " + FormDL4.JointReport.strDL4serialNum + "\r\n";
            this.linkLabelTextPage3.Text += this.ItemNum++.ToString() + ". " + FormDL4.GetDisplayText(97) + FormDL4.JointReport.strDL4fmVersion + "\r\n";
            this.linkLabelTextPage3.Text += this.ItemNum++.ToString() + ". " + FormDL4.GetDisplayText(98) + FormDL4.JointReport.strCalibrationDate + "\r\n";
        }

        /// <summary>
        /// Hides every page control and clears the title. Text pages get their title back in
        /// ShowReportPage, and graph pages get it in their Paint handlers.
        /// </summary>
        private void HideAllReportPages()
        {
            this.linkLabelTextPage1.Visible = false;
            this.linkLabelTextPage2.Visible = false;
            this.linkLabelTextPage3.Visible = false;
            this.textBoxNotes.Visible = false;
            this.buttonAppendNotes.Visible = false;
            this.panelFrontEnd.Visible = false;
            this.panelOpenClose.Visible = false;
            this.panelSummary.Visible = false;
            this.linkLabelReportTitle.Text = "";
        }

        /// <summary>
        /// Does not show a page itself. It hides all pages, disables both menu items and starts the
        /// 50 ms timer, whose tick calls ShowReportPage. The menus come back in ShowReportPage for
        /// pages 1–4, or at the end of DrawPressureProfile for the graphs, so navigation is blocked
        /// until the new page is on screen.
        /// </summary>
        private void UpdateReportPage()
        {
            this.HideAllReportPages();
            this.menuItemBack.Enabled = false;
            this.menuItemNextEnd.Enabled = false;
            this.timerJointReport.Enabled = true;
        }

        /// <summary>
        /// For pages 5–7 this only makes the panel visible. The panel's Paint handler then sets the
        /// title, draws the graph and re-enables the menus. A PageIndex outside 1–7 shows nothing
        /// and leaves both menus disabled.
        /// </summary>
        private void ShowReportPage()
        {
            switch (this.PageIndex)
            {
                case 1:
                    this.linkLabelReportTitle.Text = FormDL4.GetDisplayText(89) + " 1:";
                    this.linkLabelTextPage1.Visible = true;
                    this.menuItemBack.Enabled = true;
                    this.menuItemNextEnd.Enabled = true;
                    break;

                case 2:
                    this.linkLabelReportTitle.Text = FormDL4.GetDisplayText(89) + " 2:";
                    this.linkLabelTextPage2.Visible = true;
                    this.menuItemBack.Enabled = true;
                    this.menuItemNextEnd.Enabled = true;
                    break;

                case 3:
                    this.linkLabelReportTitle.Text = FormDL4.GetDisplayText(89) + " 3:";
                    this.linkLabelTextPage3.Visible = true;
                    this.menuItemBack.Enabled = true;
                    this.menuItemNextEnd.Enabled = true;
                    break;

                case 4:
                    this.linkLabelReportTitle.Text = FormDL4.GetDisplayText(90) + ":";
                    this.textBoxNotes.Visible = true;
                    this.buttonAppendNotes.Text = FormDL4.GetDisplayText(108) + "...";
                    this.buttonAppendNotes.Visible = true;
                    this.menuItemBack.Enabled = true;
                    this.menuItemNextEnd.Enabled = true;
                    break;

                case 5:
                    this.panelFrontEnd.Visible = true;
                    break;

                case 6:
                    this.panelOpenClose.Visible = true;
                    break;

                case 7:
                    this.panelSummary.Visible = true;
                    break;
            }
        }

        /// <summary>
        /// Flattens short two-sample bumps in the pressure list in place, so later searches and
        /// plots see the smoothed values. With fewer than 5 samples the list is left unchanged.
        /// </summary>
        private void FilterPressureData()
        {
            if (FormDL4.JointReport.aListPressurePSI.Count >= 5)
            {
                Cursor.Current = Cursors.WaitCursor;
                Thread.Sleep(50);
                try
                {
                    // The loop runs i from 1 to Count − 4, so the window i−1 … i+2 always fits.
                    // The first and last samples are never rewritten.
                    for (int i = 1; i < (FormDL4.JointReport.aListPressurePSI.Count - 3); i++)
                    {
                        // Only pairs of samples at most 1,400 ms apart, in either order, are
                        // considered.
                        int nDiff = ((int)FormDL4.JointReport.aListTimeMS[i]) - ((int)FormDL4.JointReport.aListTimeMS[i + 1]);
                        if (Math.Abs(nDiff) <= 1400)
                        {
                            nDiff = ((short)FormDL4.JointReport.aListPressurePSI[i]) - ((short)FormDL4.JointReport.aListPressurePSI[i + 1]);
                            if (Math.Abs(nDiff) < 5)
                            {
                                nDiff = ((short)FormDL4.JointReport.aListPressurePSI[i - 1]) - ((short)FormDL4.JointReport.aListPressurePSI[i + 2]);
                                // The outer samples i−1 and i+2 must also be within 5 psi of each
                                // other, and the four-sample window must contain at least one rise
                                // and at least one fall, so steady climbs and drops are kept.
                                // Example: 100, 103, 99, 101 with close times gives |103−99|=4 and
                                // |100−101|=1, and has both a rise and a fall. It becomes 100,
                                // 100, 100, 101.
                                if ((Math.Abs(nDiff) < 5) && ((((((short)FormDL4.JointReport.aListPressurePSI[i - 1]) < ((short)FormDL4.JointReport.aListPressurePSI[i])) || (((short)FormDL4.JointReport.aListPressurePSI[i]) < ((short)FormDL4.JointReport.aListPressurePSI[i + 1]))) || (((short)FormDL4.JointReport.aListPressurePSI[i + 1]) < ((short)FormDL4.JointReport.aListPressurePSI[i + 2]))) && (((((short)FormDL4.JointReport.aListPressurePSI[i - 1]) > ((short)FormDL4.JointReport.aListPressurePSI[i])) || (((short)FormDL4.JointReport.aListPressurePSI[i]) > ((short)FormDL4.JointReport.aListPressurePSI[i + 1]))) || (((short)FormDL4.JointReport.aListPressurePSI[i + 1]) > ((short)FormDL4.JointReport.aListPressurePSI[i + 2])))))
                                {
                                    // Because i+1 is overwritten too, the next step of the loop
                                    // sees the flattened value as its i-1.
                                    FormDL4.JointReport.aListPressurePSI[i] = FormDL4.JointReport.aListPressurePSI[i - 1];
                                    FormDL4.JointReport.aListPressurePSI[i + 1] = FormDL4.JointReport.aListPressurePSI[i - 1];
                                }
                            }
                        }
                    }
                }
                catch (Exception exception)
                {
                    MessageBox.Show("Filter Data Error", exception.Message);
                    Cursor.Current = Cursors.Default;
                }
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Searches backward from the end of the recording for the latest sample where pressure
        /// climbs steeply by at least risePSI, and which lies before both searchEndTime and 90% of
        /// the final time. It stores that time in FrontEndTime and the open/close plot start in
        /// FrontEndPlotStartInx.
        /// </summary>
        private void SetupFrontEndPoint()
        {
            try
            {
                int searchEndTime;
                int frontEndInx = 0;
                // risePSI is 10% of the maximum pressure, with a floor of 3 psi. For example, a
                // 400 psi maximum needs a 40 psi climb, while a 20 psi maximum gives 2, which is
                // raised to 3.
                int risePSI = ((FormDL4.JointReport.MaxPressurePSI * 10) / 100);
                if (risePSI < 3)
                {
                    risePSI = 3;
                }
                // With two or fewer samples the search is skipped and frontEndInx stays 0, which
                // leads to FrontEndTime 0.
                int count = FormDL4.JointReport.aListTimeMS.Count;
                if (count > 2)
                {
                    int lastTime = (int)FormDL4.JointReport.aListTimeMS[count - 1];
                    // searchEndTime is SearchPercent percent of the final sample time. At 100 it
                    // equals that final time.
                    searchEndTime = (lastTime * this.SearchPercent) / 100;
                    // The scan starts at the second-to-last sample. A candidate is any sample more
                    // than 2 psi above the one just before it. If no candidate is accepted, the
                    // loop runs down to 0.
                    frontEndInx = count - 2;
                    while (frontEndInx > 0)
                    {
                        if ((((short)FormDL4.JointReport.aListPressurePSI[frontEndInx]) - ((short)FormDL4.JointReport.aListPressurePSI[frontEndInx - 1])) > 2)
                        {
                            int index;
                            bool bRiseFound = false;
                            // Walks back while samples stay within 2000 ms of frontEndInx and not
                            // above it. It gives up when the pressure just before index is higher,
                            // meaning index is the low point where this climb began, so the
                            // threshold must be reached by one unbroken rise.
                            for (index = frontEndInx - 1; index > 0; index--)
                            {
                                if (((((int)FormDL4.JointReport.aListTimeMS[frontEndInx]) - ((int)FormDL4.JointReport.aListTimeMS[index])) <= 2000) && (((short)FormDL4.JointReport.aListPressurePSI[frontEndInx]) >= ((short)FormDL4.JointReport.aListPressurePSI[index])))
                                {
                                    if (((short)FormDL4.JointReport.aListPressurePSI[index - 1]) > ((short)FormDL4.JointReport.aListPressurePSI[index]))
                                    {
                                        break;
                                    }
                                    if ((((short)FormDL4.JointReport.aListPressurePSI[frontEndInx]) - ((short)FormDL4.JointReport.aListPressurePSI[index])) >= risePSI)
                                    {
                                        bRiseFound = true;
                                        break;
                                    }
                                    continue;
                                }
                                break;
                            }
                            // With SearchPercent at 100, searchEndTime is the final time, so the 90%
                            // limit is the tighter one. A qualifying rise late in the recording is
                            // passed over and the search goes on backward.
                            if (bRiseFound && ((((int)FormDL4.JointReport.aListTimeMS[frontEndInx]) < searchEndTime) && (((lastTime * 90) / 100) > ((int)FormDL4.JointReport.aListTimeMS[frontEndInx]))))
                            {
                                break;
                            }
                        }
                        frontEndInx--;
                    }
                }
                // An index of 0 means no front end was found. Both the time and the plot start are
                // then 0, and PlotRanges anchors its boxes to the spec times instead.
                if (frontEndInx == 0)
                {
                    this.FrontEndTime = 0;
                    this.FrontEndPlotStartInx = 0;
                }
                else
                {
                    if (frontEndInx >= count)
                    {
                        frontEndInx = count - 1;
                    }
                    this.FrontEndTime = (int)FormDL4.JointReport.aListTimeMS[frontEndInx];
                    // Walks back to the latest sample at or before FrontEndTime − 30,000 ms. For
                    // example, with FrontEndTime 95,000 it stops at the last sample at or before
                    // 65,000. If there is none, it stops at index 0.
                    int plotStartInx = frontEndInx;
                    if (frontEndInx > 0)
                    {
                        for (plotStartInx = frontEndInx; plotStartInx > 0; plotStartInx--)
                        {
                            if (((int)FormDL4.JointReport.aListTimeMS[plotStartInx]) <= (this.FrontEndTime - FrontEndStartOffset))
                            {
                                break;
                            }
                        }
                        this.FrontEndPlotStartInx = plotStartInx;
                    }
                    else
                    {
                        this.FrontEndPlotStartInx = frontEndInx;
                    }
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message, "Setup Front-End Point");
            }
        }

        /// <summary>
        /// On page 1, Back closes the form, so it carries text 107, the same text Next shows on
        /// the last page.
        /// </summary>
        private void SetBackOrEndText()
        {
            if (this.PageIndex == 1)
            {
                this.menuItemBack.Text = "<< " + FormDL4.GetDisplayText(107);
            }
            else
            {
                this.menuItemBack.Text = FormDL4.GetDisplayText(8);
            }
        }

        /// <summary>
        /// Hides the input panel. On any page after 1 it steps back one page. On page 1 it closes
        /// the form with StepCode NEXT, the same code Next sets on the last page. The menu texts
        /// are refreshed afterwards either way.
        /// </summary>
        private void menuItemBack_Click(object sender, EventArgs e)
        {
            if (this.bFormLoaded)
            {
                this.inputPanelReport.Enabled = false;
                if (this.PageIndex > 1)
                {
                    this.PageIndex--;
                    this.UpdateReportPage();
                }
                else
                {
                    this.bFormLoaded = false;
                    FormDL4.StepCode = FormDL4.ActionCode.NEXT;
                    base.Close();
                }
                this.SetBackOrEndText();
                this.SetNextOrEndText();
            }
        }

        /// <summary>
        /// On the last page (7) Next shows text 107 followed by "&gt;&gt;" and closes the form when
        /// clicked. On every other page it shows text 9.
        /// </summary>
        private void SetNextOrEndText()
        {
            if (this.PageIndex == this.NumPages)
            {
                this.menuItemNextEnd.Text = FormDL4.GetDisplayText(107) + " >>";
            }
            else
            {
                this.menuItemNextEnd.Text = FormDL4.GetDisplayText(9);
            }
        }

        /// <summary>
        /// Steps forward until PageIndex reaches NumPages. On the last page it closes the form with
        /// StepCode NEXT.
        /// </summary>
        private void menuItemNextEnd_Click_1(object sender, EventArgs e)
        {
            if (this.bFormLoaded)
            {
                this.inputPanelReport.Enabled = false;
                if (this.PageIndex < this.NumPages)
                {
                    this.PageIndex++;
                    this.UpdateReportPage();
                    // This re-enables Back right after UpdateReportPage disabled it. After Next,
                    // Back therefore stays usable during the timer wait while Next does not.
                    this.menuItemBack.Enabled = true;
                }
                else
                {
                    this.bFormLoaded = false;
                    FormDL4.StepCode = FormDL4.ActionCode.NEXT;
                    base.Close();
                }
                this.SetBackOrEndText();
                this.SetNextOrEndText();
            }
        }

        /// <summary>
        /// Converts psi to the chosen unit and right-aligns it to width 5. Units 1 and 2 use one
        /// decimal and unit 3 uses two. Any other index prints whole psi. For example, 290 psi with
        /// unit 1 gives 290/14.5 = " 20.0". The factors match m_dPressFact in GetPlotParameters.
        /// </summary>
        private static string ConvertPSItoForamttedString(int PSItoConvert, int UnitInx)
        {
            switch (UnitInx)
            {
                case 1:
                    return string.Format("{0,5:0.0}", PSItoConvert / 14.5);

                case 2:
                    return string.Format("{0,5:0.0}", PSItoConvert / 14.2);

                case 3:
                    return string.Format("{0,5:0.00}", PSItoConvert / 145.0);
            }
            return string.Format("{0,5}", PSItoConvert);
        }

        /// <summary>
        /// Returns the index of the largest step that does not exceed MaxValue / NumGridDivision,
        /// or 0 when even 1 is too large. For example, 95,000 / 3 = 31,666 gives 30,000 at index
        /// 14.
        /// </summary>
        private int GetGridSizeInx(int MaxValue, int NumGridDivision)
        {
            int inx;
            int maxGridSize = MaxValue / NumGridDivision;
            for (inx = this.GridSizeArray.Length - 1; inx >= 0; inx--)
            {
                if (maxGridSize >= this.GridSizeArray[inx])
                {
                    break;
                }
            }
            if (inx < 0)
            {
                inx = 0;
            }
            return inx;
        }

        /// <summary>
        /// Formats milliseconds as h:mm:ss, truncating any remainder. For example, 3,725,000 ms is
        /// 3,725 s, which gives 1 hour, 62 − 60 = 2 minutes and 3,725 − 120 − 3,600 = 5 seconds, so
        /// "1:02:05". A negative count comes out as "0:00:00".
        /// </summary>
        private string TimeCntToHrMnSecSub(int nTimeCount)
        {
            int hours = ((nTimeCount / _SECONDS) / 60) / 60;
            int minutes = ((nTimeCount / _SECONDS) / 60) - (hours * 60);
            if (minutes < 0)
            {
                minutes = 0;
            }
            int seconds = (nTimeCount / _SECONDS) - (minutes * 60);
            seconds -= (hours * 60) * 60;
            if (seconds < 0)
            {
                seconds = 0;
            }
            return (hours.ToString() + ":" + minutes.ToString("D2") + ":" + seconds.ToString("D2"));
        }

        /// <summary>
        /// Fills the m_* axis fields for the current graphType: the time window, the time step, and
        /// the pressure top and step. It must run before PlotRanges, PlotGrids and PlotData, which
        /// all read these fields.
        /// </summary>
        private void GetPlotParameters()
        {
            int index;
            this.m_nTimeMin = this.m_nTimeMax = 0;
            // Reads the last sample, so the time list must not be empty. When spec ranges are
            // shown, the end is pushed out to the total spec time so the spec boxes fit.
            int endTime = (int)FormDL4.JointReport.aListTimeMS[FormDL4.JointReport.aListTimeMS.Count - 1];
            if (FormDL4.JointReport.bSpecRangesAvailable && FormDL4.JointReport.bUserShowSpecRanges)
            {
                int specEndTime = FormDL4.JointReport.TotalSpecTimeInSeconds * _SECONDS;
                if (endTime < specEndTime)
                {
                    endTime = specEndTime;
                }
            }
            switch (this.graphType)
            {
                // The front-end graph runs from 0 to 10 s past FrontEndTime, capped at the end. If
                // no front end was found, it therefore shows only the first 10 s.
                case ePlotType.eFrontEnd:
                    this.m_nTimeMax = this.FrontEndTime + 10000;
                    if (this.m_nTimeMax > endTime)
                    {
                        this.m_nTimeMax = endTime;
                    }
                    break;

                // The open/close graph runs from 30 s before to 5 s after FrontEndTime, clamped to
                // 0 and to the end.
                case ePlotType.eOpenClose:
                    this.m_nTimeMin = this.FrontEndTime - FrontEndStartOffset;
                    if (this.m_nTimeMin < 0)
                    {
                        this.m_nTimeMin = 0;
                    }
                    this.m_nTimeMax = this.FrontEndTime + FrontEndStopOffset;
                    if (this.m_nTimeMax > endTime)
                    {
                        this.m_nTimeMax = endTime;
                    }
                    break;

                default:
                    this.m_nTimeMax = endTime;
                    break;
            }
            // Forcing a zero maximum to 1 keeps the later divisions by m_nTimeMax − m_nTimeMin, in
            // GetRangeRectWidth and elsewhere, from dividing by zero.
            if (this.m_nTimeMax == 0)
            {
                this.m_nTimeMax = 1;
            }
            if (this.graphType == ePlotType.eOpenClose)
            {
                this.m_nTimeGridSize = 10000;
            }
            else
            {
                // Aims for about three time steps. For example, 130,000 ms gives 43,333 and so
                // 30,000, but 130,000 / 30,000 = 4 > 3, so it moves up to 60,000. With 95,000 ms
                // the quotient is 3, and 30,000 is kept.
                int nNumGridDivision = 3;
                index = this.GetGridSizeInx(this.m_nTimeMax, nNumGridDivision);
                if ((index < (this.GridSizeArray.Length - 1)) && ((this.m_nTimeMax / this.GridSizeArray[index]) > nNumGridDivision))
                {
                    this.m_nTimeGridSize = this.GridSizeArray[index + 1];
                }
                else
                {
                    this.m_nTimeGridSize = this.GridSizeArray[index];
                }
            }
            // The top is the larger of the recorded maximum and, when spec ranges are shown, the
            // maximum fuse and cool spec pressures. Zero becomes 1 because psiToYcoord divides by
            // this value.
            this.m_npsiMax = FormDL4.JointReport.MaxPressurePSI;
            if (FormDL4.JointReport.bSpecRangesAvailable && FormDL4.JointReport.bUserShowSpecRanges)
            {
                if (this.m_npsiMax < FormDL4.JointReport.MaxCoolPressurePSI)
                {
                    this.m_npsiMax = FormDL4.JointReport.MaxCoolPressurePSI;
                }
                if (this.m_npsiMax < FormDL4.JointReport.MaxFusePressurePSI)
                {
                    this.m_npsiMax = FormDL4.JointReport.MaxFusePressurePSI;
                }
            }
            if (this.m_npsiMax == 0)
            {
                this.m_npsiMax = 1;
            }
            switch (FormDL4.JointReport.PressureUnitInx)
            {
                case 1:
                    this.m_dPressFact = 14.5;
                    break;

                case 2:
                    this.m_dPressFact = 14.2;
                    break;

                case 3:
                    this.m_dPressFact = 145.0;
                    break;

                default:
                    this.m_dPressFact = 1.0;
                    break;
            }
            // Converts the psi top to display units with truncation. The step starts from about a
            // quarter of the top and moves up until the top spans at most four steps.
            this.m_nPressMax = (int)(this.m_npsiMax / this.m_dPressFact);
            int nPressTop = this.m_nPressMax;
            index = this.GetGridSizeInx(this.m_nPressMax, 4);
            int nMaxPressDivision = 4;
            while (index < (this.GridSizeArray.Length - 1))
            {
                if ((this.m_nPressMax / this.GridSizeArray[index]) <= nMaxPressDivision)
                {
                    break;
                }
                index++;
            }
            // The axis top becomes one step above the largest multiple of the step that does not
            // exceed the maximum, so it always exceeds the maximum. For example, 380 gives step
            // 100 and top 400, while exactly 400 gives top 500. A top of 0 gives step 1 and top 1.
            this.m_nPressGridSize = this.GridSizeArray[index];
            nPressTop = this.m_nPressMax / this.m_nPressGridSize;
            nPressTop = nPressTop * this.m_nPressGridSize;
            if (nPressTop <= this.m_nPressMax)
            {
                this.m_nPressMax = nPressTop + this.m_nPressGridSize;
            }
            this.m_npsiMax = (int)(this.m_nPressMax * this.m_dPressFact);
        }

        /// <summary>
        /// Draws light grey grid lines with labels. Time labels go under the plot, and pressure
        /// labels, in display units, go to its left. The first time label sits at the left edge and
        /// shows 0:00:00, or the window start for the open/close graph.
        /// </summary>
        private void PlotGrids(PaintEventArgs e, Rectangle rectPlot)
        {
            string str;
            if (this.graphType == ePlotType.eOpenClose)
            {
                str = this.TimeCntToHrMnSecSub(this.m_nTimeMin);
            }
            else
            {
                str = "0:00:00";
            }
            Font font = new Font("Tahoma", 9f, FontStyle.Bold);
            SolidBrush brush = new SolidBrush(Color.Black);
            Font font2 = new Font("Tahoma", 8f, FontStyle.Bold);
            Pen penGrid = new Pen(Color.LightGray);
            int x = 3;
            // firstLabelRight is the right end of the first label, and later time labels that would
            // overlap it are skipped. Widths are measured in the 9 pt font but drawn in 8 pt, which leaves
            // a small extra margin.
            int firstLabelRight = x + ((int)e.Graphics.MeasureString(str, font).Width);
            e.Graphics.DrawString(str, font2, brush, x, rectPlot.Bottom);
            string text = "";
            // i counts milliseconds from m_nTimeMin. Lines are drawn at each step strictly inside
            // the window, so no line lands on either edge. Only the open/close graph adds
            // m_nTimeMin back into the label text.
            for (int i = this.m_nTimeGridSize; i < (this.m_nTimeMax - this.m_nTimeMin); i += this.m_nTimeGridSize)
            {
                x = this.TimeToXcoord(i + this.m_nTimeMin, rectPlot);
                e.Graphics.DrawLine(penGrid, x, rectPlot.Top, x, rectPlot.Bottom);
                if (this.graphType == ePlotType.eOpenClose)
                {
                    text = this.TimeCntToHrMnSecSub(i + this.m_nTimeMin);
                }
                else
                {
                    text = this.TimeCntToHrMnSecSub(i);
                }
                int width = (int)e.Graphics.MeasureString(text, font).Width;
                // Centres each label on its line. A label is skipped if it would overlap the first
                // label or end more than 20 px past the clip rectangle's right edge.
                x -= (width / 2) - 1;
                if (x >= firstLabelRight)
                {
                    if ((x + width) <= (e.ClipRectangle.Right + 20))
                    {
                        e.Graphics.DrawString(text, font2, brush, x, rectPlot.Bottom);
                    }
                }
            }
            for (int j = this.m_nPressGridSize; j < this.m_nPressMax; j += this.m_nPressGridSize)
            {
                // The step j is in display units, so it is converted back to psi to find its
                // height. The label shows j itself and is centred vertically on the line.
                double psi = j * this.m_dPressFact;
                int y = this.psiToYcoord((int)psi, rectPlot);
                e.Graphics.DrawLine(penGrid, rectPlot.Left, y, rectPlot.Right, y);
                text = string.Format("{0}", j);
                int labelWidth = (int)e.Graphics.MeasureString(text, font).Width;
                int labelHeight = (int)e.Graphics.MeasureString(text, font).Height;
                x = rectPlot.Left - labelWidth - 3;
                y -= labelHeight / 2;
                if ((y >= (rectPlot.Top - (labelHeight / 2))) && (y <= (rectPlot.Bottom + (labelHeight / 2))))
                {
                    e.Graphics.DrawString(text, font, brush, x, y);
                }
            }
            penGrid.Dispose();
        }

        /// <summary>
        /// Maps psi linearly so that 0 is at the bottom and m_npsiMax is at the top, clamping
        /// anything higher to the top. For example, with a height of 200 and a top of 400, 100 psi
        /// lands 50 px above the bottom. Negative values are not clamped and fall below the bottom.
        /// </summary>
        private int psiToYcoord(int psiPress, Rectangle rectPlot)
        {
            int plotHeight = rectPlot.Bottom - rectPlot.Top;
            int y = rectPlot.Bottom - ((psiPress * plotHeight) / this.m_npsiMax);
            if (y < rectPlot.Top)
            {
                y = rectPlot.Top;
            }
            return y;
        }

        /// <summary>
        /// Maps a time in ms linearly across the window from m_nTimeMin to m_nTimeMax. The multiply
        /// is done in long because ms × pixels can pass the int range (7,200,000 × 300 = 2.16e9).
        /// Times before the window give x left of the plot, and callers clip them. An empty window
        /// returns 0, not rectPlot.Left.
        /// </summary>
        private int TimeToXcoord(int Time, Rectangle rectPlot)
        {
            long plotWidth = rectPlot.Right - rectPlot.Left;
            Time -= this.m_nTimeMin;
            if (this.m_nTimeMax == this.m_nTimeMin)
            {
                return 0;
            }
            long x = ((Time * plotWidth) / (this.m_nTimeMax - this.m_nTimeMin)) + rectPlot.Left;
            return (int)x;
        }

        /// <summary>
        /// Draws the samples as a 2 px blue polyline, one segment per pair of neighbouring samples.
        /// </summary>
        private void PlotData(PaintEventArgs e, Rectangle rectPlot)
        {
            int inx = 1;
            if (this.m_nTimeMax >= 2)
            {
                if (this.graphType == ePlotType.eOpenClose)
                {
                    // Open/close windows shorter than 20 s are left empty. For example,
                    // FrontEndTime 0 gives the window 0 to 5,000 ms, and no data is drawn.
                    if ((this.m_nTimeMax - this.m_nTimeMin) < 20000)
                    {
                        return;
                    }
                    // Starts at the last sample 30 s before the front end instead of the
                    // beginning. It is kept at least 1 so that inx − 1 is a valid index.
                    inx = this.FrontEndPlotStartInx;
                    if (inx < 1)
                    {
                        inx = 1;
                    }
                }
                else
                {
                    inx = 1;
                }
                Pen penData = new Pen(Color.Blue, 2f);
                while (inx < FormDL4.JointReport.aListPressurePSI.Count)
                {
                    int x1 = this.TimeToXcoord((int)FormDL4.JointReport.aListTimeMS[inx - 1], rectPlot);
                    int y1 = this.psiToYcoord((short)FormDL4.JointReport.aListPressurePSI[inx - 1], rectPlot);
                    int x2 = this.TimeToXcoord((int)FormDL4.JointReport.aListTimeMS[inx], rectPlot);
                    int y2 = this.psiToYcoord((short)FormDL4.JointReport.aListPressurePSI[inx], rectPlot);
                    // A segment fully inside the plot is drawn as is. One that starts left of the
                    // plot has its start moved to the left edge, and one that ends right of the
                    // plot has its end moved to the right edge. Segments lying wholly to the left
                    // are skipped.
                    if ((x1 >= rectPlot.Left) && (x2 <= rectPlot.Right))
                    {
                        e.Graphics.DrawLine(penData, x1, y1, x2, y2);
                    }
                    else if (x1 < rectPlot.Left)
                    {
                        if ((x2 >= rectPlot.Left) && (x2 <= rectPlot.Right))
                        {
                            x1 = rectPlot.Left;
                            e.Graphics.DrawLine(penData, x1, y1, x2, y2);
                        }
                    }
                    else if ((x2 > rectPlot.Right) && ((x1 >= rectPlot.Left) && (x1 <= rectPlot.Right)))
                    {
                        x2 = rectPlot.Right;
                        e.Graphics.DrawLine(penData, x1, y1, x2, y2);
                    }
                    // The loop stops at the first segment that reaches the right edge, so samples
                    // after the window are never visited.
                    if (x2 >= rectPlot.Right)
                    {
                        break;
                    }
                    inx++;
                }
                penData.Dispose();
            }
        }

        /// <summary>
        /// Converts a duration in seconds to pixels at the current time scale, trimmed so the box
        /// ends at the plot's right edge. For example, 10 s in a 100 s window on a 200 px plot
        /// gives 20 px.
        /// </summary>
        private int GetRangeRectWidth(int StartX, int TimeInSeconds, Rectangle rectPlot)
        {
            int width = ((TimeInSeconds * _SECONDS) * rectPlot.Width) / (this.m_nTimeMax - this.m_nTimeMin);
            if ((width + StartX) > rectPlot.Right)
            {
                width = rectPlot.Right - StartX;
            }
            return width;
        }

        /// <summary>
        /// Converts a psi span to pixels using the same scale as psiToYcoord.
        /// </summary>
        private int GetRangeRectHeight(int PressureInPSI, Rectangle rectPlot)
        {
            return ((PressureInPSI * rectPlot.Height) / this.m_npsiMax);
        }

        /// <summary>
        /// Shades the spec boxes, anchored at anchorTime. The anchor is the front-end time or, when
        /// none was found, the spec start of fuse (total spec time less the minimum cool and fuse
        /// times). Working backward from the anchor: the bead box ends where soak begins; soak ends
        /// half the maximum open/close time before the anchor; the open/close box covers the full
        /// maximum open/close time before the anchor, from MaxSoakPressurePSI to the top. Fuse and
        /// then cool follow the anchor. Each other box spans its stage's min to max pressure. Later
        /// fills paint over earlier ones, so the open/close box covers the last half of its length
        /// over the soak box. E.g. soak 60 s, bead 30 s, open/close 10 s, relative to the anchor:
        /// bead −95 to −65 s, soak −65 to −5 s, open/close −10 to 0 s.
        /// </summary>
        private void PlotRanges(PaintEventArgs e, Rectangle rectPlot)
        {
            if (FormDL4.JointReport.bUserShowSpecRanges && FormDL4.JointReport.bSpecRangesAvailable)
            {
                int x;
                int width;
                int height;
                int anchorTime;
                // No front end was found, so the spec start of fuse becomes the anchor. For
                // example, a total of 300 s, cool 120 s and fuse 60 s give an anchor at 120,000
                // ms.
                if (this.FrontEndTime == 0)
                {
                    anchorTime = ((FormDL4.JointReport.TotalSpecTimeInSeconds - FormDL4.JointReport.MinCoolTimeInSeconds) - FormDL4.JointReport.MinFuseTimeInSeconds) * _SECONDS;
                }
                else
                {
                    anchorTime = this.FrontEndTime;
                }
                x = this.TimeToXcoord(anchorTime - (((FormDL4.JointReport.MinSoakTimeInSeconds + FormDL4.JointReport.MinBeadTimeInSeconds) + (FormDL4.JointReport.MaxOpenCloseTimeInSeconds / 2)) * _SECONDS), rectPlot);
                int xEnd = this.TimeToXcoord(anchorTime - ((FormDL4.JointReport.MinSoakTimeInSeconds + (FormDL4.JointReport.MaxOpenCloseTimeInSeconds / 2)) * _SECONDS), rectPlot);
                width = xEnd - x;
                int y = this.psiToYcoord(FormDL4.JointReport.MaxBeadPressurePSI, rectPlot);
                height = this.GetRangeRectHeight(FormDL4.JointReport.MaxBeadPressurePSI - FormDL4.JointReport.MinBeadPressurePSI, rectPlot);
                // When the bead box would start before time 0, it is slid right to begin at the
                // left edge, keeping its full width and capping it at the right edge. Otherwise,
                // when it begins left of the window, it is trimmed there.
                if (anchorTime < ((FormDL4.JointReport.MinSoakTimeInSeconds + FormDL4.JointReport.MinBeadTimeInSeconds) + (FormDL4.JointReport.MaxOpenCloseTimeInSeconds / 2)) * _SECONDS)
                {
                    if (x < rectPlot.Left)
                    {
                        x = rectPlot.Left;
                    }
                    xEnd = x + width;
                    if (xEnd > rectPlot.Right)
                    {
                        xEnd = rectPlot.Right;
                        width = xEnd - x;
                    }
                }
                else if (x < rectPlot.Left)
                {
                    width += x - rectPlot.Left;
                    x = rectPlot.Left;
                }
                if (width > 0)
                {
                    e.Graphics.FillRectangle(new SolidBrush(Color.LightSalmon), x, y, width, height);
                }
                x = this.TimeToXcoord(anchorTime - ((FormDL4.JointReport.MinSoakTimeInSeconds + (FormDL4.JointReport.MaxOpenCloseTimeInSeconds / 2)) * _SECONDS), rectPlot);
                xEnd = this.TimeToXcoord(anchorTime - ((FormDL4.JointReport.MaxOpenCloseTimeInSeconds / 2) * _SECONDS), rectPlot);
                width = xEnd - x;
                y = this.psiToYcoord(FormDL4.JointReport.MaxSoakPressurePSI, rectPlot);
                height = this.GetRangeRectHeight(FormDL4.JointReport.MaxSoakPressurePSI - FormDL4.JointReport.MinSoakPressurePSI, rectPlot);
                // The soak box uses its own test: it slides when the anchor is earlier than the
                // minimum soak time, and is otherwise trimmed at the left edge. It is then capped
                // at the right edge.
                if (anchorTime < (FormDL4.JointReport.MinSoakTimeInSeconds * _SECONDS))
                {
                    if (x < rectPlot.Left)
                    {
                        x = rectPlot.Left;
                    }
                    xEnd = x + width;
                    if (xEnd > rectPlot.Right)
                    {
                        xEnd = rectPlot.Right;
                        width = xEnd - x;
                    }
                }
                else if (x < rectPlot.Left)
                {
                    width += x - rectPlot.Left;
                    x = rectPlot.Left;
                }
                if ((width + x) > rectPlot.Right)
                {
                    width = rectPlot.Right - x;
                }
                if (width > 0)
                {
                    e.Graphics.FillRectangle(new SolidBrush(Color.LightGreen), x, y, width, height);
                }
                // The open/close box runs from the axis top down to the maximum soak pressure,
                // spanning the full maximum open/close time before the anchor. It is trimmed at
                // both edges.
                x = this.TimeToXcoord(anchorTime - (FormDL4.JointReport.MaxOpenCloseTimeInSeconds * _SECONDS), rectPlot);
                width = this.GetRangeRectWidth(x, FormDL4.JointReport.MaxOpenCloseTimeInSeconds, rectPlot);
                y = this.psiToYcoord(this.m_npsiMax, rectPlot);
                height = this.GetRangeRectHeight(this.m_npsiMax - FormDL4.JointReport.MaxSoakPressurePSI, rectPlot);
                if ((width + x) > rectPlot.Right)
                {
                    width = rectPlot.Right - x;
                }
                if (x < rectPlot.Left)
                {
                    width += x - rectPlot.Left;
                    x = rectPlot.Left;
                }
                e.Graphics.FillRectangle(new SolidBrush(Color.LightPink), x, y, width, height);
                x = this.TimeToXcoord(anchorTime, rectPlot);
                width = this.GetRangeRectWidth(x, FormDL4.JointReport.MinFuseTimeInSeconds, rectPlot);
                y = this.psiToYcoord(FormDL4.JointReport.MaxFusePressurePSI, rectPlot);
                height = this.GetRangeRectHeight(FormDL4.JointReport.MaxFusePressurePSI - FormDL4.JointReport.MinFusePressurePSI, rectPlot);
                if ((width + x) > rectPlot.Right)
                {
                    width = rectPlot.Right - x;
                }
                e.Graphics.FillRectangle(new SolidBrush(Color.LightBlue), x, y, width, height);
                // The cool box is drawn in the fuse box's colour when the fuse spec maximum is 0,
                // and in khaki otherwise.
                SolidBrush brush = (FormDL4.JointReport.MaxFusePressurePSI == 0) ? new SolidBrush(Color.LightBlue) : new SolidBrush(Color.Khaki);
                x = this.TimeToXcoord(anchorTime + (FormDL4.JointReport.MinFuseTimeInSeconds * _SECONDS), rectPlot);
                width = this.GetRangeRectWidth(x, FormDL4.JointReport.MinCoolTimeInSeconds, rectPlot);
                y = this.psiToYcoord(FormDL4.JointReport.MaxCoolPressurePSI, rectPlot);
                height = this.GetRangeRectHeight(FormDL4.JointReport.MaxCoolPressurePSI - FormDL4.JointReport.MinCoolPressurePSI, rectPlot);
                if ((width + x) > rectPlot.Right)
                {
                    width = rectPlot.Right - x;
                }
                e.Graphics.FillRectangle(brush, x, y, width, height);
            }
        }

        /// <summary>
        /// Lays out the plot inside the panel's clip rectangle and draws, in order, the axis frame,
        /// spec boxes, grid and data, so later layers paint over earlier ones.
        /// </summary>
        private void DrawPressureProfile(ePlotType GraphType, PaintEventArgs e)
        {
            this.graphType = GraphType;
            Font font = new Font("Tahoma", 9f, FontStyle.Bold);
            SolidBrush brush = new SolidBrush(Color.Black);
            // The left margin is the width of "999.9" plus 3 px, for the pressure labels. The top
            // margin is one text height, for the unit. The bottom margin is 2.5 text heights, for
            // the time labels.
            int x = 3 + ((int)e.Graphics.MeasureString("999.9", font).Width);
            int y = e.ClipRectangle.Top + ((int)e.Graphics.MeasureString("999.9", font).Height);
            int width = (e.ClipRectangle.Width - x) - 4;
            int height = e.ClipRectangle.Height - ((int)((e.Graphics.MeasureString("999.9", font).Height * 2f) + (e.Graphics.MeasureString("999.9", font).Height / 2f)));
            Rectangle rectPlot = new Rectangle(x, y, width, height);
            string pressureUnit = FormDL4.JointReport.strPressureUnit;
            SizeF sizeUnit = e.Graphics.MeasureString(pressureUnit, font);
            e.Graphics.DrawString(pressureUnit, font, brush, x - sizeUnit.Width, e.ClipRectangle.Top);
            Pen pen = new Pen(Color.LightGray, 2f);
            e.Graphics.DrawRectangle(pen, rectPlot);
            // The axis fields must be computed before any drawing, because every helper below
            // reads them.
            this.GetPlotParameters();
            this.PlotRanges(e, rectPlot);
            this.PlotGrids(e, rectPlot);
            this.PlotData(e, rectPlot);
            // Only the open/close graph redraws the left frame edge after the data, keeping it on
            // top of the data and boxes clipped to that edge.
            if (this.graphType == ePlotType.eOpenClose)
            {
                e.Graphics.DrawLine(pen, x, y, x, rectPlot.Bottom);
            }
            // Re-enables the navigation that UpdateReportPage disabled, so graph pages unlock only
            // after they are painted.
            this.menuItemBack.Enabled = true;
            this.menuItemNextEnd.Enabled = true;
        }

        /// <summary>
        /// Clears the given bitmap to white and ignores a null bitmap. It draws nothing from e.
        /// </summary>
        private void BuildPlotBuffer(Bitmap bitmapBuffer, PaintEventArgs e)
        {
            if (bitmapBuffer != null)
            {
                using (Graphics graphics = Graphics.FromImage(bitmapBuffer))
                {
                    graphics.Clear(Color.White);
                }
            }
        }

        /// <summary>
        /// The title is rewritten on every paint and includes the current SearchPercent.
        /// </summary>
        private void panelFrontEnd_Paint(object sender, PaintEventArgs e)
        {
            this.linkLabelReportTitle.Text = FormDL4.GetDisplayText(99) + " (" + this.SearchPercent + "% " + FormDL4.GetDisplayText(100) + ")";
            this.DrawPressureProfile(ePlotType.eFrontEnd, e);
        }

        private void panelOpenClose_Paint(object sender, PaintEventArgs e)
        {
            this.linkLabelReportTitle.Text = FormDL4.GetDisplayText(101);
            this.DrawPressureProfile(ePlotType.eOpenClose, e);
        }

        private void panelSummary_Paint(object sender, PaintEventArgs e)
        {
            // The title shows the number of pressure samples, counted after filtering.
            this.linkLabelReportTitle.Text = FormDL4.GetDisplayText(102) + " (" + FormDL4.JointReport.aListPressurePSI.Count + " " + FormDL4.GetDisplayText(103) + ")";
            this.DrawPressureProfile(ePlotType.eSummary, e);
        }

        /// <summary>
        /// Clicking the title switches the display language and rebuilds all text. This also
        /// filters the pressure data again.
        /// </summary>
        private void linkLabelReportTitle_Click(object sender, EventArgs e)
        {
            FormDL4.ToggleDisplayLanguage();
            this.SetupFormSettingText();
        }

        /// <summary>
        /// Turning the timer off first makes it fire once per UpdateReportPage call.
        /// </summary>
        private void timerJointReport_Tick(object sender, EventArgs e)
        {
            this.timerJointReport.Enabled = false;
            this.ShowReportPage();
        }

        /// <summary>
        /// Opens the append dialog modally, seeded with the current notes. When the dialog reports
        /// an append, the read-only box reloads from FormDL4.JointReport.strNotes, not from the
        /// dialog's text box.
        /// </summary>
        private void buttonAppendNotes_Click(object sender, EventArgs e)
        {
            FormAppendNotes notes = new FormAppendNotes();
            notes.textBoxNotes.Text = FormDL4.JointReport.strNotes;
            notes.ShowDialog();
            if (notes.bNotesAppended)
            {
                this.textBoxNotes.Text = FormDL4.JointReport.strNotes;
            }
            notes.Dispose();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The positions and sizes set here for the page controls are replaced in
        /// the constructor. The form has no control box, so leaving it goes through the menu items,
        /// and the timer fires after 50 ms.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.mainMenu1 = new MainMenu();
            this.menuItemBack = new MenuItem();
            this.menuItemNextEnd = new MenuItem();
            this.inputPanelReport = new InputPanel(this.components);
            this.linkLabelTextPage1 = new LinkLabel();
            this.linkLabelTextPage2 = new LinkLabel();
            this.panelFrontEnd = new Panel();
            this.panelSummary = new Panel();
            this.textBoxNotes = new TextBox();
            this.linkLabelTextPage3 = new LinkLabel();
            this.linkLabelReportTitle = new LinkLabel();
            this.panelOpenClose = new Panel();
            this.timerJointReport = new System.Windows.Forms.Timer();
            this.buttonAppendNotes = new Button();
            base.SuspendLayout();
            this.mainMenu1.MenuItems.Add(this.menuItemBack);
            this.mainMenu1.MenuItems.Add(this.menuItemNextEnd);
            this.menuItemBack.Text = "<< Back";
            this.menuItemBack.Click += new EventHandler(this.menuItemBack_Click);
            this.menuItemNextEnd.Text = "Next >>";
            this.menuItemNextEnd.Click += new EventHandler(this.menuItemNextEnd_Click_1);
            this.linkLabelTextPage1.Font = new Font("Tahoma", 9f, FontStyle.Bold);
            this.linkLabelTextPage1.ForeColor = Color.Black;
            this.linkLabelTextPage1.Location = new Point(13, 63);
            this.linkLabelTextPage1.Name = "linkLabelTextPage1";
            this.linkLabelTextPage1.Size = new Size(53, 17);
            this.linkLabelTextPage1.TabIndex = 0;
            this.linkLabelTextPage1.Text = "Page 1:";
            this.linkLabelTextPage2.Font = new Font("Tahoma", 9f, FontStyle.Bold);
            this.linkLabelTextPage2.ForeColor = Color.Black;
            this.linkLabelTextPage2.Location = new Point(4, 88);
            this.linkLabelTextPage2.Name = "linkLabelTextPage2";
            this.linkLabelTextPage2.Size = new Size(62, 24);
            this.linkLabelTextPage2.TabIndex = 1;
            this.linkLabelTextPage2.Text = "Page 2:";
            this.panelFrontEnd.Location = new Point(189, 53);
            this.panelFrontEnd.Name = "panelFrontEnd";
            this.panelFrontEnd.Size = new Size(50, 27);
            this.panelFrontEnd.Paint += new PaintEventHandler(this.panelFrontEnd_Paint);
            this.panelSummary.Location = new Point(196, 86);
            this.panelSummary.Name = "panelSummary";
            this.panelSummary.Size = new Size(43, 27);
            this.panelSummary.Paint += new PaintEventHandler(this.panelSummary_Paint);
            this.textBoxNotes.Font = new Font("Tahoma", 9f, FontStyle.Bold);
            this.textBoxNotes.Location = new Point(130, 73);
            this.textBoxNotes.Multiline = true;
            this.textBoxNotes.Name = "textBoxNotes";
            this.textBoxNotes.ReadOnly = true;
            this.textBoxNotes.ScrollBars = ScrollBars.Vertical;
            this.textBoxNotes.Size = new Size(53, 39);
            this.textBoxNotes.TabIndex = 4;
            this.textBoxNotes.Text = "Notes:";
            this.linkLabelTextPage3.Font = new Font("Tahoma", 9f, FontStyle.Bold);
            this.linkLabelTextPage3.ForeColor = Color.Black;
            this.linkLabelTextPage3.Location = new Point(63, 95);
            this.linkLabelTextPage3.Name = "linkLabelTextPage3";
            this.linkLabelTextPage3.Size = new Size(61, 17);
            this.linkLabelTextPage3.TabIndex = 5;
            this.linkLabelTextPage3.Text = "Page 3:";
            this.linkLabelReportTitle.Font = new Font("Tahoma", 9f, FontStyle.Bold);
            this.linkLabelReportTitle.ForeColor = Color.Black;
            this.linkLabelReportTitle.Location = new Point(0, 0);
            this.linkLabelReportTitle.Name = "linkLabelReportTitle";
            this.linkLabelReportTitle.Size = new Size(240, 31);
            this.linkLabelReportTitle.TabIndex = 8;
            this.linkLabelReportTitle.Text = "Report Title Line #1\r\nReport Tilte Line #2";
            this.linkLabelReportTitle.Click += new EventHandler(this.linkLabelReportTitle_Click);
            this.panelOpenClose.Location = new Point(81, 54);
            this.panelOpenClose.Name = "panelOpenClose";
            this.panelOpenClose.Size = new Size(43, 32);
            this.panelOpenClose.Paint += new PaintEventHandler(this.panelOpenClose_Paint);
            this.timerJointReport.Interval = 50;
            this.timerJointReport.Tick += new EventHandler(this.timerJointReport_Tick);
            this.buttonAppendNotes.Location = new Point(47, 234);
            this.buttonAppendNotes.Name = "buttonAppendNotes";
            this.buttonAppendNotes.Size = new Size(147, 20);
            this.buttonAppendNotes.TabIndex = 11;
            this.buttonAppendNotes.Text = "Append Notes...";
            this.buttonAppendNotes.Click += new EventHandler(this.buttonAppendNotes_Click);
            base.AutoScaleDimensions = new SizeF(96f, 96f);
            base.AutoScaleMode = AutoScaleMode.Dpi;
            this.AutoScroll = true;
            base.ClientSize = new Size(240, 268);
            base.ControlBox = false;
            base.Controls.Add(this.buttonAppendNotes);
            base.Controls.Add(this.panelOpenClose);
            base.Controls.Add(this.linkLabelReportTitle);
            base.Controls.Add(this.linkLabelTextPage3);
            base.Controls.Add(this.textBoxNotes);
            base.Controls.Add(this.panelSummary);
            base.Controls.Add(this.panelFrontEnd);
            base.Controls.Add(this.linkLabelTextPage2);
            base.Controls.Add(this.linkLabelTextPage1);
            base.Menu = this.mainMenu1;
            base.Name = "FormReport";
            this.Text = "Joint Report";
            base.Load += new EventHandler(this.FormReport_Load);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Selects which of the three graph pages DrawPressureProfile is drawing, and with it the
        /// time window GetPlotParameters uses.
        /// </summary>
        private enum ePlotType
        {
            eFrontEnd,
            eOpenClose,
            eSummary
        }
    }
}
