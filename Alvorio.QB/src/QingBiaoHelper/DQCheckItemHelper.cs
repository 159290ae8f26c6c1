/*
 * Reads settings from XML files in the QingBiaoConfig folder under the application base directory.
 * Every getter loads its file again through Settings, so nothing is cached and edits show up on
 * the next call. Read turns each matching child element into a new object by reflection:
 * attributes named like public properties set them, and a Sql property with no attribute takes the
 * element's trimmed text. DQCheckInfo entries nest their Mx children this way. The SQL helper
 * class applies the same mapping to the Old or New section of a second file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Alvorio.QB.QingBiaoModel;

namespace Alvorio.QB.QingBiaoHelper
{
    /// <summary>
    /// 地区检查项设置（程序目录 QingBiaoConfig\QingBiaoSet.xml）
    /// </summary>
    public static class DQCheckItemHelper
    {
        public static List<QingBiao_Set_DQCheckInfo> GetDQCheckInfo()
        {
            // Only direct children of the root are read. A missing areaCode attribute casts to
            // null rather than throwing.
            return Settings("QingBiaoSet.xml").Elements("DQCheckInfo").Select(e => new QingBiao_Set_DQCheckInfo
            {
                areaCode = (string)e.Attribute("areaCode"),
                QingBiao_Set_DQCheckInfoMxLst = Read<QingBiao_Set_DQCheckInfoMx>(e, "Mx")
            }).ToList();
        }

        public static List<QingBiao_Set_NewDBCheckInfo> GetNewDBCheckInfo()
        {
            return Read<QingBiao_Set_NewDBCheckInfo>(Settings("QingBiaoSet.xml"), "NewDBCheckInfo");
        }

        public static List<QingBiao_Set_DQDecompress> GetDQDecompressInfo()
        {
            return Read<QingBiao_Set_DQDecompress>(Settings("QingBiaoSet.xml"), "DQDecompress");
        }

        public static List<QingBiao_Set_XsdCheck> GetXsdCode()
        {
            return Read<QingBiao_Set_XsdCheck>(Settings("QingBiaoSet.xml"), "XsdCheck");
        }

        public static List<ZLGL_Set_LicenseID> GetLicenseID()
        {
            return Read<ZLGL_Set_LicenseID>(Settings("QingBiaoSet.xml"), "LicenseID");
        }

        public static QingBiaoBizlogic.QingBiaoExportSet GetExportSet()
        {
            // Only the first element is used, and indexing throws ArgumentOutOfRangeException when
            // the file has none.
            return Read<QingBiaoBizlogic.QingBiaoExportSet>(Settings("QingBiaoSet.xml"), "QingBiaoExportSet")[0];
        }

        internal static XElement Settings(string fileName)
        {
            // XDocument.Load throws when the file is absent or malformed. Each caller gets the
            // root element of a freshly parsed document.
            return XDocument.Load(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "QingBiaoConfig", fileName)).Root;
        }

        /// <summary>每个 name 元素一项：属性按名称赋给同名属性，元素文本赋给 Sql</summary>
        internal static List<T> Read<T>(XElement parent, string name) where T : new()
        {
            List<T> list = new List<T>();
            foreach (XElement e in parent.Elements(name))
            {
                T item = new T();
                foreach (PropertyInfo p in typeof(T).GetProperties())
                {
                    XAttribute a = e.Attribute(p.Name);
                    // An attribute wins over element text, even for Sql. For example, <Bsjc
                    // Table="t">  select 1  </Bsjc> gives Table "t" and Sql "select 1". Properties
                    // with no source keep their defaults.
                    string value = a != null ? a.Value : (p.Name == "Sql" ? e.Value.Trim() : null);
                    if (value != null)
                    {
                        // Convert.ChangeType throws on text that does not parse, for example "abc"
                        // into an int property, so one bad attribute fails the whole list.
                        p.SetValue(item, Convert.ChangeType(value, p.PropertyType));
                    }
                }
                list.Add(item);
            }
            return list;
        }
    }

    /// <summary>
    /// 地区检查语句（程序目录 QingBiaoConfig\QingBiaoSql.xml，旧清单 Old、新清单 New）
    /// </summary>
    public static class DQCheckSearchItemHelper
    {
        public static QingBiao_Sql_Old GetOldDQCheckSql()
        {
            // If the section is absent, Element returns null and Read throws when it enumerates
            // the children.
            XElement old = DQCheckItemHelper.Settings("QingBiaoSql.xml").Element("Old");
            return new QingBiao_Sql_Old
            {
                listOldCheckSqlBsjc = DQCheckItemHelper.Read<QingBiao_Sql_BSJC>(old, "Bsjc"),
                listOldCheckSqlKzj = DQCheckItemHelper.Read<QingBiao_Sql_KZJ>(old, "Kzj"),
                listOldCheckSqlTbtz = DQCheckItemHelper.Read<QingBiao_Sql_TBTZ>(old, "Tbtz")
            };
        }

        public static QingBiao_Sql_New GetNewDQCheckSql()
        {
            XElement sqlNew = DQCheckItemHelper.Settings("QingBiaoSql.xml").Element("New");
            return new QingBiao_Sql_New
            {
                listNewCheckSqlBsjc = DQCheckItemHelper.Read<QingBiao_Sql_BSJC>(sqlNew, "Bsjc"),
                listNewCheckSqlKzj = DQCheckItemHelper.Read<QingBiao_Sql_KZJ>(sqlNew, "Kzj"),
                listNewCheckSqlTbtz = DQCheckItemHelper.Read<QingBiao_Sql_TBTZ>(sqlNew, "Tbtz")
            };
        }
    }
}
