/*
 * Runs a handheld pipe-fusion pressure logger: the main form's menus drive a step-by-step wizard
 * of modal dialogs, and a 200 ms timer polls a digital logger over a serial port. Replies arrive
 * on the serial handler, are framed by CR LF, checked with a CRC-CCITT and decoded into shared
 * static fields such as CurrentPressureInPSI, the logger serial number and the calibration date.
 * While the logging dialog is loaded, pressure changes are added to the shared JointReport lists
 * and time-stamped with the performance counter, and StopLoggingToFile appends a final point and
 * writes the report. The wizard reads the static StepCode after each dialog to move forward, back
 * or out. InitBeforeLogging must run before logging starts, and StartSerialPortProcessing
 * re-queues the device information requests each time it is called.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO.Ports;
using Microsoft.WindowsCE.Forms;
using System.Runtime.InteropServices;
using System.Diagnostics;
using Org.Mentalis.Utilities;
using System.IO;
using System.Collections.Generic;
using PowerButtonOverride;

namespace DL4m
{
	/// <summary>
	/// Summary description for FormDL4.
	/// </summary>
	public class FormDL4 : System.Windows.Forms.Form
	{
        #region members & properties

        public static string strSWname = "DL4m";
        public static string strSWversion = "v1.1.4";
        public static string strSWcopyright = " © 2012-2015";
        public static string strDataFileVerNum = "DL4-001";
        public static string strReportFileExt = "DL4";
        
        /// <summary>
        /// Used as timerDL4's interval, so the pressure request, the demo step and the gauge
        /// refresh each run about five times a second.
        /// </summary>
        public const int SamplingIntervalMilliseconds = 200;
        /// <summary>
        /// Upper bound for SerialDataErrorCount: RequestPressureData counts one per tick up to this
        /// value, and on the next tick it sets CurrentPressureInPSI to NOT_CONNECTED.
        /// </summary>
        private const int MAX_SERIAL_DATA_ERROR = 6; // error counter
	
        /// <summary>
        /// Converts raw psi readings to the user's pressure unit for the gauge labels that the tick
        /// refreshes.
        /// </summary>
        private FusionCalc fusionCalc = new FusionCalc();


        /// <summary>
        /// After each wizard dialog closes, menuItemSetup_Click and GetPipeParameters read StepCode
        /// as one of these values: NEXT moves one step forward, BACK one step back, and CANCEL
        /// leaves the wizard loop.
        /// </summary>
        public enum ActionCode
        {
            NEXT = 0,
            BACK = 1,
            CANCEL = 2
        }

        /// <summary>
        /// Positions in the language tables, by the names DL4.cs, FormPrepare, FormReadyToLog,
        /// FormNotes and FormOpenFileDlg use for them.
        /// </summary>
        public enum eDisplayText { ERROR = 140, CALIBRATE = 141, COMM = 142 }

        /// <summary>
        /// The pressure unit index that FormSettings stores.
        /// </summary>
        public enum eParameterUnits { PSI = 0, BAR = 1, KGCM2 = 2, MPA = 3 }

        public enum DisplayTextCode
        {
            iBack = 8, iNext = 9, iFuse = 42, iCool = 43, iPreparation = 56, iClose = 75,
            iPrepareCaption = 151, iBead = 162, iSoak = 163, iInitialize = 164, iBuildup = 165
        }

        public enum DISPLAY { CANCEL = 4, BACK = 8, START_LOGGING_INST = 58, LOG = 65, START = 66, READY_TO_LOG = 150 }

        /// <summary>
        /// Passed to GetDisplayText without a cast. It hides Form.Text, which FormDL4 sets through
        /// base.Text.
        /// </summary>
        public new class Text
        {
            public const int LIT_BACK = 8, LIT_NEXT = 9, LIT_NOTES = 47, MSG_FIELDS_CAN_BE = 48,
                LIT_NUM_CHARACTERS = 49, LIT_OPEN = 106, LIT_CONFIRM = 113, MSG_ARE_YOU_SURE = 178,
                LIT_DELETE = 177, MSG_DO_YOU_WISH = 179, MSG_NO_FILES = 180, MSG_MAX_ALLOWED = 181,
                MSG_REMOVED_OLDEST_FILE = 182, MSG_INFORMATION = 217;
        }

        /// <summary>
        /// Shared by the wizard, the serial handler and the timer; LogDataToFile calls are made
        /// inside lock(JointReport) because the serial event thread and the UI thread can both
        /// append to its time and pressure lists.
        /// </summary>
        public static ReportFile JointReport = new ReportFile();
        public static AppRegistry appRegistry = new AppRegistry();

        /// <summary>
        /// Read and then cleared by the dual-containment branch of GetPipeParameters; when it is
        /// set on a BACK, the carrier pipe dialog opens first instead of the containment one.
        /// </summary>
        public static bool bBackFromNotesForm = false;
        /// <summary>
        /// Filled in the constructor from Recon and passed both to ComputeLicense and to the
        /// license dialog in menuItemSetup_Click.
        /// </summary>
        public static string strReconSerialNumber = "";
        public static string strReportFileToOpen = "";     // a report named on the command line (the .dl4 association)

        /// <summary>
        /// Produces the expected license string from the device serial number; Setup compares that
        /// string with the copy stored in appRegistry.
        /// </summary>
        License licenseDL4m = new License();

        #region User Entered Defaults

        /// <summary>
        /// Set by CreateReportFolder to the Personal folder plus a subfolder name from the English
        /// table, before Setup or Open uses it.
        /// </summary>
        public static string strDefaultFolder;

        public static string strDiagnosticLog;
        
        public static string strDragPressure;

        /// <summary>
        /// These three are filled by ProcessBuffer from logger replies and copied into JointReport;
        /// menuItemAbout_Click blanks the version and the date before reopening the port.
        /// </summary>
        public static string strDL4serialNumber = "";
        public static string strCalibrationDateStamp = "";
        public static string strDL4fmVersionNumber = "";

        /// <summary>
        /// Reset to int.MinValue whenever an offset request is queued, and overwritten from bytes 3
        /// and 4 of the logger's offset reply.
        /// </summary>
        public static int PressureOffset;

        /// <summary>
        /// Copied from MaxPSI only in SaveReportToFile, so it holds the peak of the report most
        /// recently saved.
        /// </summary>
        public static short MaxPressurePSI = 0; // Max log data value for current report

        public static string strSoftwareLicense;
        #endregion

        #region Recyclable Program Variables

        public static string strIndentSpacing = "      ";
        public static ActionCode StepCode = ActionCode.NEXT;

        /// <summary>
        /// In demo mode the tick moves CurrentPressureInPSI toward demoPressurePSI by DemoIncr
        /// instead of writing to the serial port.
        /// </summary>
        public static bool bDemoMode = false;
        public static int demoPressurePSI;
        public static int DemoBeadPSI;
        public static int DemoSoakPSI;
        public static int DemoFusePSI;
        public static int DemoCoolPSI;
        public static int DemoIncr;
        /// <summary>
        /// Counts the points stored after the first one; LogDataToFile stops adding points at
        /// MaxNumDataPoints, and InitBeforeLogging sets it back to zero.
        /// </summary>
        public static int NumDataPoints = 0;

        /// <summary>
        /// While false, CheckAndSetLanguageMenuItem keeps the language item disabled and
        /// ToggleDisplayLanguage will not switch to English.
        /// </summary>
        public static bool bAllowToggleToEnglish = false;
        /// <summary>
        /// strDisplayLanguage chooses the on-screen text and strUsersLanguage chooses the report
        /// text; both hold native language names such as "Español".
        /// </summary>
        public static string strDisplayLanguage;
        public static string strUsersLanguage;
        #endregion

        #region Device Indentification & Software Version, Ect.

        /// <summary>
        /// Set by Recon in the constructor; bIsNomad decides whether the power button is hooked
        /// around logging and unhooked on exit.
        /// </summary>
        public static bool bIsNomad = false;
        public static bool bIsRecon = false;

        /// <summary>
        /// Cleared by InitBeforeLogging so that the next LogDataToFile call stores its first
        /// reading without the change threshold.
        /// </summary>
        bool bLoggedFirstPoint = false;

        #endregion
        
        #region Forms

        /// <summary>
        /// Created once with the main form and reused on every pass through the wizard rather than
        /// being built anew for each joint.
        /// </summary>
        FormOperator dlgOperator = new FormOperator();
        FormMachine dlgMachine = new FormMachine();
        FormPipeButt dlgPipeButt = new FormPipeButt();
        FormComingSoon dlgComingSoon = new FormComingSoon();
        FormNotes dlgNotes = new FormNotes();
        FormGetDrag dlgGetDrag = new FormGetDrag();
        FormPrepare dlgPrepare = new FormPrepare();
        FormHeater dlgHeater = new FormHeater();
        FormReadyToLog dlgReadyToLog = new FormReadyToLog();
        FormLogging dlgLogging = new FormLogging();
        FormReport dlgReport = new FormReport();
        FormFitting dlgFitting = new FormFitting();
        FormParameters dlgParameters = new FormParameters();
        FormIFP dlgIFP = new FormIFP();
        #endregion

        #region Fonts

        // define font styles, sizes and spacing for all forms.

        public static Font fontRegular = new Font("Tahoma", 8, FontStyle.Regular);
        /// <summary>
        /// Public and static so that the other forms can share these font objects.
        /// </summary>
        public static Font fontBold = new Font("Tahoma", 9, FontStyle.Bold);

        public static Font fontSmallPrepAndLog = new Font("Tahoma", 10, FontStyle.Regular);
        public static Font fontBigPrepAndLog = new Font("Tahoma", 11, FontStyle.Bold);


        #endregion

        #region GetDisplayText Overloads and Generics

        /// <summary>
        /// Each language table is built once; GetDisplayText and GetUsersLanguageText choose one
        /// per call by comparing language names.
        /// </summary>
        private static English EnglishText = new English();
        private static Spanish SpanishText = new Spanish();
        private static Chinese ChineseText = new Chinese();
        private static Portugese PortugeseText = new Portugese();
        private static Russian RussianText = new Russian();

        /// <summary>
        /// Any language name not matched below, "English" included, falls through to the English
        /// table; for example, "Русский" returns RussianText.GetMessage(Inx).
        /// </summary>
        public static string GetDisplayText(int Inx)
        {
            switch (strDisplayLanguage)
            {
                case "Español":
                    return SpanishText.GetMessage(Inx);
                case "Português":
                    return PortugeseText.GetMessage(Inx);
                case "简体中文":
                    return ChineseText.GetMessage(Inx);
                case "Русский":
                    return RussianText.GetMessage(Inx);
                default:
                    return EnglishText.GetMessage(Inx);
            }
        }

        /// <summary>
        /// Returns the English string element, at Inx
        /// </summary>
        public static string GetEnglishText(int Inx)
        {
            return EnglishText.GetMessage(Inx);
        }

        /// <summary>
        /// Returns the user's Language's string element at inx.
        /// Used for Report file written, Joint Report form and/or printed report (via HTML).
        /// </summary>
        public static string GetUsersLanguageText(int Inx)
        {
            // Makes the same choice as GetDisplayText but keys on strUsersLanguage, so report text
            // stays in the user's language while the screen is toggled to English.
            switch (strUsersLanguage)
            {
                case "Español":
                    return SpanishText.GetMessage(Inx);
                case "Português":
                    return PortugeseText.GetMessage(Inx);
                case "简体中文":
                    return ChineseText.GetMessage(Inx);
                case "Русский":
                    return RussianText.GetMessage(Inx);
                default:
                    return EnglishText.GetMessage(Inx);
            }
        }

        /// <summary>
        /// Sets up text strings for form(s) to reside in UI. These strings can change depending
        /// on the display language.
        /// </summary>
        void SetupFormDL4text()
        {
            // Called at construction, on load and after each language change, so the menu captions
            // follow strDisplayLanguage; the numbers are positions in the language tables.
            menuItemMenu.Text = GetDisplayText(0);
            menuItemExit.Text = GetDisplayText(1);
            menuItemSettings.Text = GetDisplayText(2) + "...";
            menuItemSetup.Text = GetDisplayText(6);
            menuItemAbout.Text = GetDisplayText(72) + "...";
            menuItemOpen.Text = GetDisplayText(106);
            menuItemTools.Text = GetDisplayText(183) + "...";
        }

        #endregion

        #region utility functions

        public static string GetMiterPipeAreaAndUnit()
        {
            // Returns "---" when no area is stored; otherwise unit index 0 appends in² and any
            // other index appends mm², so "12.5" with index 1 gives "12.5 mm²".
            return appRegistry.MiterPipeArea == "" ? "---" :
                appRegistry.MiterPipeArea + " " + (appRegistry.MiterPipeAreaUnitInx == 0 ? InchSqDisplayedText() : mmSqDisplayedText());
        }

        /// <summary>
        /// This and the unit-label functions below return a Cyrillic label only when the display
        /// language is Russian and the Latin symbol for every other language.
        /// </summary>
        public static string barDisplayedText()
        {
            switch (strDisplayLanguage)
            {
                case "Русский":
                    return "Бар";
                default:
                    return "bar";
            }
        }

        public static string MPaDisplayedText()
        {
            switch (strDisplayLanguage)
            {
                case "Русский":
                    return "МПа";
                default:
                    return "MPa";
            }
        }

        public static string kg_cmSqDisplayedText()
        {
            switch (strDisplayLanguage)
            {
                case "Русский":
                    return "кг/см²";
                default:
                    return "kg/cm²";
            }
        }

        public static string mmSqDisplayedText()
        {
            switch (strDisplayLanguage)
            {
                case "Русский":
                    return "мм²";
                default:
                    return "mm²";
            }
        }

        public static string mmDisplayedText()
        {
            switch (strDisplayLanguage)
            {
                case "Русский":
                    return "мм";
                default:
                    return "mm";
            }
        }

        public static string InchSqDisplayedText()
        {
            switch (strDisplayLanguage)
            {
                case "Русский":
                    return "дюйм²";
                default:
                    return "in²";
            }
        }

        public static string InchDisplayedText()
        {
            switch (strDisplayLanguage)
            {
                case "Русский":
                    return "Дюйм";
                default:
                    return "in";
            }
        }

        /// <summary>
        /// Use this only for Windows CE
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct SYSTEMTIME
        {
            /// <summary>
            /// GetLocalTime fills this struct by reference, so the field order and ushort widths
            /// must match the native SYSTEMTIME layout; the sequential layout keeps that order.
            /// </summary>
            public ushort wYear;
            public ushort wMonth;
            public ushort wDayOfWeek;
            public ushort wDay;
            public ushort wHour;
            public ushort wMinute;
            public ushort wSecond;
            public ushort wMilliseconds;
        };

        /// <summary>
        /// Imported from coredll.dll, the Windows CE core library, because this code targets
        /// Windows CE devices.
        /// </summary>
        [DllImport("coredll.dll")]
        private static extern uint GetLocalTime(
            ref SYSTEMTIME lpSystemTime
        );

        /// <summary>
        /// Called on every tick while the logging form is loaded, to keep the device from idling
        /// during a log.
        /// </summary>
        [DllImport("coredll.dll")]
        static extern void SystemIdleTimerReset();

        /// <summary>
        /// Gets current system time in "yyyy/MM/dd  HH:mm:ss" format:
        /// 2013/11/21  10:34:00
        /// </summary>
        /// <returns>string</returns>
        public static string GetCurrentTime()
        {
            SYSTEMTIME st = new SYSTEMTIME();
            GetLocalTime(ref st);

            // The D4 and D2 formats zero-pad each field, so month 3 prints as "03".
            return st.wYear.ToString("D4") + "/" + st.wMonth.ToString("D2") + "/" + st.wDay.ToString("D2")
                + "  " + st.wHour.ToString("D2") + ":" + st.wMinute.ToString("D2") + ":" + st.wSecond.ToString("D2");
        }

        /// <summary>
        /// Called by: menuLanguage_Click,menuSetting_Click, Form_Load()
        /// </summary>
        void CheckAndSetLanguageMenuItem()
        {
            // The toggle is useful only when one of the two languages is not English, and it is
            // always disabled when bAllowToggleToEnglish is false.
            if ((strUsersLanguage == "English") && (strDisplayLanguage == "English"))
                menuItemLanguage.Enabled = false;
            else
                menuItemLanguage.Enabled = true;

            if (!bAllowToggleToEnglish) menuItemLanguage.Enabled = false;

            // The caption names the language a tap would switch to: the user's language while
            // English is displayed, and "English" otherwise.
            if (strDisplayLanguage == "English")
                menuItemLanguage.Text = strUsersLanguage;
            else
                menuItemLanguage.Text = "English";
        }

        void AssociateDataFileTypeWithApp()
        {
            // Runs on every construction and registers .dl4 files to open with the executable at
            // the fixed install path, which receives the file path through %1 on its command line.
            FileAssociation association = new FileAssociation();

            association.Extension = "dl4";
            association.ProperName = "DL4_Joint_Report"; // A descriptive name for our file type
            association.FullName = "DL4 Joint Report"; // A friendlier descriptive name for our file type


            association.IconPath = "\\Program Files\\AlreTix\\DL4m\\DL4m.exe"; // The complete path to the icon that we want to use
            // and the index within it, we can of course just
            // specify the .exe file directly
            association.IconIndex = 0;

            // create the "Open" shell command and assign it to the program's .exe, passing
            // it a quote-bracketed file name to the program's command line args in Main()
            association.AddCommand("Open", "\"\\Program Files\\AlreTix\\DL4m\\DL4m.exe\" %1");

            // Writes the association assembled above; until this call the settings exist only in
            // the object.
            association.Create();
        }






        #endregion

        #endregion

        #region constructor & inital methods

        /// <summary>
        /// This call is required by the Windows.Forms Designer.
        /// </summary>
        public FormDL4()
        {
            // InitializeComponent has to run first because the lines below set the timer and menu
            // items that it creates.
            InitializeComponent();

            SetupNomad setupNomad = new SetupNomad();
            setupNomad.SetupNomadRegistries();

            // The timer only starts ticking when FormDL4_Load enables it, after the serial port
            // has been configured.
            timerDL4.Interval = SamplingIntervalMilliseconds;

            // Both language names must be loaded before SetupFormDL4text and
            // CheckAndSetLanguageMenuItem read them.
            strDisplayLanguage = appRegistry.strDisplayLanguage;
            strUsersLanguage = appRegistry.strUsersLanguage;

            SetupFormDL4text();
            CheckAndSetLanguageMenuItem();

            Recon recon = new Recon();
            strReconSerialNumber = recon.GetReconSerialNumber();
            // The license expected for this device; menuItemSetup_Click compares it with
            // appRegistry.strSoftwareLicense before any wizard step runs.
            strSoftwareLicense = licenseDL4m.ComputeLicense(strReconSerialNumber);
            bIsNomad = recon.IsNomad();
            bIsRecon = recon.IsRecon();

            bAllowToggleToEnglish = appRegistry.bAllowToggleToEnglish;


            // Replaces the placeholder title set by the designer with the name and version.
            base.Text = strSWname + " " + strSWversion;
            AssociateDataFileTypeWithApp();

            inputPanelLD4.Enabled = false; //Allow no user input data. Explicitly turned on by pipe parameters forms.
        }

        #endregion

        #region EventHandler functions

        private void menuItemExit_Click(object sender, System.EventArgs e)
        {
            // Asks for confirmation with the second button as default, and exits only on Yes.
            DialogResult drResult = MessageBox.Show(GetDisplayText(113), GetDisplayText(1),
                MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);

            if (drResult == DialogResult.Yes)
            {
                CleanUpAndThenExitApp();
            }
        }

        void CleanUpAndThenExitApp()
        {
            // On a Nomad device this undoes a power button hook before the Start button is
            // re-enabled and the main form closes.
            if (bIsNomad) pboNomad.UnhookPowerButton();

            SetupNomad setupNomad = new SetupNomad();
            setupNomad.EnableStartButton();
            this.Close();
        }

        private void menuItemTools_Click(object sender, EventArgs e)
        {
            // A new FormTools instance is created for each visit and disposed at the end; a new
            // setup file leads to the installer only if the user answers Yes.
            FormTools dlgTools = new FormTools();
            dlgTools.ShowDialog();
            if (dlgTools.bNewSetupFile)
            {
                DialogResult drResult = MessageBox.Show(GetDisplayText(216), GetDisplayText(215),
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);

                if (drResult == DialogResult.Yes)
                {
                    ProcessUpdateSoftware(dlgTools.strSetupFileName);
                }
            }
            
            dlgTools.Dispose();
        }

        void ProcessUpdateSoftware(string strFileName)
        {
            System.Diagnostics.Process installProgram = new System.Diagnostics.Process();
            // The setup file name is resolved against the Personal folder; the installer is
            // started first and then this application exits.
            string fpath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), strFileName);
            installProgram.StartInfo = new ProcessStartInfo(fpath, "");
            installProgram.Start();

            CleanUpAndThenExitApp();
            
        }

        /// <summary>
        /// Switches to the user's language when the display differs from it, and otherwise to
        /// English if that is allowed; for example, with both set to "Русский" the display becomes
        /// "English", and the next call restores "Русский".
        /// </summary>
        public static void ToggleDisplayLanguage()
        {
            if (strDisplayLanguage != strUsersLanguage)
                strDisplayLanguage = strUsersLanguage;
            else
            {
                if (bAllowToggleToEnglish)
                    strDisplayLanguage = "English";
                else
                    return;   // at this point only two option to toggle between Users Language and English
            }
        }

        private void menuItemLanguage_Click(object sender, System.EventArgs e)
        {
            // The toggle must come first so that the menu state and captions are rebuilt from the
            // new display language.
            ToggleDisplayLanguage();
            CheckAndSetLanguageMenuItem();
            SetupFormDL4text();
        }

        private void menuItemSettings_Click(object sender, System.EventArgs e)
        {
            // The settings dialog runs modally; the menu is refreshed afterward in case the
            // language changed.
            FormSettings dlgSettings = new FormSettings();
            dlgSettings.ShowDialog();

            menuItemLanguage.Text = strDisplayLanguage;
            CheckAndSetLanguageMenuItem();
            SetupFormDL4text();
        }

        void CreateReportFolder()
        {
            strDefaultFolder = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            // Uses the English table so the folder name stays the same in every display language;
            // CreateDirectory leaves an existing folder in place.
            strDefaultFolder = strDefaultFolder + "\\" + GetEnglishText(74);
            Directory.CreateDirectory(strDefaultFolder);
        }

        /// <summary>
        /// ---------------------------------------------------------------
        /// Landing zone for "Setup..." menu item click ~~~ as in program Main()
        /// ---------------------------------------------------------------
        /// </summary>
        private void menuItemSetup_Click(object sender, System.EventArgs e)
        {
            // When the stored license does not match, the license dialog gets a chance to fix it,
            // and the wizard does not start if the license still differs.
            if (strSoftwareLicense != appRegistry.strSoftwareLicense)
            {
                FormGetSwLicense dlgGetLicense = new FormGetSwLicense();
                dlgGetLicense.strSerialNum = strReconSerialNumber;
                dlgGetLicense.ShowDialog();
                if (strSoftwareLicense != appRegistry.strSoftwareLicense) return;
            }

            CreateReportFolder();
            // Wizard step index: 0 job, 1 machine, 2 pipe parameters, 3 notes, 4 drag, 5 prepare,
            // 6 heater, 7 ready, 8 logging, 9 report; stepping below 0 or above 9 hits default and
            // leaves.
            int nCurrentStep = 0;

            while (true)
            {
                try
                {
                    switch (nCurrentStep)
                    {
                        case 0:             // Job Information
                            // When parameters were entered before, the next-joint dialog is shown;
                            // BACK there leaves the switch, steps to -1 and ends the wizard.
                            if (appRegistry.ParametersEntered == 1)
                            {
                                FormNextJointParam dlgNextJointPrams = new FormNextJointParam();
                                dlgNextJointPrams.ShowDialog();
                                if (StepCode == ActionCode.BACK) break;
                            }
                            // Setting the step to 2 is followed by the NEXT increment below, so
                            // the next pass opens Notes (step 3) and skips the pipe parameter
                            // dialogs.
                            if (appRegistry.ParametersEntered == 1) nCurrentStep = 2; else dlgOperator.ShowDialog();
                            break;

                        case 1:             // Machine Information
                            dlgMachine.ShowDialog();
                            break;

                        case 2:             // Pipe Parameters / Fusion
                            // GetPipeParameters runs its own inner loops and returns with StepCode
                            // holding the outcome of the last dialog shown.
                            GetPipeParameters();        // this will call the approprite forms for the selecet Fusion Type
                            break;

                        case 3:             // Notes & Hardware settings
                            // The port is closed for Notes, while steps 4 to 8 open it so the tick
                            // can show live pressure.
                            StopSerialPortProcessing();         //just in case
                            dlgNotes.ShowDialog();
                            break;

                        case 4:             // Get Drag pressure
                            StartSerialPortProcessing();
                            dlgGetDrag.ShowDialog();
                            break;

                        case 5:             // Prepare joint
                            StartSerialPortProcessing();
                            dlgPrepare.ShowDialog();
                            break;

                        case 6:             // Heat tool setting to match the displayed value temperature
                            StartSerialPortProcessing();
                            dlgHeater.ShowDialog();
                            break;

                        case 7:             // Form Ready To Log PsiLogger
                            StartSerialPortProcessing();
                            dlgReadyToLog.ShowDialog();
                            break;

                        case 8:             // Start Logger - Bead, Soak, Fuse, Cool
                            // Power button suspend and backlight toggling are disabled only for
                            // the logging dialog and restored right after it closes.
                            if (bIsNomad)
                            {
                                pboNomad.HookPowerButton();
                                pboNomad.DisablePowerButtonSuspend = true;
                                pboNomad.DisableBacklightToggle = true;
                            }
                            // Must run before the port opens and the dialog shows, so the report
                            // lists, counters and performance-counter base are fresh for the first
                            // reading.
                            InitBeforeLogging();
                            StartSerialPortProcessing();
                            dlgLogging.ShowDialog();
                            if (bIsNomad)
                            {
                                pboNomad.DisablePowerButtonSuspend = false;
                                pboNomad.DisableBacklightToggle = false;
                                pboNomad.UnhookPowerButton();
                            }
                            break;

                        case 9:             // Report fusion results
                            StopSerialPortProcessing();         //just in case
                            dlgReport.ShowDialog();
                            break;
                        // Reached at -1 after BACK from step 0 or at 10 after NEXT from step 9.
                        default:            // close out
                            return;
                    }
                    // A CANCEL, or any other code, makes this break leave the while loop, which
                    // ends Setup.
                    if (StepCode == ActionCode.NEXT) nCurrentStep++;
                    else if (StepCode == ActionCode.BACK) nCurrentStep--;
                    else break;
                }
                catch (Exception exc)
                {
                    // Any exception in a step shows the message with the step index and closes the
                    // main form.
                    System.Windows.Forms.MessageBox.Show(exc.Message + " Program will close after you tap or press 'OK'", "Program error at StepInx " + nCurrentStep.ToString());
                    this.Close();
                    return;
                }
            }
        }

        bool IsButtFusion()
        {
            // Accepts the stored fusion type in either English or the user's language, so this
            // check works whichever language was active when the type was saved.
            return (appRegistry.FusionType == GetEnglishText(24) || appRegistry.FusionType == GetUsersLanguageText(24));
        }

        bool IsSidewall()
        {
            return (appRegistry.FusionType == GetEnglishText(25) || appRegistry.FusionType == GetUsersLanguageText(25));
        }

        bool IsDualContainment()
        {
            return (appRegistry.FusionType == GetEnglishText(26) || appRegistry.FusionType == GetUsersLanguageText(26));
        }

        void GetPipeParameters()
        {
            // Each multi-dialog branch follows one pattern: entering with NEXT shows the first
            // dialog; entering with BACK skips to the second; BACK from the second reopens the
            // first; BACK from the first leaves with BACK.
            if (appRegistry.FusionTypeSpecCode == 8)    // 8: Dual Containment Fusion
            {
                bool bReturningFromDualPipePars = false;
                while (true)
                {
                    if (StepCode == ActionCode.BACK)
                    {
                        // Returning from the containment dialog, or arriving from Notes with
                        // bBackFromNotesForm set, reopens the carrier pipe dialog; otherwise
                        // StepCode becomes NEXT so the containment dialog opens directly.
                        if (bReturningFromDualPipePars || bBackFromNotesForm)
                        {
                            appRegistry.DualContainmentPipeType = 1;        //carrier pipe
                            dlgPipeButt.ShowDialog();
                        }
                        else StepCode = ActionCode.NEXT;

                        // Cleared here so that a later BACK follows the normal path.
                        bBackFromNotesForm = false;
                    }
                    else
                    {
                        appRegistry.DualContainmentPipeType = 1;      // carrier pipe
                        dlgPipeButt.ShowDialog();
                    }

                    // BACK or CANCEL from the carrier dialog ends this step and hands StepCode
                    // back to the wizard loop.
                    if (StepCode != ActionCode.NEXT) break;
                    // Setting DualContainmentPipeType before each ShowDialog is how the same pipe
                    // dialog is told which pipe it describes.
                    appRegistry.DualContainmentPipeType = 2;        //Containment
                    dlgPipeButt.ShowDialog();
                    if (StepCode == ActionCode.NEXT)
                    {
                        return;
                    }

                    // Set once the containment dialog has been left with BACK, so the next
                    // iteration reopens the carrier dialog instead of skipping it.
                    bReturningFromDualPipePars = true;
                }
            }
            else if (appRegistry.FusionTypeSpecCode == 7)     // 7: Reducing fitting
            {
                // The reducing-fitting flow pairs the fitting dialog with the parameters dialog
                // using the same BACK rules as the dual-containment flow.
                bool bReturningFromParameters = false;
                while (true)
                {
                    if (StepCode == ActionCode.BACK)
                    {
                        if (bReturningFromParameters)
                            dlgFitting.ShowDialog();
                        else StepCode = ActionCode.NEXT;
                    }
                    else
                        dlgFitting.ShowDialog();

                    if (StepCode != ActionCode.NEXT) break;
                    dlgParameters.ShowDialog();
                    if (StepCode == ActionCode.NEXT)
                    {
                        return;
                    }

                    bReturningFromParameters = true;
                }
            }
            else
            { // These are the deal button fusion, socket, etc for now...
                // A single pipe uses type 0, unlike the 1 and 2 used for dual containment.
                appRegistry.DualContainmentPipeType = 0;      // carrier pipe
                // Code 0 shows the IFP dialog before the pipe dialog; every other code shows only
                // the pipe dialog.
                if (appRegistry.FusionTypeSpecCode == 0)    //  .FusionSpecType  0 = IFP, Institutional Fusion Process)
                {
                    bool bReturningFromPipeButt = false;
                    while (true)
                    {
                        if (StepCode == ActionCode.BACK)
                        {
                            if (bReturningFromPipeButt) dlgIFP.ShowDialog(); else StepCode = ActionCode.NEXT;
                        }
                        else dlgIFP.ShowDialog();

                        if (StepCode != ActionCode.NEXT) break;
                        dlgPipeButt.ShowDialog();
                        if (StepCode == ActionCode.NEXT)
                        {
                            return;
                        }
                        bReturningFromPipeButt = true;
                    }
                }
                else
                {
                    dlgPipeButt.ShowDialog();
                }
            }
        }

        private void FormDL4_Load(object sender, System.EventArgs e)
        {
            // Configures the port without opening it; opening happens in
            // StartSerialPortProcessing.
            SetupSerialPort();

            CheckAndSetLanguageMenuItem();
            SetupFormDL4text();
            timerDL4.Enabled = true;
            // Queues the firmware, serial number, calibration date and offset requests for the
            // first time the port is opened.
            SetToGetDLcalandSNstrings();
            // A report named on the command line opens as Open... opens it.
            if (strReportFileToOpen != "")
            {
                // Clears any earlier report data before loading the file; the report dialog opens
                // only if reading succeeds.
                JointReport.InitReportFileData();
                if (JointReport.ReadFromFile(strReportFileToOpen)) dlgReport.ShowDialog();
            }
        }


        /// <summary>
        /// Demo mode gradual step-up and step-down of pressure.
        /// </summary>
        private void SetupDemoPressure()
        {
            // Steps toward the target and snaps to it once it is passed; with current 100, target
            // 150 and increment 20, the values go 120, 140, 160 and then 150.
            if (CurrentPressureInPSI != demoPressurePSI)
            {
                if (DemoIncr < 0)
                {
                    if (CurrentPressureInPSI < demoPressurePSI)
                        CurrentPressureInPSI = (short)demoPressurePSI;
                    else CurrentPressureInPSI += (short)DemoIncr;
                }
                else
                {
                    if (CurrentPressureInPSI > demoPressurePSI)
                        CurrentPressureInPSI = (short)demoPressurePSI;
                    else CurrentPressureInPSI += (short)DemoIncr;
                }
            }
        }


        /// <summary>
        /// Runs on the UI thread; outside demo mode, a tick sends one request, and on Mono it first
        /// polls the port itself.
        /// </summary>
        private void timerDL4_Tick(object sender, System.EventArgs e)
        {
            if(bDemoMode)
            {
                SetupDemoPressure();
            }
            else
            {
                if (Type.GetType("Mono.Runtime") != null) serialDataRecv(null, null);  // Mono never raises DataReceived
                // Also counts ticks without a reply, so a silent logger leads to NOT_CONNECTED.
                RequestPressureData();       //send serial port request for current pressure            
            }

            // then, if the logging form is active, display the current pressure...
            if (dlgLogging.bFormLoaded)
            {
                // Only one gauge is refreshed per tick: the logging form first, then the prepare
                // form, then the drag form.
                dlgLogging.MonitorData();       // off load all data queue monitoring to the dialog - more object oriented and easy to setup on a per dialog fusion process setting needs
                dlgLogging.labelPressureGauge.Text= fusionCalc.PSItoUserPressureValue(CurrentPressureInPSI, appRegistry.PressureUnitInx);
                // Valid readings are logged by ProcessBuffer as each reply arrives; only negative
                // values, which no reply brings when the logger is silent, are logged from here.
                if(CurrentPressureInPSI < 0)      // NEGATIVE value implies substitute or invalid pressure return
                {
                    // The lock keeps this UI-thread append from interleaving with an append from
                    // the serial thread.
                    lock (JointReport) LogDataToFile(CurrentPressureInPSI);
                }

                // reset the Nomad's idle time to keep the screen on...
                SystemIdleTimerReset(); // Reset Nomad idle time
            }
            // ....or prepareform loaded
            else if (dlgPrepare.bFormLoaded)
            {
                dlgPrepare.linkLabelPressureGauge.Text = fusionCalc.PSItoUserPressureValue(CurrentPressureInPSI, appRegistry.PressureUnitInx);
            }
            else if (dlgGetDrag.bFormLoaded)
                dlgGetDrag.linkLabelGaugePressure.Text = fusionCalc.PSItoUserPressureValue(CurrentPressureInPSI, appRegistry.PressureUnitInx);

        }

        private void menuItemAbout_Click(object sender, System.EventArgs e)
        {
            //reset
            strDL4fmVersionNumber = strCalibrationDateStamp ="";
            // Opening the port re-queues the information requests, so the tick refills the blanked
            // version and date while About is shown.
            StartSerialPortProcessing();
            // and fill out new values
            FormAbout dlgAbout = new FormAbout();
            dlgAbout.ShowDialog();
            // The port is closed again once About is dismissed.
            StopSerialPortProcessing();
        }

        private void pictureBoxDL4Logo_Click(object sender, System.EventArgs e)
        {
            // Tapping the logo does the same as the language menu item.
            menuItemLanguage_Click(sender, e);
        }

        private void menuItemOpen_Click(object sender, System.EventArgs e)
        {
            // Makes sure the report folder exists before the file dialog lists it.
            CreateReportFolder();
            FormOpenFileDlg dlgOpenFile = new FormOpenFileDlg();
            dlgOpenFile.strReportFolder = strDefaultFolder;
            dlgOpenFile.ShowDialog();
            // An empty name means no file was chosen, and nothing is loaded.
            if (dlgOpenFile.strFileName != "")
            {
                Cursor.Current = Cursors.WaitCursor;
                JointReport.InitReportFileData();
                if (JointReport.ReadFromFile(dlgOpenFile.strFileName))
                {
                    Cursor.Current = Cursors.Default;
                    dlgReport.ShowDialog();
                }
                else
                {
                    Cursor.Current = Cursors.Default;
                }
                // Brings the main form back to the front after the dialogs close.
                this.Activate();
            }
        }

        #endregion

        #region log data stuff...

        private static int MaxLogTimeMS = 72000000;          // 20-hour max log time is more than sufficient as the machine will time out at 30-minute log period
        /// <summary>
        /// 72,000,000 / 100 = 720,000 points at most per log.
        /// </summary>
        private static int MaxNumDataPoints = MaxLogTimeMS / 100;

        /// <summary>
        /// Set from the report's start date and time string in InitBeforeLogging.
        /// </summary>
        DateTime LogStartTime = new DateTime();
        /// <summary>
        /// nLastSavedPSI is the last pressure stored and MaxPSI the highest stored; both are seeded
        /// by the first logged point.
        /// </summary>
        private static short nLastSavedPSI = 0;
        private static short MaxPSI = 0;
        /// <summary>
        /// A reading is stored only when it differs from the last stored value by more than this
        /// many psi.
        /// </summary>
        private short PressureDeltaPSI = 3;
        /// <summary>
        /// Ticks per second from QueryPerformanceFrequency; while it is 0 the elapsed times are not
        /// recomputed and stay at their last value.
        /// </summary>
        private static long freq = 0;
        private static long StopWatchCount1 = 0;
        private static long StopWatchCount2 = 0;
        private static long ElapsedTimeCount1 = 0;
        private static long ElapsedTimeCount2 = 0;
        /// <summary>
        /// Time since InitBeforeLogging, recomputed in LogDataToFile and stored with every point.
        /// </summary>
        public static int ElapsedTimeMilliseconds = 0;
        public static int StopWatchMilliseconds = 0;                      
        private int SerialDataErrorCount = 0;

        /// <summary>
        /// Written by the serial thread, the demo step and the error paths, and read by the tick
        /// for display and logging; negative values are error codes.
        /// </summary>
        public static short CurrentPressureInPSI = 0;

        /// <summary>
        /// Performance counter imports from the Windows CE core library, used for millisecond log
        /// timing.
        /// </summary>
        [DllImport("CoreDll.dll")]
        public static extern int QueryPerformanceFrequency(ref Int64 lpFrequency);

        [DllImport("CoreDll.dll")]
        public static extern int QueryPerformanceCounter(ref Int64 lpPerformanceCount);

        /// <summary>
        /// Takes a new stopwatch base; LogDataToFile measures StopWatchMilliseconds from this base,
        /// separately from the log's elapsed time.
        /// </summary>
        public static void ResetStopWatch()
        {
            StopWatchMilliseconds = 0;
            if (QueryPerformanceCounter(ref StopWatchCount1) == 0)
            {
                System.Windows.Forms.MessageBox.Show("QueryPerformanceCounter(ref count1) returned 0");
                return;
            }
        }

        void LogDataToFile(short PressurePSI)
        {
            // Readings above 8000 psi are stored as 8000; negative error codes pass through
            // unchanged.
            if (PressurePSI > 8000) PressurePSI = 8000;

            // The first reading after InitBeforeLogging is always stored and seeds the comparison
            // value and the maximum, without adding to NumDataPoints.
            if(!bLoggedFirstPoint)
            {
                bLoggedFirstPoint = true;
                JointReport.aListTimeMS.Add(ElapsedTimeMilliseconds);
                JointReport.aListPressurePSI.Add(PressurePSI);
                nLastSavedPSI = PressurePSI;
                MaxPSI = PressurePSI;
            }
            else
            {
                // Once either limit is reached, nothing more is stored and the elapsed time stops
                // updating.
                if (ElapsedTimeMilliseconds < MaxLogTimeMS && NumDataPoints < MaxNumDataPoints)       // actual elapsed time, may be different from StopWatch value due to other form's externally invoked processes.
                {
                    // if we have a last saved PSI value and there is more than a 3 psi difference
                    // between the last saved value and the current value...
                    if (freq != 0)
                    {
                        QueryPerformanceCounter(ref StopWatchCount2);
                        // Counts are converted to milliseconds: with freq 3,686,400 and a
                        // difference of 7,372,800, the result is 2000 ms.
                        StopWatchMilliseconds = (int)((StopWatchCount2 - StopWatchCount1) * 1000 / freq);

                        QueryPerformanceCounter(ref ElapsedTimeCount2);
                        ElapsedTimeMilliseconds = (int)((ElapsedTimeCount2 - ElapsedTimeCount1) * 1000 / freq);
                    }

                    // Last stored 100 and current 104 give a difference of 4, which exceeds 3 and
                    // stores two points; a following 103 differs by only 1 and is skipped.
                    if (Math.Abs(nLastSavedPSI - PressurePSI) > PressureDeltaPSI)
                    {
                        // save the last PSI along with the elapsed log time of that entry
                        JointReport.aListTimeMS.Add(ElapsedTimeMilliseconds);
                        // Storing the previous value at the current time before the new one draws
                        // a step at the moment of change instead of a slope.
                        JointReport.aListPressurePSI.Add(nLastSavedPSI);
                        NumDataPoints += 1;

                        // save the current PSI and log time
                        JointReport.aListTimeMS.Add(ElapsedTimeMilliseconds);
                        JointReport.aListPressurePSI.Add(PressurePSI);
                        NumDataPoints += 1;

                        nLastSavedPSI = PressurePSI;

                        if (MaxPSI < PressurePSI) MaxPSI = PressurePSI;
                    }
                }
            }
        }

        

        /// <summary>
        /// Must be called before each log: it resets the first-point flag, clears the report lists,
        /// stamps the start time and takes a new performance-counter base.
        /// </summary>
        void InitBeforeLogging()
        {
            bLoggedFirstPoint = false;
            JointReport.InitReportFileData();
            JointReport.SetLogStartFileDateAndTime();
            // Relies on strDateAndTime being a string that DateTime.Parse accepts.
            LogStartTime = DateTime.Parse(JointReport.strDateAndTime);

            if (QueryPerformanceFrequency(ref freq) == 0)
            {
                System.Windows.Forms.MessageBox.Show("QueryPerformanceFrequency() returned 0");
            }
            // reset timers
            StopWatchCount1 = 0;
            StopWatchCount2 = 0;

            ElapsedTimeCount1 = ElapsedTimeCount2 = 0;
            // The elapsed time is measured from this count; the stopwatch base stays 0 until
            // ResetStopWatch is called.
            QueryPerformanceCounter(ref ElapsedTimeCount1);

            ElapsedTimeMilliseconds = 0;
            NumDataPoints = 0;
            StopWatchMilliseconds = 0;
        }

        /// <summary>
        /// Appends the last stored pressure at the final elapsed time, so the plot runs to the stop
        /// time, and then writes the report.
        /// </summary>
        public static void StopLoggingToFile()
        {
            //save final value for and including the stopping time 
            JointReport.aListTimeMS.Add(ElapsedTimeMilliseconds);
            JointReport.aListPressurePSI.Add(nLastSavedPSI);
            NumDataPoints += 1;
            SaveReportToFile();
        }

        static void SaveReportToFile()
        {
            Cursor.Current = Cursors.WaitCursor;
            // The peak is copied into MaxPressurePSI before the report is prepared and written.
            MaxPressurePSI = MaxPSI;
            JointReport.PrepareDataForNewReportFile();
            JointReport.WriteToFile();             // as of now we are using the DateTime() of the data report file for unique file naming 
            Cursor.Current = Cursors.Default;
        }

        #endregion

        #region serial port

        private void SetupSerialPort()
        {
            // 9600 baud, 8 data bits, no parity, one stop bit and no handshake on COM1.
            serialPortDL4.PortName = "COM1";
            serialPortDL4.BaudRate = 9600;
            serialPortDL4.Parity = Parity.None;
            serialPortDL4.DataBits = 8;
            serialPortDL4.StopBits = StopBits.One;
            serialPortDL4.Handshake = Handshake.None;

            serialPortDL4.ReadTimeout = 100;        // time to wait before throwing the InvalidOperationException("Operation not completed due to time out."	
            serialPortDL4.WriteTimeout = 100;
        }

        /// <summary>
        /// These two helpers are called when the port is opened and closed.
        /// </summary>
        void TurnOnDTRandRTS()
        {
            // Note: .Net WinCE Compact Framwork does net implement DTR & RTS toggling.
            serialPortDL4.DtrEnable = true;
            serialPortDL4.RtsEnable = true;
        }

        void TurnOffDTRandRTS()
        {
            // Note: .Net WinCE Compact Framwork does net implement DTR & RTS toggling.
            serialPortDL4.DtrEnable = false;
            serialPortDL4.RtsEnable = false;    
        }
        /// <summary>
        /// Does nothing when the port is already closed; otherwise it drops partial data, closes
        /// the port and detaches the handler.
        /// </summary>
        private void StopSerialPortProcessing()
        {
            if(serialPortDL4.IsOpen)
            {
                byteBuffer.Clear();
                serialPortDL4.Close();
                // Removing with a new delegate works because delegates compare equal by target and
                // method.
                serialPortDL4.DataReceived -= new SerialDataReceivedEventHandler(serialDataRecv); // turn off event handler, if aleady on
                TurnOffDTRandRTS();
            }
        }

        /// <summary>
        /// The information requests are re-queued even when the port is already open.
        /// </summary>
        public void StartSerialPortProcessing()
        {
            SetToGetDLcalandSNstrings();

            if (!serialPortDL4.IsOpen)
            {
                // The buffer, the pressure and the error count are reset only when the port is
                // being opened.
                TurnOnDTRandRTS();      // Note: .Net WinCE Compact Framwork does net implement DTR & RTS toggling.
                byteBuffer.Clear();
                CurrentPressureInPSI = 0;
                SerialDataErrorCount = 0;

                try
                {
                    // The handler is attached only when the port is closed and removed on close or
                    // on failure, so at most one subscription is active.
                    serialPortDL4.DataReceived += new SerialDataReceivedEventHandler(serialDataRecv);
                    serialPortDL4.Open();
                }
                catch (Exception exc)
                {
                    // If Open throws, the handler is removed so the next attempt does not add a
                    // second copy.
                    serialPortDL4.DataReceived -= new SerialDataReceivedEventHandler(serialDataRecv);
                    System.Windows.Forms.MessageBox.Show("Could not start serial port!" + exc.Message, GetDisplayText(142));
                }
            }
        }
        #endregion
        
        #region Digital Logger communications setup stuff

        public static bool bRequestFirmwareVersion = true;
        public static bool bRequestDLserialNumber = true;
        public static bool bRequestCalibrationDate = true;
        public static bool bRequestPressureOffset = true;
        public static bool bZeroPressure = false;
        public static int FWversionMajor = 0;
        public static int FWversionMinor = 0;

        /// <summary>
        /// While this is true, RequestPressureData sends nothing and ProcessSerialData leaves the
        /// pressure unchanged.
        /// </summary>
        private bool bLoggerSetupMode;

        private delegate void SetSerialInDeleg(string InText);

        /// <summary>
        /// Invoked to get calibration date and firmware version
        /// </summary>
        public static void SetToGetDLcalandSNstrings()
        {
            // Each flag stays set until ProcessBuffer receives the matching valid reply.
            bRequestFirmwareVersion = true;
            bRequestDLserialNumber = true;
            bRequestCalibrationDate = true;
            bRequestPressureOffset = true;
            // Marks the offset as requested anew; a valid offset reply replaces this value.
            PressureOffset = int.MinValue;       //  Not in Enterprise menu any longer, so don't allow this to be changed
            FWversionMajor = 0;
            FWversionMinor = 0;
        }

        /// <summary>
        /// Sends at most one request per tick, in priority order: firmware, serial number,
        /// calibration date, offset, then zero; the highest pending request is resent every tick
        /// until its reply arrives.
        /// </summary>
        private void RequestPressureData()
        {
            if (!bLoggerSetupMode)
            {
                // Request frame: byte 0 is 62, byte 1 is the total length 7, byte 2 is the command
                // code, then BuildDLcommand adds a two-byte CRC and CR LF.
                List<byte> request = new List<byte>();
                if (bRequestFirmwareVersion)
                {
                    request.Clear();
                    request.Add(62);    //"OpCode":

                    request.Add(7);     // byte count
                    request.Add(16);    // GetFirmwareVersion CODE

                    BuildDLcommand(request);
                    // Writes request[1] bytes, which is 7, the whole frame.
                    if(serialPortDL4.IsOpen) serialPortDL4.Write(request.ToArray(), 0, request[1]);
                }
                else if (bRequestDLserialNumber)
                {
                    request.Clear();
                    request.Add(62);    //"OpCode":

                    request.Add(7);     // byte count
                    request.Add(18);    // GetDLserialNumber CODE

                    BuildDLcommand(request);
                    if(serialPortDL4.IsOpen) serialPortDL4.Write(request.ToArray(), 0, request[1]);
                }
                else if (bRequestCalibrationDate)
                {
                    request.Clear();
                    request.Add(62);    //"OpCode":

                    request.Add(7);     // byte count
                    request.Add(15);    // GetCalibrationDate CODE

                    BuildDLcommand(request);
                    if(serialPortDL4.IsOpen) serialPortDL4.Write(request.ToArray(), 0, request[1]);
                }
                else if (bRequestPressureOffset)
                {
                    request.Clear();
                    request.Add(62);    //"OpCode":

                    request.Add(7);     // byte count
                    request.Add(24);    // GetPressureOffset CODE

                    BuildDLcommand(request);
                    if(serialPortDL4.IsOpen) serialPortDL4.Write(request.ToArray(), 0, request[1]);
                }
                else if (bZeroPressure)
                {
                    request.Clear();
                    request.Add(62);    //"OpCode":

                    request.Add(7);     // byte count
                    request.Add(23);    // ZeroPressure CODE

                    BuildDLcommand(request);
                    if(serialPortDL4.IsOpen) serialPortDL4.Write(request.ToArray(), 0, request[1]);
                    // After a zero command, the offset is asked for again so the new value is read
                    // back.
                    bZeroPressure = false;      // once send, turn it off.
                    bRequestPressureOffset = true;
                    PressureOffset = int.MinValue;
                }

                // A closed port keeps the count at zero, so a closed port never sets
                // NOT_CONNECTED.
                if (!serialPortDL4.IsOpen) SerialDataErrorCount = 0;
                // At 200 ms per tick, a logger that stays silent for seven ticks, about 1.4 s, is
                // reported as NOT_CONNECTED; any reply that starts with 60 resets the count.
                if (SerialDataErrorCount < MAX_SERIAL_DATA_ERROR)
                {
                    SerialDataErrorCount++;
                }
                else
                {
                    CurrentPressureInPSI = FusionCalc.NOT_CONNECTED;   // error code of no data 
                }
            }
        }

        /// <summary>
        /// Gathers bytes across DataReceived events until a reply ends with CR LF.
        /// </summary>
        List<byte> byteBuffer = new List<byte>();
        /// <summary>
        /// Runs on the port's event thread, or on the UI thread when the tick calls it under Mono.
        /// </summary>
        private void serialDataRecv(object sender, SerialDataReceivedEventArgs e)
        {
            if (serialPortDL4.IsOpen)
            {
                try
                {
                    // Drains every byte available now; a reply split across events accumulates in
                    // byteBuffer.
                    while (serialPortDL4.BytesToRead > 0)
                    {
                        byteBuffer.Add((byte)serialPortDL4.ReadByte());
                    }
                    // More than 5 bytes ending in 13, 10 count as a complete reply, which is
                    // processed and then discarded.
                    if (byteBuffer.Count > 5 && byteBuffer[byteBuffer.Count - 2] == 13 && byteBuffer[byteBuffer.Count - 1] == 10)        // \r\n
                    {
                        ProcessBuffer(byteBuffer);
                        byteBuffer.Clear();
                    }
                    // A buffer past 255 bytes without a CR LF ending is dropped so that later
                    // replies can be parsed.
                    if (byteBuffer.Count > 255)
                    {
                        byteBuffer.Clear();     // your buffer is too big, must be out of sync, you may need to attach to some message
                    }
                }
                catch (Exception exc)
                {
                    // A read error also sets COMM_ERROR and discards the port's pending input and
                    // output.
                    if (SerialDataErrorCount < MAX_SERIAL_DATA_ERROR) SerialDataErrorCount++;
                    CurrentPressureInPSI = FusionCalc.COMM_ERROR; // generic serial port problem code
                    if (serialPortDL4.IsOpen)
                    {
                        serialPortDL4.DiscardInBuffer();        // gyro forbid!
                        serialPortDL4.DiscardOutBuffer();
                    }
                    System.Windows.Forms.MessageBox.Show("ProcessBuffer() error. Ex message: " + exc.Message + "\n(byte Count = " + byteBuffer.Count.ToString() + ")byteBuffer[0] = " + (byteBuffer.Count > 0 ? byteBuffer[0].ToString() : ""), GetDisplayText(142));
                }
            }
        }

        /// <summary>
        /// Reply frame: byte 0 is 60, byte 1 the total length, byte 2 the command code, then the
        /// data, a two-byte CRC and CR LF; each case first checks its expected length.
        /// </summary>
        void ProcessBuffer(List<byte> byteBuffer)
        {
            if (byteBuffer[0] == 60)    //protocol "II":	
            {
                byte opcode = byteBuffer[2];
                switch (opcode)
                {
                    case 10://pressure response #2
                        // A pressure reply is 10 bytes: status at 3, pressure at 4 and 5, CRC at 6
                        // and 7, CR LF at 8 and 9.
                        if (CheckDLresponse(byteBuffer, 10))
                        {

                            byte dataError = byteBuffer[3];
                            switch (dataError)
                            {
                                case 0:         // valid data
                                    // High byte first: bytes 1 and 44 give 256 + 44 = 300 psi; a
                                    // high byte of 128 or more turns negative after the short
                                    // cast.
                                    CurrentPressureInPSI = (short)(256 * byteBuffer[4] + byteBuffer[5]);
                                    break;
                                case 1:         // DL is in Calibrate Mode, no valid data to read.
                                    // Status codes 1, 2 and 3 map to the fixed negative values
                                    // used here.
                                    CurrentPressureInPSI = -9001;
                                    break;
                                case 2:         // data invalid, DL has not been calibrated.
                                    CurrentPressureInPSI = -9002;
                                    break;
                                case 3:       // current data invalid - not satisfactory range, DL is not connected to Digital Logger.
                                    CurrentPressureInPSI = -9003;
                                    break;
                                default:
                                    CurrentPressureInPSI = FusionCalc.UNKNOWN_ERR;    // generic error code for data invalid byte not fourn 0 through 3
                                    break;
                            }

                            // log that pressure; the lock keeps this serial thread and the UI
                            // thread's tick and stop from changing the report lists at once
                            if (dlgLogging.bFormLoaded)
                            {
                                lock (JointReport) LogDataToFile(CurrentPressureInPSI);
                            }
                        }

                        break;

                    case 15://CalibrationDate
                        // A calibration reply is 14 bytes: status at 3, a two-byte year at 4 and
                        // 5, then one byte each for month, day, hour and minute at 6 to 9.
                        if (CheckDLresponse(byteBuffer, 14) == true)
                        {
                            byte dataError = byteBuffer[3];
                            switch (dataError)
                            {
                                case 0:         // valid data                                
                                    // Bytes 7, 221, 3, 5, 14 and 30 give "2013/03/05 14:30".
                                    strCalibrationDateStamp = ((short)(256 * byteBuffer[4] + byteBuffer[5])).ToString().PadLeft(4, '0') + "/" +
                                                               byteBuffer[6].ToString().PadLeft(2, '0') + "/" +
                                                               byteBuffer[7].ToString().PadLeft(2, '0') + " " +
                                                               byteBuffer[8].ToString().PadLeft(2, '0') + ":" +
                                                               byteBuffer[9].ToString().PadLeft(2, '0');
                                    
                                    break;
                                case 1:         // DL is in Calibrate Mode, no calibration date.
                                    strCalibrationDateStamp = GetDisplayText(146);      // calstring1;
                                    break;
                                case 2:         // DL has not been calibrated.
                                    strCalibrationDateStamp = GetDisplayText(147);      // calstring2;
                                    break;
                                default:
                                    strCalibrationDateStamp = GetDisplayText(148);      // calstring3;
                                    break;
                            }
                            // Only a valid reply, whatever its status, stops the request; a failed
                            // check leaves it pending for the next tick.
                            bRequestCalibrationDate = false;        // got it, no longer needed.
                        }
                        else
                        {
                            strCalibrationDateStamp = GetDisplayText(149);      // calstring4;
                        }
                        // Copied into the report even when the reply failed its check, in which
                        // case the placeholder text is copied.
                        JointReport.strCalibrationDate = strCalibrationDateStamp;
                        break;
                    case 16:// FirmwareVersion
                        // A firmware reply is 9 bytes, with the major and minor version at bytes 3
                        // and 4.
                        if (CheckDLresponse(byteBuffer, 9) == true)
                        {
                            FWversionMajor = byteBuffer[3];
                            FWversionMinor = byteBuffer[4];
                            strDL4fmVersionNumber = "v" + FWversionMajor.ToString() + "." + FWversionMinor.ToString();
                            bRequestFirmwareVersion = false;
                            // For firmware 0.6 and older the offset request is dropped.
                            if (FWversionMajor == 0 && FWversionMinor <= 6) bRequestPressureOffset = false;  // we know we have an old system that won't have pressure offset memory set.
                        }
                        else
                        {
                            strDL4fmVersionNumber = GetDisplayText(149);    //"-.-";
                        }
                        JointReport.strDL4fmVersion = strDL4fmVersionNumber;
                        break;

                    case 18:    // DL Serial Number
                        if (CheckDLresponse(byteBuffer, 9) == true)
                        {
                            string strSN = "MDLx-";
                            // The prefix depends on the firmware major version received earlier: 5
                            // gives MDL5-, below 5 gives MDL4-, and above 5 gives MDLx-.
                            if (FWversionMajor == 5) strSN = "MDL5-";
                            else if (FWversionMajor < 5) strSN = "MDL4-";
                            // Bytes 0 and 42 with major version 5 give "MDL5-0042".
                            strDL4serialNumber = strSN + (256 * byteBuffer[3] + byteBuffer[4]).ToString().PadLeft(4, '0');
                            bRequestDLserialNumber = false;
                        }
                        else
                        {
                            strDL4serialNumber = GetDisplayText(149);    // "-.-";
                        }
                        JointReport.strDL4serialNum = strDL4serialNumber;
                        break;
                    case 24:    // Guage Pressure Offset
                        if (CheckDLresponse(byteBuffer, 9) == true)
                        {
                            // Bytes 3 and 4 high first, cast to short so values of 32768 and up
                            // become negative.
                            PressureOffset = (short)(256 * byteBuffer[3] + byteBuffer[4]);
                            bRequestPressureOffset = false;
                        }
                        break;
                    case 17:    // DL Software version  not used
                        break;
                }
                // since these responses are for a serial port command issued every 200ms
                // data must have been in sync as the response was captured...
                SerialDataErrorCount = 0;
            }
        }

        /// <summary>
        /// Skips parsing in setup mode; otherwise the parsed text replaces the current pressure.
        /// </summary>
        private void ProcessSerialData(string InString)
        {
            if (bLoggerSetupMode)
            {
                return;
            }
            CurrentPressureInPSI = GetCrystalXP2iGuagePSI(InString);
        }

        short GetCrystalXP2iGuagePSI(string InString)
        {
            // first make sure we are parsing the same and complete string with each call....

            string strIn = "";
            short nPSI = 0;
            // Text whose first comma is not at index 10 returns 0 and leaves the error count
            // alone.
            if (InString.IndexOf(',') == 10)     // verify first three chars 
            {
                SerialDataErrorCount = 0;
                try
                {
                    // Everything before the last '.' is trimmed and converted, dropping the
                    // fraction; text with no '.' makes Substring throw, and the catch returns
                    // UNKNOWN_ERR.
                    strIn = InString.Substring(0, InString.LastIndexOf('.')).Trim();     // remove decimal point and trailing trailing characters
                    nPSI = (short)Convert.ToDouble(strIn);
                }
                catch
                {
                    nPSI = FusionCalc.UNKNOWN_ERR;
                }
            }
            return nPSI;
        }

        #endregion
        
        #region CCIT 16-CRC stuff

        /// <summary>
        /// The 256-entry table is built once, on the first CRC update, and reused afterward.
        /// </summary>
        private static bool crc_tabccitt_init = false;
        private static List<ushort> crc_tabccitt = new List<ushort>();

        /// <summary>
        /// Generator polynomial x^16 + x^12 + x^5 + 1, the one CRC-CCITT uses.
        /// </summary>
        private const ushort P_CCITT = 0x1021;

        /// <summary>
        /// Each entry i is the CRC register produced by pushing byte i through eight shift-and-XOR
        /// rounds of the polynomial, starting from zero.
        /// </summary>
        private static void init_crcccitt_tab()
        {
            crc_tabccitt.Clear();
            for (short i = 0; i < 256; i++)
            {
                short j;
                ushort ccitt_crc = 0;
                ushort ccitt_tmp = (ushort)(i << 8);

                for (j = 0; j < 8; j++)
                {
                    ushort bits = (ushort)(ccitt_crc ^ ccitt_tmp);
                    if ((bits & 0x8000) != 0)
                        ccitt_crc = (ushort)((ccitt_crc << 1) ^ P_CCITT);
                    else
                        ccitt_crc = (ushort)(ccitt_crc << 1);

                    ccitt_tmp = (ushort)(ccitt_tmp << 1);
                }
                crc_tabccitt.Add(ccitt_crc);
            }
            crc_tabccitt_init = true;
        }

        private ushort update_crc_ccitt(ushort crc, byte c)
        {
            ushort tmp;
            ushort short_c = (ushort)(0x00ff & c);

            if (!crc_tabccitt_init) init_crcccitt_tab();
            
            // The register's high byte XOR the input byte selects the table entry; the register
            // then shifts left 8, and the ushort cast keeps 16 bits.
            tmp = (ushort)((crc >> 8) ^ short_c);
            crc = (ushort)((crc << 8) ^ crc_tabccitt[tmp]);
            return crc;
        }

        #endregion

        #region Digital Logger Command Functions and Methods...

        /// <summary>
        /// Adds required Crc-ccitt two bytes and cr-lf
        /// </summary>
        private void BuildDLcommand(List<byte> byteList)
        {
            // The CRC starts at 0xFFFF and covers every byte already in the list, so for a 3-byte
            // request it covers opcode, length and command.
            ushort ccitt_crc = 0xFFFF;
            for (int j = 0; j < byteList.Count; j++ )
            {
                ccitt_crc = update_crc_ccitt(ccitt_crc, byteList[j]);
            }

            // The CRC's high byte goes first and then the low byte, followed by CR LF, which makes
            // 3 + 4 = 7 bytes.
            byteList.Add((byte)(ccitt_crc >> 8));
            byteList.Add((byte)(ccitt_crc & 0xff));
            byteList.Add(13);
            byteList.Add(10);
        }

        /// <summary>
        /// Verifies the byte count, the trailing cr-lf and the Crc-ccitt two bytes of a response
        /// </summary>
        private bool CheckDLresponse(List<byte> byteList, int byteCount)
        {
            // A reply passes only if it is at least byteCount long, byte 1 equals byteCount, CR LF
            // ends the expected length, and the CRC of the first byteCount - 4 bytes matches.
            if (byteList.Count >= byteCount)
            {
                if (byteList[1] == byteCount)       //Bytes count is first and correct
                {
                    if (byteList[byteCount - 2] == 13 && byteList[byteCount - 1] == 10)     // then line feed is last
                    {
                        ushort ccitt_crc = 0xFFFF;
                        // For a 9-byte reply, the CRC covers bytes 0 to 4 and is compared with
                        // bytes 5 and 6.
                        for (int j = 0; j < byteCount - 4; j++)      // remove append 2 bytes of CRCC-CITT and CRLF
                        {
                            ccitt_crc = update_crc_ccitt(ccitt_crc, byteList[j]);
                        }
                        if (byteList[byteCount - 4] == (ccitt_crc >> 8) && byteList[byteCount - 3] == (ccitt_crc & 0xff))
                        {
                            return (true);
                        }
                    }
                }
            }
            return (false);     // something amiss in the communications so send standard invalid data unavailable message
        }

        #endregion

        #region Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        private System.Windows.Forms.MainMenu mainMenuDL4;
        private System.Windows.Forms.MenuItem menuItemMenu;
        private System.Windows.Forms.MenuItem menuItemExit;
        private System.Windows.Forms.PictureBox pictureBoxDL4Logo;
        private System.Windows.Forms.MenuItem menuItemLanguage;
        private System.Windows.Forms.MenuItem menuItem1;
        private System.Windows.Forms.MenuItem menuItemSettings;
        private MenuItem menuItem2;
        private MenuItem menuItemSetup;
        private Microsoft.WindowsCE.Forms.InputPanel inputPanelLD4;
        private System.Windows.Forms.Timer timerDL4;
        private System.Windows.Forms.MenuItem menuItemAbout;
        private System.Windows.Forms.MenuItem menuItemOpen;
        private System.Windows.Forms.OpenFileDialog openFileDialogDL4;
        /// <summary>
        /// Configured in SetupSerialPort and opened and closed by StartSerialPortProcessing and
        /// StopSerialPortProcessing.
        /// </summary>
        private System.IO.Ports.SerialPort serialPortDL4;
        private MenuItem menuItemTools;
        /// <summary>
        /// Hooked only around the logging step and on exit, and only on Nomad devices.
        /// </summary>
        PowerButtonHandler pboNomad = new PowerButtonHandler();


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
			// Managed components such as the serial port and the input panel are disposed only on
			// an explicit Dispose, not during finalization.
			if( disposing )
			{
				if (components != null) 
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormDL4));
            this.mainMenuDL4 = new System.Windows.Forms.MainMenu();
            this.menuItemMenu = new System.Windows.Forms.MenuItem();
            this.menuItemLanguage = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.menuItemOpen = new System.Windows.Forms.MenuItem();
            this.menuItemTools = new System.Windows.Forms.MenuItem();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuItemSettings = new System.Windows.Forms.MenuItem();
            this.menuItemAbout = new System.Windows.Forms.MenuItem();
            this.menuItemExit = new System.Windows.Forms.MenuItem();
            this.menuItemSetup = new System.Windows.Forms.MenuItem();
            this.pictureBoxDL4Logo = new System.Windows.Forms.PictureBox();
            this.inputPanelLD4 = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
            this.timerDL4 = new System.Windows.Forms.Timer();
            this.openFileDialogDL4 = new System.Windows.Forms.OpenFileDialog();
            this.serialPortDL4 = new System.IO.Ports.SerialPort(this.components);
            this.SuspendLayout();
            // 
            // mainMenuDL4
            // 
            this.mainMenuDL4.MenuItems.Add(this.menuItemMenu);
            this.mainMenuDL4.MenuItems.Add(this.menuItemSetup);
            // 
            // menuItemMenu
            // 
            this.menuItemMenu.MenuItems.Add(this.menuItemLanguage);
            this.menuItemMenu.MenuItems.Add(this.menuItem2);
            this.menuItemMenu.MenuItems.Add(this.menuItemOpen);
            this.menuItemMenu.MenuItems.Add(this.menuItemTools);
            this.menuItemMenu.MenuItems.Add(this.menuItem1);
            this.menuItemMenu.MenuItems.Add(this.menuItemSettings);
            this.menuItemMenu.MenuItems.Add(this.menuItemAbout);
            this.menuItemMenu.MenuItems.Add(this.menuItemExit);
            this.menuItemMenu.Text = "Menu";
            // 
            // menuItemLanguage
            // 
            this.menuItemLanguage.Text = "Language";
            this.menuItemLanguage.Click += new System.EventHandler(this.menuItemLanguage_Click);
            // 
            // menuItem2
            // 
            this.menuItem2.Text = "-";
            // 
            // menuItemOpen
            // 
            this.menuItemOpen.Text = "Open...";
            this.menuItemOpen.Click += new System.EventHandler(this.menuItemOpen_Click);
            // 
            // menuItemTools
            // 
            this.menuItemTools.Text = "Tools...";
            this.menuItemTools.Click += new System.EventHandler(this.menuItemTools_Click);
            // 
            // menuItem1
            // 
            this.menuItem1.Text = "-";
            // 
            // menuItemSettings
            // 
            this.menuItemSettings.Text = "Settings...";
            this.menuItemSettings.Click += new System.EventHandler(this.menuItemSettings_Click);
            // 
            // menuItemAbout
            // 
            this.menuItemAbout.Text = "About...";
            this.menuItemAbout.Click += new System.EventHandler(this.menuItemAbout_Click);
            // 
            // menuItemExit
            // 
            this.menuItemExit.Text = "Exit";
            this.menuItemExit.Click += new System.EventHandler(this.menuItemExit_Click);
            // 
            // menuItemSetup
            // 
            this.menuItemSetup.Text = "Setup...";
            this.menuItemSetup.Click += new System.EventHandler(this.menuItemSetup_Click);
            // 
            // pictureBoxDL4Logo
            // 
            this.pictureBoxDL4Logo.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxDL4Logo.Image")));
            this.pictureBoxDL4Logo.Location = new System.Drawing.Point(0, 0);
            this.pictureBoxDL4Logo.Name = "pictureBoxDL4Logo";
            this.pictureBoxDL4Logo.Size = new System.Drawing.Size(240, 268);
            this.pictureBoxDL4Logo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxDL4Logo.Click += new System.EventHandler(this.pictureBoxDL4Logo_Click);
            // 
            // timerDL4
            // 
            this.timerDL4.Tick += new System.EventHandler(this.timerDL4_Tick);
            // 
            // openFileDialogDL4
            // 
            this.openFileDialogDL4.Filter = "DL4 Joint Reports|*.dl4";
            // 
            // FormDL4
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Controls.Add(this.pictureBoxDL4Logo);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Menu = this.mainMenuDL4;
            this.Name = "FormDL4";
            base.Text = "DL4m a000";
            this.Load += new System.EventHandler(this.FormDL4_Load);
            this.ResumeLayout(false);

        }
		#endregion



     

        #endregion
    }
}
