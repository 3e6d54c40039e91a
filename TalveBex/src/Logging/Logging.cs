using System;
using System.IO;
using System.Diagnostics;

namespace TalveBex.Logging
{
    /// <summary>
    /// A logging class, that is used, to write useful info, into a log file.
    /// </summary>
    public class Logging
    {
        #region Methods

        /// <summary>
        /// Is used to write info to log file. 
        /// </summary>
        /// <param name="assemblyInfoLocation">Used to get assembly location for product information.</param>
        /// <param name="logText">The text that needs saving to log file.</param>
        /// <returns></returns>
        public static int WriteToLogFile(string assemblyInfoLocation, string logText)
        {
            // Appends to AppData\Company\Product\Logs\{month}-{year}-LogFile.txt. Returns 1 on
            // success, -1 on any exception.
            try
            {
                // Uses the current culture's date format. WriteLine adds another newline, so
                // entries are separated by a blank line.
                logText = DateTime.Now + " - " + logText + Environment.NewLine;
                string companyFolder = FileVersionInfo.GetVersionInfo(assemblyInfoLocation).CompanyName;
                String productFolder = FileVersionInfo.GetVersionInfo(assemblyInfoLocation).ProductName;

                // An empty company or product name drops that folder level instead of leaving a
                // double backslash.
                companyFolder = companyFolder.Length > 0 ? "\\" + companyFolder : "";
                productFolder = productFolder.Length > 0 ? "\\" + productFolder : "";

                // The month is not zero-padded: month 3 gives "3-YYYY", month 11 gives "11-YYYY".
                // A new file starts each month.
                String logName = DateTime.Now.Month + "-" + DateTime.Now.Year;
                String logFormatName = String.Format("\\{0}-LogFile.txt", logName);
                String appDataFolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) +
                    String.Format("{0}{1}\\Logs", companyFolder, productFolder);

                // check if folder exists in appdata folder
                if (!Directory.Exists(appDataFolder))
                    Directory.CreateDirectory(appDataFolder);

                String pathString = appDataFolder + logFormatName;

                // Opens in append mode and creates the file if it is absent; closed even when the
                // write fails.
                using (TextWriter tw = new StreamWriter(pathString, true))
                    tw.WriteLine(logText);

                return 1;
            }
            catch
            {
                return -1;
            }
        }

        /// <summary>
        /// Used to open latest logfile.
        /// </summary>
        /// <param name="assemblyInfoLocation"></param>
        /// <returns></returns>
        public static int OpenLatestLogFile(string assemblyInfoLocation)
        {
            // Must build the same path as WriteToLogFile, so any change to the folder or name
            // scheme must be made in all three methods. Only the current month's file is opened;
            // -1 if nothing has been logged this month.
            String logName = DateTime.Now.Month + "-" + DateTime.Now.Year;
            String logFormatName = String.Format("\\{0}-LogFile.txt", logName);
            String companyFolder = FileVersionInfo.GetVersionInfo(assemblyInfoLocation).CompanyName;
            String productFolder = FileVersionInfo.GetVersionInfo(assemblyInfoLocation).ProductName;

            companyFolder = companyFolder.Length > 0 ? "\\" + companyFolder : "";
            productFolder = productFolder.Length > 0 ? "\\" + productFolder : "";

            String appDataFolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) +
                    String.Format("{0}{1}\\Logs", companyFolder, productFolder);
            String pathString = appDataFolder + logFormatName;

            if (File.Exists(pathString))
            {
                // The shell opens the file with the default program for .txt. Exceptions here are
                // not caught.
                OpenOnDesktop(pathString);
                return 1;
            }
            else
            {
                return -1;
            }
        }

        /// <summary>
        /// Used to open log folder.
        /// </summary>
        /// <param name="assemblyInfoLocation"></param>
        /// <returns></returns>
        public static int OpenLogFolder(string assemblyInfoLocation)
        {
            String companyFolder = FileVersionInfo.GetVersionInfo(assemblyInfoLocation).CompanyName;
            String productFolder = FileVersionInfo.GetVersionInfo(assemblyInfoLocation).ProductName;

            companyFolder = companyFolder.Length > 0 ? "\\" + companyFolder : "";
            productFolder = productFolder.Length > 0 ? "\\" + productFolder : "";

            String appDataFolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) +
                    String.Format("{0}{1}\\Logs", companyFolder, productFolder);

            if (Directory.Exists(appDataFolder))
            {
                // The shell opens the folder. Exceptions here are not caught.
                OpenOnDesktop(appDataFolder);
                return 1;
            }
            else
                return -1;
        }

        /// <summary>
        /// Hands a file or folder to the desktop. Mono on Linux hands a document to the desktop
        /// only through xdg-open, so there the path goes to it, with '/' for each backslash.
        /// </summary>
        private static void OpenOnDesktop(string path)
        {
            if (Environment.OSVersion.Platform == PlatformID.Unix)
                System.Diagnostics.Process.Start("xdg-open", "\"" + path.Replace('\\', '/') + "\"");
            else
                System.Diagnostics.Process.Start(path);
        }

        #endregion Methods
    }
}
