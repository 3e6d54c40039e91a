/*
 * Exercises the TalveBex helper library directly: configuration and encryption, mail through a
 * local netDumbster SMTP server on port 25, folder copying, monthly logs, XML lookups, trial
 * files, version checks and the installer. Each test inherits TestFolder, so it runs in a fresh
 * working folder with ApplicationData pointed at Root/appdata, where the logging and trial code
 * are expected to write. Tests that write feed.xml or TalveBex.dll use relative paths, so those
 * files land in the working folder and are removed with Root. The environment and current
 * directory are process-wide, so the run is kept serial.
 */
using System;
using System.Collections;
using System.Configuration;
using System.Configuration.Install;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using netDumbster.smtp;
using TalveBex;
using Xunit;

namespace Tests
{
    public class TalveBexTests : TestFolder
    {
        /// <summary>
        /// Location of the TalveBex assembly on disk; the logging and versioning calls read its
        /// file version info, and the install test copies it.
        /// </summary>
        private static readonly string Library = typeof(AppConfig).Assembly.Location;

        #region AppConfig

        [Fact]
        public void AppConfig_EncryptsAndDecrypts()
        {
            // The plain text goes in as a SecureString and comes back as a string; the test checks
            // only that it differs from the input and round-trips.
            string encrypted = AppConfig.EncryptString(AppConfig.ToSecureString("pass word"));

            Assert.NotEqual("pass word", encrypted);
            Assert.Equal("pass word", AppConfig.ToInsecureString(AppConfig.DecryptString(encrypted)));
            // Input that can't be decoded is expected to yield an empty SecureString rather than
            // throw.
            Assert.Equal(0, AppConfig.DecryptString("not base64!").Length);
        }

        [Fact]
        public void AppConfig_ReadsSettingsAndConnectionString()
        {
            // The order follows the test app config, UserEmail then CCEmail, so indexes 0 and 1
            // below map to those keys.
            Assert.Equal(new[] { "UserEmail", "CCEmail" }, AppConfig.GetAllKeyNames().Take(2));
            Assert.Equal(AppConfig.GetAllKeyNames().Length, AppConfig.GetNumberOfKeys());
            Assert.Equal("admin@example.com", AppConfig.GetKeyValue("CCEmail"));
            Assert.Equal("user@example.com", AppConfig.GetKeyValue(0));
            Assert.Equal("CCEmail", AppConfig.GetKeyName(1));
            // Unknown names and out-of-range indexes all give null instead of throwing.
            Assert.Null(AppConfig.GetKeyValue("Missing"));
            Assert.Null(AppConfig.GetKeyValue(99));
            Assert.Null(AppConfig.GetKeyName(99));
            Assert.Equal("Data Source=diary.sdf", AppConfig.GetConnectionString("Diary"));
            // Unlike the key lookups, an unknown connection name surfaces as
            // NullReferenceException.
            Assert.Throws<NullReferenceException>(() => AppConfig.GetConnectionString("Missing"));
        }

        [Fact]
        public void AppConfig_SavesSettingToExeConfig()
        {
            // Writing the same key twice must overwrite the value, not add a second entry; the
            // check below reads "second".
            AppConfig.SaveConfig("SavedKey", "first");
            AppConfig.SaveConfig("SavedKey", "second");

            // Mono's RefreshSection does nothing, so the running program may still read the
            // values cached before; the file itself is read anew.
            System.Configuration.Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            Assert.Equal("second", config.AppSettings.Settings["SavedKey"].Value);
        }

        #endregion

        #region Email and Program

        [Fact]
        public void Email_ChecksAddresses()
        {
            // Dotted local parts, hyphens, subdomains and a bracketed IP literal pass; a host with
            // no dot or an address with a space fails; null throws rather than returning false.
            Assert.True(Email.isEmail("first.last-1@mail.example.com"));
            Assert.True(Email.isEmail("user@[127.0.0.1]"));
            Assert.False(Email.isEmail("user@example"));
            Assert.False(Email.isEmail("user name@example.com"));
            Assert.Throws<ArgumentNullException>(() => Email.isEmail(null));
        }

