/*
 * Starts the single-instance desktop app on an STA thread, with the UI culture taken from
 * CultureSwitcher. Before the main form runs it installs handlers for unhandled exceptions on the
 * UI thread and in the app domain. Both handlers log the exception and try to upload zipped log
 * files. A second running copy with the same process name shows a message and kills itself.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.Reflection;
using System.IO;
using System.Linq;
using System.Diagnostics;
using pribera.Loc;

namespace pribera
{
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            // The name is written into the exception log to show which thread failed.
            Thread.CurrentThread.Name = "Main thread";
            Application.ThreadException += Application_ThreadException;
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
            Thread.CurrentThread.CurrentUICulture = CultureSwitcher.GetCulture();
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            string appLocation = Assembly.GetEntryAssembly().Location;
            string appName = Path.GetFileNameWithoutExtension(appLocation);
            // The count includes this process, so more than one means another copy is already
            // running. The check happens before Application.Run, so no form is shown.
            if (Process.GetProcessesByName(appName).Count() > 1)
            {
                MessageBox.Show(S.P01Multiple_instances);
                Process.GetCurrentProcess().Kill();
            }

            Application.Run(new Form1());
        }

        private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            Exception ex = e.Exception;
            logExceptionAndUploadLogFiles(ex);
        }

        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            Exception ex = (Exception)e.ExceptionObject;
            logExceptionAndUploadLogFiles(ex);
        }

        /// <summary>
        /// Each step after logging is wrapped in try/catch, so a failure while reporting does not
        /// raise a new exception from inside the handler. errTypeStr keeps "Exception" if the type
        /// name cannot be read.
        /// </summary>
        private static void logExceptionAndUploadLogFiles(Exception err)
        {
            LogWriter.LogException("Unhandled exception from thread: " + Thread.CurrentThread.Name, err);
            long zipFileSize = 0;
            string errTypeStr = "Exception";
            try
            {
                errTypeStr = err.GetType().ToString();
            }
            catch (Exception)
            {
            }

            try
            {
                LogFileUploader.UploadZippedGRLogFiles(errTypeStr, out zipFileSize);
            }
            catch (Exception)
            {
            }
        }
    }
}
