/*
 * Reads a per-request session value and the Oracle user id embedded in the OscarConn connection
 * string, both through static members that need no instance.
 */
using System.Configuration;
using System.Text.RegularExpressions;
using System.Web;
namespace AlvorioFramework.Common.Base
{
	internal class GlobalConfigs
	{
		public static string GetSessionValue(string key)
		{
			string sessionValue = "";
			// Needs a live HTTP request with session state; a missing entry returns the key
			// itself, so "user" yields "user".
			if (System.Web.HttpContext.Current.Session[key] != null)
			{
				sessionValue = System.Web.HttpContext.Current.Session[key].ToString();
			}
			else
			{
				sessionValue = key;
			}
			return sessionValue;
		}

		public static string OracleUserID
		{
			get
			{
				string userId = "";
				string connectionString = System.Configuration.ConfigurationManager.ConnectionStrings["OscarConn"].ConnectionString;
				// The lazy pattern takes the val text of the first OracleUserID element; without
				// one the group value is empty and "" is returned.
				System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex("<OracleUserID val=\"(?<OracleUserID>.*?)\" />", System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Multiline | System.Text.RegularExpressions.RegexOptions.Singleline);
				System.Text.RegularExpressions.Match match = regex.Match(connectionString);
				if (match.Groups.Count > 0)
				{
					userId = match.Groups["OracleUserID"].Value;
				}
				return userId;
			}
		}
	}
}
