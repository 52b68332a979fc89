/*
 * Reads a device serial number and model number through a native library, and converts pressures
 * between PSI and the user's chosen unit for display. PSItoUserPressureValue turns negative
 * sentinel codes into error text and other values into unit-formatted strings, while
 * ConvertPressureToPSI goes the other way with truncation. RecommendedPressure parses user-entered
 * strings, converts them to PSI, scales by pipe area over piston area, adds drag pressure, and
 * formats the result through PSItoUserPressureValue. Display text and unit indices come from
 * FormDL4.
 */
namespace DL4m
{
    using Microsoft.Win32;
    using System;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Windows.Forms;

    public class Recon
    {

        [DllImport("awclib.dll")]
        private static extern bool GetSerialNumber(byte[] pUnitSerialNumber, int size);
        
        [DllImport("awclib.dll")]
        private static extern int GetModelNumber();

        public string GetReconSerialNumber()
        {
            // If the native call fails, an empty string is returned.
            byte[] buffer = new byte[30];
            if (Recon.GetSerialNumber(buffer, 30))
            {
                string str = "";
                // Only bytes at even offsets 0, 2, ..., 28 are read, so the result has at most 15
                // characters, and reading stops at the first zero found at an even offset. For
                // example, bytes 'A',0,'B',0,0 yield "AB".
                for (int index = 0; index < 30; index += 2)
                {
                    if (buffer[index] == 0)
                    {
                        break;
                    }
                    str = str + System.Text.Encoding.ASCII.GetString(buffer, index, 1);
                }
                return str;
            }
            return "";
        }

        public bool IsNomad()
        {
            // Each check queries the native library again rather than caching the model.
            if (Recon.GetModelNumber() == 8)
            {
                 return true;
            }
            return false;
        }

        public bool IsRecon()
        {
            if (Recon.GetModelNumber() == 4)
            {
                return true;
            }
            return false;
        }
    }
    public class FusionCalc
    {
        public enum eFusionTypeAndSpecCode
        {
            BUTT_ASTM_F2620,
            BUTT_ISO21307_SINGLE_HIGH_IP,
            BUTT_ISO21307_SINGLE_LOW_IP,
            BUTT_ISO21307_DUAL_LOW_IP,
            BUTT_GIS_PL2_3,
            BUTT_PROFUSE,
            BUTT_WIS_04_32_08,
            SIDEWALL,
            DUAL_CONTAINMENT,
            OTHER,
            DVS_2207_1,
            DVS_2207_11,
            MITER,
            DS_INF_70_2_PE_HD,
            DS_INF_70_2_PP,

        }
        /// <summary>
        /// Negative codes passed in place of a pressure reading to signal a device or communication
        /// state.
        /// </summary>
        public const short NOT_CONNECTED = -9000;
        public const short AD_TIMEOUT = -9001;
        public const short NACK_FROM_AD = -9002;
        public const short ADS1100_CONFIG_ERR = -9003;
        public const short NEEDS_CALIBRATION = -9006;
        public const short COMM_ERROR = -9020;
        public const short UNKNOWN_ERR = -9021;

