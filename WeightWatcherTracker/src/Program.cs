using System;
using System.Windows.Forms;
using WeightWatcherTracker;
using System.Data.SqlTypes;
using System.Security;
using TalveBex;
using System.IO;
using System.Reflection;
using WeightWatcherTracker.Diary;

namespace WeightWatcherTracker
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            //Setup the Database connection strings and Encrypt it to be sent around the functions
            string connection = TalveBex.AppConfig.EncryptString(TalveBex.AppConfig.ToSecureString("Data Source={0}\\RenvaTec\\Weight Watcher Tracker\\wwTrackerDB.sdf; Password=YOUR_DB_PASSWORD; LCID=1033; Case Sensitive = TRUE; Encrypt = TRUE"));

            //Get and setup the datadirectory for teh program to be used for the Database funtionality
            AppDomain.CurrentDomain.SetData("DataDirectory", Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\RenvaTec\Weight Watcher Tracker\");

            //Get the Assembly, initialize the Stream from the Assembly's manifest resources
            Assembly assembly = Assembly.GetExecutingAssembly();
            // The resource name is the default namespace, folder and file name joined by dots; if
            // it does not match the embedded file, the stream is null and the StreamReader
            // constructor throws.
            Stream helpFile = assembly.GetManifestResourceStream("WeightWatcherTracker.Help.wwtif.xml");
            StreamReader sr = new StreamReader(helpFile);
            string helpXmlString = sr.ReadToEnd();
            sr.Close();

            //Create the database if it doesnt already exist
            Diary.Database db = new Diary.Database();
            // Runs before Application.Run so the database file is in place before the main form
            // starts.
            db.CreateDB();

            //start the program
            Application.EnableVisualStyles();
            // Must be called before any window is created, or it throws InvalidOperationException.
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }
    }
}
