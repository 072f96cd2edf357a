/*
 * Starts the app: builds the main form first, because its user, app and version fields feed the
 * update form and MyUtil, then runs the update form.
 */
using System;
using System.Windows.Forms;

namespace Config
{
    static class Program
    {
        public static FormMain iUI = null;
        public static FormUpdate iFu = null;

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            iUI = new FormMain();
            iFu = new FormUpdate(iUI.guser + iUI.gapp, iUI.gapp);
            MyUtil.setVer(iUI.gver);
            Application.Run(iFu);
            // The main form runs only if the update form did not set bexit.
            if (iFu.bexit==false)
            {
                Application.Run(iUI);
            }
        }
    }
}
