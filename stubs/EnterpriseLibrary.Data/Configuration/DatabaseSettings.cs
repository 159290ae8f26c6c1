// Stand-in for the fork's DatabaseSettings.CmdSwitch(a, b): when a is an XML SQL configuration holding the
// element path b, gives that element's text; otherwise gives b, the command to run.
using System.Xml;

namespace Microsoft.Practices.EnterpriseLibrary.Data.Configuration
{
    public static class DatabaseSettings
    {
        public static string CmdSwitch(string first, string second)
        {
            if (!string.IsNullOrEmpty(first) && first.TrimStart().StartsWith("<"))
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(first);
                XmlNode node = doc.DocumentElement.SelectSingleNode(second) ?? doc.SelectSingleNode(second);
                if (node != null)
                    return node.InnerText;
            }
            return second;
        }
    }
}