        [Fact]
        public void Email_SendsToCcAndBccThroughMailExample()
        {
            // Started before the sends so that the library's SMTP client, expected on localhost
            // port 25, has a listener; disposing it stops the server.
            using (SimpleSmtpServer server = SimpleSmtpServer.Start(25))
            {
                // Three overloads: to only, to plus cc, and to plus cc plus bcc; each returns
                // "Sent" on success.
                Assert.Equal("Sent", Email.SendEmail("to@example.com", "from@example.com", "Sender", "One", "Body one", "Product"));
                Assert.Equal("Sent", Email.SendEmail("to@example.com", "cc@example.com", "from@example.com", "Sender", "Two", "Body two", "Product"));
                Assert.Equal("Sent", Email.SendEmail("to@example.com", "cc@example.com", "bcc@example.com", "from@example.com", "Sender", "Three", "Body three", "Product"));

                Assert.Equal(3, server.ReceivedEmailCount);
                // Messages are matched by subject, so the test does not depend on arrival order.
                SmtpMessage[] mail = new[] { "One", "Two", "Three" }.Select(s => server.ReceivedEmail.Single(m => m.Subject == s)).ToArray();
                Assert.Equal(new[] { "to@example.com" }, mail[0].ToAddresses.Select(a => a.Address));
                Assert.Empty(mail[0].CcAddresses);
                Assert.Equal(new[] { "cc@example.com" }, mail[1].CcAddresses.Select(a => a.Address));
                Assert.Equal(new[] { "to@example.com" }, mail[2].ToAddresses.Select(a => a.Address));
                Assert.Equal(new[] { "cc@example.com" }, mail[2].CcAddresses.Select(a => a.Address));
                // Bcc appears in the server's recipients for the third mail only; the two-address
                // overload must not add one.
                Assert.Contains("bcc@example.com", mail[2].BccAddresses.Select(a => a.Address));
                Assert.DoesNotContain("bcc@example.com", mail[1].BccAddresses.Select(a => a.Address));
                // The library appends the product name and host name after the body text, so the
                // body starts with the caller's text.
                string body = mail[2].MessageParts[0].BodyData;
                Assert.StartsWith("Body three", body);
                Assert.Contains("Product Name - Product", body);
                Assert.Contains("PC - " + Dns.GetHostName(), body);
                Assert.Equal("from@example.com", mail[2].FromAddress.Address);
            }
        }

        [Fact]
        public void Email_ReturnsTheFailureMessage()
        {
            // With an empty cc address the send is expected to fail, and the failure text is
            // returned in place of "Sent" rather than thrown.
            string result = Email.SendEmail("to@example.com", "", "from@example.com", "Sender", "S", "B", "Product");

            Assert.NotEqual("Sent", result);
            Assert.False(string.IsNullOrEmpty(result));
        }

        [Fact]
        public void Program_ClosingProgramMailsUserAndCc()
        {
            using (SimpleSmtpServer server = SimpleSmtpServer.Start(25))
            {
                // Sends one shutdown notice with the configured UserEmail as recipient, CCEmail as
                // copy and a fixed no-reply sender; the name passed in appears in both the subject
                // and the body.
                TalveBex.Program.ClosingProgram("Tracker");

                Assert.Equal(1, server.ReceivedEmailCount);
                SmtpMessage mail = server.ReceivedEmail[0];
                Assert.Equal(new[] { "user@example.com" }, mail.ToAddresses.Select(a => a.Address));
                Assert.Equal(new[] { "admin@example.com" }, mail.CcAddresses.Select(a => a.Address));
                Assert.Equal("donotreply@notify.example", mail.FromAddress.Address);
                Assert.StartsWith("Tracker is shutting down at - ", mail.Subject);
                Assert.Contains("The Tracker has stopped/closed on:", mail.MessageParts[0].BodyData);
            }
        }

        [Fact]
        public void Program_GivesPCNameAndIPAddresses()
        {
            Assert.Equal(Dns.GetHostName(), TalveBex.Program.GetPCName());
            // GetIPAddress returns one address per line; splitting on NewLine and dropping blanks
            // should give exactly the DNS list, in the same order.
            string[] addresses = TalveBex.Program.GetIPAddress().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
            Assert.Equal(Dns.GetHostAddresses(Dns.GetHostName()).Select(a => a.ToString()), addresses);
        }

        #endregion

        #region FilesNFolders, Logging, XMLread

        [Fact]
        public void FilesNFolders_CopiesWithOrWithoutSubfolders()
        {
            // Builds src/a.txt and src/sub/b.txt under Root.
            string source = Path.Combine(Root, "src");
            Directory.CreateDirectory(Path.Combine(source, "sub"));
            File.WriteAllText(Path.Combine(source, "a.txt"), "a");
            File.WriteAllText(Path.Combine(source, "sub", "b.txt"), "b");

            // The source folder itself is recreated inside the destination, so files land under
            // top/src and all/src; 1 means success.
            Assert.Equal(1, FilesNFolders.CopyDirectoryNFiles(source, Path.Combine(Root, "top"), false));
            Assert.Equal(1, FilesNFolders.CopyDirectoryNFiles(source, Path.Combine(Root, "all"), true));

            Assert.True(File.Exists(Path.Combine(Root, "top", "src", "a.txt")));
            // Without the subfolder flag only top-level files are copied, so sub is absent from
            // top/src.
            Assert.False(Directory.Exists(Path.Combine(Root, "top", "src", "sub")));
            Assert.Equal("b", File.ReadAllText(Path.Combine(Root, "all", "src", "sub", "b.txt")));
            // A missing source returns -1 rather than throwing.
            Assert.Equal(-1, FilesNFolders.CopyDirectoryNFiles(Path.Combine(Root, "missing"), Path.Combine(Root, "x"), true));
        }

