/*
 * Computes a bid benchmark price and per-unit economic scores by handing formula text to a
 * ScriptCalc instance, and logs each evaluated step in an XML document. GetJJZ and GetEconMark
 * store their inputs on the instance, rewrite the list token in the formula, evaluate it and
 * record the result through AddSepFun. AddSepFun keeps one UnitItem per distinct Function text
 * under a NewDataSet root. GetCalcInfo post-processes the logged steps, returns the XML and clears
 * the log, so it reports only the calculations made since the previous call.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml;
using Alvorio.ZTBIntelligentEvaluation.Common;
using Alvorio;
using Alvorio.ZTBIntelligentEvaluation.Common.ScriptCalc;
using System.Collections;

namespace Alvorio.ZTBIntelligentEvaluation.Evaluation.BaoJiaCalc
{
    /// <summary>
    /// 报价计算
    /// </summary>
    public partial class BiaoJiaCalc
    {
        protected string m_sDanWeiGuid;
        protected internal DataView m_dvDanWeiList;
        protected decimal m_dZhaoBiaoKzj;
        protected Alvorio.ZTBIntelligentEvaluation.Common.ScriptCalc.ScriptCalc awk;
        /// <summary>
        /// Difference between benchmark and bid price times 100, rounded to two places; m_NumChaElv
        /// keeps the unrounded value.
        /// </summary>
        protected decimal m_ChaElv;
        protected decimal m_NumChaElv;

        protected decimal m_dTouBiaoPrice;
        protected decimal m_dTotalMark;
        protected decimal m_dJiZhunZhi;

        protected string m_sDQInfo;
        /// <summary>
        /// When it has a value, GetEconMark returns it in place of TotalMark minus the deduction;
        /// the constructor clears it.
        /// </summary>
        protected decimal? m_RealMark;
        protected XmlDocument xdoc;
        /// <summary>
        /// One-based sequence number written as SearchValue, advanced only when a new step is
        /// actually logged.
        /// </summary>
        private int index;

        public BiaoJiaCalc(string DQInfo)
        {
            m_sDanWeiGuid = "";
            awk = new Alvorio.ZTBIntelligentEvaluation.Common.ScriptCalc.ScriptCalc();
            m_dJiZhunZhi = 0;
            xdoc = null;
            m_RealMark = null;
            m_sDQInfo = DQInfo;

            // The handler is attached once per instance, so every formula evaluated through awk by
            // this object shares it.
            awk.Variable += new Alvorio.ZTBIntelligentEvaluation.Common.ScriptCalc.ScriptCalc.VariableEventHandler(awk_Variable);
        }

        /// <summary>
        /// 投标基准价计算
        /// </summary>
        public virtual decimal GetJJZ(DataView p_sTBDanWeiLst, decimal p_dZbKzj, string Formula)
        {
            decimal dResult;

            string f = Formula;
            // The list and control price are kept on the instance so they are in place while the
            // formula is evaluated.
            m_dvDanWeiList = p_sTBDanWeiLst;
            m_dZhaoBiaoKzj = p_dZbKzj;

            // The token 投标单位列表 in the formula text is rewritten to the call text DTBDWMinTxt()
            // before evaluation.
            f = f.Replace("投标单位列表", "DTBDWMinTxt()");
            awk.L = f;
            dResult = awk.Val;
            AddSepFun(f, "基准价计算", dResult, "");
            return dResult;
        }

        /// <summary>
        /// 计算评委专家给某单位的经济分评分
        /// </summary>
        public virtual decimal GetEconMark(decimal TotalMark, decimal JiZhunZhi, decimal Last_TotalPrice, string DanWeiGuid, string FormulaKoufen)
        {
            decimal decResult;
            string f = FormulaKoufen;
            m_dTotalMark = TotalMark;
            m_dTouBiaoPrice = Last_TotalPrice;
            m_dJiZhunZhi = JiZhunZhi;
            m_sDanWeiGuid = DanWeiGuid;
            // Example: benchmark 1.0 and price 0.98765 give 1.235, which rounds away from zero to
            // 1.24 in m_ChaElv.
            m_NumChaElv = (JiZhunZhi - Last_TotalPrice) * 100;
            m_ChaElv = Math.Round(m_NumChaElv, 2, MidpointRounding.AwayFromZero);

            f = FormulaKoufen;
            f = f.Replace("投标单位列表", "DTBDWMinTxt()");
            awk.L = f;
            decimal dKouFen = awk.Val;
            AddSepFun(f, "相关分数", dKouFen, "");

            // The result is the deduction subtracted from the full mark unless m_RealMark
            // overrides it; both paths are then clamped and rounded.
            if (m_RealMark.HasValue)
            {
                decResult = m_RealMark.Value;
            }
            else
            {
                decResult = TotalMark - dKouFen;
            }
            // Example: TotalMark 30 with a deduction of 32.5 gives -2.5, which becomes 0; 30 -
            // 4.125 gives 25.875, rounded to 25.88.
            if (decResult < 0)
            {
                decResult = 0;
            }
            decResult = Math.Round(decResult, 2, MidpointRounding.AwayFromZero);
            // The formula and description texts here are fixed literals, while the parameter text
            // joins TotalMark and the deduction around a literal separator.
            AddSepFun("lf2n2r1bx2tpr2iej0kbdmtx", TotalMark.ToString() + "omiaitppmtpptjknxa" + dKouFen.ToString(), decResult, "omiaiju2k/omu");
            return decResult;
        }

        protected void AddSepFun(string fun, ArrayList parlst, string subcontent, object value, string Desc)
        {
            // Builds the step text from fun, a literal, and the comma-joined items; null items
            // become empty text. Example: items 1, null, 3 give "1,,3)".
            string datalst = fun + "lf2nv48";
            for (int i = 0; i < parlst.Count; i++)
            {
                datalst += parlst[i]?.ToString() + ",";
            }
            // TrimEnd drops every trailing comma, so trailing null items vanish: items 1, null
            // give "1)"; an empty list gives just ")".
            datalst = datalst.TrimEnd(new char[] { ',' });
            datalst += ")";
            AddSepFun(datalst, subcontent, value, Desc);
        }

        /// <summary>
        /// 添加细分得分函数
        /// </summary>
        /// <param name="fun">函数语句</param>
        /// <param name="subcontent">提示信息，需要填入的内容</param>
        /// <param name="value">得分值</param>
        /// <param name="Desc">具体的分数计算过程</param>
        protected void AddSepFun(string fun, string subcontent, object value, string Desc)
        {
            if (null == xdoc)
            {
                xdoc = new XmlDocument();
            }

            // The root is created on first use, or again after GetCalcInfo cleared the log, and
            // numbering restarts with it.
            if (0 == xdoc.ChildNodes.Count)
            {
                xdoc.AppendChild(xdoc.CreateElement("NewDataSet"));
                index = 0;
            }

            foreach (XmlNode itemnode in xdoc.ChildNodes.Item(0))
            {
                // A step whose Function text is already logged is skipped, so the first logged
                // value for that text is kept.
                if (itemnode.Attributes["Function"].Value == fun)
                {
                    return;
                }
            }
            index++;

            XmlNode node = xdoc.ChildNodes.Item(0);

            XmlElement e = xdoc.CreateElement("UnitItem");

            XmlAttribute attr = xdoc.CreateAttribute("Function");
            attr.InnerText = fun;
            e.Attributes.Append(attr);

            attr = xdoc.CreateAttribute("SubContent");
            attr.InnerText = subcontent;
            e.Attributes.Append(attr);

            attr = xdoc.CreateAttribute("Value");
            // value must be non-null because ToString is called on it.
            attr.InnerText = value.ToString();
            e.Attributes.Append(attr);

            attr = xdoc.CreateAttribute("Desc");
            attr.InnerText = Desc;
            e.Attributes.Append(attr);

            attr = xdoc.CreateAttribute("SearchValue");
            attr.InnerText = index.ToString();
            e.Attributes.Append(attr);

            node.AppendChild(e);
        }

        protected XmlNode FindNodes(XmlNodeList nodes, string keyName, string Value)
        {
            // Returns the first node whose keyName attribute equals Value, or null when none does.
            XmlNode node = null;
            foreach (XmlNode itemnode in nodes)
            {
                if (itemnode.Attributes[keyName].Value == Value)
                {
                    node = itemnode;
                    break;
                }
            }
            return node;
        }

        /// <summary>
        /// 取得详细的计算信息
        /// </summary>
        public string GetCalcInfo()
        {
            Queue<XmlNode> que = new Queue<XmlNode>();

            foreach (XmlNode itemnode in xdoc.ChildNodes.Item(0).ChildNodes)
            {
                que.Enqueue(itemnode);
                // Steps with SearchSort 3 take the Value of the step whose SearchValue equals
                // their ChildSearchValue; the steps AddSepFun writes carry no SearchSort.
                if (string.Equals(itemnode.Attributes["SearchSort"]?.Value, "3"))
                {
                    XmlNode childnode = FindNodes(xdoc.ChildNodes[0].ChildNodes, "SearchValue", itemnode.Attributes["ChildSearchValue"].Value);
                    if (null != childnode)
                    {
                        itemnode.Attributes["ChildSerach"].Value = childnode.Attributes["Value"].Value;
                    }
                }
            }

            // For each step whose Function is Else, every other step's ThenValue text inside its
            // Value is replaced with that step's ElseValue.
            foreach (XmlNode node in xdoc.ChildNodes.Item(0).ChildNodes)
            {
                if (string.Equals(node.Attributes["Function"].Value, "Else"))
                {
                    string datavalue = node.Attributes["Value"].Value;
                    foreach (XmlNode orinode in xdoc.ChildNodes.Item(0).ChildNodes)
                    {
                        if (orinode != node)
                        {
                            datavalue = datavalue.Replace(orinode.Attributes["ThenValue"].Value, orinode.Attributes["ElseValue"].Value);
                        }
                    }
                    node.Attributes["Value"].Value = datavalue;
                }
            }

            // The log and numbering are reset after being read, so each call returns only the
            // steps recorded since the last one.
            string result = xdoc.OuterXml;
            xdoc = null;
            index = 0;
            return result;
        }
    }
}
