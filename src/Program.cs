namespace UniversalInstaller
{
    using System;
    using System.Windows.Forms;

    internal static class Program
    {
        /// <summary>
        /// Downloads the project config and the page backgrounds, then runs the installer form.
        /// </summary>
        [STAThread]
        internal static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            Project project = Project.Instance;
            project.GetPage1BgImage();
            project.GetPage2BgImage();

            Form1 form = new Form1();

            // The form closes itself in its constructor when the browser version is unknown.
            if (!form.IsDisposed)
            {
                Application.Run(form);
            }
        }
    }
}
