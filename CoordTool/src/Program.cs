/*
 * Reads CoordSettings.txt from the executable's folder into Document.Instance, then sets the
 * thread's UI and formatting cultures from Document's language strings before opening the main
 * form (or, with the argument cors, the CORS check window), so the chosen language applies.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace CoordTool
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            string startpath = Application.ExecutablePath;
            // Keeps the trailing backslash, e.g. "C:\Tools\CoordTool.exe" becomes "C:\Tools\".
            startpath = startpath.Substring(0, startpath.LastIndexOf(@"\")+1);
            if (!File.Exists(startpath + "CoordSettings.txt"))
            {
                // Startup continues without the settings file.
                MessageBox.Show("CoordSettings.txt is missing");
            }
            else
            {
                StreamReader sr = new StreamReader(startpath + "CoordSettings.txt");
                try
                {
                    Document.Instance.Read(sr);
                }
                catch (Exception ex)
                {
                    // A read error is shown but does not stop startup; finally still closes the
                    // reader.
                    MessageBox.Show(ex.Message);
                }
                finally
                {
                    sr.Close();
                }
            }
            // Set before frmMain is created, so its resources load in this culture.
            System.Threading.Thread.CurrentThread.CurrentUICulture = System.Globalization.CultureInfo.CreateSpecificCulture(Document.GetLanguageString());
            System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.CreateSpecificCulture(Document.GetThreadLanguageString());
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // "CoordTool.exe cors" opens the CORS check window instead of the main window.
            Application.Run(args.Length > 0 && args[0] == "cors" ? (Form)new frmCORSConvert2() : new frmMain());
        }
    }
}
