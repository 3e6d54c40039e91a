using System;
using System.Xml;
using System.Diagnostics;

namespace TalveBex
{
    /// <summary>
    /// Versioning class retruns either current or new versions of the application 
    /// </summary>
    public class Versioning
    {
        #region Methods

        public static Version GetCurrentVersion(String assemblyInfoLocation)
        {
             // FileVersion must parse as a Version of 2 to 4 numeric parts, otherwise this throws.
             Version currentVersion = new Version(FileVersionInfo.GetVersionInfo(assemblyInfoLocation).FileVersion);
           
            return currentVersion;
        }

        /// <summary>
        /// Gets the new version.
        /// </summary>
        /// <param name="xmlURL">The XML URL.</param>
        /// <param name="newVersionURL">The new version URL.</param>
        /// <returns></returns>
        public static Version GetNewVersion(String xmlURL, string programName, out string newVersionURL)
        {
            // Returns null on any failure: network, malformed XML or an unparsable version.
            // newVersionURL is then empty, or whatever was read before the failure.
            Version newVersion = null;
            newVersionURL = "";
            
            XmlTextReader r = null;
            try {
                r = new XmlTextReader(xmlURL);
                r.DtdProcessing = DtdProcessing.Ignore;
                r.MoveToContent();
                string elementName = "";
                // The root element name must equal programName, otherwise null is returned.
                if ((r.NodeType == XmlNodeType.Element) && (r.Name == programName))
                {
                    while (r.Read())
                    {
                        // elementName holds the last opened element. Text under "version" or "url"
                        // is captured, and later duplicates overwrite earlier ones.
                        if (r.NodeType == XmlNodeType.Element) elementName = r.Name;
                        else
                        {
                            if ((r.NodeType == XmlNodeType.Text) && (r.HasValue))
                                switch (elementName)
                                {
                                    case "version":
                                        newVersion = new Version(r.Value);
                                        break;
                                    case "url":
                                        newVersionURL = r.Value;
                                        break;
                                }
                        }
                    }
                }
                return newVersion;
            }
            catch (Exception)
            {
                return null;
            }
            finally
            {
                // The reader is closed on every path, including the early null return.
                if (r != null) r.Close();
            }
        }

        /// <summary>
        /// Determins if need to show the new version.
        /// </summary>
        /// <param name="current">The current version.</param>
        /// <param name="newest">The newest version.</param>
        /// <returns>
        /// Returns true if there is new version available.
        /// </returns>
        public static bool NeedNewVersion(Version current, Version newest)
        {
            // Version.CompareTo(null) returns 1, so a null newest gives false. A null current
            // throws.
            if (current.CompareTo(newest) < 0)
                return true;
            else return false;
        }
        #endregion Methods
    }
}
