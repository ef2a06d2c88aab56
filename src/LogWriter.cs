/*
 * Records log entries in memory, appends them to a log file and notifies listeners. Each public
 * Log method builds a multi-line entry from its input, adds a trailer line from
 * buildTimeStampString, and passes the result to addLogItem. addLogItem adds the entry to logs,
 * writes and flushes it to the file, then raises NewLogAdded with the entry as sender. All state
 * is static and shared by every caller, and the file is opened when the class is first used.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics; // logging
using System.Text; // stringbuilder
using pribera;

namespace pribera
{
   
    public static class LogWriter
    {
        // member variables
        public static List<String> logs = new List<String>(); // list of logs

        /// <summary>
        /// Static field initializers run in textual order, so this name is assigned before the
        /// StreamWriter on the next line uses it.
        /// </summary>
        public static String LOG_FILE_NAME = "pribera5.log";
        /// <summary>
        /// StreamWriter(string) creates the file, or overwrites an existing one, relative to the
        /// current working directory.
        /// </summary>
        static StreamWriter streamWriter = new StreamWriter(LOG_FILE_NAME);

        static Process currentProcess = Process.GetCurrentProcess();
        /// <summary>
        /// Starting at 0 makes the first trailer include the memory size, since a running process
        /// never has a zero working set.
        /// </summary>
        static long lastMemorySize = 0;

        // events
        public static event EventHandler NewLogAdded;

        /// <summary>
        /// Order: the entry goes to the in-memory list, then to disk with a Flush so it survives a
        /// crash, then to listeners, which receive the text as sender and null event args.
        /// </summary>
        private static void addLogItem(String logItem)
        {
            logs.Add(logItem);

            streamWriter.WriteLine(logItem);
            streamWriter.Flush();

            // No one is subscribed while no EventLog window is open, so the event is only raised
            // when a handler exists.
            if (NewLogAdded != null)
            {
                NewLogAdded(logItem, null);
            }
        }

        // member methods
        public static void LogException(string description, Exception err)
        {
            StringBuilder logItem = new StringBuilder();
            logItem.AppendLine("   !!Exception!!   " + description);
            // Exception.ToString() includes the type, message and stack trace.
            logItem.AppendLine(err.ToString());
            logItem.AppendLine("Source: " + err.Source);
            logItem.AppendLine("TargetSite: " + err.TargetSite);
            logItem.AppendLine(buildTimeStampString("Exception"));
            String logItemStr = logItem.ToString();

            addLogItem(logItemStr);
        }

        public static void LogHandledException(String handledErrMsg)
        {
            StringBuilder logItem = new StringBuilder();
            logItem.AppendLine(handledErrMsg);
            logItem.AppendLine(buildTimeStampString("Handled excption"));
            String logItemStr = logItem.ToString();

            addLogItem(logItemStr);
        }

        public static void LogProgress(String progress)
        {
            StringBuilder logItem = new StringBuilder();
            logItem.AppendLine(progress);
            logItem.AppendLine(buildTimeStampString("Progress"));
            String logItemStr = logItem.ToString();

            addLogItem(logItemStr);
        }

        public static void LogStringList(List<string> stringList)
        {
            StringBuilder logItem = new StringBuilder();
            // An empty list produces an entry holding only the trailer line.
            foreach (string str in stringList)
            {
                logItem.AppendLine(str);
            }
            logItem.AppendLine(buildTimeStampString("String list"));

            addLogItem(logItem.ToString());
        }

        public static void LogPrompt(String prompt)
        {
            StringBuilder logItem = new StringBuilder();
            logItem.AppendLine(prompt);
            logItem.AppendLine(buildTimeStampString("GUI Prompt"));
            String logItemStr = logItem.ToString();

            addLogItem(logItemStr);
        }

        private static String buildTimeStampString(String logType)
        {
            // "hh" is a 12-hour clock with no AM/PM and no date, so 13:05:09.1234 and
            // 01:05:09.1234 both print as "01:05:09.1234".
            String time = DateTime.Now.ToString("hh:mm:ss.ffff");
            long memSize;
            // A fresh Process object is taken and disposed each time so WorkingSet64 is read anew.
            using (Process process = Process.GetCurrentProcess())
            {
                memSize = process.WorkingSet64;
            }
            // Memory is shown only when it changed since the previous trailer: "@@Progress:
            // T=01:05:09.1234, M=<size>" when changed, otherwise just "@@Progress:
            // T=01:05:09.1234".
            if (lastMemorySize != memSize)
            {
                lastMemorySize = memSize;
                String memSizeStr = SharePodLib.Parsers.Helpers.GetFileSizeString(lastMemorySize, 2);
                return String.Format("@@{0}: T={1}, M={2}", logType, time, memSizeStr);
            }
            else
                return String.Format("@@{0}: T={1}", logType, time);

        }

        /// <summary>
        /// Logs only the formatted working-set size of the cached process object, with no timestamp
        /// trailer.
        /// </summary>
        private static void logProcessMemoryUsage()
        {
            long memSize = currentProcess.WorkingSet64;
            String curMemSizeStr = SharePodLib.Parsers.Helpers.GetFileSizeString(memSize, 2);
            addLogItem(curMemSizeStr);
        }

    }
}
