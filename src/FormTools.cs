/*
 * Provides a Windows CE tools form with three menu actions: download a newer setup CAB named on an
 * update web page, copy report files from the personal documents folder to the first storage card,
 * and reset the device. The download and copy handlers only hide the instructions, disable Cancel
 * and Selections, store a selection index and start timerTools. The tick handler then runs the
 * chosen blocking operation, so the click returns and the form redraws first. Progress is shown
 * through UpdateStatusText and UpdateProgressBar, which repaint during the work. bNewSetupFile
 * tells the caller, after the form closes, whether a setup file was downloaded.
 */
namespace DL4m
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Net;
    using System.Text;
    using System.Threading;
    using System.Windows.Forms;
    using System.IO;
    using System.Runtime.InteropServices;
    using PowerButtonOverride;
    using System.Collections;

    /// <summary>
    /// Holds the menu, the instruction text box, the status label and the progress bar, all built
    /// in InitializeComponent. All visible text is replaced from FormDL4.GetDisplayText when the
    /// form loads.
    /// </summary>
    public class FormTools : Form
    {
        // Description of software update file
        const string strPrefix = "SetupDL4mV";               // the beginning of the name of the setup software (the version number of the program)
        const string strSuffix = ".CAB";                     // the end of the name of the setup software
        /// <summary>
        /// The local name used under MyDocuments for every downloaded setup, whatever its version.
        /// </summary>
        public string strSetupFileName = "SetupDL4m.cab";    // the rest of the name of the setup software (as installed on the LXE computer)

        const string strMainURL = 
            "http://updates.example/downloads/";

        /// <summary>
        /// Page read by GetNewSoftwareURL; its text must contain strPrefix followed later by
        /// strSuffix for a version to be found.
        /// </summary>
        string strUpdatesFileURL = 
            "http://updates.example/downloads/updates.htm";     // Description of the current software version


        /// <summary>
        /// Chooses what timerTools_Tick runs: 1 updates software, 2 copies report files, and any
        /// other value does nothing.
        /// </summary>
        int SelectionInx;
        /// <summary>
        /// Set true only after DownloadFile succeeds, just before the form closes. It is cleared on
        /// load and at the start of every update attempt.
        /// </summary>
        public bool bNewSetupFile;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.MenuItem menuItemSelections;
        private System.Windows.Forms.MenuItem menuItemCancel;
        private Microsoft.WindowsCE.Forms.InputPanel inputPanelTools;
        private System.Windows.Forms.MenuItem menuItemUpdateSoftware;
        private System.Windows.Forms.MenuItem menuItemCopyReportFiles;
        private System.Windows.Forms.ProgressBar progressBarDownload;
        private System.Windows.Forms.Label labelStatus;
        private System.Windows.Forms.Timer timerTools;
        private System.Windows.Forms.MenuItem menuItemResetComputer;
        private System.Windows.Forms.TextBox textBoxInstructions;
        private System.Windows.Forms.MenuItem menuItemHelp;
        private System.Windows.Forms.LinkLabel linkLabelTitle;

        public FormTools()
        {
            InitializeComponent();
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
            this.components = new System.ComponentModel.Container();
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menuItemSelections = new System.Windows.Forms.MenuItem();
            this.menuItemUpdateSoftware = new System.Windows.Forms.MenuItem();
            this.menuItemCopyReportFiles = new System.Windows.Forms.MenuItem();
            this.menuItemResetComputer = new System.Windows.Forms.MenuItem();
            this.menuItemHelp = new System.Windows.Forms.MenuItem();
            this.menuItemCancel = new System.Windows.Forms.MenuItem();
            this.inputPanelTools = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
            this.progressBarDownload = new System.Windows.Forms.ProgressBar();
            this.labelStatus = new System.Windows.Forms.Label();
            this.timerTools = new System.Windows.Forms.Timer();
            this.textBoxInstructions = new System.Windows.Forms.TextBox();
            this.linkLabelTitle = new System.Windows.Forms.LinkLabel();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.menuItemSelections);
            this.mainMenu1.MenuItems.Add(this.menuItemCancel);
            // 
            // menuItemSelections
            // 
            this.menuItemSelections.MenuItems.Add(this.menuItemUpdateSoftware);
            this.menuItemSelections.MenuItems.Add(this.menuItemCopyReportFiles);
            this.menuItemSelections.MenuItems.Add(this.menuItemResetComputer);
            this.menuItemSelections.MenuItems.Add(this.menuItemHelp);
            this.menuItemSelections.Text = "Selections";
            // 
            // menuItemUpdateSoftware
            // 
            this.menuItemUpdateSoftware.Text = "Update Software";
            this.menuItemUpdateSoftware.Click += new System.EventHandler(this.menuItemUpdateSoftware_Click);
            // 
            // menuItemCopyReportFiles
            // 
            this.menuItemCopyReportFiles.Text = "Copy Report Files";
            this.menuItemCopyReportFiles.Click += new System.EventHandler(this.menuItemCopyReportFiles_Click);
            // 
            // menuItemResetComputer
            // 
            this.menuItemResetComputer.Text = "Reset Computer";
            this.menuItemResetComputer.Click += new System.EventHandler(this.menuItemResetComputer_Click);
            // 
            // menuItemHelp
            // 
            this.menuItemHelp.Text = "Help";
            this.menuItemHelp.Click += new System.EventHandler(this.menuItemHelp_Click);
            // 
            // menuItemCancel
            // 
            this.menuItemCancel.Text = "Cancel";
            this.menuItemCancel.Click += new System.EventHandler(this.menuItemCancel_Click);
            // 
            // progressBarDownload
            // 
            this.progressBarDownload.Location = new System.Drawing.Point(14, 151);
            this.progressBarDownload.Maximum = 200;
            this.progressBarDownload.Minimum = 1;
            this.progressBarDownload.Name = "progressBarDownload";
            this.progressBarDownload.Size = new System.Drawing.Size(212, 20);
            this.progressBarDownload.Value = 1;
            this.progressBarDownload.Visible = false;
            // 
            // labelStatus
            // 
            this.labelStatus.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.labelStatus.Location = new System.Drawing.Point(3, 97);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Size = new System.Drawing.Size(234, 51);
            this.labelStatus.Text = "Status";
            this.labelStatus.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // timerTools
            // 
            this.timerTools.Tick += new System.EventHandler(this.timerTools_Tick);
            // 
            // textBoxInstructions
            // 
            this.textBoxInstructions.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxInstructions.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.textBoxInstructions.Location = new System.Drawing.Point(4, 24);
            this.textBoxInstructions.Multiline = true;
            this.textBoxInstructions.Name = "textBoxInstructions";
            this.textBoxInstructions.ReadOnly = true;
            this.textBoxInstructions.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxInstructions.Size = new System.Drawing.Size(233, 241);
            this.textBoxInstructions.TabIndex = 2;
            this.textBoxInstructions.Text = "Instructions";
            // 
            // linkLabelTitle
            // 
            this.linkLabelTitle.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.linkLabelTitle.ForeColor = System.Drawing.Color.Black;
            this.linkLabelTitle.Location = new System.Drawing.Point(4, 2);
            this.linkLabelTitle.Name = "linkLabelTitle";
            this.linkLabelTitle.Size = new System.Drawing.Size(233, 20);
            this.linkLabelTitle.TabIndex = 3;
            this.linkLabelTitle.Text = "Selections";
            this.linkLabelTitle.Click += new System.EventHandler(this.linkLabelTitle_Click);
            // 
            // FormTools
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Controls.Add(this.linkLabelTitle);
            this.Controls.Add(this.progressBarDownload);
            this.Controls.Add(this.labelStatus);
            this.Controls.Add(this.textBoxInstructions);
            this.Menu = this.mainMenu1;
            this.Name = "FormTools";
            this.Text = "Tools";
            this.Load += new System.EventHandler(this.FormTools_Load);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Resets the pending selection and the download flag each time the form loads, then shows
        /// localized instructions with an empty status.
        /// </summary>
        private void FormTools_Load(object sender, EventArgs e)
        {
            SelectionInx = 0;
            SetupFormSettingText();

            labelStatus.Text = "";
            ShowInstructions();
            bNewSetupFile = false;
        }

        /// <summary>
        /// Reloads every caption from FormDL4's current language. It runs on load and again after
        /// the title click switches languages.
        /// </summary>
        private void SetupFormSettingText()
        {
            this.Text = FormDL4.GetDisplayText(183);                // Tools
            menuItemCancel.Text = FormDL4.GetDisplayText(004);      // Cancel
            menuItemSelections.Text = FormDL4.GetDisplayText(205);  // Selections
            menuItemUpdateSoftware.Text = FormDL4.GetDisplayText(211);   // Update Software
            menuItemCopyReportFiles.Text = FormDL4.GetDisplayText(212);  // Copy Report Files
            menuItemResetComputer.Text = FormDL4.GetDisplayText(213);    // Reset Computer,
            menuItemHelp.Text = FormDL4.GetDisplayText(214);        // Help
            SetupInstructionsText();
        }

        private void menuItemCancel_Click(object sender, EventArgs e)
        {
            ExitForm();
        }

        /// <summary>
        /// Disables the input panel before closing. Both Cancel and a successful download leave the
        /// form through here.
        /// </summary>
        private void ExitForm()
        {
            inputPanelTools.Enabled = false;
            this.Close();
        }

        /// <summary>
        /// Switches the screen from instructions to status and defers the copy to the timer with
        /// selection 2.
        /// </summary>
        private void menuItemCopyReportFiles_Click(object sender, EventArgs e)
        {
            HideInstructions();
            progressBarDownload.Visible = false;
            inputPanelTools.Enabled = false;
            labelStatus.Visible = true;
            
            HideCancelAndSelections(2);
        }

        /// <summary>
        /// Copies only to the first name GetStorageCardNames returns. Cancel and Selections are
        /// re-enabled at the end whatever the outcome, undoing HideCancelAndSelections.
        /// </summary>
        private void CopyReportFiles()
        {
            string[] Cards = GetStorageCardNames();
                //returns string[]  (e.g. StorageCard
                //                       StorageCard0
                //                       StorageCard0-1
                //                       StorageCard0-2
                //                       StorageCard1
                //                       StorageCard1-1
                //                       StorageCard2
                //                       StorageCard2-1
                //                       StorageCard2-2
                //                       StorageCard3
            //                             SD MemoryCard
                                            
            if (Cards.Length > 0)
            {
                // Card names come back without a leading backslash, so one is added:
                // "StorageCard0" becomes "\StorageCard0\Joint Reports".
                string strRootFolder = 
                    "Joint Reports";
                                    // E.g. "\\StorageCard0\\Joint Reports\\" 
                string strExternalDrive = 
                    Path.Combine("\\" + Cards[0], strRootFolder);
                string strSourceDir 
                    = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), strRootFolder );
                                    // E.g. "\\My Documents\\Joint Reports\\" 
                CopyFilesToExtDrive(strSourceDir, strExternalDrive);
            }
            else
            {
                MessageBox.Show(FormDL4.GetDisplayText(185)); //"Could not copy files to storage card."
            }
            menuItemCancel.Enabled = menuItemSelections.Enabled = true;
        }


        /// <summary>
        /// Copies every file in the top level of strSource into strExt, overwriting files of the
        /// same name. Subfolders are not copied. If creating strExt fails, a message is shown and
        /// the loop still runs, so the first File.Copy then fails and ends the copy.
        /// </summary>
        private void CopyFilesToExtDrive(string strSource, string strExt)
        {
            if (Directory.Exists(strSource)) // does directory \My Documents\Joint Reports exist?
            {
                if (!Directory.Exists(strExt)) // does directory for \StorageCard0\Joint Reports exist?
                {
                    try
                    {
                        Directory.CreateDirectory(strExt);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(FormDL4.GetDisplayText(186), ex.Message); // "Could not find storage card folder."
                    }
                }

                string[] fileArray = Directory.GetFiles(strSource); // list of files in \My Documents\Joint Reports
                if (fileArray.Length > 0)
                {
                    int iFiles = 1;
                    // The bar range is the file count, starting at 1. For a single file, Maximum
                    // and Value are both 2, so the bar shows full at once and UpdateProgressBar
                    // cannot move it, since 2 is not below 1 and 2/5 adds 0.
                    progressBarDownload.Maximum = fileArray.Length;
                    progressBarDownload.Value = 1;
                    progressBarDownload.Visible = true;
                    if (fileArray.Length == 1)
                    {
                        progressBarDownload.Maximum = 2;
                        progressBarDownload.Value = 2;
                    }

                    foreach (string stringFile in fileArray)
                    {
                        // The post-increment numbers the files from 1 in the status text: 1, 2, 3
                        // and so on.
                        UpdateStatusText(FormDL4.GetDisplayText(187) + (iFiles++).ToString()); // "Saving report file "
                        UpdateProgressBar();

                        string strName = Path.GetFileName(stringFile);
                        string strTarget = Path.Combine(strExt , strName);

                        try
                        {
                            File.Copy(stringFile, strTarget, true);   // copies Stringfile to storage card
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(FormDL4.GetDisplayText(188) + stringFile, ex.Message); // "Could not save report file "
                            // Stops at the first failed copy. Files already copied stay on the
                            // card, and the final status line is not shown.
                            return;
                        }
                    }
                    UpdateStatusText(FormDL4.GetDisplayText(189) + "\"" + strExt + "\"."); // Report files moved to "
                }
                else
                {
                    UpdateStatusText(FormDL4.GetDisplayText(190)); // No files were saved.
                }
            }
            else
            {
                MessageBox.Show(FormDL4.GetDisplayText(191)); // "No files were saved."
            }            
            
        }

        //returns string[]  drives
        /*"\StorageCard
        "\StorageCard0
        "\StorageCard0-1
        "\StorageCard0-2
        "\StorageCard1
        "\StorageCard1-1
        "\StorageCard2
        "\StorageCard2-1
        "\StorageCard2-2
        "\StorageCard3
        "\SDMMC
        */
        public static string[] GetStorageCardNames()
        {
            // Collects the names of root folders whose attributes include both Directory and
            // Temporary, the mark this code uses to pick out mounted storage cards. Returns an
            // empty array when none match; the order is whatever GetDirectories returns.
            var lsStorageCardNames = new ArrayList();
            var rootDirectory = new DirectoryInfo(@"\");

            foreach (var subDirectory in rootDirectory.GetDirectories())
            {
                // Both bits must be present. An ordinary folder with only Directory set is
                // skipped.
                if ((subDirectory.Attributes & (FileAttributes.Directory | FileAttributes.Temporary)) == (FileAttributes.Directory | FileAttributes.Temporary))
                {
                    lsStorageCardNames.Add(subDirectory.Name);
                }
            }

            // The ArrayList holds only strings, so ToArray with typeof(String) yields the string[]
            // result.
            return (string[])lsStorageCardNames.ToArray(typeof(String));
        }

        /// <summary>
        /// Prepares the status view and defers the update to the timer with selection 1.
        /// </summary>
        private void menuItemUpdateSoftware_Click(object sender, EventArgs e)
        {
            HideInstructions();
            inputPanelTools.Enabled = false;
            progressBarDownload.Visible = false;
            labelStatus.Visible = true;
            HideCancelAndSelections(1);
        }

        /// <summary>
        /// Asks GetNewSoftwareURL for a newer CAB and, if one is named, downloads it to MyDocuments
        /// under strSetupFileName. On success it sets bNewSetupFile and closes the form. On failure
        /// it removes any file left at that path.
        /// </summary>
        private void UpdateSoftware()
        {
            //check for new software
            string strTemp = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);         //   typical "\\My Documents"
            // The same local path is used for every version, so a new download replaces an earlier
            // one.
            string strSetupDLFilePath = Path.Combine(strTemp, strSetupFileName);                       //   typical "\\My Documents\\SetupDL4m.cab"
            string strNewVersionURL = "";

            bNewSetupFile = false;
            strNewVersionURL = GetNewSoftwareURL();

            // An empty URL means no newer version or an unreadable page; the status text already
            // explains which.
            if (strNewVersionURL != "")
            {
                if (DownloadFile(strNewVersionURL, strSetupDLFilePath) == true)  // file download
                {
                    bNewSetupFile = true;
                    ExitForm();
                }    // if file maybe was not downloaded but exists as a file transfer problem, then delete it
                else
                {
                    bNewSetupFile = false;
                    if (File.Exists(strSetupDLFilePath))
                        File.Delete(strSetupDLFilePath);
                }


            }
            menuItemCancel.Enabled = menuItemSelections.Enabled = true;
        }

        /// <summary>
        /// Fetches the updates page with GET and a 10-second timeout, reads it as UTF-8 and
        /// extracts the version between strPrefix and strSuffix. Every failure is caught and
        /// reported only through the status text, and the method then returns "".
        /// </summary>
        private string GetNewSoftwareURL()
        {
            string strNewURL = "";
            string strSWverNum = "";
            HttpWebRequest webRequest = null;

            WebResponse webResponse = null;
            string strOut = "";
            int iFirst;
            int iSecond;
            try
            {
                try
                {
                    UpdateStatusText(FormDL4.GetDisplayText(184));  //"Tools Menu: Update Software. About to read updates file...."

                    webRequest = (HttpWebRequest)WebRequest.Create(strUpdatesFileURL); // Set URL to read - description of the current software version

                    webRequest.Method = "GET";
                    webRequest.Timeout = 10000;

                    try
                    {
                        // The using block closes the response even when reading or parsing throws.
                        using (webResponse = webRequest.GetResponse())  // The response from the server
                        {
                            try
                            {
                                using (StreamReader sr = new StreamReader(webResponse.GetResponseStream(), Encoding.UTF8))
                                {
                                    UpdateStatusText(FormDL4.GetDisplayText(192));  //"about to read website file..."
                                    //read file contents
                                    strOut = sr.ReadToEnd();

                                    if (strOut.Length > 0)
                                    {
                                        // Only the first match counts, compared
                                        // case-insensitively, so "setupdl4mv" also matches.
                                        iFirst = strOut.IndexOf(strPrefix, StringComparison.OrdinalIgnoreCase); //starting position of prefix
                                        if (iFirst > -1)
                                        {
                                            // The search starts at the prefix, so a suffix
                                            // appearing earlier in the page is ignored.
                                            iSecond = strOut.IndexOf(strSuffix, iFirst, StringComparison.OrdinalIgnoreCase); //starting positon of suffix, searching from start position of prefix
                                            if (iSecond > -1)
                                            {
                                                // For "SetupDL4mV123456.CAB", the 10-character
                                                // prefix starts at iFirst and ".CAB" at iFirst+16,
                                                // so the length is 16-10 = 6 and the version is
                                                // "123456".
                                                strSWverNum = strOut.Substring(iFirst + strPrefix.Length, iSecond - iFirst - strPrefix.Length); //grab number between prefix and suffix
                                                strNewURL = CheckSoftwareVersion(strSWverNum);
                                            }
                                        }
                                    }
                                }
                            }
                            catch
                            {
                                UpdateStatusText(FormDL4.GetDisplayText(193));  //"about to close streamreader opened from website"
                            }
                        }
                    }
                    catch
                    {
                        UpdateStatusText(FormDL4.GetDisplayText(194));  //"Website Response: No response recieved from website."
                    }
                }
                catch
                {
                    UpdateStatusText(FormDL4.GetDisplayText(195));
                }
            }
            finally
            {
                // The finally only drops the request reference; the response was already released
                // by its using block.
                webRequest = null;
            }

            return strNewURL;
        }

        /// <summary>
        /// Returns a download URL only when the page version is numerically greater than the
        /// installed one, otherwise "". The page version must be 1 to 6 characters, or "" is
        /// returned with no status. The installed FormDL4.strSWversion is reduced to its digits
        /// first. For example, installed "123455" and page "123456" give the URL, while equal
        /// values show the up-to-date status.
        /// </summary>
        private string CheckSoftwareVersion(string strSWverNum)
        {
            // We need it to match the #'s only -- this removes alpha characters like 'R'
            if ((strSWverNum != "") && (strSWverNum.Length <= 6))
            {
                string strSW = "";
                foreach (char c in FormDL4.strSWversion)
                {
                    // Keeps digits only, so a version such as "1.2.3" becomes "123" before
                    // parsing.
                    strSW += (Char.IsDigit(c)) ? c.ToString() : "";
                }


                // rev18  Just grab the digits from the strSWversion

                if (strSW.Length <= 6) // only interested in 6 digit version numbers
                {
                    // A parse failure gives 0, which the check below treats as invalid. Leading
                    // zeros are ignored, so "012345" compares as 12345.
                    int iDLSWversionNum = ConvertStringToInt(strSW);         //current software app
                    int iNewSWversionNum = ConvertStringToInt(strSWverNum);  //new software app

                    if (iDLSWversionNum > 0 && iNewSWversionNum > 0)
                    {
                        if (iNewSWversionNum > iDLSWversionNum)
                        {
                            return strMainURL + strPrefix + strSWverNum + strSuffix;
                        }
                        else // current version is equal or newer than version on website
                        {
                            UpdateStatusText(FormDL4.GetDisplayText(196)); //"The software on this computer is up to date. "
                        }

                    }
                    else // error in version number as a 6 digit number
                    {
                        UpdateStatusText(FormDL4.GetDisplayText(197));  //"The website version numbers were not valid."
                    }
                }
            }
            return "";
        }

        /// <summary>
        /// Returns 0 for empty, non-numeric or overflowing text, such as "" or "12A456". A negative
        /// result can come back here but is rejected by the callers' &gt; 0 test.
        /// </summary>
        private int ConvertStringToInt(string strNum)
        {
            try
            {
                return Convert.ToInt32(strNum);
            }
            catch
            {
                return 0;
            }
        }  // to convert the version # to a +integer

        /// <summary>
        /// Streams the response body to destination in 10 KB reads, creating or truncating the file
        /// with no sharing. Any exception returns false with status 202. The streams are closed in
        /// finally, and a failed call deletes whatever exists at destination. The progress bar is
        /// hidden before returning in every case.
        /// </summary>
        public bool DownloadFile(string url, string destination)
        {
            bool bResult = false;
            HttpWebRequest webRequest = null;

            WebResponse webResponse = null;
            Stream stream = null;
            FileStream fileStream = null;
            try
            {
                UpdateStatusText(FormDL4.GetDisplayText(198));  //"Website Response: Sending a request for the file."
                webRequest = (HttpWebRequest)WebRequest.Create(url);  //create request for downloaded file
                webRequest.Method = "GET";
                webRequest.Timeout = 10000;  //give time to respond if WiFi is slow on site

                webResponse = webRequest.GetResponse();        // put response that contains the file here

                stream = webResponse.GetResponseStream();      // stream will recieve the file
                UpdateStatusText(FormDL4.GetDisplayText(199)); //"Website Response: A response has been recieved from the website."

                //create file on the computer vv
                fileStream = File.Open(destination, FileMode.Create, FileAccess.Write,FileShare.None);  // destination of the file when downloaded

                // Each read asks for up to 10240 bytes; a read may return fewer, and only iRead
                // bytes are written.
                int iReadSize = 10 * 1024;
                byte[] data = new byte[iReadSize];  // define bytes to be how many to recieve at a time (10KB)
                int iRead = 0;
                int iTotalRead = 0;

                // The response length is not used, so the bar advances one step per chunk on a
                // fixed 0–100 range that UpdateProgressBar widens as needed.
                progressBarDownload.Maximum = 100;
                progressBarDownload.Minimum = 0;
                progressBarDownload.Value = 1;

                progressBarDownload.Visible = true;
                UpdateStatusText(FormDL4.GetDisplayText(200));  //"Downloading new software file."

                // Read returns 0 only at the end of the stream, which ends the loop.
                while ((iRead = stream.Read(data, 0, iReadSize)) > 0)
                {
                    iTotalRead += iRead;
                    fileStream.Write(data, 0, iRead);
                    UpdateProgressBar();
                }
                UpdateStatusText(FormDL4.GetDisplayText(201));  //"Download of file has ended."

                bResult = true;
            }
            catch (Exception)
            {
                bResult = false;
                UpdateStatusText(FormDL4.GetDisplayText(202));
            }
            finally
            {
                if (stream != null)
                {
                    stream.Close();
                    stream.Dispose();
                }
                if (webResponse != null)
                    webResponse.Close();

                if (fileStream != null)
                {
                    fileStream.Close();
                    fileStream.Dispose();
                }
            }

            // clean up if file did not download entirely but exists
            if (bResult == false)
            {
                // Runs for any failure, including one before File.Open. In that case a file
                // already at destination from an earlier run is removed too.
                if (File.Exists(destination))
                    File.Delete(destination);
            }

            progressBarDownload.Visible = false;
            return bResult;
        }

        /// <summary>
        /// Adds one to Value until it reaches Maximum-1, then grows Maximum by a fifth using
        /// integer division, so the bar keeps room to move. With Maximum 100, Value climbs to 99,
        /// then Maximum becomes 120, then 144. Below 5, the growth is 0. Update repaints now
        /// because the work runs on the UI thread.
        /// </summary>
        private void UpdateProgressBar()
        {
            if (progressBarDownload.Value < (progressBarDownload.Maximum - 1))
                progressBarDownload.Value += 1;
            else
                progressBarDownload.Maximum += (progressBarDownload.Maximum / 5);
            this.Update();
        }

        /// <summary>
        /// Update forces the label to paint right away; otherwise the text would not show until the
        /// blocking work returns.
        /// </summary>
        private void UpdateStatusText(string strStatus)
        {
            labelStatus.Text = strStatus;
            this.Update();
        }

        /// <summary>
        /// Disables Cancel and Selections so a second action cannot start. It then records which
        /// action the timer runs and starts the timer.
        /// </summary>
        private void HideCancelAndSelections(int Inx)
        {
            menuItemCancel.Enabled = menuItemSelections.Enabled = false;
            this.SelectionInx = Inx;
            this.timerTools.Enabled = true;
        }

        /// <summary>
        /// Disabling the timer first makes each selection run exactly once. The chosen method
        /// re-enables the menus itself.
        /// </summary>
        private void timerTools_Tick(object sender, EventArgs e)
        {
            timerTools.Enabled = false;

            switch (SelectionInx)
            {
                case 1:  //update software
                    UpdateSoftware();
                    break;
                case 2: // copy report files
                    CopyReportFiles();
                    break;
                default:
                    break;
            }
        }


              /// <summary>
              /// Asks for confirmation with No as the default button. Yes reboots through
              /// win32.reboot, and No restores the instructions.
              /// </summary>
              private void menuItemResetComputer_Click(object sender, EventArgs e)
        {
            HideInstructions();
            DialogResult dr = 
                MessageBox.Show(FormDL4.GetDisplayText(203), // "Are you sure you want to restart the computer?"
                                FormDL4.GetDisplayText(204),  // "Reset Computer"
                                MessageBoxButtons.YesNo,
                                MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
            if (dr == DialogResult.Yes)
            {
                win32.reboot();
            }
            else
            {
                ShowInstructions();
            }
        }

        /// <summary>
        /// Windows CE platform calls imported from coredll.dll, plus the attribute flags and
        /// power-state constant they take.
        /// </summary>
        public static class win32
        {
            [DllImport("coredll.dll")]
            public static extern bool SetFileAttributes(string lpFileName,
                FileAttributes dwFileAttributes);

            /// <summary>
            /// Flag values matching the Win32 file attribute and file flag constants, so they can
            /// be combined with | and passed straight to SetFileAttributes.
            /// </summary>
            [Flags]
            public enum FileAttributes : uint
            {
                Readonly = 0x00000001,
                Hidden = 0x00000002,
                System = 0x00000004,
                Directory = 0x00000010,
                Archive = 0x00000020,
                Device = 0x00000040,
                Normal = 0x00000080,
                Temporary = 0x00000100,
                SparseFile = 0x00000200,
                ReparsePoint = 0x00000400,
                Compressed = 0x00000800,
                Offline = 0x00001000,
                NotContentIndexed = 0x00002000,
                Encrypted = 0x00004000,
                Write_Through = 0x80000000,
                Overlapped = 0x40000000,
                NoBuffering = 0x20000000,
                RandomAccess = 0x10000000,
                SequentialScan = 0x08000000,
                DeleteOnClose = 0x04000000,
                BackupSemantics = 0x02000000,
                PosixSemantics = 0x01000000,
                OpenReparsePoint = 0x00200000,
                OpenNoRecall = 0x00100000,
                FirstPipeInstance = 0x00080000
            }

            /// <summary>
            /// Power-state flag passed to SetSystemPowerState to request a device reset.
            /// </summary>
            const int POWER_STATE_RESET = 0x00800000;

            [DllImport("coredll.dll")]

            public static extern int SetSystemPowerState(
                char[] psState, //power state
                int StateFlags, //power state flags
                int Options); //power state setting
            /// <summary>
            /// Passes no state name, the reset flag and no options. The return value is ignored.
            /// </summary>
            public static void reboot()
            {
                win32.SetSystemPowerState(null, POWER_STATE_RESET, 0);
            }
        }

        /// <summary>
        /// Builds the title and instruction text from entries 205–210. Single CRLFs join lines
        /// within a group, and double CRLFs separate the groups.
        /// </summary>
        private void SetupInstructionsText()
        {
            linkLabelTitle.Text = FormDL4.GetDisplayText(205) + ":";  //"Selections"
            textBoxInstructions.Text = FormDL4.GetDisplayText(206) + "\r\n" 
                                     + FormDL4.GetDisplayText(207) + "\r\n\r\n" 
                                     + FormDL4.GetDisplayText(208) + "\r\n" 
                                     + FormDL4.GetDisplayText(209) + "\r\n\r\n" 
                                     + FormDL4.GetDisplayText(210);
        }


        /// <summary>
        /// Also hides the status label; the action handlers make it visible again after calling
        /// this.
        /// </summary>
        private void HideInstructions()
        {
            textBoxInstructions.Visible = false;
            labelStatus.Visible = false;
        }
        /// <summary>
        /// Returns to the instruction view by hiding the status and the progress bar.
        /// </summary>
        private void ShowInstructions()
        {
            labelStatus.Visible = false;
            progressBarDownload.Visible = false;
            textBoxInstructions.Visible = true;
        }
        private void menuItemHelp_Click(object sender, EventArgs e)
        {
            ShowInstructions();
        }
        /// <summary>
        /// Clicking the title switches FormDL4's display language and relabels every menu item and
        /// text on this form.
        /// </summary>
        private void linkLabelTitle_Click(object sender, EventArgs e)
        {
            FormDL4.ToggleDisplayLanguage();
            SetupFormSettingText();
        }
    }
}
