/*
 * Keeps a trial start time in an XML file under the user's application data folder, at
 * folderName\fileName, and works out expiry and days left from it. CreateTrialFile writes the
 * current local time as the text of TrialStartDate/Date. IsTrialXmlThere lets callers create that
 * file before any reader runs, because the three readers open the path with no existence check and
 * throw when the file is absent. Each reader walks every text node and parses it with
 * Convert.ToDateTime, so the last parsable node decides the result.
 */
using System;
using System.IO;
using System.Xml;

namespace TalveBex.Trial
{
    public class Trial
    {
        #region Methods

        public static bool IsTrialXmlThere(string folderName, string fileName)
        {
            string appdataDir = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\" + folderName;
            string filePath = appdataDir + "\\" + fileName;

            return File.Exists(filePath);
        }//eom

        public static void CreateTrialFile(string folderName, string fileName)
        {
            string appdataDir = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\" + folderName;
            string filePath = appdataDir + "\\" + fileName;

            if (!Directory.Exists(appdataDir))
                Directory.CreateDirectory(appdataDir);

            using (XmlWriter writer = XmlWriter.Create(filePath))
            {
                writer.WriteStartDocument(); //start doc
                writer.WriteStartElement("TrialStartDate");
                // Written in the current culture's default format, which the readers parse back
                // under the culture in effect when they run.
                writer.WriteElementString("Date", DateTime.Now.ToString()); // adding trial start date.
                writer.WriteEndElement();
                writer.WriteEndDocument(); // closing doc.
            }
        }//eom

        public static bool IsTrialExpired(string folderName, string fileName, int trialDaysLimit)
        {
            bool isTrialExpired = false;
            string appdataDir = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\" + folderName;
            string filePath = appdataDir + "\\" + fileName;

            XmlTextReader r = new XmlTextReader(filePath);
            r.DtdProcessing = DtdProcessing.Ignore;
            while (r.Read())
            {
                if (r.NodeType == XmlNodeType.Text)
                {

                    try
                    {
                        DateTime date = Convert.ToDateTime(r.Value);
                        TimeSpan sp = DateTime.Now - date;
                        // The comparison is strict: with a limit of 30, 30.0 elapsed days is not
                        // expired, while 30.2 days is.
                        if (sp.TotalDays > trialDaysLimit)
                            isTrialExpired = true;
                        else
                            isTrialExpired = false;
                    }
                    catch
                    {
                        // A date that does not parse counts as expired.
                        isTrialExpired = true;
                    }
                }
            }
            return isTrialExpired;
        }//eom

        public static DateTime GetTrialStartDate(string folderName, string fileName)
        {
            // MinValue is returned when no text node parses as a date.
            DateTime startDate = DateTime.MinValue;
            string appdataDir = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\" + folderName;
            string filePath = appdataDir + "\\" + fileName;
            XmlTextReader r = new XmlTextReader(filePath);
            r.DtdProcessing = DtdProcessing.Ignore;
            while (r.Read())
            {
                if (r.NodeType == XmlNodeType.Text)
                {

                    try
                    {
                        startDate = Convert.ToDateTime(r.Value);
                    }
                    catch
                    {
                    }
                }
            }
            return startDate;
        }//eom

        public static int TrialDaysRemaining(string folderName, string fileName, int trialDaysLimit)
        {
            int daysRemaining = 0;
            string appdataDir = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\" + folderName;
            string filePath = appdataDir + "\\" + fileName;
            XmlTextReader r = new XmlTextReader(filePath);
            r.DtdProcessing = DtdProcessing.Ignore;
            while (r.Read())
            {
                if (r.NodeType == XmlNodeType.Text)
                {

                    try
                    {
                        DateTime date = Convert.ToDateTime(r.Value);
                        TimeSpan sp = DateTime.Now - date;
                        // Elapsed days are rounded before subtracting, so a limit of 30 with 2.6
                        // days gone gives 30 - 3 = 27, and 32 days gone gives -2.
                        daysRemaining = trialDaysLimit - ((int)Math.Round(sp.TotalDays));
                    }
                    catch
                    {
                        // A date that does not parse yields ten more than the limit, so a limit of
                        // 30 gives 40.
                        daysRemaining = trialDaysLimit + 10;
                    }
                }
            }
            return daysRemaining;

        }//eom

        #endregion Methods
    }
}
