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

        static void Main()
        {
            // Runs FormDL4 on the calling thread until that form closes, which ends the program.
            Application.Run(new FormDL4());
      }
   }
}