        public string PSItoUserPressureValue(double PSItoConvert, int UnitInx)
        {
            // Sentinels are matched by exact equality, so only whole values equal to these codes
            // are caught. Any other value outside -8000..8000 shows "??".
            if (PSItoConvert == NOT_CONNECTED)
            {
                return "---"; // No Connection
            }
            if (PSItoConvert == AD_TIMEOUT)
            {
                return FormDL4.GetDisplayText((int)FormDL4.eDisplayText.ERROR) + "(1)";
            }
            if (PSItoConvert == NACK_FROM_AD)
            {
                return FormDL4.GetDisplayText((int)FormDL4.eDisplayText.ERROR) + "(2)";
            }
            else if (PSItoConvert == ADS1100_CONFIG_ERR)
            {
                return FormDL4.GetDisplayText((int)FormDL4.eDisplayText.ERROR) + "(3)";
            }
            else if (PSItoConvert == UNKNOWN_ERR)
            {
                return FormDL4.GetDisplayText((int)FormDL4.eDisplayText.ERROR) + "(X)";
            }
            else if (PSItoConvert == COMM_ERROR)
            {
                return FormDL4.GetDisplayText((int)FormDL4.eDisplayText.COMM);
            }
            else if (PSItoConvert == NEEDS_CALIBRATION)
            {
                return FormDL4.GetDisplayText((int)FormDL4.eDisplayText.CALIBRATE);
            }
            else if (PSItoConvert < -8000 ||  PSItoConvert > 8000)
            {
                return "??";
            }
            else switch (UnitInx)
                {
                    // BAR divides by 14.5, so 290 psi gives "20.0"; MPA divides by 145, so 145 psi
                    // gives "1.00". An unknown index falls back to whole PSI.
                    case (int)FormDL4.eParameterUnits.PSI:
                        return PSItoConvert.ToString("F0");
                    case (int)FormDL4.eParameterUnits.BAR:
                        return (PSItoConvert / 14.5).ToString("F1");
                    case (int)FormDL4.eParameterUnits.KGCM2:
                        return (PSItoConvert / 14.2).ToString("F1");
                    case (int)FormDL4.eParameterUnits.MPA:
                        return (PSItoConvert / 145).ToString("F2");
                    default:
                        return PSItoConvert.ToString("F0");
                }
        }
        public int ConvertPressureToPSI(double PressureToConvert, int UnitInx)
        {
            // Casting to int truncates toward zero, so 20.7 bar times 14.5 is 300.15, which
            // becomes 300.
            switch (UnitInx)
            {
                case (int)FormDL4.eParameterUnits.PSI:
                    return (int)PressureToConvert;
                case (int)FormDL4.eParameterUnits.BAR:
                    return (int)(PressureToConvert * 14.5);
                case (int)FormDL4.eParameterUnits.KGCM2:
                    return (int)(PressureToConvert * 14.2);
                case (int)FormDL4.eParameterUnits.MPA:
                    return (int)(PressureToConvert * 145);
                default:
                    return (int)PressureToConvert;
            }
        }

        public string RecommendedPressure(string strIFP, int UnitInx, string strDragPressure, double pipeAreaInInches, string strPistonArea, string strPistonAreaUnit, double MaxIFPpsi, double MinIFPpsi, out int MaxGaugePSI, out int MinGaugePSI, out int DemoPSI)
        {
            // The outputs are zeroed first so that both early returns leave them at 0.
            MaxGaugePSI = 0;
            MinGaugePSI = 0;
            DemoPSI = 0;
            if (strIFP == "")
                return "-----";

            if (pipeAreaInInches > 0)
            {
                int intIFP = ConvertPressureToPSI(Convert.ToDouble(strIFP, System.Globalization.CultureInfo.CurrentCulture), UnitInx);
                int intDragPressure = ConvertPressureToPSI(Convert.ToDouble(strDragPressure, System.Globalization.CultureInfo.CurrentCulture), UnitInx);
                double PistonArea = Convert.ToDouble(strPistonArea, System.Globalization.CultureInfo.CurrentCulture);
                if (strPistonAreaUnit == FormDL4.mmSqDisplayedText())
                {
                    // A square inch is 645.16 mm², so this turns a metric piston area into square
                    // inches.
                    PistonArea = PistonArea / 645.16;
                }

                // Gauge pressure is drag plus interface pressure times pipe area over piston area.
                // For drag 30, 75 psi, 10 in² pipe and 3 in² piston, this gives 30 + 250 = 280.
                // The max and min bounds are already in PSI and skip unit conversion.
                MaxGaugePSI = (int)(intDragPressure + ((MaxIFPpsi) * pipeAreaInInches / PistonArea));
                MinGaugePSI = (int)(intDragPressure + ((MinIFPpsi) * pipeAreaInInches / PistonArea));
                // The demo value keeps double precision for display, while DemoPSI holds the
                // truncated integer.
                double DemoPressurePSIdbl = intDragPressure + (intIFP * pipeAreaInInches / PistonArea);
                DemoPSI = (int)DemoPressurePSIdbl;
                return PSItoUserPressureValue(DemoPressurePSIdbl, UnitInx);
            }
            else
                return "-----";
        }
    }
}
