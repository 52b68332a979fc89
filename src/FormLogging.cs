/*
 * Shows live progress while a joint is logged on a Windows CE device and lays out the recipe's
 * pressures and times according to the fusion type in FormDL4's registry. On load it resets the
 * counters shared through FormDL4, cues the first demo pressure and starts a worker thread that
 * waits for power-resume messages on a named queue. The public MonitorData refreshes the elapsed
 * time, stopwatch and point count until a time or point limit is reached. A limit, a power resume
 * or the Stop > Yes menu all end in StopLogging, which stops file logging, tears down the power
 * monitor, sets StepCode to NEXT and closes the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Threading;

namespace DL4m
{
	public class FormLogging : System.Windows.Forms.Form
	{
		/// <summary>
		/// 72,000,000 ms is 20 hours; MonitorData stops logging once ElapsedTimeMilliseconds
		/// reaches this.
		/// </summary>
		static int MaxLogTimeMS = 72000000;
		/// <summary>
		/// 72,000,000 / 100 gives a cap of 720,000 data points, the other limit checked by
		/// MonitorData.
		/// </summary>
		int MaxNumDataPoints = MaxLogTimeMS / 100;
		
			FusionCalc fusionCalc = new FusionCalc();
			/// <summary>
			/// True from the end of FormLogging_Load until StopLogging; only while it is true does
			/// inputPanelLogging_EnabledChanged force the input panel off.
			/// </summary>
			public bool bFormLoaded; 
			AppRegistry appRegistry = new AppRegistry();
			System.Windows.Forms.MainMenu mainMenu1;
			/// <summary>
			/// Makes MonitorData skip the time update on its first call after load.
			/// </summary>
			bool bLoggedFirstPoint; 
			/// <summary>
			/// Next demo phase for CheckDemoModePressure, from 0 to 3, restarted at 0 on each load.
			/// </summary>
			int DemoPressureInx;
			private System.Windows.Forms.MenuItem menuItemStop;
			private System.Windows.Forms.MenuItem menuItemYes; 
			DateTime	startCheckTime = new DateTime();
			private System.Windows.Forms.MenuItem menuItemResetSW; 
			Microsoft.WindowsCE.Forms.InputPanel inputPanelLogging;
		private System.Windows.Forms.Label labelEventLog; 
		string strTimeElapsed; 
		private System.Windows.Forms.Label labelElapsed;
		private System.Windows.Forms.Label labelStopWatch; 
		private System.Windows.Forms.Label labelPressureUnit;
		private System.Windows.Forms.Label labelTimes; 
		private System.Windows.Forms.Label labelPressures;
		private System.Windows.Forms.Label labelCycleNames;
		public System.Windows.Forms.Label labelPressureGauge;
		private System.Windows.Forms.Label labelOpenCloseTime;
		private System.Windows.Forms.Label labelOpenClose;
		private System.Windows.Forms.LinkLabel linkLabelNumDataPts;
			System.ComponentModel.IContainer components;

			public FormLogging()
			{
				bLoggedFirstPoint = false;
				bFormLoaded = false; 
				InitializeComponent();
			}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.mainMenu1 = new System.Windows.Forms.MainMenu(); 
			this.menuItemResetSW = new System.Windows.Forms.MenuItem(); 
			this.menuItemStop = new System.Windows.Forms.MenuItem();
			this.menuItemYes = new System.Windows.Forms.MenuItem(); 
			this.inputPanelLogging = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
			this.labelStopWatch = new System.Windows.Forms.Label(); 
			this.labelPressureUnit = new System.Windows.Forms.Label();
			this.labelTimes = new System.Windows.Forms.Label(); 
			this.labelPressures = new System.Windows.Forms.Label();
			this.labelCycleNames = new System.Windows.Forms.Label();
			this.labelPressureGauge = new System.Windows.Forms.Label();
			this.labelElapsed = new System.Windows.Forms.Label();
			this.labelEventLog = new System.Windows.Forms.Label();
			this.labelOpenCloseTime = new System.Windows.Forms.Label();
			this.labelOpenClose = new System.Windows.Forms.Label(); 
			this.linkLabelNumDataPts = new System.Windows.Forms.LinkLabel();
			this.SuspendLayout(); 
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.Add(this.menuItemResetSW); 
			this.mainMenu1.MenuItems.Add(this.menuItemStop);
			// 
			// menuItemResetSW 
			// 
			this.menuItemResetSW.Text = "Reset SW";
			this.menuItemResetSW.Click += new System.EventHandler(this.menuItemResetSW_Click); 
			// 
			// menuItemStop 
			// 
			this.menuItemStop.MenuItems.Add(this.menuItemYes); 
			this.menuItemStop.Text = "Stop";
			// 
			// menuItemYes
			// 
			this.menuItemYes.Text = "Yes";
			this.menuItemYes.Click += new System.EventHandler(this.menuItemYes_Click);
			// 
			// inputPanelLogging
			// 
			this.inputPanelLogging.EnabledChanged += new System.EventHandler(this.inputPanelLogging_EnabledChanged);
			// 
			// labelStopWatch 
			// 
			this.labelStopWatch.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Bold);
			this.labelStopWatch.Location = new System.Drawing.Point(-1, 240); 
			this.labelStopWatch.Name = "labelStopWatch";
			this.labelStopWatch.Size = new System.Drawing.Size(119, 27); 
			this.labelStopWatch.Text = "00:00:00";
			// 
			// labelPressureUnit 
			// 
			this.labelPressureUnit.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
			this.labelPressureUnit.Location = new System.Drawing.Point(99, 80); 
			this.labelPressureUnit.Name = "labelPressureUnit";
			this.labelPressureUnit.Size = new System.Drawing.Size(71, 20); 
			this.labelPressureUnit.Text = "kg/cm²";
			this.labelPressureUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelTimes 
			// 
			this.labelTimes.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
			this.labelTimes.Location = new System.Drawing.Point(170, 103); 
			this.labelTimes.Name = "labelTimes";
			this.labelTimes.Size = new System.Drawing.Size(70, 78); 
			this.labelTimes.Text = "0:00:00\r\n" + "0:00:00\r\n" + "0:00:00\r\n" + "0:00:00";
			this.labelTimes.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelPressures 
			// 
			this.labelPressures.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
			this.labelPressures.Location = new System.Drawing.Point(113, 103);
			this.labelPressures.Name = "labelPressures";
			this.labelPressures.Size = new System.Drawing.Size(57, 78); 
			this.labelPressures.Text = "530.0\r\n" + "30.0\r\n" + "530.0\r\n" + "530.0";
			this.labelPressures.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelCycleNames 
			// 
			this.labelCycleNames.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
			this.labelCycleNames.Location = new System.Drawing.Point(-8, 103); 
			this.labelCycleNames.Name = "labelCycleNames";
			this.labelCycleNames.Size = new System.Drawing.Size(125, 78);
			this.labelCycleNames.Text = "Bead:\r\n" + "Soak:\r\n" + "Fuse:\r\n" + "Cool:";
			this.labelCycleNames.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelPressureGauge
			// 
			this.labelPressureGauge.Font = new System.Drawing.Font("Tahoma", 20F, System.Drawing.FontStyle.Bold); 
			this.labelPressureGauge.Location = new System.Drawing.Point(3, 51);
			this.labelPressureGauge.Name = "labelPressureGauge";
			this.labelPressureGauge.Size = new System.Drawing.Size(167, 28);
			this.labelPressureGauge.Text = "999.9"; 
			this.labelPressureGauge.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelElapsed 
			// 
			this.labelElapsed.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.labelElapsed.Location = new System.Drawing.Point(0, 21);
			this.labelElapsed.Name = "labelElapsed";
			this.labelElapsed.Size = new System.Drawing.Size(240, 21);
			this.labelElapsed.Text = "Elapsed 0:00:00"; 
			this.labelElapsed.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// labelEventLog 
			// 
			this.labelEventLog.Location = new System.Drawing.Point(0, 222); 
			this.labelEventLog.Name = "labelEventLog";
			this.labelEventLog.Size = new System.Drawing.Size(148, 20); 
			this.labelEventLog.Text = "Latest Event Log";
			// 
			// labelOpenCloseTime 
			// 
			this.labelOpenCloseTime.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
			this.labelOpenCloseTime.Location = new System.Drawing.Point(170, 184); 
			this.labelOpenCloseTime.Name = "labelOpenCloseTime";
			this.labelOpenCloseTime.Size = new System.Drawing.Size(70, 20);
			this.labelOpenCloseTime.Text = "0:00:00"; 
			this.labelOpenCloseTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelOpenClose 
			// 
			this.labelOpenClose.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
			this.labelOpenClose.Location = new System.Drawing.Point(3, 184); 
			this.labelOpenClose.Name = "labelOpenClose";
			this.labelOpenClose.Size = new System.Drawing.Size(164, 20);
			this.labelOpenClose.Text = "Open/Close:"; 
			this.labelOpenClose.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// linkLabelNumDataPts 
			// 
			this.linkLabelNumDataPts.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.linkLabelNumDataPts.ForeColor = System.Drawing.Color.Black;
			this.linkLabelNumDataPts.Location = new System.Drawing.Point(-1, 0); 
			this.linkLabelNumDataPts.Name = "linkLabelNumDataPts";
			this.linkLabelNumDataPts.Size = new System.Drawing.Size(241, 18);
			this.linkLabelNumDataPts.TabIndex = 11; 
			this.linkLabelNumDataPts.Text = "9999 data points";
			this.linkLabelNumDataPts.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.linkLabelNumDataPts.Click += new System.EventHandler(this.linkLabelNumDataPts_Click);
			// 
			// FormLogging 
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F); 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true; 
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.ControlBox = false; 
			this.Controls.Add(this.labelCycleNames);
			this.Controls.Add(this.linkLabelNumDataPts); 
			this.Controls.Add(this.labelOpenCloseTime);
			this.Controls.Add(this.labelOpenClose); 
			this.Controls.Add(this.labelEventLog); 
			this.Controls.Add(this.labelElapsed);
			this.Controls.Add(this.labelPressureGauge); 
			this.Controls.Add(this.labelPressureUnit);
			this.Controls.Add(this.labelTimes); 
			this.Controls.Add(this.labelPressures);
			this.Controls.Add(this.labelStopWatch); 
			this.Menu = this.mainMenu1; 
			this.Name = "FormLogging";
			this.Text = "Logging..."; 
			this.Load += new System.EventHandler(this.FormLogging_Load);
			this.ResumeLayout(false);
		}
		

		/// <summary>
		/// Rows of labelCycleNames must line up with the rows FormLogging_Load builds in
		/// labelPressures and labelTimes. A "-----" pressure drops its fuse or cool row. Text 164
		/// is the third row for spec code 0 and the last row for spec code 1, and is absent
		/// otherwise.
		/// </summary>
		private void SetupFormSettingText() 
		{
		   	this.Text = FormDL4.GetDisplayText(59);

			string strFuseDispName;
			string strCoolDispName;
			
			// If only one of fuse and cool is recorded, that row gets text 165; the separate names
			// 42 and 43 are used only when both are recorded.
			strFuseDispName = strCoolDispName = FormDL4.GetDisplayText(165);
			if (FormDL4.appRegistry.RecFusepressure != "-----" && FormDL4.appRegistry.RecCoolpressure != "-----")
			{
				strFuseDispName = FormDL4.GetDisplayText(42);
				strCoolDispName = FormDL4.GetDisplayText(43);
			}
			
			this.labelCycleNames.Text = FormDL4.GetDisplayText(162) + ":\n"
				+ FormDL4.GetDisplayText(163) + ":\n" 
				+ ( FormDL4.appRegistry.FusionTypeSpecCode == 0  ? 
				FormDL4.GetDisplayText(164) + ":\n" : "")
				+ ( FormDL4.appRegistry.RecFusepressure == "-----"  ? "" : strFuseDispName + ":\n")
				+ ( FormDL4.appRegistry.RecCoolpressure == "-----"  ? "" : strCoolDispName + ":\n")
				+ ( FormDL4.appRegistry.FusionTypeSpecCode == 1  ? 
				FormDL4.GetDisplayText(164) + ":\n" : ""); 
				
		menuItemResetSW.Text = FormDL4.GetDisplayText(61); 
		menuItemStop.Text = FormDL4.GetDisplayText(62); 
		menuItemYes.Text = FormDL4.GetDisplayText(63);
		this.labelOpenClose.Text = FormDL4.GetDisplayText(75); 
		// Spanish gets the smaller font and starts the names at x = 8 instead of -8.
		if (FormDL4.strDisplayLanguage == "Español")
		{
			this.labelCycleNames.Left = 8; 
			this.labelCycleNames.Font = FormDL4.fontSmallPrepAndLog;
			this.labelPressures.Font = FormDL4.fontSmallPrepAndLog;
			this.labelTimes.Font = FormDL4.fontSmallPrepAndLog;
		}
		else
		{
			this.labelCycleNames.Left = -8; 
			this.labelCycleNames.Font = FormDL4.fontBigPrepAndLog;
			this.labelPressures.Font = FormDL4.fontBigPrepAndLog;
			this.labelTimes.Font = FormDL4.fontBigPrepAndLog;
		}
	}
		
		/// <summary>
		/// Example: ElapsedTimeMilliseconds 3,725,000 is 3725 s, which TimeSpan shows as
		/// "01:02:05". Once either limit is reached it calls StopLogging and returns before
		/// updating the point count.
		/// </summary>
		public void MonitorData() 
		{
			if(bLoggedFirstPoint == false)
			{
				bLoggedFirstPoint = true; 
			}
			else if (FormDL4.ElapsedTimeMilliseconds < MaxLogTimeMS && FormDL4.NumDataPoints < MaxNumDataPoints) 
			{
				TimeSpan timeElapsed = TimeSpan.FromSeconds(FormDL4.ElapsedTimeMilliseconds / 1000);
				strTimeElapsed = timeElapsed.ToString();

				this.labelElapsed.Text = FormDL4.GetDisplayText(60) + strTimeElapsed;

				TimeSpan timeStopWatch = TimeSpan.FromSeconds(FormDL4.StopWatchMilliseconds / 1000);
				this.labelStopWatch.Text = timeStopWatch.ToString();
			}
			else
			{
				StopLogging();
				return;
			}
			// The count is also refreshed on the first call, when the times are not.
			this.linkLabelNumDataPts.Text = FormDL4.NumDataPoints.ToString() + FormDL4.GetDisplayText(64);
		}

		void StopLogging()
		{
			// Locking JointReport keeps the stop from running alongside other code that locks the
			// same report.
			lock (FormDL4.JointReport) FormDL4.StopLoggingToFile();
			// Cleared before the input panel is disabled below, so the EnabledChanged handler does
			// nothing then.
			bFormLoaded = false; 
			StopPowerMonitor();
			inputPanelLogging.Enabled = false; 
			FormDL4.StepCode = FormDL4.ActionCode.NEXT;
			this.Close();
		}

		private void menuItemYes_Click(object sender, System.EventArgs e)
		{
			StopLogging(); 
		}

		/// <summary>
		/// The order matters: labels first, then power monitoring, then the shared counters are
		/// zeroed and bFormLoaded is set last.
		/// </summary>
		private void FormLogging_Load(object sender, System.EventArgs e)
		{   
			bLoggedFirstPoint = false; 
			this.labelPressureUnit.Text = appRegistry.PressureUnitText;

			SetupFormSettingText();
			this.linkLabelNumDataPts.TabStop = false;
			DemoPressureInx = 0;
			if (FormDL4.appRegistry.FusionTypeSpecCode == 9
				|| FormDL4.appRegistry.FusionTypeSpecCode == 7
				|| FormDL4.appRegistry.FusionTypeSpecCode == 12
				|| FormDL4.appRegistry.FusionTypeSpecCode == 8)
			{ 
				// Spec codes 9, 7, 12 and 8 hide every time row and the open/close time.
				this.labelTimes.Visible = false; 
				this.labelOpenClose.Visible = false; 
				this.labelOpenCloseTime.Visible = false; 
			}
			else
			{ 
				this.labelTimes.Visible = true; 
				this.labelOpenClose.Visible = true; 
				this.labelOpenCloseTime.Visible = true; 
			}
			this.labelPressureUnit.Text = FormDL4.appRegistry.PressureUnitText;
			// Example for spec code 0 with both fuse and cool recorded: the rows are bead, soak,
			// blank, fuse and cool, where the blank sits beside name 164. Spec code 1 appends a
			// space instead.
			labelPressures.Text = FormDL4.appRegistry.RecBeadpressure+"\n"
				+FormDL4.appRegistry.RecSoakpressure+"\n"
				+(FormDL4.appRegistry.FusionTypeSpecCode == 0  ?  "\n" : "")
				+(FormDL4.appRegistry.RecFusepressure=="-----" ? "" : FormDL4.appRegistry.RecFusepressure+"\n") 
				+(FormDL4.appRegistry.RecCoolpressure=="-----" ? "" : FormDL4.appRegistry.RecCoolpressure+"\n") 
				+(FormDL4.appRegistry.FusionTypeSpecCode == 1  ?   " " : ""); 
			// Spec code 0 moves the bead time to the third row, and spec code 1 shows "1.0mm"
			// first and the bead time last.
			string viewedFusionInitialDwellTime = FormDL4.appRegistry.RecBeadTime;
			if (FormDL4.appRegistry.FusionTypeSpecCode == 0)
			{
				viewedFusionInitialDwellTime = "";
			}
			else if (FormDL4.appRegistry.FusionTypeSpecCode == 1)
			{
				viewedFusionInitialDwellTime = "1.0mm";
			}
			labelTimes.Text = viewedFusionInitialDwellTime+"\n"
				+FormDL4.appRegistry.RecSoakTime+"\n"
				+(FormDL4.appRegistry.FusionTypeSpecCode == 0  ?  FormDL4.appRegistry.RecBeadTime+"\n" : "")
				+(FormDL4.appRegistry.RecFusepressure=="-----" ? "" : FormDL4.appRegistry.RecFuseTime+"\n")
				+(FormDL4.appRegistry.RecCoolpressure=="-----" ? "" : FormDL4.appRegistry.RecCoolTime+"\n")
				+(FormDL4.appRegistry.FusionTypeSpecCode == 1  ?  FormDL4.appRegistry.RecBeadTime : "");
			labelOpenCloseTime.Text = FormDL4.appRegistry.RecOpenCloseTime;
			StartPowerMonitor(); 
			FormDL4.strDiagnosticLog = "Started at " + FormDL4.JointReport.strDateAndTime + "\r\n"; 
			// DateTime.Parse throws FormatException if the report's date text does not parse.
			startCheckTime = DateTime.Parse(FormDL4.JointReport.strDateAndTime); 
			// Zeroed so that MonitorData's limits count from this start.
			FormDL4.ElapsedTimeMilliseconds = 0;
			FormDL4.ResetStopWatch();
			FormDL4.NumDataPoints = 0;
			// At index 0 this sets the bead target and current pressure and moves on to 1.
			CheckDemoModePressure();
			labelEventLog.Text = "";
			strTimeElapsed = ""; 
			bFormLoaded = true;
		}
		
		/// <summary>
		/// Does nothing unless demo mode is on. Each call sets the next target pressure and
		/// DemoIncr as 11% of the step from the previous target. Example: bead 100 and soak 300
		/// give (300 - 100) * 11 / 100 = 22.
		/// </summary>
		void CheckDemoModePressure()
		{
			if (FormDL4.bDemoMode)
			{
				switch (DemoPressureInx)
				{
					case 0:
						FormDL4.demoPressurePSI = FormDL4.DemoBeadPSI;
						// Only the bead phase also sets the current pressure directly, cast to
						// short.
						FormDL4.CurrentPressureInPSI = (short)FormDL4.DemoBeadPSI;
						FormDL4.DemoIncr = 0; 
						DemoPressureInx ++;
						break;
					case 1:
						FormDL4.demoPressurePSI = FormDL4.DemoSoakPSI;
						FormDL4.DemoIncr = (FormDL4.DemoSoakPSI-FormDL4.DemoBeadPSI) * 11 / 100; 
						DemoPressureInx ++;
						break;
					case 2:
						// A fuse pressure of 0 skips the fuse phase and steps from soak straight
						// to cool.
						if (FormDL4.DemoFusePSI > 0)
						{
							FormDL4.demoPressurePSI = FormDL4.DemoFusePSI;
							FormDL4.DemoIncr = (FormDL4.DemoFusePSI-FormDL4.DemoSoakPSI) * 11 / 100; 
						}
						else
						{
							FormDL4.demoPressurePSI = FormDL4.DemoCoolPSI;
							FormDL4.DemoIncr = (FormDL4.DemoCoolPSI-FormDL4.DemoSoakPSI) * 11 / 100; 
						}
						DemoPressureInx ++;
						break;
					case 3:
						if (FormDL4.DemoCoolPSI > 0)
						{
							FormDL4.demoPressurePSI = FormDL4.DemoCoolPSI;
							if (FormDL4.DemoFusePSI > 0)
							{
								FormDL4.DemoIncr = (FormDL4.DemoCoolPSI-FormDL4.DemoFusePSI) * 11 / 100; 
							}
							else
							{
								FormDL4.DemoIncr = (FormDL4.DemoCoolPSI-FormDL4.DemoSoakPSI) * 11 / 100; 
							}
							// With a cool phase the cycle wraps to bead. Without one the target
							// goes back to bead, the index goes to 1 so soak comes next, and
							// DemoIncr keeps its last value.
							DemoPressureInx = 0;
						}
						else
						{
							FormDL4.demoPressurePSI = FormDL4.DemoBeadPSI;
							DemoPressureInx = 1;
						}
						break;
				} 
			}
		}
		
		/// <summary>
		/// In demo mode, each stopwatch reset also advances to the next demo pressure.
		/// </summary>
		private void menuItemResetSW_Click(object sender, System.EventArgs e)
		{
			FormDL4.ResetStopWatch();
			CheckDemoModePressure();
		}

		/// <summary>
		/// Tapping the point count toggles the display language and relabels the form.
		/// </summary>
		private void linkLabelNumDataPts_Click(object sender, System.EventArgs e)
		{
			FormDL4.ToggleDisplayLanguage();
			this.SetupFormSettingText();
		} 

		private void inputPanelLogging_EnabledChanged(object sender, System.EventArgs e)
		{
			if (bFormLoaded)inputPanelLogging.Enabled = false; 
		}

		private void StopPowerMonitor()
		{
			// bNotificationStopped makes the teardown run at most once.
			if(!bNotificationStopped)
			{
				CloseQandStopPowerNotification(); 
			}
		}

		/// <summary>
		/// Returns false without starting the thread if the queue API is missing. The writer end of
		/// "PowerEventWaitQueue" is opened here, with bReadAccess 0, and the worker opens the
		/// reader end by the same name. Only PBT_RESUME is requested.
		/// </summary>
		private bool StartPowerMonitor()
		{ 
			bNotificationStopped = false; 
			m_hEvtQuit = CreateEvent(0, true, false, null);
			m_th = new Thread(new ThreadStart(WaitThreadProc));
			try 
			{
				m_hQueue = CreateMsgQueue("PowerEventWaitQueue", new MSGQUEUEOPTIONS());
			}
			catch (MissingMethodException) 
			{
				MessageBox.Show("This application uses API not available on current platform. Supported platforms are Windows CE.NET 4.1 devices, such as Windows Mobile 2003", "Error"); 
				return false; 
			}

			m_th.Start(); 
			hNotif = RequestPowerNotifications(m_hQueue, PowerEventType.PBT_RESUME); 
			return true;
		}

		/// <summary>
		/// Each step has its own try, so a failure still lets the later steps run.
		/// </summary>
		private void CloseQandStopPowerNotification()
		{ 
			bNotificationStopped = true; 
			try 
			{
				hNotif = StopPowerNotifications(hNotif); 
			}
			catch
			{
				MessageBox.Show("Error calling StopPowerNotifications(m_hQueue) in CloseQandStopPowerNotification()"); 
			}
			// The quit event is set before the abort, so the worker may still end by itself.
			try
			{			
				EventModify(m_hEvtQuit, EVENT_SET);
			}
			catch
			{
				MessageBox.Show("Error calling EventModify(m_hEvtQuit, EVENT_SET) in CloseQandStopPowerNotification()"); 
			}
			try
			{
				m_th.Abort(); 
			}			 
			catch
			{
				MessageBox.Show("Error in m_th.Abort() in CloseQandStopPowerNotification()"); 
			}
			try 
			{
				// Closes only this writer queue handle; the worker closes its reader handle and
				// the quit event.
				CloseMsgQueue(m_hQueue); 
			}
			catch
			{
				MessageBox.Show("Error calling CloseHanlde(m_hQueue) in CloseQandStopPowerNotification()"); 
			}
		}

		/// <summary>
		/// Runs on the UI thread through Invoke because it closes the form.
		/// </summary>
		private void PowerResumeDetected(object sender, EventArgs e)
		{
			FormDL4.strDiagnosticLog = FormDL4.strDiagnosticLog + "Power Resume Detected" + "\r\n" ;
			StopLogging();
		}

		private void WaitThreadProc()
		{
			MSGQUEUEOPTIONS msgOptions; 
			int dwBytesReceived, dwFlags; 
			IntPtr hQueue; 
			msgOptions = new MSGQUEUEOPTIONS(); 
			msgOptions.bReadAccess = 1;				
			// Reader end of the same named queue, with the defaults of 20 messages of 100 bytes.
			hQueue = CreateMsgQueue("PowerEventWaitQueue", msgOptions);
			// The quit event is polled without waiting, and the queue is waited on for 100 ms, so
			// a quit is noticed within about 100 ms. The handles are closed in finally, so also
			// when CloseQandStopPowerNotification aborts the thread.
			try
			{
			while(WaitForSingleObject(m_hEvtQuit, 0) != WAIT_OBJECT_0) 
			{
				if(WaitForSingleObject(hQueue, 100) == WAIT_OBJECT_0) 
				{						
					// The message is read to empty the queue but not inspected, so any message
					// that arrives stops logging.
					POWER_BROADCAST PwrBc = new POWER_BROADCAST(1024);
					ReadMsgQueue(hQueue, PwrBc.Data, PwrBc.Data.Length, out dwBytesReceived, 0, out dwFlags);										
					this.Invoke(new EventHandler(this.PowerResumeDetected));
				}
			}
			}
			finally
			{
			try{CloseHandle(hQueue);}catch{MessageBox.Show("Error CloseHandle(hQueue) in WaitThreadProc()"); }
			try{CloseHandle(m_hEvtQuit);}catch {MessageBox.Show("Error CloseHanlde(m_hEvtQuit) in WaitThreadProc()"); }
			}
		} 

		#region power_monitor_fields
		/// <summary>
		/// Sequential layout lets it be marshalled to CreateMsgQueue; dwSize is the marshalled size
		/// of this class.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		class MSGQUEUEOPTIONS
		{
			public int dwSize ;
			public int dwFlags ;
			public int dwMaxMessages;
			public int cbMaxMessage ;
			public int bReadAccess;

			public MSGQUEUEOPTIONS() 
			{
				dwSize = Marshal.SizeOf(typeof(MSGQUEUEOPTIONS)); 
				dwFlags = 0; 
				dwMaxMessages = 20;
				cbMaxMessage = 100;
				bReadAccess = 0;
			}
		} 

		/// <summary>
		/// Interprets a raw message: Message at offset 0, Flags at 4, Length at 8 and state bytes
		/// from 12.
		/// </summary>
		class POWER_BROADCAST 
		{
			byte[] m_data; 

			public POWER_BROADCAST(int size) 
			{
				m_data = new byte[size]; 
			}

			public byte[] Data 
			{
				get { return m_data; }
			}

			public PowerEventType Message
			{
				get { 
					return (PowerEventType)BitConverter.ToInt32(m_data, 0); }
			}

			public PowerState Flags
			{
				get { return (PowerState)BitConverter.ToInt32(m_data, 4); }
			}
			
			public int Length 
			{
				get { return BitConverter.ToInt32(m_data, 8);}
			}

			public byte[] SystemPowerState 
			{
				get {
					// Example: Length 10 copies bytes 12 to 21. BlockCopy throws if 12 + Length
					// exceeds the buffer.
					byte[] pState = new byte[this.Length];
					System.Buffer.BlockCopy(m_data, 12, pState, 0, this.Length);

					return pState;
				}
			}
		}

		/// <summary>
		/// Flags values that can be combined bitwise; StartPowerMonitor registers PBT_RESUME only.
		/// </summary>
		[Flags]
		enum PowerEventType : int 
		{
			PBT_TRANSITION = 0x00000001,
			PBT_RESUME = 0x00000002,
			PBT_POWERSTATUSCHANGE = 0x00000004,
			PBT_POWERINFOCHANGE = 0x00000008,
		}

		[Flags]
		enum PowerState : int
		{
			POWER_STATE_ON = 0x00010000,
			POWER_STATE_OFF = 0x00020000,
			POWER_STATE_CRITICAL = 0x00040000,
			POWER_STATE_BOOT = 0x00080000,
			POWER_STATE_IDLE = 0x00100000,
			POWER_STATE_SUSPEND = 0x00200000,
			POWER_STATE_RESET = 0x00800000,
		}

		[DllImport("coredll")]
		static extern IntPtr CreateMsgQueue( string Name, MSGQUEUEOPTIONS Options);

		[DllImport("coredll")]
		static extern bool ReadMsgQueue( IntPtr hMsgQ, byte[] lpBuffer, int cbBufferSize, out int lpNumberOfBytesRead, int dwTimeout, out int pdwFlags) ;

		[DllImport("coredll")]
		static extern bool CloseMsgQueue(IntPtr hHandle);

		[DllImport("coredll")]
		static extern IntPtr CreateEvent( int dwReserved1, bool bManualReset, bool bInitialState, string Name); 

		[DllImport("coredll")]
		static extern bool EventModify( IntPtr hEvent, int func);

		[DllImport("coredll")]
		static extern bool CloseHandle(IntPtr h) ;

		[DllImport("coredll")]
		static extern IntPtr RequestPowerNotifications( IntPtr hMsgQ, PowerEventType Flags);

		[DllImport("coredll")]
		static extern IntPtr StopPowerNotifications(IntPtr hMsgQ);

		[DllImport("coredll")]
		static extern int WaitForSingleObject( IntPtr hHandle, int dwMilliseconds);

		/// <summary>
		/// WaitForSingleObject returns WAIT_OBJECT_0 when the handle is signaled; EVENT_SET is the
		/// code EventModify uses to signal.
		/// </summary>
		const int WAIT_OBJECT_0 = 0;		
		const int EVENT_SET = 0x00000003;

		/// <summary>
		/// A manual-reset event that starts unsignaled. It is set by CloseQandStopPowerNotification
		/// and closed by the worker.
		/// </summary>
		IntPtr m_hEvtQuit; 
		Thread m_th;
		IntPtr m_hQueue; 
		IntPtr hNotif; 
		/// <summary>
		/// Set to false by StartPowerMonitor and to true at the start of the teardown.
		/// </summary>
		bool bNotificationStopped; 
		#endregion
		
	}
}
