/*
 * Starts the desktop application. It returns at once if Utils.AlreadyRunning reports true.
 * Otherwise it sends trace output to the default log file, logs the version, sets the thread
 * cultures, checks the service and runs the main form. The "-configure" argument or a missing
 * config opens the form in configuration mode, and "-startup" starts it minimized.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using System.Diagnostics;
using System.Globalization;
using System.Reflection;
using StorageViewCommon;

namespace StorageView
{
    static class Program
    {
        ///<summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // This runs before the listener is added, so an early exit writes nothing to the log.
            if (Utils.AlreadyRunning())
                return;
            Trace.Listeners.Add(new TextWriterTraceListener(StorageViewConfig.getDefaultLogFileName()));
            // Flushing on each write keeps logged lines on disk even if the process ends without
            // closing the listener.
            Trace.AutoFlush = true;
            Utils.LogInfo("Starting StorageVIEW...");
            // Any failure while reading the version is swallowed, so it never stops startup.
            try
            {
                Version version = Assembly.GetExecutingAssembly().GetName().Version;
                Utils.LogInfo(String.Format("Product name: {0}, Product Version: {1}.{2}.{3}.{4}",
                    Application.ProductName, version.Major, version.Minor,
                    version.Build, version.Revision));
                
            }
            catch
            {
            }
            // Invariant culture keeps number and date formatting independent of the user's locale,
            // while UI text follows the installed culture.
            System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
            System.Threading.Thread.CurrentThread.CurrentUICulture = System.Globalization.CultureInfo.InstalledUICulture;
            
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // A failed service check is only logged, and the form still opens.
            try
            {
                Utils.CheckService();
            }
            catch (Exception ex)
            {
                Utils.LogError("Service error", ex);
            }

            // Only args[0] is tested, so "-configure" and "-startup" each take effect only when
            // given first.
            bool configure = (args.Length > 0 && args[0] == "-configure") 
                            || !StorageViewConfig.configExists();

            Form mainForm = StorageView.mainForm.getMainForm(configure);


            if (args.Length > 0 && args[0] == "-startup")
            {
                // Minimizing before Application.Run makes the form first appear minimized.
                if (mainForm != null)
                {
                    mainForm.WindowState = FormWindowState.Minimized;
                }
            }
            Application.Run(mainForm);
        }

    }
}
