/*
 * Exercises the TalveBex library once from the command line and prints what each call returns. It
 * stores and lists settings, round-trips an encrypted string, and creates a trial file if absent
 * before checking it with a 30-day limit. It then compares the running assembly's version with one
 * read from the feed at args[0], writes a log entry, copies the folder at args[1] under the temp
 * path, and ends with ClosingProgram.
 */
using System;
using System.IO;
using System.Reflection;
using TalveBex;

namespace TalveBexExample
{
    /// <summary>
    /// Uses TalveBex as a program of the suite would and prints each result.
    /// Usage: TalveBexExample.exe FEED.xml FOLDER
    /// </summary>
    class Program
    {
        static void Main(string[] args)
        {
            // The running assembly's path serves both as the version source and as the log target.
            string exe = Assembly.GetExecutingAssembly().Location;

            // Saved before the listing below, so the listing can include this key.
            AppConfig.SaveConfig("LastRun", DateTime.Now.ToString());
            Console.WriteLine("Settings: " + AppConfig.GetNumberOfKeys() + " (" + string.Join(", ", AppConfig.GetAllKeyNames()) + ")");
            // Indices run from 0 to the count minus one, the range GetKeyName and GetKeyValue are
            // given.
            for (int i = 0; i < AppConfig.GetNumberOfKeys(); i++)
                Console.WriteLine("  " + AppConfig.GetKeyName(i) + " = " + AppConfig.GetKeyValue(i));
            Console.WriteLine("LastRun: " + AppConfig.GetKeyValue("LastRun"));
            Console.WriteLine("Connection string: " + AppConfig.GetConnectionString("Diary"));
            // Encrypts and then decrypts the same value, so the printed text should read back as
            // the original.
            string encrypted = AppConfig.EncryptString(AppConfig.ToSecureString("a secret"));
            Console.WriteLine("Decrypted: " + AppConfig.ToInsecureString(AppConfig.DecryptString(encrypted)));

            // Creating the file only when it is absent means the checks that follow work on an
            // existing file.
            if (!TalveBex.Trial.Trial.IsTrialXmlThere("TalveBexExample", "Trial.xml"))
                TalveBex.Trial.Trial.CreateTrialFile("TalveBexExample", "Trial.xml");
            Console.WriteLine("Trial expired: " + TalveBex.Trial.Trial.IsTrialExpired("TalveBexExample", "Trial.xml", 30));
            Console.WriteLine("Trial days left: " + TalveBex.Trial.Trial.TrialDaysRemaining("TalveBexExample", "Trial.xml", 30));

            Version current = Versioning.GetCurrentVersion(exe);
            string url;
            // url is filled by the call, alongside the version it returns.
            Version newest = Versioning.GetNewVersion(args[0], "TalveBexExample", out url);
            Console.WriteLine("Version: " + current + ", newest: " + newest + " at " + url);
            Console.WriteLine("Need new version: " + Versioning.NeedNewVersion(current, newest));
            Console.WriteLine("Feed version node: " + XMLread.ReturnNodeValue("version", args[0]));

            Console.WriteLine("Log written: " + TalveBex.Logging.Logging.WriteToLogFile(exe, "TalveBexExample ran"));
            string copy = Path.Combine(Path.GetTempPath(), "TalveBexExample");
            // args[1] is made absolute before copying.
            Console.WriteLine("Copied to " + copy + ": " + FilesNFolders.CopyDirectoryNFiles(Path.GetFullPath(args[1]), copy, true));
            Console.WriteLine("UserEmail is an address: " + Email.isEmail(AppConfig.GetKeyValue("UserEmail")));

            TalveBex.Program.ClosingProgram("TalveBexExample");
            Console.WriteLine("Closing notice handed to mail.example");
        }
    }
}
