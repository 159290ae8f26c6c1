/*
 * Turns an XML string into a list of Area records, logging any failure and returning an empty list
 * instead.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Xml;
using Alvorio.QB.QingBiaoCommon;
using Alvorio.QB.QingBiaoModel;
using Alvorio.ZTB.Core;
using Alvorio.ZTBIntelligentEvaluation.Common;

namespace Alvorio.QB.ZLGLCommon
{
    public class ReadXML
    {
        /// <summary>
        /// 获取地区信息
        /// </summary>
        /// <param name="strXml"></param>
        /// <returns></returns>
        public List<Area> ReadAreaInfo(string strXml)
        {
            try
            {
                XmlSerialize Xml = new XmlSerialize();
                return Xml.DeserializeXmlString<List<Area>>(strXml);
            }
            catch (Exception ex)
            {
                Log.Write2LogFiles("读取区域地区信息出错：" + ex.Message + Environment.NewLine + ex.StackTrace);
                return new List<Area>();
            }
        }
    }
}
