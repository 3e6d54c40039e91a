using System;
using System.Xml;

namespace TalveBex
{
    /// <summary>
    /// XMLread is used to read xml files, retruning either the return of a sub node or node.
    /// </summary>
    public class XMLread
    {
        #region Methods

        public static string ReturnNodeValue(string nodeName, string fileLocation)
        {

            String nodeValue = "";
            XmlDocument doc = new XmlDocument();
            // With no resolver, external DTDs and entities are not fetched while loading.
            doc.XmlResolver = null;
            doc.Load(fileLocation);

            XmlNodeList nodeRows = doc.GetElementsByTagName(nodeName);
            // Only the first element with that name is read. If none exists, nodeRows[0] is null
            // and InnerText throws.
            nodeValue = nodeRows[0].InnerText.Trim();

            return nodeValue;
        }
        #endregion Methods
    }
}
