using System;
using System.Runtime.InteropServices;

namespace DL4m
{
    /// <summary>
    /// While the program runs, the Nomad's Start button is taken away so the operator stays in
    /// DL4m; Exit gives it back. Where there is no task bar window nothing is done.
    /// </summary>
    public class SetupNomad
    {
        [DllImport("coredll.dll")]
        private static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        [DllImport("coredll.dll")]
        private static extern bool EnableWindow(IntPtr hWnd, bool bEnable);

        public void SetupNomadRegistries()
        {
            EnableTaskBar(false);
        }

        public void EnableStartButton()
        {
            EnableTaskBar(true);
        }

        void EnableTaskBar(bool bEnable)
        {
            IntPtr hTaskBar = FindWindow("HHTaskBar", null);
            if (hTaskBar != IntPtr.Zero) EnableWindow(hTaskBar, bEnable);
        }
    }
}
