using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DL4m;
using Xunit;

public class ReportTests : IDisposable
{
    readonly string folder = Path.Combine(Path.GetTempPath(), "ReportTests-" + Guid.NewGuid().ToString("N"));

    public ReportTests()
    {
        Directory.CreateDirectory(folder);
        FormDL4.strDefaultFolder = folder;
    }

    public void Dispose()
    {
        Directory.Delete(folder, true);
    }

    /// <summary>
    /// Logs a joint as the program does: the wizard's values in appRegistry and FormDL4's statics,
    /// the samples in JointReport, then PrepareDataForNewReportFile and WriteToFile. Answers the
    /// path FormOpenFileDlg builds for the file.
    /// </summary>
    static string LogJoint(string notes, short[] psi)
    {
        AppRegistry reg = FormDL4.appRegistry;
        reg.OperatorID = "Иван Петров";
        reg.JointNumber = 12;
        reg.PressureUnitInx = 0;
        reg.FusionTypeSpecCode = 1;
        reg.RecBeadTime = "1.0mm";
        reg.RecSoakTime = "0:01:30";
        reg.RecOpenCloseTime = "0:00:10";
        reg.RecFuseTime = "-----";
        reg.RecCoolTime = "0:11:00";
        reg.MaxCoolPressurePSI = 180;
        reg.Notes = notes;
        FormDL4.strDragPressure = "30";
        FormDL4.MaxPressurePSI = psi.Max();

        ReportFile report = FormDL4.JointReport;
        report.InitReportFileData();
        report.SetLogStartFileDateAndTime();
        for (int i = 0; i < psi.Length; i++)
        {
            report.aListTimeMS.Add(i * 100);
            report.aListPressurePSI.Add(psi[i]);
        }
        report.PrepareDataForNewReportFile();
        report.WriteToFile();

        string name = Path.GetFileName(Directory.GetFiles(FormDL4.strDefaultFolder, "*.dl4").Single());
        Assert.Equal("DL4 " + DateTime.Parse(report.strDateAndTime).ToString("yyyy-MM-dd HH-mm-ss") + ".dl4", name);
        return FormDL4.strDefaultFolder + @"\DL4 " + name.Substring(4);
    }

    [Fact]
    public void LoggedReportIsReadBackAsOpenReadsIt()
    {
        string notes = "Сварка OK\r\n第二行 C:\\n";
        string path = LogJoint(notes, new short[] { FusionCalc.NOT_CONNECTED, 20, 250, 246 });
        ReportFile report = FormDL4.JointReport;
        string started = report.strDateAndTime;

        report.InitReportFileData();
        Assert.True(report.ReadFromFile(path));

        Assert.Equal(started, report.strDateAndTime);
        Assert.Equal("Иван Петров", report.strOperatorNumber);
        Assert.Equal(12, report.JointNumber);
        Assert.Equal(notes, report.strNotes);
        Assert.Equal("30 psi", report.strDragPressure);
        Assert.Equal(250, report.MaxPressurePSI);
        Assert.Equal(180, report.MaxCoolPressurePSI);
        Assert.Equal(new[] { 0, 100, 200, 300 }, report.aListTimeMS.Cast<int>());
        Assert.Equal(new short[] { FusionCalc.NOT_CONNECTED, 20, 250, 246 }, report.aListPressurePSI.Cast<short>());
        // A bead size gives no bead time; the rest add up to the spec's total.
        Assert.Equal(0, report.MinBeadTimeInSeconds);
        Assert.Equal(90, report.MinSoakTimeInSeconds);
        Assert.Equal(90 + 10 + 660, report.TotalSpecTimeInSeconds);
        Assert.True(report.bSpecRangesAvailable);

        // Sidewall: no standard gives ranges.
        FormDL4.appRegistry.FusionTypeSpecCode = 7;
        report.PrepareDataForNewReportFile();
        Assert.False(report.bSpecRangesAvailable);
    }

    [Fact]
    public void ReportNamedOnTheCommandLineOpensAsTheProgramStarts()
    {
        string path = LogJoint("", new short[] { 0, 100 });
        try
        {
            var seen = Ui.Answer(() => typeof(FormDL4).Assembly.EntryPoint.Invoke(null, new object[] { new[] { path } }));
            Assert.Equal(new[] { FormDL4.GetDisplayText(67), "DL4m v1.1.4" }, seen);
        }
        finally { FormDL4.strReportFileToOpen = ""; }
    }

    [Fact]
    public void OtherDataVersionAndMissingFileAreRefused()
    {
        string path = LogJoint("", new short[] { 0, 100 });
        string[] lines = File.ReadAllLines(path);
        lines[0] = "DL4-000";
        File.WriteAllLines(path, lines);
        ReportFile report = FormDL4.JointReport;
        bool bRead = true;

        report.InitReportFileData();
        var seen = Ui.Answer(() => bRead = report.ReadFromFile(path), DialogResult.OK);
        Assert.False(bRead);
        Assert.Contains(FormDL4.GetDisplayText(159), Assert.Single(seen));

        bRead = true;
        seen = Ui.Answer(() => bRead = report.ReadFromFile(Path.Combine(folder, "DL4 none.dl4")));
        Assert.False(bRead);
        Assert.Empty(seen);
    }