        [Fact]
        public void Logging_AppendsToThisMonthsLogAndOpensIt()
        {
            FileVersionInfo info = FileVersionInfo.GetVersionInfo(Library);
            // The log folder is ApplicationData/CompanyName/ProductName/Logs, with both names
            // taken from the assembly's version info; ApplicationData here is Root/appdata.
            string logs = Path.Combine(Root, "appdata", info.CompanyName, info.ProductName, "Logs");
            // Before any log is written, both open calls find nothing and return -1.
            Assert.Equal(-1, TalveBex.Logging.Logging.OpenLatestLogFile(Library));
            Assert.Equal(-1, TalveBex.Logging.Logging.OpenLogFolder(Library));

            Assert.Equal(1, TalveBex.Logging.Logging.WriteToLogFile(Library, "first"));
            Assert.Equal(1, TalveBex.Logging.Logging.WriteToLogFile(Library, "second"));

            // There is one file per month, named Month-Year-LogFile.txt; Month is an int, so it
            // has no leading zero. Each message is written after " - ", and appends keep the order
            // of the calls.
            string log = File.ReadAllText(Path.Combine(logs, DateTime.Now.Month + "-" + DateTime.Now.Year + "-LogFile.txt"));
            Assert.Contains(" - first", log);
            Assert.True(log.IndexOf(" - first") < log.IndexOf(" - second"));
            // Once a log exists, both open calls return 1.
            Assert.Equal(1, TalveBex.Logging.Logging.OpenLatestLogFile(Library));
            Assert.Equal(1, TalveBex.Logging.Logging.OpenLogFolder(Library));
        }

        [Fact]
        public void XMLread_ReturnsFirstNodeValue()
        {
            // The first value has spaces around it, and a second version node follows.
            File.WriteAllText("feed.xml", "<Tracker><version> 2.1 </version><version>3.0</version></Tracker>");

            // Only the first matching node is read, and its value is trimmed: " 2.1 " becomes
            // "2.1".
            Assert.Equal("2.1", XMLread.ReturnNodeValue("version", "feed.xml"));
            // A node name that is not in the file throws NullReferenceException.
            Assert.Throws<NullReferenceException>(() => XMLread.ReturnNodeValue("url", "feed.xml"));
        }

        #endregion

        #region Trial and Versioning

        [Fact]
        public void Trial_CreatesFileAndCountsDays()
        {
            // Trial.xml lives under ApplicationData/Tracker, which is empty at the start of each
            // test.
            Assert.False(TalveBex.Trial.Trial.IsTrialXmlThere("Tracker", "Trial.xml"));
            TalveBex.Trial.Trial.CreateTrialFile("Tracker", "Trial.xml");

            Assert.True(TalveBex.Trial.Trial.IsTrialXmlThere("Tracker", "Trial.xml"));
            Assert.False(TalveBex.Trial.Trial.IsTrialExpired("Tracker", "Trial.xml", 30));
            // A file created just now has used none of its 30 days.
            Assert.Equal(30, TalveBex.Trial.Trial.TrialDaysRemaining("Tracker", "Trial.xml", 30));
            Assert.InRange(TalveBex.Trial.Trial.GetTrialStartDate("Tracker", "Trial.xml"), DateTime.Now.AddMinutes(-1), DateTime.Now);
        }

