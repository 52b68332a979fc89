/*
 * Shows the software and the connected pressure sender's details, refreshed every 200 ms by a
 * timer. On load it sets its captions through FormDL4.GetDisplayText, clears the cached device
 * strings and starts the timer. Each tick rebuilds the label from FormDL4's shared static fields
 * and clears them again while no sender is connected. Tapping the logo toggles the display
 * language. The zero-pressure menu item is enabled only for firmware above 0.6, and it asks for
 * confirmations before setting FormDL4's zero flag.
 */
using System;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;

namespace DL4m
{
    public partial class FormAbout : Form
    {
        /// <summary>
        /// Enum values are text ids passed to FormDL4.GetDisplayText, so they must match its table;
        /// the names only label them here.
        /// </summary>
        enum formTitles { About = 72 }
        enum displayText { CurrentOffset = 170, Copyright = 73, PressureSenderSN = 95, FirmwareVersion = 97, CalibratedOn = 98, ZeroPressure = 172 }
        enum generalMenu { Back = 8, More = 171 }
        enum promptsMessageBox { PsZeroStart = 173, PsZeroPlace = 174, PsZeroUnPressurized = 175, PsZeroMeasuredMsg = 176 }

        public FormAbout()
        {
            InitializeComponent();
        }

        string strPressureOffset = "";
        FusionCalc fusionCalc = new FusionCalc();

        private void FormAbout_Load(object sender, EventArgs e)
        {
            SetupFormSettingText();

            // Blanking the device strings here makes the label show empty fields until fresh
            // values arrive, not values left from an earlier session.
            ClearDLdata();

            strPressureOffset = "";
            this.timerAbout.Interval = 200;
            this.timerAbout.Enabled = true;
        }

        private void ClearDLdata()
        {
            // The chained assignment blanks all four strings in one statement; the zero-pressure
            // item stays disabled until the More popup re-checks the firmware version.
            FormDL4.strCalibrationDateStamp = strPressureOffset = FormDL4.strDL4fmVersionNumber = FormDL4.strDL4serialNumber = "";
            FormDL4.SetToGetDLcalandSNstrings();
            this.menuItemZeroPressure.Enabled = false;
        }

        private void menuItemBack_Click(object sender, EventArgs e)
        {
            // The timer is stopped before closing so no tick updates the label of a closed form.
            this.inputPanelAbout.Enabled = false;
            this.timerAbout.Enabled = false;
            this.Close();
        }

        private void SetupFormSettingText()
        {
            this.Text = FormDL4.GetDisplayText((int)formTitles.About);
            this.menuItemZeroPressure.Text = FormDL4.GetDisplayText((int)displayText.ZeroPressure) + "...";
            this.menuItemMore.Text = FormDL4.GetDisplayText((int)generalMenu.More);
            this.menuItemBack.Text = FormDL4.GetDisplayText((int)generalMenu.Back);

            // Called after the captions so the label is rebuilt in the language just chosen.
            UpdatePressureSenderData();
        }

        private void UpdatePressureSenderData()
        {
            // Appended values that are still empty leave their caption with nothing after it;
            // pressure is converted with PSItoUserPressureValue and always suffixed "psi".
            this.labelCopyright.Text = "AlreTix " + FormDL4.strSWname + "\r\n" +
                 FormDL4.strSWversion + "\r\n" +
                 FormDL4.GetDisplayText((int)displayText.Copyright) +
                 FormDL4.strSWcopyright + "\r\nAlreTix Manufacturing, Inc." +
                 "\r\nwww.alretix.example" + "\r\n\r\n" +
                 FormDL4.GetDisplayText((int)displayText.PressureSenderSN) +
                 FormDL4.strReconSerialNumber + "\r\nDataLogger®: " +
                 FormDL4.strDL4serialNumber + "\r\n" +
                 FormDL4.GetDisplayText((int)displayText.FirmwareVersion) +
                 FormDL4.strDL4fmVersionNumber + "\r\n" +
                 FormDL4.GetDisplayText((int)displayText.CalibratedOn) +
                 FormDL4.strCalibrationDateStamp + "\r\n" +
                 strPressureOffset + "\r\n" +
                 fusionCalc.PSItoUserPressureValue(FormDL4.CurrentPressureInPSI, 0) + "psi";
        }

        private void pictureBoxLogo_Click(object sender, EventArgs e)
        {
            FormDL4.ToggleDisplayLanguage();
            SetupFormSettingText();
        }

        private void timerAbout_Tick(object sender, EventArgs e)
        {
            this.strPressureOffset = FormDL4.GetDisplayText((int)displayText.CurrentOffset) +
                (FormDL4.PressureOffset > int.MinValue ? FormDL4.PressureOffset.ToString() : "");
            UpdatePressureSenderData();
            // While the sender reads NOT_CONNECTED, every tick blanks the device strings again.
            if (FormDL4.CurrentPressureInPSI == FusionCalc.NOT_CONNECTED)
                ClearDLdata();
        }

        private void menuItemZeroPressure_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(FormDL4.GetDisplayText((int)promptsMessageBox.PsZeroStart),
            FormDL4.GetDisplayText((int)displayText.ZeroPressure),
            MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                return;

            MessageBox.Show(FormDL4.GetDisplayText((int)promptsMessageBox.PsZeroPlace),
                FormDL4.GetDisplayText((int)displayText.ZeroPressure),
                MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);

            if (MessageBox.Show(FormDL4.GetDisplayText((int)promptsMessageBox.PsZeroUnPressurized),
                FormDL4.GetDisplayText((int)displayText.ZeroPressure),
                MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                return;

            // The check uses raw PSI: a reading of 12 passes, while 31 or -31 shows the measured
            // value and aborts without zeroing.
            if (FormDL4.CurrentPressureInPSI > 30 || FormDL4.CurrentPressureInPSI < -30)
            {
                MessageBox.Show(fusionCalc.PSItoUserPressureValue(FormDL4.CurrentPressureInPSI, 0) + "psi " +
                    FormDL4.GetDisplayText((int)promptsMessageBox.PsZeroMeasuredMsg),
                FormDL4.GetDisplayText((int)displayText.ZeroPressure),
                MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                return;
            }
            // Only this shared flag is set; the form does no zeroing itself.
            FormDL4.bZeroPressure = true;
        }

        private void menuItemMore_Popup(object sender, EventArgs e)
        {
            // Firmware 0.0 through 0.6 disables the item; 0.7 or 1.0 enables it.
            if ((FormDL4.FWversionMajor == 0 && FormDL4.FWversionMinor == 0) ||
                (FormDL4.FWversionMajor == 0 && FormDL4.FWversionMinor <= 6))
                this.menuItemZeroPressure.Enabled = false;
            else
                this.menuItemZeroPressure.Enabled = true;
        }
    }
}
