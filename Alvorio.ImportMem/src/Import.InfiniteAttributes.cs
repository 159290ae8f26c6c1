/*
 * Dispatches one configured import label for the current XML element to the handler that reads its
 * attributes into the in-memory project model held in this class's shared fields (xmData, dwgc,
 * CurrentDwgc, qbqd, currentDe). The label comes from the argument or from the config. A
 * comma-separated label is split, and each part is handled by a recursive call. The 概预算总表 label is
 * first rewritten through ResolveLb and then dispatched again. Most handlers pass a target list to
 * ReadQtfw or ReadData and stamp the returned item with a DataType and a Cslb or Sublb code.
 * Several handlers depend on state left by earlier calls: 0602 sets CurrentDwgc, and some cases
 * set qbqd or currentDe, which later detail cases build on. Only the 06, 0602 and 0602_补充 cases
 * set the returned DicDataSource, so other single-label cases return null.
 */
using System;
using System.Linq;
using System.Xml;
using System.Windows.Forms;
using System.Transactions;
using System.Runtime.CompilerServices;
using DataBaseInterFace;
using DataBaseInterFace.Model;
namespace Alvorio.ImportMem
{
    public partial class Import
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual IDicData SetAttrToData_Infinite(XmlReader rdr, ConfigData_Import cfgdata, string Lb = null)
        {
            // Cleared first so every return path, including the null-config one and each recursive
            // call, starts from null rather than from the previous element's result.
            DicDataSource = null;
            if (cfgdata == null)
            {
                return DicDataSource;
            }
            // An explicit Lb overrides the config's label; the recursive calls below use this to
            // handle one part at a time.
            if (string.IsNullOrEmpty(Lb))
            {
                Lb = cfgdata.Lb;
            }
            // For a list such as "0602,06_分部", each non-empty part is handled in turn and the
            // first non-null result is kept. In that example the kept result is the new Dwgc from
            // 0602, since 06_分部 returns null. The DataType override at the end of the method is
            // not reached on this path.
            if (Lb.Contains(','))
            {
                IDicData first = null;
                foreach (var Lbx in Lb.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    var o = SetAttrToData_Infinite(rdr, cfgdata, Lbx);
                    if (first == null)
                    {
                        first = o;
                    }
                }
                // Each recursive call overwrote DicDataSource, so the kept first result is stored
                // back before returning.
                DicDataSource = first;
                return DicDataSource;
            }
            // Default Dwgc for the cases below, looked up from the element stack; the 06 and
            // 0602_补充 cases replace it.
            dwgc = FindDwgc(ElementStack);
            // The loop body runs once, unless the 概预算总表 case resolves a new label and continues to
            // dispatch it. The break after the switch ends the loop in every other case.
            while (true)
            {
                switch (Lb)
                {
                    case "概预算总表":
                        {
                            // Relies on the element stack holding an entry whose qbqd has Lb
                            // 概预算总表. Its 工程名称 value and the config's "Lb" mapping are passed to
                            // ResolveLb, which produces the label to dispatch next.
                            var v = from o in ElementStack.ToArray() where o.qbqd.Lb == "概预算总表" select o;
                            var title = v.FirstOrDefault().qbqd;
                            string gcmc = null;
                            if (!title.DicData.TryGetValue("工程名称", out gcmc))
                            {
                                // Without a project name there is nothing to resolve: this break
                                // leaves the switch, and the break after it ends processing with a
                                // null result.
                                break;
                            }
                            var lbKey = cfgdata.DicEleName["Lb"];
                            Lb = ResolveLb(gcmc, lbKey);
                        }
                        continue;
                    // Fills the project info dictionary with one value per configured key, each
                    // read from the element through its mapped name. It then makes the project's
                    // xmdw both the current dwgc and the result.
                    case "06":
                        foreach (var pair in cfgdata.DicEleName)
                        {
                            xmData.Xmxx.DicData.Add(pair.Key, ReadData(rdr, pair.Value));
                        }
                        PendingAttributes = xmData.Xmxx.DicData;
                        dwgc = xmData.xmdw;
                        DicDataSource = xmData.xmdw;
                        break;
                    // Unlike the two variants below, this adds every configured key to Ztbxx
                    // without checking whether it is already there.
                    case "06_补充":
                        foreach (var pair in cfgdata.DicEleName)
                        {

                            xmData.Ztbxx.DicData.Add(pair.Key, ReadData(rdr, pair.Value));
                        }
                        PendingAttributes = xmData.Ztbxx.DicData;
                        break;
                    // Keeps any value already stored for a key and reads only the missing ones.
                    // For keys A and B with A already present, only B is read.
                    case "06_补充_Add":
                        foreach (var pair in cfgdata.DicEleName)
                        {
                            if (xmData.Ztbxx.DicData.ContainsKey(pair.Key))
                            {
                                continue;
                            }

                            xmData.Ztbxx.DicData.Add(pair.Key, ReadData(rdr, pair.Value));
                        }
                        PendingAttributes = xmData.Ztbxx.DicData;
                        break;
                    // An existing key is overwritten with the newly read value, and a missing one
                    // is added, so the latest element wins. With A already present, both A and B
                    // end up freshly read.
                    case "06_补充_AddIfNoExists":
                        foreach (var pair in cfgdata.DicEleName)
                        {
                            if (xmData.Ztbxx.DicData.ContainsKey(pair.Key))
                            {
                                xmData.Ztbxx.DicData[pair.Key] = ReadData(rdr, pair.Value);
                            }
                            else
                            {
                                xmData.Ztbxx.DicData.Add(pair.Key, ReadData(rdr, pair.Value));
                            }
                        }
                        PendingAttributes = xmData.Ztbxx.DicData;
                        break;
                    case "06_补充_自由":
                        ReadQtfw(rdr, cfgdata, xmData.QtxxList);
                        break;
                    // Starts a new Dwgc, built with 2, registered under xmData and recorded as
                    // CurrentDwgc. The 06_gcgc待发 and 06_fbfx_自由列待发 cases use CurrentDwgc later.
                    // Level records the reader depth of this element.
                    case "0602":
                        {
                            var gcx = new Dwgc(2);
                            gcx.str2decimal = CommonHelper.Str2Decimal;
                            xmData.gGcList.Add(gcx);
                            gcx.xmParent = xmData;
                            gcx.Level = rdr.Depth;
                            CurrentDwgc = gcx;
                            foreach (var pair in cfgdata.DicEleName)
                            {
                                CurrentDwgc.DicData.Add(pair.Key, ReadData(rdr, pair.Value));
                            }
                            PendingAttributes = CurrentDwgc.DicData;
                            DicDataSource = gcx;
                        }
                        break;
                    // Same setup as 0602 but built with 3, and it is assigned to dwgc rather than
                    // CurrentDwgc.
                    case "0602_补充":
                        {
                            dwgc = new Dwgc(3);
                            dwgc.str2decimal = CommonHelper.Str2Decimal;
                            xmData.gGcList.Add(dwgc);
                            dwgc.xmParent = xmData;
                            dwgc.Level = rdr.Depth;
                            foreach (var pair in cfgdata.DicEleName)
                            {
                                // Configured values starting with OptionalSetting1 are stored as
                                // literal text instead of being read from the element.
                                if (pair.Value.StartsWith(OptionalSetting1))
                                {
                                    dwgc.DicData.Add(pair.Key, pair.Value);
                                    continue;
                                }
                                dwgc.DicData.Add(pair.Key, ReadData(rdr, pair.Value));
                            }
                            PendingAttributes = dwgc.DicData;
                            DicDataSource = dwgc;
                        }
                        ; break;
                    case "0602_补充_其他信息自由列":
                        ReadQtfw(rdr, cfgdata, dwgc.ListQtxx);
                        break;
                    // 分部分项 and 措施项目 free columns are both typed FenBu; only their target lists
                    // differ.
                    case "0602_补充_分部分项自由列":
                        ReadQtfw(rdr, cfgdata, dwgc.ListFbfx).DataType = EnumDataType.FenBu;

                        break;
                    // The 清单 variant is typed QingDan and also kept in qbqd for the 待发记录 and 内容
                    // cases that follow.
                    case "0602_补充_清单自由列":
                        qbqd = ReadQtfw(rdr, cfgdata, dwgc.ListFbfx);
                        qbqd.DataType = EnumDataType.QingDan;
                        break;
                    case "0602_补充_措施项目自由列":
                        ReadQtfw(rdr, cfgdata, dwgc.ListCsxm).DataType = EnumDataType.FenBu;
                        break;
                    case "0602_补充_措施清单自由列":
                        {
                            var cs = ReadQtfw(rdr, cfgdata, dwgc.ListCsxm);
                            // Without an IsCsqd entry, the item keeps whatever type ReadQtfw gave
                            // it.
                            if (!cs.DicData.Any(o=>o.Key== "IsCsqd"))
                            {
                                break;
                            }
                            // IsCsqd must hold at least two comma-separated parts, e.g. "a,b".
                            // GetStrFun builds a function from them, and that function is applied
                            // to the item. Its text must parse with bool.Parse, which accepts True
                            // or False in any case. True types the item Cs with Cslb 1; False
                            // types it QingDan with Cslb 2.
                            var dc = new DataCommon();
                            var ss = cs.DicData["IsCsqd"].Split(new char[] { ',' });
                            if (bool.Parse(dc.GetStrFun(ss[0], ss[1])(cs)))
                            {
                                cs.DataType = EnumDataType.Cs;
                                cs.Cslb = 1;
                            }
                            else
                            {
                                cs.DataType = EnumDataType.QingDan;
                                cs.Cslb = 2;
                            }
                        } break;
                    // Detail rows attach to the qbqd of the stack entry returned by getIfccx.
                    // Parent is set here directly, and NeedSetRelationship is cleared on the
                    // config.
                    case "060204":
                        {
                            var cs = getIfccx(ElementStack).qbqd;
                            var rdl = ReadQtfw(rdr, cfgdata, cs.OtherChildren);
                            rdl.Parent = cs;
                            rdl.DataType = EnumDataType.ZhdjZcMx;
                            cfgdata.NeedSetRelationship = false;
                        } break;
                    // Same as 060204, but the row is typed DeQuFeiMx.
                    case "060213":
                        {
                            var cs = getIfccx(ElementStack).qbqd;
                            var rdl = ReadQtfw(rdr, cfgdata, cs.OtherChildren);
                            rdl.Parent = cs;
                            rdl.DataType = EnumDataType.DeQuFeiMx;
                            cfgdata.NeedSetRelationship = false;
                        } break;
                    // The four payment cases all go to ListCsxm and differ only in type and Cslb.
                    // Outgoing 对外付款 items use Cslb 2, incoming 对内进账 ones use Cslb 1, and 支出 is
                    // also kept in qbqd.
                    case "06_补充_对外付款":
                        {
                            var cs = ReadQtfw(rdr, cfgdata, dwgc.ListCsxm);
                            cs.DataType = EnumDataType.FenBu;
                            cs.Cslb = 2;
                        } break;
                    case "06_补充_对外付款支出":
                        {
                            qbqd = ReadQtfw(rdr, cfgdata, dwgc.ListCsxm);
                            qbqd.DataType = EnumDataType.QingDan;
                            qbqd.Cslb = 2;
                        } break;
                    case "06_补充_对内进账":
                        {
                            var cs = ReadQtfw(rdr, cfgdata, dwgc.ListCsxm);
                            cs.DataType = EnumDataType.FenBu;
                            cs.Cslb = 1;
                        } break;
                    case "06_补充_对内进账转出":
                        {
                            var cs = ReadQtfw(rdr, cfgdata, dwgc.ListCsxm);
                            cs.DataType = EnumDataType.Cs;
                            cs.Cslb = 1;
                        } break;
                    // Uses the config overload of ReadData, with no target list, and types the
                    // result Aqwmf.
                    case "06_补充_安全文明费":
                        {
                            var cs = ReadData(rdr, cfgdata);
                            cs.DataType = EnumDataType.Aqwmf;
                            cs.Cslb = 1;
                        } break;
                    case "06_补充_安全文明费_安全施工费":
                        {
                            var cs = ReadQtfw(rdr, cfgdata, dwgc.ListCsxm);
                            cs.DataType = EnumDataType.Aqwmf;
                            cs.Cslb = 1;
                        } break;
                    // These four charge rows are all Cs items in ListCsxm, told apart by Sublb 1
                    // to 4; the first two also become qbqd.
                    case "06_补充_快速结算准备金计提":
                        {
                            qbqd = ReadQtfw(rdr, cfgdata, dwgc.ListCsxm);
                            qbqd.DataType = EnumDataType.Cs;
                            qbqd.Sublb = 1;
                        } break;
                    case "06_补充_PNRS预算管理费和固定资产投资管理费计提":
                        {
                            qbqd = ReadQtfw(rdr, cfgdata, dwgc.ListCsxm);
                            qbqd.DataType = EnumDataType.Cs;
                            qbqd.Sublb = 2;
                        } break;
                    case "06_补充_按分部分项工程费定额测定费":
                        {
                            var cs = ReadQtfw(rdr, cfgdata, dwgc.ListCsxm);
                            cs.DataType = EnumDataType.Cs;
                            cs.Sublb = 3;
                        } break;
                    case "06_补充_户外线路试运行及下车点移挪补助费_低压":
                        {
                            var cs = ReadQtfw(rdr, cfgdata, dwgc.ListCsxm);
                            cs.DataType = EnumDataType.Cs;
                            cs.Sublb = 4;
                        } break;
                    case "06_补充_电气化配合费":
                        {
                            ReadQtfw(rdr, cfgdata, dwgc.ListDwhz).DataType = EnumDataType.Dwhz;
                        } break;
                    case "06_补充_供方世家":
                        {
                            ReadQtfw(rdr, cfgdata, dwgc.ListGfsj);
                        }; break;
                    // Other-project rows are typed Qtxm; SetDynamicType runs only when the config
                    // maps 项目类型.
                    case "06_补充_其他项目":
                        {
                            var cs = ReadQtfw(rdr, cfgdata, dwgc.ListQtxm);
                            cs.DataType = EnumDataType.Qtxm;
                            if (!cfgdata.DicEleName.ContainsKey("项目类型"))
                            {
                                break;
                            }
                            SetDynamicType(cs, cfgdata);
                        }; break;
                    // The sub-items of 其他项目 from here on share ListQtxmEx and are told apart only
                    // by the DataType each one sets.
                    case "06_补充_其他项目_暂列费用":
                        {
                            ReadQtfw(rdr, cfgdata, dwgc.ListQtxmEx).DataType = EnumDataType.Zlje;

                        }; break;
                    case "06_补充_其他项目_预留赠工材工":
                        {
                            ReadQtfw(rdr, cfgdata, dwgc.ListQtxmEx).DataType = EnumDataType.Zygczg;
                        }; break;
                    case "06_补充_其他项目_甲方代签工":
                        {
                            ReadQtfw(rdr, cfgdata, dwgc.ListQtxmEx).DataType = EnumDataType.Jrg;
                        }; break;
                    case "06_补充_其他项目_材料暂估费":
                        {
                            ReadQtfw(rdr, cfgdata, dwgc.ListQtxmEx).DataType = EnumDataType.ZcbfwfBt;
                        }; break;
                    case "06_补充_其他项目_专家项目技术经济咨询费":
                        {
                            ReadQtfw(rdr, cfgdata, dwgc.ListQtxmEx).DataType = EnumDataType.ZjxmjdkzffjMx;
                        }; break;
                    case "06_补充_其他项目_材料管理人员费":
                        {
                            ReadQtfw(rdr, cfgdata, dwgc.ListQtxmEx).DataType = EnumDataType.Clzg;
                        }; break;
                    case "06_补充_其他项目_提供方材料管理费":
                        {
                            ReadQtfw(rdr, cfgdata, dwgc.ListQtxmEx).DataType = EnumDataType.FaBaoRenCl;
                        }; break;
                    case "06_补充_其他项目_承包方材料管理费":
                        {
                            ReadQtfw(rdr, cfgdata, dwgc.ListQtxmEx).DataType = EnumDataType.ChengBaoRenZsCl;
                        }; break;
                    case "06_补充_其他项目_承包方材料管理费_差额":
                        {
                            ReadQtfw(rdr, cfgdata, dwgc.ListQtxmEx).DataType = EnumDataType.ChengBaoRenCeCl;
                        }; break;
                    case "06_补充_其他项目_评标材料明细":
                        {
                            ReadQtfw(rdr, cfgdata, dwgc.ListQtxmEx).DataType = EnumDataType.PbclMx;
                        }; break;
                    // Reads without a target list, as in 06_补充_安全文明费.
                    case "06_补充_其他项目_甲方代签工费明细":
                        {
                            ReadData(rdr, cfgdata).DataType = EnumDataType.JrgMx;
                        }; break;
                    case "06_补充_节能减排用途费用表":
                        {
                            ReadQtfw(rdr, cfgdata, dwgc.ListJjcx);
                        }; break;
                    // These labels only call ReadData with the config and keep nothing from it
                    // here.
                    case "06_其他项目名称单独处理":
                        {
                            ReadData(rdr, cfgdata);
                        }; break;
                    case "060205":
                        {
                            ReadData(rdr, cfgdata);
                        }; break;
                    case "06_其他项目_变更签证费用":
                        {
                            ReadQtfw(rdr, cfgdata, dwgc.ListQtxmEx).DataType = EnumDataType.Zcbfwf;
                        }; break;
                    case "06_其他项目_变更签证费用_解析":
                        {
                            ReadData(rdr, cfgdata);
                        }; break;
                    case "06_其他项目_变更签证费用_明细解析":
                        {
                            ReadQtfw(rdr, cfgdata, dwgc.ListQtxmEx);
                        }; break;
                    // Reads raw attributes with GetAttribute rather than ReadData, so an absent
                    // attribute is stored as null. The values go into the current dwgc's own
                    // dictionary.
                    case "06_能力价":
                        {
                            foreach (var pair in cfgdata.DicEleName)
                            {
                                dwgc.DicData.Add(pair.Key, rdr.GetAttribute(pair.Value));
                            }
                        }; break;
                    case "06_能力价明细":
                        {
                            ReadQtfw(rdr, cfgdata, dwgc.ListRcjhzMx);
                        }; break;
                    // The machine cases hang under the qbqd of the getIfccx entry; the 明细 case
                    // adds to its ListRcj and sets Parent explicitly.
                    case "06_机械待发":
                        var cs_jxdf = getIfccx(ElementStack).qbqd;
                        ReadQtfw(rdr, cfgdata, cs_jxdf.Children);
                        cfgdata.NeedSetRelationship = false;
                        break;
                    case "06_机械待发_明细":
                        var cs_jxdf2 = getIfccx(ElementStack).qbqd;
                        var rdl_jxdfmx = ReadQtfw(rdr, cfgdata, cs_jxdf2.ListRcj);
                        rdl_jxdfmx.Parent = cs_jxdf2;
                        cfgdata.NeedSetRelationship = false;
                        break;
                    // Keeps the new De row in currentDe. 06_拆旧物资待发_明细 later adds to
                    // currentDe.ListRcj, so it has to come after this case; its Parent is the qbqd
                    // found on the stack at that time.
                    case "06_拆旧物资待发":
                        var cs_cjwz = getIfccx(ElementStack).qbqd;
                        currentDe = ReadQtfw(rdr, cfgdata, cs_cjwz.Children);
                        currentDe.Parent = cs_cjwz;
                        currentDe.DataType = EnumDataType.De;
                        cfgdata.NeedSetRelationship = false;
                        break;
                    case "06_拆旧物资待发_明细":

                        var cs_cjwzmx2 = getIfccx(ElementStack).qbqd;
                        var rdl_cjwzmx = ReadQtfw(rdr, cfgdata, currentDe.ListRcj);
                        rdl_cjwzmx.Parent = cs_cjwzmx2;
                        cfgdata.NeedSetRelationship = false;
                        break;
                    // Defaults to ListFbfx with Cslb 0. When the enclosing getIfccx qbqd has a
                    // 合同工程量测算标志 key, the row goes to ListCsxm with Cslb 2 instead. Either way it
                    // is a QingDan kept in qbqd.
                    case "06_设备性质":
                        {
                            var nrr = 0;
                            var wd = dwgc.ListFbfx;
                            if (getIfccx(ElementStack).qbqd.DicData.ContainsKey("合同工程量测算标志"))
                            {
                                wd = dwgc.ListCsxm;
                                nrr = 2;

                            }
                            qbqd = ReadQtfw(rdr, cfgdata, wd);
                            qbqd.DataType = EnumDataType.QingDan;
                            qbqd.Cslb = nrr;
                        }; break;
                    // Records the element name under 担保情况表 and its depth as Level. A self-closing
                    // element has no children; otherwise ReadNodeTree reads the nested nodes into
                    // this item.
                    case "06_其他项目_担保情况表":
                        {
                            var csx = ReadQtfw(rdr, cfgdata, dwgc.ListQtxmEx);
                            csx.DicData.Add("担保情况表", rdr.Name);
                            csx.Level = rdr.Depth;
                            csx.DataType = EnumDataType.Zszb;
                            if (rdr.IsEmptyElement)
                            {
                                break;
                            }
                            ReadNodeTree(rdr, csx);
                        }; break;
                    // Both 待发记录 and 内容 rows go into the OtherChildren of qbqd, the 清单 item stored
                    // by an earlier case, not one looked up on the stack.
                    case "06_拆旧物资待发_待发记录":
                        ReadQtfw(rdr, cfgdata, qbqd.OtherChildren).DataType = EnumDataType.Qdtz;
                        cfgdata.NeedSetRelationship = false;
                        break;
                    case "06_供方世家":
                        {
                            ReadQtfw(rdr, cfgdata, dwgc.ListGfsj).DataType = EnumDataType.GfsjEx;
                        }; break;
                    case "06_拆旧物资待发_内容":
                        ReadQtfw(rdr, cfgdata, qbqd.OtherChildren).DataType = EnumDataType.Gznr;
                        cfgdata.NeedSetRelationship = false;
                        break;
                    case "06_能力价_单价":
                        {
                            var rcjhz = ReadQtfw(rdr, cfgdata, dwgc.ListRcjhzMx);
                            // Adds 清单材料预算价标志 = 0 only to 主材 rows that no FenBu row in ListFbfx
                            // already covers with the same 规范编码 and a flag other than "0". E.g. a
                            // 主材 row coded A1 gets no flag if a FenBu row A1 is flagged 1. If that
                            // row is flagged 0 or is absent, it gets 0. Each FenBu row checked is
                            // read by indexer for both keys.
                            if (rcjhz.Rcjlb != "主材" || dwgc.ListFbfx.Any(o => o.DataType == EnumDataType.FenBu && o.DicData["清单材料预算价标志"] != "0" && o.DicData["规范编码"] == rcjhz.DicData["规范编码"]))
                            {
                                break;
                            }
                            rcjhz.DicData.Add("清单材料预算价标志", "0");
                        }; break;
                    case "06_分部":
                        {
                            ReadQtfw(rdr, cfgdata, dwgc.ListFbfx).DataType = EnumDataType.FenBu;
                        }; break;
                    // 对象类型 is copied from the config's 待发数据对象类型 mapping when present; 对向ClassName
                    // is set to FbfxqdxxData in every case.
                    case "06_fbfx待发":
                        var qtxx = ReadQtfw(rdr, cfgdata, xmData.QtxxList);
                        string dyCType = null;
                        if (cfgdata.DicEleName.TryGetValue("待发数据对象类型", out dyCType))
                        {
                            qtxx.DicData.Add("对象类型", dyCType);
                        }
                        qtxx.DicData.Add("对向ClassName", "FbfxqdxxData");
                        break;
                    // Same tagging as 06_fbfx待发, but into CurrentDwgc, so a 0602 element must have
                    // set it first.
                    case "06_gcgc待发":
                        var qtxx2 = ReadQtfw(rdr, cfgdata, CurrentDwgc.ListQtxx);
                        string dyCType1 = null;
                        if (cfgdata.DicEleName.TryGetValue("待发数据对象类型", out dyCType1))
                        {
                            qtxx2.DicData.Add("对象类型", dyCType1);
                        }
                        qtxx2.DicData.Add("对向ClassName", "FbfxqdxxData");
                        break;
                    case "06_fbfx_自由列待发":
                        {
                            QingBiaoData cds = null;
                            // Falls back to the project's QtxxList when no 0602 element has set
                            // CurrentDwgc yet.
                            if (CurrentDwgc == null)
                            {
                                cds = ReadQtfw(rdr, cfgdata, xmData.QtxxList);
                            }
                            else
                            {
                                cds = ReadQtfw(rdr, cfgdata, CurrentDwgc.ListQtxx);
                            }
                            string dyCType2 = null;
                            if (cfgdata.DicEleName.TryGetValue("待发数据对象类型", out dyCType2))
                            {
                                cds.DicData.Add("对象类型", dyCType2);
                            }
                            cds.DicData.Add("对向ClassName", "FbfxqdxxData");
                        }; break;
                    // Reads through ReadData only and clears NeedSetRelationship.
                    case "06_gfxx_待发":
                        ReadData(rdr, cfgdata);
                        cfgdata.NeedSetRelationship = false;
                        break;
                    case "06_gfxx_de待发":
                        var qtxxg2 = ReadQtfw(rdr, cfgdata, dwgc.ListQtxmEx);
                        // DataType comes from the config through getCfg_dt; a 项目类型 mapping in the
                        // config also triggers SetDynamicType.
                        qtxxg2.DataType = getCfg_dt(cfgdata);
                        if (!cfgdata.DicEleName.ContainsKey("项目类型"))
                        {
                            break;
                        }
                        SetDynamicType(qtxxg2, cfgdata);
                        break;
                    default:
                        // Unknown labels are logged with the config's Lb and produce a null
                        // result.
                        var msg = "未处理的List:" + cfgdata.Lb;
                        Log.WriteLog(msg);
                        break;
                }
                break;
            }

            // DicDataSource is non-null here only after the 06, 0602 and 0602_补充 cases. When it is
            // a QingBiaoData, a DataType configured through getCfg_dt replaces the one already
            // set. The enum's default value means nothing is configured, and the type is left
            // alone.
            if (DicDataSource is QingBiaoData)
            {
                var dt = getCfg_dt(cfgdata);
                if (dt != default(EnumDataType))
                {
                    (DicDataSource as QingBiaoData).DataType = dt;
                }
            }
            return DicDataSource;

        }
    }
}
