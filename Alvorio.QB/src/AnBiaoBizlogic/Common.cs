/*
 * Reads bidder details out of XML files produced during bid opening and checks them against each
 * other. GetTBDW reads the bidding unit name from the NG file. Three thin wrappers pass their path
 * to GetTBQDDW, which searches a sign-in file through up to three candidate nodes. CheckTBDW
 * decrypts a block embedded in a sign-in file and compares the unit name it holds with a supplied
 * name. CompareBDBH matches the NG unit name against the names in a delivered bid file, and
 * GetNewDBPath picks today's most recently written cache database.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using System.Web;
using System.IO;
namespace Alvorio.QB.AnBiaoBizlogic
{
    public class Common
    {
        /// <summary>
        /// 取得招标项目的投标单位
        /// </summary>
        /// <param name="TBInfoPath"></param>
        /// <returns></returns>
        public string GetTBDW(string TBInfoPath)
        {
            System.Xml.XmlNode node = null;
            XmlDocument XmlNG = new XmlDocument();
            // With the resolver set to null, no external DTDs or entities are fetched while the
            // file loads.
            XmlNG.XmlResolver = null;
            // Unlike GetTBQDDW, this method has no try/catch, so a missing or malformed file
            // throws to the caller.
            XmlNG.Load(TBInfoPath);
            node = XmlNG.SelectSingleNode(ConstHelper.NGXML_TOUBIAOSQXX);
            if (node != null && node.Attributes[ConstHelper.NGXML_TOUBIAOSQXX_DWMC] != null)
                return node.Attributes[ConstHelper.NGXML_TOUBIAOSQXX_DWMC].Value;
            else
                return "";
        }

        /// <summary>
        /// 取得投标人保证金单位
        /// </summary>
        /// <param name="TBInfoPath"></param>
        /// <returns></returns>
        public string GetTBEcoDW(string TBInfoPath)
        {
            // This method, GetTBDWName and GetSWDW all return exactly what GetTBQDDW returns for
            // the same path.
            return GetTBQDDW(TBInfoPath);
        }

        /// <summary>
        /// 取得投标文件的投标单位名称
        /// </summary>
        /// <param name="TBInfoPath"></param>
        /// <returns></returns>
        public string GetTBDWName(string TBInfoPath)
        {
            return GetTBQDDW(TBInfoPath);
        }

        /// <summary>
        /// 取得商务标的投标单位名称
        /// </summary>
        /// <param name="SWInfoPath"></param>
        /// <returns></returns>
        public string GetSWDW(string SWInfoPath)
        {
            return GetTBQDDW(SWInfoPath);
        }

        /// <summary>
        /// 取得投标单位签到单位
        /// </summary>
        /// <param name="TBQDPath"></param>
        /// <returns></returns>
        public string GetTBQDDW(string TBQDPath)
        {
            System.Xml.XmlNode node = null;
            string res = "";
            try
            {
                XmlDocument XmlNG = new XmlDocument();
                XmlNG.XmlResolver = null;
                XmlNG.Load(TBQDPath);
                // The lookup order is QDXML_TOUBIAOSQXX, then QDXML_TOUBIAOSQXX26, then
                // QDXML_TBTXXX. A later node is tried only when the earlier node is absent. If an
                // application node exists but lacks the name attribute, the result is "" and the
                // fallbacks are not tried.
                node = XmlNG.SelectSingleNode(ConstHelper.QDXML_TOUBIAOSQXX);
                if (node != null)
                {
                    if (node.Attributes[ConstHelper.QDXML_TBSQXX_DWMC] != null)
                    {
                        res = node.Attributes[ConstHelper.QDXML_TBSQXX_DWMC].Value;
                    }
                    else
                    {
                        res = "";
                    }
                }
                else
                {
                    node = XmlNG.SelectSingleNode(ConstHelper.QDXML_TOUBIAOSQXX26);
                    if (node != null)
                    {
                        if (node.Attributes[ConstHelper.QDXML_TBSQXX_DWMC] != null)
                        {
                            res = node.Attributes[ConstHelper.QDXML_TBSQXX_DWMC].Value;
                        }
                        else
                        {
                            res = "";
                        }
                    }
                    else
                    {
                        //投标申请节点均不存在时，取投标人信息中的单位名称
                        node = XmlNG.SelectSingleNode(ConstHelper.QDXML_TBTXXX);
                        if (node != null && node.Attributes[ConstHelper.QDXML_TBTXXX_TXDWMC] != null)
                        {
                            res = node.Attributes[ConstHelper.QDXML_TBTXXX_TXDWMC].Value;
                        }
                        else
                        {
                            res = "";
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception, such as an unreadable path or bad XML, gives "" too, so callers
                // cannot tell a failure from a missing name.
                res = "";
            }
            return res;
        }

        /// <summary>
        /// 核对投标单位是否相同
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="TBDW"></param>
        /// <returns></returns>
        public bool CheckTBDW(string filePath, string TBDW)
        {
            XmlDocument document = null;
            System.Xml.XmlNode node = null;
            System.Xml.XmlNode node2 = null;
            StringBuilder sb = null;
            string[] splits = null;

            document = new XmlDocument();
            document.XmlResolver = null;
            document.Load(filePath);
            node = document.SelectSingleNode(ConstHelper.QDXML_TBTXXX);
            // The bidder-info node is looked up under two possible names, QDXML_TBTXXX first and
            // then QDXML_TBTXXX24.
            if (node == null)
            {
                //新版电子签到数据中存储投标人信息的节点名称发生了变化，采用新旧两个节点进行判断
                node = document.SelectSingleNode(ConstHelper.QDXML_TBTXXX24);
            }
            // The node text is parsed as a date. Only files dated after the fixed cutoff go
            // through the decrypt-and-compare check. Earlier files fall through and return true.
            if (Convert.ToDateTime(node.InnerText) > Convert.ToDateTime("2016-10-01"))
            {
                // The attachment node also has two possible names. If neither exists, the check
                // fails.
                node2 = document.SelectSingleNode(ConstHelper.BDXML_BDFJ);
                if (node2 == null)
                {
                    node2 = document.SelectSingleNode(ConstHelper.BDXML_BDFJ24);
                }
                if (node2 == null)
                {
                    Alvorio.ZTBIntelligentEvaluation.Common.Log.Write2LogFiles("暂存文件不存在，返回false");
                    return false;
                }
                // The StringBuilder is given the encrypted text length as its starting capacity,
                // and DecryptEx writes the plaintext into it. CAInit runs first, just before the
                // decrypt.
                sb = new StringBuilder(node2.InnerText.Length);
                AlvoRioCA.CAInit(171);
                AlvoRioCA.DecryptEx(node2.InnerText, sb);
                // Each marker substring becomes ☆ so that one char split cuts the text into
                // segments. For example, "a<частиb<частиc" gives ["a","b","c"]. At least 7
                // segments are needed because segment 5 holds the unit name.
                splits = sb.ToString().Replace("<части", "☆").Split(new char[] { '☆' });
                if (splits.Length < 7)
                {
                    Alvorio.ZTBIntelligentEvaluation.Common.Log.Write2LogFiles("暂存文件内容不完整，返回false");
                    return false;
                }
                // Both names are normalised by FormatDanWeiName, and the supplied name only has to
                // contain the decrypted one. For example, "X Co Ltd Branch" passes against "X Co
                // Ltd".
                if (!QingBiaoHelper.QingBiaoCommonHelper.FormatDanWeiName(TBDW).Contains(QingBiaoHelper.QingBiaoCommonHelper.FormatDanWeiName(splits[5].ToString())))
                {
                    Alvorio.ZTBIntelligentEvaluation.Common.Log.Write2LogFiles("投标单位不一致：" + splits[5].ToString());
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// 取得最近的缓存数据库路径名称
        /// </summary>
        /// <returns></returns>
        public string GetNewDBPath()
        {
            // The folder is StartupPath/QingBiaoData/year/month/day, with month and day not
            // zero-padded, so March 5 gives .../3/5.
            System.IO.DirectoryInfo root = new System.IO.DirectoryInfo(System.Windows.Forms.Application.StartupPath + "//QingBiaoData//" + DateTime.Now.Year + "//" + DateTime.Now.Month + "//" + DateTime.Now.Day);
            System.IO.DirectoryInfo[] list = root.GetDirectories();
            // Sorting puts the oldest folder first, so the last element is the folder written to
            // most recently, and its DB/WNQBData.db is returned.
            Array.Sort(list, new DirectoryLastTimeComparer());
            return list[list.Length - 1].FullName + "//DB//WNQBData.db";
        }

        /// <summary>
        /// 判断投标单位文件
        /// </summary>
        /// <param name="ZBFilePath"></param>
        /// <param name="TBInfoPath"></param>
        /// <returns></returns>
        public bool CompareBDBH(string ZBFilePath, string TBInfoPath)
        {
            string NGDW = "";
            string BDDW = "";
            string[] BDXM = new string[] { };

            XmlDocument document = null;
            System.Xml.XmlNode node = null;

            string curKey = "";
            string[] bdbhs = null;
            int i = 0;

            document = new XmlDocument();
            document.XmlResolver = null;
            //加载NG文件
            document.Load(TBInfoPath);
            // NGDW stays "" when the name attribute is absent.
            node = document.SelectSingleNode(ConstHelper.NGXML_TOUBIAOSQXX);
            //读取NG文件中的投标单位名称
            if (node.Attributes[ConstHelper.NGXML_TOUBIAOSQXX_DWMC] != null)
                NGDW = node.Attributes[ConstHelper.NGXML_TOUBIAOSQXX_DWMC].Value;

            // The delivered file is streamed element by element. When it has several 投标单位名称
            // elements, the last one read wins.
            System.Xml.XmlReader reader = System.Xml.XmlReader.Create(ZBFilePath);
            while (reader.Read())
            {
                if (reader.NodeType == System.Xml.XmlNodeType.Element)
                {
                    curKey = reader.Name;

                    if (curKey == "投标单位名称")
                    {
                        // This extra Read moves from the start tag to its text node, whose Value
                        // is the name.
                        reader.Read();
                        //读取递送文件中投标单位名称
                        BDDW = reader.Value;
                        if (reader.Value.Contains("★"))
                        {
                            // A ★-joined list has its trailing ★ trimmed before splitting, so
                            // "A★B★" gives ["A","B"].
                            BDXM = reader.Value.TrimEnd(new char[] { '★' }).Split(new char[] { '★' });
                        }
                    }
                }
            }
            reader.Close();
            // Matching is exact and case-sensitive. The whole delivered value is compared first,
            // then each ★-separated name in turn, and the method returns true on the first match.
            if (BDDW.Equals(NGDW))
                return true;
            bdbhs = BDXM;
            for (i = 0; i < bdbhs.Length; i++)
            {
                if (bdbhs[i].Equals(NGDW))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Orders directories by LastWriteTime ascending, which GetNewDBPath relies on to find the
        /// newest folder at the end.
        /// </summary>
        public class DirectoryLastTimeComparer : IComparer<System.IO.DirectoryInfo>
        {
            public int Compare(System.IO.DirectoryInfo x, System.IO.DirectoryInfo y)
            {
                return x.LastWriteTime.CompareTo(y.LastWriteTime);
            }
        }
    }
}
