/*
 * Runs Tools > Update Software end to end against a local Python update server that offers a
 * chosen version. A newer version must be downloaded into the Documents folder and must hide the
 * form. The same version must leave no file and show the up-to-date status text. Each test deletes
 * the server's temporary folder and any setup file downloaded.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using DL4m;
using Xunit;

public class ToolsTests
{
    static readonly BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

    // Tools > Update Software against stubs/updateserver.py offering the given version; the stand-in is
    // the web proxy, as http_proxy makes it for the program. Returns the form and the server's folder.
    static FormTools UpdateSoftware(string version, out string folder)
    {
        string dir = AppDomain.CurrentDomain.BaseDirectory;
        while (!File.Exists(Path.Combine(dir, "stubs/updateserver.py"))) dir = Path.GetDirectoryName(dir);
        folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        var psi = new ProcessStartInfo("python3", "\"" + Path.Combine(dir, "stubs/updateserver.py") + "\" --port 0 --folder \""
            + folder + "\" --version " + version) { UseShellExecute = false, RedirectStandardOutput = true };
        IWebProxy proxy = WebRequest.DefaultWebProxy;
        using (Process server = Process.Start(psi))
        {
            try
            {
                // The server starts with port 0 and prints the port it bound as the second
                // space-separated word of its first output line.
                WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + server.StandardOutput.ReadLine().Split(' ')[1]);
                var f = new FormTools();
                f.Show();
                typeof(FormTools).GetMethod("menuItemUpdateSoftware_Click", Private).Invoke(f, new object[] { null, EventArgs.Empty });
                // The timer tick is invoked by hand, so the check and any download must finish
                // inside these two calls; the finally block then restores the proxy and stops the
                // server.
                typeof(FormTools).GetMethod("timerTools_Tick", Private).Invoke(f, new object[] { null, EventArgs.Empty });
                return f;
            }
            finally
            {
                WebRequest.DefaultWebProxy = proxy;
                server.Kill();
            }
        }
    }

    static string SetupFile(FormTools f)
    {
        // The setup file lands in the Personal special folder, under the name the form chose.
        return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), f.strSetupFileName);
    }

    [Fact]
    public void NewerVersionIsDownloadedIntoDocuments()
    {
        string folder;
        FormTools f = UpdateSoftware("115", out folder);
        try
        {
            Assert.True(f.bNewSetupFile);
            Assert.False(f.Visible);
            Assert.Equal(File.ReadAllBytes(Path.Combine(folder, "downloads/SetupDL4mV115.CAB")), File.ReadAllBytes(SetupFile(f)));
        }
        finally
        {
            File.Delete(SetupFile(f));
            f.Dispose();
            Directory.Delete(folder, true);
        }
    }

    [Fact]
    public void SameVersionIsUpToDate()
    {
        string folder;
        FormTools f = UpdateSoftware("114", out folder);
        try
        {
            Assert.False(f.bNewSetupFile);
            Assert.False(File.Exists(SetupFile(f)));
            Assert.Equal(FormDL4.GetDisplayText(196), ((Label)typeof(FormTools).GetField("labelStatus", Private).GetValue(f)).Text);
        }
        finally
        {
            f.Dispose();
            Directory.Delete(folder, true);
        }
    }
}
