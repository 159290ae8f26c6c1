/*
 * Static helpers read text from XML attributes and data-reader fields, falling back to a
 * caller-supplied default when the value is absent or empty, and strip a fixed set of substrings
 * from query text. The methods share no state and can be called in any order, and each one returns
 * a new string rather than changing its source.
 */
using System;
using System.Data;
using System.Xml;
using System.Security.Cryptography.X509Certificates;
using Alvorio.ZTBIntelligentEvaluation.Entity;
using Alvorio.ZTBIntelligentEvaluation.DataBase.DBEntity;
using Alvorio.ZTBIntelligentEvaluation.Common.ClmSpace;
using System.Security.Cryptography;

namespace Alvorio.ZTBIntelligentEvaluation.Common
{
    /// <summary>
    /// 公共方法
    /// </summary>
    public class CommonFunctions
    {
        #region 网站基础函数

        /// <summary>
        /// 获取XmlNode节点属性
        /// </summary>
        /// <param name="node">节点</param>
        /// <param name="AttribName">属性名</param>
        /// <param name="DefaultValue">默认值</param>
        /// <returns>返回结果</returns>
        public static string GetAttributeName(XmlNode node, string AttribName, string DefaultValue = "")
        {
            // XmlNode.Attributes is null for nodes that are not elements, so passing such a node,
            // or a null node, throws here instead of returning the default.
            if (node.Attributes[AttribName] == null)
            {
                return DefaultValue;
            }

            if (string.IsNullOrEmpty(node.Attributes[AttribName].Value))
            {
                return DefaultValue;
            }
            else
            {
                string sText = node.Attributes[AttribName].Value;
                // Only a non-empty value gets this fixed substitution, where every occurrence of
                // the first looked-up string becomes the second; DefaultValue is returned exactly
                // as given, without it.
                sText = sText.Replace(a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(33332), a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(33338));
                return sText;
            }
        }

        /// <summary>
        /// 获取dataReader值
        /// </summary>
        /// <param name="dataReader"></param>
        /// <param name="sFieldName"></param>
        /// <param name="DefaultValue">默认值</param>
        /// <returns></returns>
        public static string GetDataReaderValue(IDataReader dataReader, string sFieldName, string DefaultValue = "")
        {
            // A database NULL arrives as DBNull.Value, not null, so it passes this check; its
            // ToString() is empty, so the next check turns it into DefaultValue. The field is
            // looked up by name up to three times.
            if (dataReader[sFieldName] == null)
            {
                return DefaultValue;
            }
            else
            {
                if (string.IsNullOrEmpty(dataReader[sFieldName].ToString()))
                {
                    return DefaultValue;

                }

                return dataReader[sFieldName].ToString();
            }
        }

        /// <summary>
        /// 去掉注入的危险字符（一半使用于查询使用）
        /// </summary>
        /// <param name="strRealName"></param>
        /// <returns></returns>
        public static string FormatString(string strRealName)
        {
            // Thirteen Replace calls run in a fixed order: the first twelve delete their string
            // and the last substitutes one string for another. Each call works on the previous
            // result, so a deletion can join surrounding text into something a later call matches.
            // A null argument throws at this first call.
            strRealName = strRealName.Replace(a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(33344), "");
            strRealName = strRealName.Replace(a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(33350), "");
            strRealName = strRealName.Replace(a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(33356), "");
            strRealName = strRealName.Replace(a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(33362), "");
            strRealName = strRealName.Replace(a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(33368), "");
            strRealName = strRealName.Replace(a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(33374), "");
            strRealName = strRealName.Replace(a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(33380), "");
            strRealName = strRealName.Replace(a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(33386), "");
            strRealName = strRealName.Replace(a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(33392), "");
            strRealName = strRealName.Replace(a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(33398), "");
            strRealName = strRealName.Replace(a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(33404), "");
            strRealName = strRealName.Replace(a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(33410), "");
            strRealName = strRealName.Replace(a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(33416), a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(33422));

            return strRealName;
        }
        #endregion
    }
}
