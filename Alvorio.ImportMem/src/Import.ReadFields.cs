using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using DataBaseInterFace;
using DataBaseInterFace.Model;

namespace Alvorio.ImportMem
{
    /// <summary>
    /// 造价XML导入: the rest of Import, its constructor and the readers that map the bill's XML elements to rows.
    /// Mapping categories (_Lb): "0" project info, "1" tender info, "2" single project, "3" unit project; every
    /// other category is a row category of SetAttrToData_Infinite.
    /// </summary>
    public partial class Import
    {
        //当前分类所在的单位工程
        private Dwgc dwgc;
        //最近读入的清单
        private QingBiaoData qbqd;
        //最近读入的拆旧物资(定额)
        private QingBiaoData currentDe;

        public Import()
        {
            DicElement = new Dictionary<string, ConfigData_Import>();
            ConfigList = new List<ConfigData_Import>();
            ElementStack = new Stack<ModelNodes.ElementNode>();
            CommonHelper = new DataCommon();
        }

        /// <summary>
        /// Reads the element at the reader into the model by its category; the fields read are left in
        /// PendingAttributes, so the element's child texts fill the same record.
        /// </summary>
        private IDicData SetAttrToData(XmlReader rdr, ConfigData_Import cfgdata, string Lb)
        {
            Lb = Lb ?? cfgdata.Lb;
            switch (Lb)
            {
                case "0":
                    return ReadFields(rdr, cfgdata, xmData.Xmxx);
                case "1":
                    return ReadFields(rdr, cfgdata, xmData.Ztbxx);
                case "2":
                case "3":
                    var gc = new Dwgc(int.Parse(Lb));
                    gc.str2decimal = CommonHelper.Str2Decimal;
                    gc.xmParent = xmData;
                    gc.Level = rdr.Depth;
                    xmData.gGcList.Add(gc);
                    CurrentDwgc = gc;
                    return ReadFields(rdr, cfgdata, gc);
                default:
                    return SetAttrToData_Infinite(rdr, cfgdata, Lb);
            }
        }

        private IDicData ReadFields(XmlReader rdr, ConfigData_Import cfgdata, Dwgc target)
        {
            // Only the fields the element has: a part file's unit adds what its placeholder in the main file lacks.
            foreach (var pair in cfgdata.DicEleName.Where(p => rdr.GetAttribute(p.Value) != null))
            {
                target.DicData[pair.Key] = ReadData(rdr, pair.Value);
            }
            PendingAttributes = target.DicData;
            return target;
        }

        /// <summary>The value of one field: the element's attribute of that name, "" when it has none (a child element's text fills it later).</summary>
        private string ReadData(XmlReader rdr, string name)
        {
            return rdr.GetAttribute(name) ?? "";
        }

        /// <summary>Reads the element at the reader into a new row under the nearest enclosing row; keys starting with "_" are settings, not fields.</summary>
        private QingBiaoData ReadData(XmlReader rdr, ConfigData_Import cfgdata)
        {
            var enclosing = getIfccx(ElementStack);
            var row = new QingBiaoData(getCfg_dt(cfgdata));
            row.str2decimal = CommonHelper.Str2Decimal;
            row.Lb = cfgdata.Lb;
            row.Mc = rdr.Name;
            row.Level = rdr.Depth;
            row.Parent = enclosing == null ? null : enclosing.qbqd;
            foreach (var pair in cfgdata.DicEleName.Where(p => !p.Key.StartsWith("_")))
            {
                row.DicData[pair.Key] = ReadData(rdr, pair.Value);
            }
            if (!rdr.IsEmptyElement && ElementStack.Count > 0 && ElementStack.Peek().XName == rdr.Name)
            {
                ElementStack.Peek().qbqd = row;
            }
            PendingAttributes = row.DicData;
            DicDataSource = row;
            CurrentQingBiao = row;
            return row;
        }

        private QingBiaoData ReadQtfw(XmlReader rdr, ConfigData_Import cfgdata, List<QingBiaoData> list)
        {
            var row = ReadData(rdr, cfgdata);
            list.Add(row);
            return row;
        }

        /// <summary>The innermost open element that opened a row, null when none did.</summary>
        private ModelNodes.ElementNode getIfccx(Stack<ModelNodes.ElementNode> stack)
        {
            return stack.FirstOrDefault(o => o.qbqd.Lb != null);
        }

        /// <summary>The unit project of the innermost open element that opened one; the project itself when none did.</summary>
        private Dwgc FindDwgc(Stack<ModelNodes.ElementNode> stack)
        {
            foreach (var node in stack.Where(o => o.dataDic != null))
            {
                findDwgc = xmData.gGcList.LastOrDefault(g => g.DicData == node.dataDic);
                if (findDwgc != null)
                {
                    return findDwgc;
                }
            }
            return xmData.xmdw;
        }

