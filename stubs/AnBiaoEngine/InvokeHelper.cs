// Stand-in for the anonymous-bid format engine that 005's AnBiaoHelper calls through ReflectionFunction
// (StartLocalBasicCheck with the JSON of AnBiaoJson). Written from those calls only. Its check list is the rules
// file the code hands it (AnBiaoFormat.xml, anbiaoFormatPath):
//   <AnBiaoFormat><CheckPoint Key="..." Name="..." Requirement="..." Forbid="..." /></AnBiaoFormat>
// A rule fails ("0") for a document whose text holds its Forbid text, and passes ("1") otherwise. The text of a
// .docx is that of word/document.xml; any other file is read as text. Each failure is written as a row of table
// CheckPointError in QingBiaoData\<y>\<M>\<d>\<run>\DB\WNQBData.db under the program's folder, where
// Common.GetNewDBPath and DBOperate read it. Formatting a document writes a copy without the forbidden texts.
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Xml;
using Newtonsoft.Json.Linq;

public class InvokeHelper
{
    private static readonly string[] ErrorColumns =
    {
        "errMsg", "CheckPointType", "ErrorType", "ErrorContent", "Position", "PageNumber", "StandardValue", "Remark",
        "Id", "SplitSectionName", "SupplierName", "CEName", "CheckResult", "FileName", "PageRange", "CheckDetail"
    };

    public object StartLocalBasicCheck(string json)
    {
        JObject message = JObject.Parse(json);
        string formatPath = (string)message["anbiaoFormatPath"];
        switch ((string)message["MethodName"])
        {
            case "GetCheckListCount":
                return ReadRules(formatPath).Count.ToString();
            case "GetCheckList":
                return ToDictionary(ReadRules(formatPath), "Key", "Name");
            case "GetCheckListRequirement":
                return ToDictionary(ReadRules(formatPath), "Name", "Requirement");
            case "GetCheckListResult":
                return Check(ReadRules(formatPath), message["filePath"].ToObject<string[]>(), (string)message["DanWeiName"]);
            case "YHWordFormat":
                return Format(ReadRules(formatPath), (string)message["file"]);
            case "isAnbiaoFormatFileExist":
                return File.Exists(formatPath) ? "" : "暗标格式文件不存在";
        }
        return null;
    }

    private static List<XmlElement> ReadRules(string formatPath)
    {
        XmlDocument doc = new XmlDocument();
        doc.XmlResolver = null;
        doc.Load(formatPath);
        List<XmlElement> rules = new List<XmlElement>();
        foreach (XmlElement rule in doc.SelectNodes("//CheckPoint"))
        {
            rules.Add(rule);
        }
        return rules;
    }

    private static Dictionary<string, string> ToDictionary(List<XmlElement> rules, string key, string value)
    {
        Dictionary<string, string> result = new Dictionary<string, string>();
        foreach (XmlElement rule in rules)
        {
            result[rule.GetAttribute(key)] = rule.GetAttribute(value);
        }
        return result;
    }

    private static Dictionary<string, string> Check(List<XmlElement> rules, string[] files, string supplierName)
    {
        Dictionary<string, string> result = new Dictionary<string, string>();
        string run = Path.Combine(System.Windows.Forms.Application.StartupPath, "QingBiaoData", DateTime.Now.Year.ToString(),
            DateTime.Now.Month.ToString(), DateTime.Now.Day.ToString(), Guid.NewGuid().ToString("N"), "DB");
        Directory.CreateDirectory(run);
        using (SQLiteConnection conn = new SQLiteConnection("Data Source=" + Path.Combine(run, "WNQBData.db")))
        {
            conn.Open();
            new SQLiteCommand("create table CheckPointError (" + string.Join(", ", ErrorColumns) + ")", conn).ExecuteNonQuery();
            int id = 0;
            foreach (XmlElement rule in rules)
            {
                string forbid = rule.GetAttribute("Forbid");
                result[rule.GetAttribute("Key")] = "1";
                foreach (string file in files)
                {
                    if (forbid == "" || !ReadText(file).Contains(forbid))
                    {
                        continue;
                    }
                    result[rule.GetAttribute("Key")] = "0";
                    id++;
                    SQLiteCommand insert = new SQLiteCommand("insert into CheckPointError (" + string.Join(", ", ErrorColumns)
                        + ") values (@" + string.Join(", @", ErrorColumns) + ")", conn);
                    foreach (string column in ErrorColumns)
                    {
                        insert.Parameters.AddWithValue("@" + column, "");
                    }
                    insert.Parameters["@errMsg"].Value = rule.GetAttribute("Name");
                    insert.Parameters["@CheckPointType"].Value = rule.GetAttribute("Key");
                    insert.Parameters["@ErrorContent"].Value = forbid;
                    insert.Parameters["@Id"].Value = id.ToString();
                    insert.Parameters["@SupplierName"].Value = supplierName ?? "";
                    insert.Parameters["@CEName"].Value = rule.GetAttribute("Name");
                    insert.Parameters["@CheckResult"].Value = "不通过";
                    insert.Parameters["@FileName"].Value = Path.GetFileName(file);
                    insert.Parameters["@CheckDetail"].Value = rule.GetAttribute("Requirement");
                    insert.ExecuteNonQuery();
                }
            }
        }
        return result;
    }

    private static string Format(List<XmlElement> rules, string file)
    {
        string target = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AnBiaoTemp", Guid.NewGuid().ToString("N"), Path.GetFileName(file));
        Directory.CreateDirectory(Path.GetDirectoryName(target));
        File.Copy(file, target);
        if (IsDocx(file))
        {
            using (ZipArchive zip = ZipFile.Open(target, ZipArchiveMode.Update))
            {
                ZipArchiveEntry entry = zip.GetEntry("word/document.xml");
                string xml;
                using (StreamReader reader = new StreamReader(entry.Open()))
                {
                    xml = reader.ReadToEnd();
                }
                entry.Delete();
                using (StreamWriter writer = new StreamWriter(zip.CreateEntry("word/document.xml").Open(), new UTF8Encoding(false)))
                {
                    writer.Write(RemoveForbidden(rules, xml));
                }
            }
        }
        else
        {
            File.WriteAllText(target, RemoveForbidden(rules, File.ReadAllText(target)));
        }
        return target;
    }

    private static string RemoveForbidden(List<XmlElement> rules, string text)
    {
        foreach (XmlElement rule in rules)
        {
            if (rule.GetAttribute("Forbid") != "")
            {
                text = text.Replace(rule.GetAttribute("Forbid"), "");
            }
        }
        return text;
    }

    private static bool IsDocx(string file)
    {
        byte[] head = new byte[2];
        using (FileStream fs = File.OpenRead(file))
        {
            fs.Read(head, 0, 2);
        }
        return head[0] == 'P' && head[1] == 'K';
    }

    private static string ReadText(string file)
    {
        if (!IsDocx(file))
        {
            return File.ReadAllText(file);
        }
        using (ZipArchive zip = ZipFile.OpenRead(file))
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            using (Stream stream = zip.GetEntry("word/document.xml").Open())
            {
                doc.Load(stream);
            }
            return doc.InnerText;
        }
    }
}
