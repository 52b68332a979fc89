/*
 * Holds one joint report in memory and moves it to and from a line-based UTF-8 text file. For a
 * log, InitReportFileData empties the report and SetLogStartFileDateAndTime stamps the start, then
 * the two sample lists grow. Next, PrepareDataForNewReportFile copies the joint's values from
 * FormDL4's statics and its AppRegistry, and WriteToFile() saves the report under a name built
 * from the start stamp. ReadFromFile reverses this: it parses the fields in exactly the order
 * WriteToFile writes them, unescaping each with ReadField, then appends the samples. Both paths
 * run SetSpecTimes to derive phase times, and both set strFileName, the file that WriteNotesToFile
 * later rewrites.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace DL4m
{
    /// <summary>
    /// One joint report: the joint's parameters and the logged samples. Logging fills it and
    /// writes it to a .dl4 file; Open and FormReport read it back.
    /// The file is UTF-8 text: the first line is FormDL4.strDataFileVerNum, then one field per
    /// line in the order of WriteToFile (line breaks in a field written as \r and \n, a
    /// backslash as \\), then one "time,pressure" line per sample.
    /// </summary>
    public class ReportFile
    {
        #region members

        /// <summary>
        /// Milliseconds since the log started (int), and the pressure in psi at that time (short,
        /// error codes such as -9000 included). Both lists always have the same length.
        /// </summary>
        public ArrayList aListTimeMS = new ArrayList();
        /// <summary>
        /// Indexed together with aListTimeMS. WriteToFile unboxes each entry as short and
        /// ReadFromFile adds shorts, so a boxed int put here makes the write throw
        /// InvalidCastException.
        /// </summary>
        public ArrayList aListPressurePSI = new ArrayList();

        /// <summary>
        /// The file this report was last written to or read from. Appended notes go there.
        /// </summary>
        public string strFileName;

        public string strDateAndTime;           // "yyyy/MM/dd  HH:mm:ss", as FormDL4.GetCurrentTime() gives it
        public int JointNumber;
        public string strJobNumber;
        public string strOperatorNumber;
        public string strMachineID;
        public string strMachineModel;
        public string strPistonArea;
        public string strPipeMaterial;

        public int FusionTypeAndSpecCode;       // FusionCalc.eFusionTypeAndSpecCode
        public string strFusionTypeAndSpec;
        public string strMinSpecHeaterTempAndUnit;
        public string strExtProbeTemp;
        public string strDragPressure;

        public string strBeadIFP;
        public string strSoakIFP;
        public string strFuseIFP;
        public string strCoolIFP;

        public string strRecBeadPressure;
        public string strRecSoakPressure;
        public string strRecFusePressure;
        public string strRecCoolPressure;

        public string strRecBeadTime;
        public string strRecSoakTime;
        public string strRecFuseTime;
        public string strRecCoolTime;
        public string strRecOpenCloseTime;

        public string strPressureUnit;
        public int PressureUnitInx;
        public int SidewallEnterForceFromLabel; // 1 = forces entered from the fitting label

        public string strReconSerialNum;
        public string strSoftwareProductName;
        public string strSoftwareVersion;
        public string strDL4serialNum;
        public string strDL4fmVersion;
        public string strCalibrationDate;

        public string strNotes;

        public int MaxPressurePSI;              // highest logged pressure
        public int MaxBeadPressurePSI;
        public int MinBeadPressurePSI;
        public int MaxSoakPressurePSI;
        public int MinSoakPressurePSI;
        public int MaxFusePressurePSI;
        public int MinFusePressurePSI;
        public int MaxCoolPressurePSI;
        public int MinCoolPressurePSI;

        /// <summary>
        /// Derived by SetSpecTimes from the strRec...Time texts. They are not among the fields
        /// WriteToFile saves, so a read file gets them only through SetSpecTimes.
        /// </summary>
        public int MinBeadTimeInSeconds;
        public int MinSoakTimeInSeconds;
        public int MaxOpenCloseTimeInSeconds;
        public int MinFuseTimeInSeconds;
        public int MinCoolTimeInSeconds;
        public int TotalSpecTimeInSeconds;

        /// <summary>
        /// Neither flag is saved to the file: bSpecRangesAvailable comes from SetSpecTimes, and
        /// bUserShowSpecRanges starts true here.
        /// </summary>
        public bool bSpecRangesAvailable;
        public bool bUserShowSpecRanges;

        #endregion

        public ReportFile()
        {
            InitReportFileData();
        }

        /// <summary>
        /// Empties both sample lists and resets every field. Called before each log and each read.
        /// </summary>
        public void InitReportFileData()
        {
            aListTimeMS.Clear();
            aListPressurePSI.Clear();
            // While this stays empty, WriteNotesToFile passes "" to ReadFromFile, whose
            // StreamReader throws inside the try, so nothing is written.
            strFileName = "";

            strDateAndTime = "";
            JointNumber = 0;
            strJobNumber = strOperatorNumber = strMachineID = strMachineModel = strPistonArea = strPipeMaterial = "";
            FusionTypeAndSpecCode = 0;
            strFusionTypeAndSpec = strMinSpecHeaterTempAndUnit = strExtProbeTemp = strDragPressure = "";
            strBeadIFP = strSoakIFP = strFuseIFP = strCoolIFP = "";
            strRecBeadPressure = strRecSoakPressure = strRecFusePressure = strRecCoolPressure = "";
            strRecBeadTime = strRecSoakTime = strRecFuseTime = strRecCoolTime = strRecOpenCloseTime = "";
            strPressureUnit = "";
            PressureUnitInx = 0;
            SidewallEnterForceFromLabel = 0;
            strReconSerialNum = strSoftwareProductName = strSoftwareVersion = "";
            strDL4serialNum = strDL4fmVersion = strCalibrationDate = "";
            strNotes = "";

            MaxPressurePSI = 0;
            MaxBeadPressurePSI = MinBeadPressurePSI = MaxSoakPressurePSI = MinSoakPressurePSI = 0;
            MaxFusePressurePSI = MinFusePressurePSI = MaxCoolPressurePSI = MinCoolPressurePSI = 0;
            MinBeadTimeInSeconds = MinSoakTimeInSeconds = MaxOpenCloseTimeInSeconds = 0;
            MinFuseTimeInSeconds = MinCoolTimeInSeconds = TotalSpecTimeInSeconds = 0;

            bSpecRangesAvailable = false;
            bUserShowSpecRanges = true;
        }

        /// <summary>
        /// The log's start; it also names the report file.
        /// </summary>
        public void SetLogStartFileDateAndTime()
        {
            strDateAndTime = FormDL4.GetCurrentTime();
        }

        /// <summary>
        /// Copies this joint's values into the report, after the log has ended.
        /// </summary>
        public void PrepareDataForNewReportFile()
        {
            AppRegistry appRegistry = FormDL4.appRegistry;

            // Taken as FormDL4 and appRegistry hold them when this runs. Only values copied before
            // WriteToFile reach the saved file.
            MaxPressurePSI = FormDL4.MaxPressurePSI;
            strReconSerialNum = FormDL4.strReconSerialNumber;
            strSoftwareProductName = FormDL4.strSWname;
            strSoftwareVersion = FormDL4.strSWversion;
            strDL4serialNum = FormDL4.strDL4serialNumber;
            strDL4fmVersion = FormDL4.strDL4fmVersionNumber;
            strCalibrationDate = FormDL4.strCalibrationDateStamp;
            // A unit is appended to the bare number, e.g. "35" and "psi" give "35 psi";
            // strPistonArea is built the same way.
            strDragPressure = FormDL4.strDragPressure + " " + appRegistry.PressureUnitText;

            strOperatorNumber = appRegistry.OperatorID;
            strJobNumber = appRegistry.JobNumber;
            JointNumber = appRegistry.JointNumber;
            strMachineID = appRegistry.MachineID;
            strMachineModel = appRegistry.MachineModel;
            strPistonArea = appRegistry.PistonArea + " " + appRegistry.PistonAreaUnit;
            strPipeMaterial = appRegistry.strPipeDataForReport;

            FusionTypeAndSpecCode = appRegistry.FusionTypeSpecCode;
            // An empty FusionSpec leaves only the type, with no trailing ", ". For example, type
            // "A" and spec "B" give "A, B".
            strFusionTypeAndSpec = appRegistry.FusionType + (appRegistry.FusionSpec == "" ? "" : ", " + appRegistry.FusionSpec);
            // Gives a range text such as "400°F - 450°F", with the unit after each bound.
            strMinSpecHeaterTempAndUnit = appRegistry.MinSpecHeaterTemp + appRegistry.TempUnitText + " - " + appRegistry.MaxSpecMinSpecHeaterTemp + appRegistry.TempUnitText;
            strExtProbeTemp = appRegistry.ExtProbeTemp.ToString() + appRegistry.TempUnitText;

            strBeadIFP = appRegistry.BeadIFpressure;
            strSoakIFP = appRegistry.SoakIFpressure;
            strFuseIFP = appRegistry.FuseIFpressure;
            strCoolIFP = appRegistry.CoolIFpressure;

            strRecBeadPressure = appRegistry.RecBeadpressure;
            strRecSoakPressure = appRegistry.RecSoakpressure;
            strRecFusePressure = appRegistry.RecFusepressure;
            strRecCoolPressure = appRegistry.RecCoolpressure;

            strRecBeadTime = appRegistry.RecBeadTime;
            strRecSoakTime = appRegistry.RecSoakTime;
            strRecFuseTime = appRegistry.RecFuseTime;
            strRecCoolTime = appRegistry.RecCoolTime;
            strRecOpenCloseTime = appRegistry.RecOpenCloseTime;

            strPressureUnit = appRegistry.PressureUnitText;
            PressureUnitInx = appRegistry.PressureUnitInx;
            // The bool is stored as 0 or 1 so that it writes and parses as a plain int.
            SidewallEnterForceFromLabel = appRegistry.EnterForceFromFittingLabel ? 1 : 0;

            MaxBeadPressurePSI = appRegistry.MaxBeadPressurePSI;
            MinBeadPressurePSI = appRegistry.MinBeadPressurePSI;
            MaxSoakPressurePSI = appRegistry.MaxSoakPressurePSI;
            MinSoakPressurePSI = appRegistry.MinSoakPressurePSI;
            MaxFusePressurePSI = appRegistry.MaxFusePressurePSI;
            MinFusePressurePSI = appRegistry.MinFusePressurePSI;
            MaxCoolPressurePSI = appRegistry.MaxCoolPressurePSI;
            MinCoolPressurePSI = appRegistry.MinCoolPressurePSI;

            strNotes = appRegistry.Notes;

            // Must follow the copies above, since it reads the strRec...Time texts and
            // FusionTypeAndSpecCode just set.
            SetSpecTimes();
        }

        /// <summary>
        /// The phase times in seconds, from the "H:MM:SS" texts. Sidewall, dual containment,
        /// other and miter (codes 7, 8, 9, 12) have no standard that gives ranges.
        /// </summary>
        void SetSpecTimes()
        {
            MinBeadTimeInSeconds = TimeInSeconds(strRecBeadTime);
            MinSoakTimeInSeconds = TimeInSeconds(strRecSoakTime);
            MaxOpenCloseTimeInSeconds = TimeInSeconds(strRecOpenCloseTime);
            MinFuseTimeInSeconds = TimeInSeconds(strRecFuseTime);
            MinCoolTimeInSeconds = TimeInSeconds(strRecCoolTime);
            // The open/close allowance counts in as a maximum while the others are minimums. For
            // example, 60, 120, 10, 90 and 600 seconds add up to 880.
            TotalSpecTimeInSeconds = MinBeadTimeInSeconds + MinSoakTimeInSeconds + MaxOpenCloseTimeInSeconds + MinFuseTimeInSeconds + MinCoolTimeInSeconds;

            // Every code other than these four counts as having ranges, including 0 from a fresh
            // report.
            bSpecRangesAvailable = !(FusionTypeAndSpecCode == 7 || FusionTypeAndSpecCode == 8 || FusionTypeAndSpecCode == 9 || FusionTypeAndSpecCode == 12);
        }

        /// <summary>
        /// "0:01:30" gives 90. Anything else, such as a bead size "1.0mm", "-----" or "", gives 0.
        /// </summary>
        static int TimeInSeconds(string strTime)
        {
            // "1:02:03" splits into three parts and gives 3600 + 120 + 3 = 3723. The parts are not
            // range-checked, so "0:90:00" gives 5400.
            string[] parts = strTime.Split(':');
            int h, m, s;
            if (parts.Length == 3 && int.TryParse(parts[0], out h) && int.TryParse(parts[1], out m) && int.TryParse(parts[2], out s))
                return h * 3600 + m * 60 + s;
            return 0;
        }

        /// <summary>
        /// Writes the report into FormDL4.strDefaultFolder as "DL4 2013-11-21 10-34-00.dl4": the
        /// start date and time without the '/' and ':' a file name can't hold. The names sort by
        /// date, so FormOpenFileDlg's descending order lists the newest first.
        /// </summary>
        public void WriteToFile()
        {
            // "2013/11/21  10:34:00" first loses one of its two spaces, then '/' and ':' become
            // '-', giving "2013-11-21 10-34-00".
            string strName = strDateAndTime.Replace("  ", " ").Replace('/', '-').Replace(':', '-');
            // Two logs started in the same second get the same name, and the later write replaces
            // the earlier file.
            WriteToFile(FormDL4.strDefaultFolder + "\\DL4 " + strName + ".dl4");
        }

        void WriteToFile(string strPath)
        {
            // Passing false for append truncates any existing file, so the file always holds just
            // this report.
            using (StreamWriter sw = new StreamWriter(strPath, false, Encoding.UTF8))
            {
                // The version line goes first; ReadFromFile refuses any file whose first line
                // differs.
                sw.WriteLine(FormDL4.strDataFileVerNum);
                // The order of this array is the file format. ReadFromFile reads the same 45
                // fields in the same sequence, so a change to one must be matched in the other.
                foreach (string strField in new string[] {
                    strDateAndTime, JointNumber.ToString(), strJobNumber, strOperatorNumber,
                    strMachineID, strMachineModel, strPistonArea, strPipeMaterial,
                    FusionTypeAndSpecCode.ToString(), strFusionTypeAndSpec, strMinSpecHeaterTempAndUnit, strExtProbeTemp, strDragPressure,
                    strBeadIFP, strSoakIFP, strFuseIFP, strCoolIFP,
                    strRecBeadPressure, strRecSoakPressure, strRecFusePressure, strRecCoolPressure,
                    strRecBeadTime, strRecSoakTime, strRecFuseTime, strRecCoolTime, strRecOpenCloseTime,
                    strPressureUnit, PressureUnitInx.ToString(), SidewallEnterForceFromLabel.ToString(),
                    strReconSerialNum, strSoftwareProductName, strSoftwareVersion,
                    strDL4serialNum, strDL4fmVersion, strCalibrationDate,
                    strNotes, MaxPressurePSI.ToString(),
                    MaxBeadPressurePSI.ToString(), MinBeadPressurePSI.ToString(), MaxSoakPressurePSI.ToString(), MinSoakPressurePSI.ToString(),
                    MaxFusePressurePSI.ToString(), MinFusePressurePSI.ToString(), MaxCoolPressurePSI.ToString(), MinCoolPressurePSI.ToString() })
                {
                    // Escaping keeps every field on exactly one line, which ReadField's
                    // one-line-per-field reading relies on; multi-line notes depend on it most.
                    sw.WriteLine(EscapeLineBreaks(strField));
                }
                // The count comes from aListTimeMS alone, so the pressure list must be at least as
                // long.
                for (int i = 0; i < aListTimeMS.Count; i++)
                {
                    sw.WriteLine(((int)aListTimeMS[i]).ToString() + "," + ((short)aListPressurePSI[i]).ToString());
                }
            }
            // Reached only after the writer has closed without an exception, so a failed write
            // leaves strFileName unchanged.
            strFileName = strPath;
        }

        /// <summary>
        /// Reads a file that WriteToFile wrote. False, with the fields left as they were read so
        /// far, when the file is of another data version (after telling the user), missing,
        /// unreadable, or holds no samples.
        /// </summary>
        public bool ReadFromFile(string strPath)
        {
            try
            {
                using (StreamReader sr = new StreamReader(strPath, Encoding.UTF8))
                {
                    // An empty file returns null here, which also differs from the version, so the
                    // user sees the same message.
                    if (sr.ReadLine() != FormDL4.strDataFileVerNum)
                    {
                        MessageBox.Show(FormDL4.GetDisplayText(159), FormDL4.GetDisplayText(106));
                        return false;
                    }
                    // A missing line makes ReadField throw EndOfStreamException, and a non-numeric
                    // text makes int.Parse throw; both end in the catch below.
                    strDateAndTime = ReadField(sr);
                    JointNumber = int.Parse(ReadField(sr));
                    strJobNumber = ReadField(sr);
                    strOperatorNumber = ReadField(sr);
                    strMachineID = ReadField(sr);
                    strMachineModel = ReadField(sr);
                    strPistonArea = ReadField(sr);
                    strPipeMaterial = ReadField(sr);
                    FusionTypeAndSpecCode = int.Parse(ReadField(sr));
                    strFusionTypeAndSpec = ReadField(sr);
                    strMinSpecHeaterTempAndUnit = ReadField(sr);
                    strExtProbeTemp = ReadField(sr);
                    strDragPressure = ReadField(sr);
                    strBeadIFP = ReadField(sr);
                    strSoakIFP = ReadField(sr);
                    strFuseIFP = ReadField(sr);
                    strCoolIFP = ReadField(sr);
                    strRecBeadPressure = ReadField(sr);
                    strRecSoakPressure = ReadField(sr);
                    strRecFusePressure = ReadField(sr);
                    strRecCoolPressure = ReadField(sr);
                    strRecBeadTime = ReadField(sr);
                    strRecSoakTime = ReadField(sr);
                    strRecFuseTime = ReadField(sr);
                    strRecCoolTime = ReadField(sr);
                    strRecOpenCloseTime = ReadField(sr);
                    strPressureUnit = ReadField(sr);
                    PressureUnitInx = int.Parse(ReadField(sr));
                    SidewallEnterForceFromLabel = int.Parse(ReadField(sr));
                    strReconSerialNum = ReadField(sr);
                    strSoftwareProductName = ReadField(sr);
                    strSoftwareVersion = ReadField(sr);
                    strDL4serialNum = ReadField(sr);
                    strDL4fmVersion = ReadField(sr);
                    strCalibrationDate = ReadField(sr);
                    strNotes = ReadField(sr);
                    MaxPressurePSI = int.Parse(ReadField(sr));
                    MaxBeadPressurePSI = int.Parse(ReadField(sr));
                    MinBeadPressurePSI = int.Parse(ReadField(sr));
                    MaxSoakPressurePSI = int.Parse(ReadField(sr));
                    MinSoakPressurePSI = int.Parse(ReadField(sr));
                    MaxFusePressurePSI = int.Parse(ReadField(sr));
                    MinFusePressurePSI = int.Parse(ReadField(sr));
                    MaxCoolPressurePSI = int.Parse(ReadField(sr));
                    MinCoolPressurePSI = int.Parse(ReadField(sr));

                    string strLine;
                    // Samples are appended to whatever the lists already hold, so the lists must
                    // be empty before the call, as after InitReportFileData or in a new instance.
                    while ((strLine = sr.ReadLine()) != null)
                    {
                        // A line without a comma, or a blank line, throws on parsing and fails the
                        // whole read.
                        string[] sample = strLine.Split(',');
                        aListTimeMS.Add(int.Parse(sample[0]));
                        aListPressurePSI.Add(short.Parse(sample[1]));
                    }
                }
            }
            catch (Exception)
            {
                // Only the samples are cleared; the header fields keep what was read, and
                // strFileName keeps its earlier value.
                aListTimeMS.Clear();
                aListPressurePSI.Clear();
                return false;
            }
            SetSpecTimes();
            strFileName = strPath;
            // A file that has every field but no samples still sets strFileName and the spec
            // times, yet reports failure.
            return aListTimeMS.Count > 0;
        }

        /// <summary>
        /// Puts strNotes into the report's own file. The rest of the file is read back from it,
        /// so the samples stay as they were logged, whatever FormReport did to them in memory.
        /// </summary>
        public void WriteNotesToFile()
        {
            // A fresh instance, so this report's fields and sample lists stay untouched; only
            // strNotes is carried over.
            ReportFile reportOnFile = new ReportFile();
            // If the file is gone, unreadable or of another version, the notes are not saved and
            // no error is raised here.
            if (reportOnFile.ReadFromFile(strFileName))
            {
                reportOnFile.strNotes = strNotes;
                // Uses the private overload so the notes land in the same file. WriteToFile()
                // would instead rebuild the name from strDateAndTime in the default folder.
                reportOnFile.WriteToFile(strFileName);
            }
        }

        /// <summary>
        /// Reverses EscapeLineBreaks. A backslash followed by r or n becomes CR or LF, and a
        /// backslash followed by any other character yields that character. So the stored text
        /// a\\b\nc reads back as a\b, a line break, then c.
        /// </summary>
        static string ReadField(StreamReader sr)
        {
            string strLine = sr.ReadLine();
            // End of file comes back as null; throwing makes ReadFromFile fail rather than store
            // null in a field.
            if (strLine == null) throw new EndOfStreamException();
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < strLine.Length; i++)
            {
                // A lone backslash at the end of a line has nothing to escape and is kept as it
                // is.
                if (strLine[i] == '\\' && i + 1 < strLine.Length)
                {
                    i++;
                    sb.Append(strLine[i] == 'r' ? '\r' : (strLine[i] == 'n' ? '\n' : strLine[i]));
                }
                else sb.Append(strLine[i]);
            }
            return sb.ToString();
        }

        static string EscapeLineBreaks(string strField)
        {
            // Backslashes are doubled first. The other way round, the backslashes added for \r and
            // \n would be doubled too, and "\r" would read back as a backslash followed by r.
            return strField.Replace("\\", "\\\\").Replace("\r", "\\r").Replace("\n", "\\n");
        }
    }
}