    [Fact]
    public void AppendedNotesKeepTheLoggedSamples()
    {
        short[] logged = { 100, 102, 99, 101, 100, 100 };
        string path = LogJoint("First", logged);

        // FormReport smooths the samples in memory when it loads.
        Ui.Answer(() => new FormReport().ShowDialog());
        Assert.NotEqual(logged, FormDL4.JointReport.aListPressurePSI.Cast<short>());

        FormAppendNotes dlg = new FormAppendNotes();
        dlg.textBoxNotes.Text = FormDL4.JointReport.strNotes;
        Invoke(dlg, "FormAppendNotes_Load");
        ((TextBox)typeof(FormAppendNotes).GetField("textBoxAppend", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dlg)).Text = "Добавлено";
        Invoke(dlg, "buttonAppend_Click");
        Assert.True(dlg.bNotesAppended);

        ReportFile report = FormDL4.JointReport;
        report.InitReportFileData();
        Assert.True(report.ReadFromFile(path));
        Assert.Equal("First\r\nДобавлено", report.strNotes);
        Assert.Equal(logged, report.aListPressurePSI.Cast<short>());
    }

    /// <summary>
    /// FormDL4 as Open... uses it: the report folder in the documents folder, emptied first.
    /// </summary>
    static FormDL4 MainWithEmptyReportFolder()
    {
        FormDL4 main = new FormDL4();
        typeof(FormDL4).GetMethod("CreateReportFolder", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main, null);
        foreach (string file in Directory.GetFiles(FormDL4.strDefaultFolder)) File.Delete(file);
        return main;
    }

    static Action<Form> Tap(int item, Action<ListBox> look)
    {
        return f =>
        {
            ListBox list = f.Controls.OfType<ListBox>().Single();
            look(list);
            list.SelectedIndex = item < 0 ? list.Items.Count + item : item;
        };
    }

    [Fact]
    public void JointLoggedOnTheLoggingScreenIsSavedAndOpenListsItNewestFirstAndOpensIt()
    {
        using (FormDL4 main = MainWithEmptyReportFolder())
        {
            File.WriteAllText(Path.Combine(FormDL4.strDefaultFolder, "DL4 2001-01-01 00-00-00.dl4"), "DL4-001\n");
            FormLogging logging = (FormLogging)typeof(FormDL4).GetField("dlgLogging", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(main);
            typeof(FormDL4).GetMethod("InitBeforeLogging", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main, null);
            logging.Show();
            foreach (short psi in new short[] { 100, 300, 150 })
                DataLoggerTests.Receive(main, DataLoggerTests.Frame(60, 10, 0, (byte)(psi >> 8), (byte)psi));
            Invoke(logging, "menuItemYes_Click");                  // Stop
            Assert.False(logging.Visible);

            string[] items = null;
            var seen = Ui.Answer(() => Invoke(main, "menuItemOpen_Click"),
                Tap(0, list => items = list.Items.Cast<string>().ToArray()), DialogResult.Cancel);
            Assert.Equal(DateTime.Parse(FormDL4.JointReport.strDateAndTime).ToString("yyyy-MM-dd HH-mm-ss") + ".dl4", items[0]);
            Assert.Equal(new[] { "2001-01-01 00-00-00.dl4", "Delete All Reports..." }, items.Skip(1));
            Assert.Equal(new[] { "Open...", FormDL4.GetDisplayText(67) }, seen);
            Assert.Equal(new short[] { 100, 100, 300, 300, 150, 150 }, FormDL4.JointReport.aListPressurePSI.Cast<short>());
        }
    }

    [Fact]
    public void OpenWithNoReportsSaysSoAndDeleteAllAsksTwice()
    {
        using (FormDL4 main = MainWithEmptyReportFolder())
        {
            Assert.Equal(new[] { "Open...|No Report Files!" }, Ui.Answer(() => Invoke(main, "menuItemOpen_Click")));

            LogJoint("", new short[] { 0, 100 });
            var seen = Ui.Answer(() => Invoke(main, "menuItemOpen_Click"), Tap(-1, list => { }), DialogResult.Yes, DialogResult.Yes);
            Assert.Equal(new[] { "Open...", "Please Confirm|Delete all reports?", "Please Confirm|Are you sure you want to delete all reports?" }, seen);
            Assert.False(Directory.Exists(FormDL4.strDefaultFolder));
        }
    }

    static void Invoke(Form form, string handler)
    {
        form.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
    }
}