        /// <summary>
        /// The category of a summary-table row from the mapping's "Lb" text "关键字=类别;...": the first whose key word
        /// is in the project name, else the one with no key word, else "" (not handled).
        /// </summary>
        private string ResolveLb(string gcmc, string lbKey)
        {
            var pairs = lbKey.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).Select(o => o.Split('=')).Where(o => o.Length == 2).ToList();
            var hit = pairs.FirstOrDefault(o => o[0] != "" && gcmc.Contains(o[0])) ?? pairs.FirstOrDefault(o => o[0] == "");
            return hit == null || hit[1] == "概预算总表" ? "" : hit[1];
        }

        /// <summary>The row kind that the mapping sets with its "_DataType" setting; Null when it sets none.</summary>
        private EnumDataType getCfg_dt(ConfigData_Import cfgdata)
        {
            string name;
            EnumDataType dt;
            if (cfgdata.DicEleName.TryGetValue("_DataType", out name) && Enum.TryParse(name, true, out dt))
            {
                return dt;
            }
            return EnumDataType.Null;
        }

        /// <summary>A row takes the row kind that its "项目类型" field names, through the mapping's "_类型名" settings.</summary>
        private void SetDynamicType(QingBiaoData row, ConfigData_Import cfgdata)
        {
            string name;
            EnumDataType dt;
            if (row.DicData.TryGetValue("项目类型", out name) && cfgdata.DicEleName.TryGetValue("_" + name, out name) && Enum.TryParse(name, true, out dt))
            {
                row.DataType = dt;
            }
        }

        /// <summary>
        /// Ends the record of the element at the reader: its row is added to the Children of its enclosing row,
        /// unless the mapping already placed it (NeedSetRelationship false).
        /// </summary>
        private void SetDataEnd(XmlReader rdr, ConfigData_Import cfgdata, string Lb)
        {
            var row = CurrentQingBiao;
            while (row != null && row.Level > rdr.Depth)
            {
                row = row.Parent;
            }
            if (row == null || row.Level != rdr.Depth || row.Mc != rdr.Name)
            {
                return;
            }
            CurrentQingBiao = row.Parent;
            if (cfgdata.NeedSetRelationship && row.Parent != null)
            {
                row.Parent.Children.Add(row);
            }
        }

        /// <summary>Ends one import (after the part files, in the folder layout): drops the reading state and logs what was read.</summary>
        private void FinalizeData(XmData data)
        {
            ElementStack.Clear();
            CurrentDwgc = null;
            CurrentQingBiao = null;
            dwgc = null;
            qbqd = null;
            currentDe = null;
            Log.WriteLog("导入完成：单位工程" + data.gGcList.Count + "个");
        }

        /// <summary>Reads a cost XML file with the category mapping of SetAttrToData_Infinite only (IsByDwgc="1").</summary>
        private XmData ReadDataFromXml_Infinite(Stream fstream)
        {
            Log.MethodLog("");
            CurrentDwgc = null;
            CurrentQingBiao = null;
            ElementStack.Clear();
            if (xmData == null)
            {
                xmData = new XmData();
            }
            xmData.str2decimal = CommonHelper.Str2Decimal;
            try
            {
                using (XmlReader reader = XmlReader.Create(fstream, new XmlReaderSettings { XmlResolver = null, CloseInput = false }))
                {
                    while (reader.Read())
                    {
                        string xname = reader.Name;
                        if (reader.NodeType == XmlNodeType.Element)
                        {
                            var tag = new ModelNodes.ElementNode(xname);
                            bool isEmpty = reader.IsEmptyElement;
                            if (!isEmpty)
                            {
                                ElementStack.Push(tag);
                            }
                            if (DicElement.ContainsKey(xname))
                            {
                                SetAttrToData_Infinite(reader, DicElement[xname]);
                                tag.dataDic = PendingAttributes;
                                PendingAttributes = null;
                                if (isEmpty)
                                {
                                    SetDataEnd(reader, DicElement[xname], null);
                                }
                            }
                        }
                        else if (reader.NodeType == XmlNodeType.EndElement)
                        {
                            if (xname == ElementStack.Peek().XName)
                            {
                                ElementStack.Pop();
                            }
                            if (DicElement.ContainsKey(xname))
                            {
                                SetDataEnd(reader, DicElement[xname], null);
                            }
                        }
                        else if (reader.NodeType == XmlNodeType.Text)
                        {
                            var tag = FindPendingElement();
                            var item = tag == null ? null : DicElement[tag.XName].DicEleName
                                .FirstOrDefault(p => p.Value.Split('*')[0] == ElementStack.Peek().XName).Key;
                            if (item != null)
                            {
                                tag.dataDic[item] = reader.Value;
                            }
                        }
                    }
                }
            }
            catch (Exception err)
            {
                Log.WriteLog("出现异常" + err.Message);
                return null;
            }
            if (RootAttrValue714 != "1")
            {
                FinalizeData(xmData);
            }
            return xmData;
        }
    }
}