        [Fact]
        public void Trial_OldOrUnreadableDateIsExpired()
        {
            string file = Path.Combine(Root, "appdata", "Tracker", "Trial.xml");
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            // Writes a start date 40 days back in the current culture's DateTime text form, which
            // the reader must parse the same way.
            File.WriteAllText(file, "<TrialStartDate><Date>" + DateTime.Now.AddDays(-40) + "</Date></TrialStartDate>");

            Assert.True(TalveBex.Trial.Trial.IsTrialExpired("Tracker", "Trial.xml", 30));
            // 30 allowed days minus 40 elapsed gives -10.
            Assert.Equal(-10, TalveBex.Trial.Trial.TrialDaysRemaining("Tracker", "Trial.xml", 30));

            // A date that can't be parsed.
            File.WriteAllText(Path.Combine(Root, "appdata", "Tracker", "Bad.xml"), "<TrialStartDate><Date>never</Date></TrialStartDate>");
            Assert.True(TalveBex.Trial.Trial.IsTrialExpired("Tracker", "Bad.xml", 30));
            // An unreadable date counts as expired, with 40 days remaining and DateTime.MinValue
            // as its start, as these three assertions pin.
            Assert.Equal(40, TalveBex.Trial.Trial.TrialDaysRemaining("Tracker", "Bad.xml", 30));
            Assert.Equal(DateTime.MinValue, TalveBex.Trial.Trial.GetTrialStartDate("Tracker", "Bad.xml"));
        }

        [Fact]
        public void Versioning_ComparesWithTheFeed()
        {
            // The feed's root element is named after the application and holds version and url;
            // other.xml has the same version under a different root.
            File.WriteAllText("feed.xml", "<Tracker><version>9.1.0.0</version><url>http://downloads.example/t.zip</url></Tracker>");
            File.WriteAllText("other.xml", "<Other><version>9.1.0.0</version></Other>");
            Version current = Versioning.GetCurrentVersion(Library);
            string url;

            // The test assembly is built with version 1.0.0.0.
            Assert.Equal(new Version(1, 0, 0, 0), current);
            Version newest = Versioning.GetNewVersion("feed.xml", "Tracker", out url);
            Assert.Equal(new Version(9, 1, 0, 0), newest);
            Assert.Equal("http://downloads.example/t.zip", url);
            // NeedNewVersion is true when the second argument is higher than the first, and false
            // the other way round.
            Assert.True(Versioning.NeedNewVersion(current, newest));
            Assert.False(Versioning.NeedNewVersion(newest, current));

            // When the root does not match the application name, no version is returned and url is
            // set to an empty string.
            Assert.Null(Versioning.GetNewVersion("other.xml", "Tracker", out url));
            Assert.Equal("", url);
            // A null new version does not ask for an update.
            Assert.False(Versioning.NeedNewVersion(current, null));
        }

        #endregion

        [Fact]
        public void Setup_InstallToolInstallsThenUninstalls()
        {
            // Copied into the working folder so the install tool acts on a throwaway copy that is
            // removed with Root.
            File.Copy(Library, "TalveBex.dll");

            // Empty error output, plus exit code 0 checked in the helper, means that the install
            // and then the /u uninstall both succeeded.
            Assert.Equal("", InstallUtil("TalveBex.dll"));
            Assert.Equal("", InstallUtil("/u", "TalveBex.dll"));
        }

        [Fact]
        public void Setup_UninstallReadsTargetDirSavedOnInstall()
        {
            // Installer state shared between Install and Uninstall, as the install tool would keep
            // it.
            Hashtable state = new Hashtable();
            TalveBex.Setup.Uninstaller installer = new TalveBex.Setup.Uninstaller();
            // Passes TargetDir as a command-line parameter; Install is expected to store it in the
            // state for Uninstall to read.
            installer.Context = new InstallContext(null, new[] { "TargetDir=" + Root });

            installer.Install(state);
            installer.Uninstall(state);

            Assert.Equal(Root, state["TargetDir"]);

            // An install run without /TargetDir saves none, and its uninstall still goes through.
            Hashtable bare = new Hashtable();
            // No parameters are given this time.
            installer.Context = new InstallContext(null, new string[0]);
            installer.Install(bare);
            installer.Uninstall(bare);
            Assert.Null(bare["TargetDir"]);
        }

        /// <summary>
        /// Runs Mono's install tool and returns what it reported as errors.
        /// </summary>
        private static string InstallUtil(params string[] args)
        {
            // Runs the install tool through mono from its fixed path; each argument is quoted so
            // that paths with spaces stay whole.
            ProcessStartInfo start = new ProcessStartInfo("mono", "/usr/lib/mono/4.5/installutil.exe " + string.Join(" ", args.Select(a => "\"" + a + "\"")));
            start.UseShellExecute = false;
            start.RedirectStandardError = true;
            using (Process process = Process.Start(start))
            {
                // Standard error is read to the end before WaitForExit; waiting first could block
                // if the child filled the pipe buffer.
                string errors = process.StandardError.ReadToEnd();
                process.WaitForExit();
                // The exit code is asserted here, so callers only need to compare the returned
                // error text.
                Assert.Equal(0, process.ExitCode);
                return errors;
            }
        }
    }
}
