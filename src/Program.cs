using System;
using System.Windows.Forms;



namespace DL4m
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [MTAThread]

        static void Main(string[] args)
        {
            if (args.Length > 0) FormDL4.strReportFileToOpen = args[0];
            // Runs FormDL4 on the calling thread until that form closes, which ends the program.
            Application.Run(new FormDL4());
      }
   }
}
