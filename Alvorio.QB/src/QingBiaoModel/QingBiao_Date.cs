/*
 * Holds, in one mutable object, the collections and single objects used while checking a bid:
 * check rows, bill items, math errors, unit-price and measure-fee rows, indicator-analysis
 * entities, formula lists and choices, per-sheet error lists, and a few info objects. The
 * constructor gives most members a fresh empty instance, so code holding a new object can add to
 * them at once without a null check. The error dictionary starts with five keys, so those sheets
 * can be read by key straight away. Every member has a public setter, so any caller may replace a
 * collection or set it to null later.
 */
using Alvorio.KF11b.Bizlogic;
using Alvorio.ZTBIntelligentEvaluation.Entity;
using System;
using System.Collections.Generic;

namespace Alvorio.QB.QingBiaoModel
{
    public partial class QingBiao_Date
    {
        /// <summary>
        /// Each new instance builds its own collections, so two objects made here do not share a
        /// list. listQDQingDan is created by its property initializer instead, which runs before
        /// this body, so it is also never null on a new object.
        /// </summary>
        public QingBiao_Date()
        {
            listQingDanAccordCheck = new List<QingBiao_Date_QingDanAccordCheck>();
            listQingDanItem = new List<QingBiao_Date_QingDanItem>();
            listMeasureAccordCheck = new List<QingBiao_Date_MeasureAccordCheck>();
            listMeasuresXMCheck = new List<QingBiao_Date_MeasuresXMCheck>();
            listQuFeiCheck = new List<QingBiao_Date_QuFeiCheck>();
            listOtherAccordCheck = new List<QingBiao_Date_OtherAccordCheck>();

            //***指标分析用  begin
            listBidFeature = new List<BidFeatureEntity>();
            listQualificationInfo = new List<QualificationInfoEntity>();
            listPMProject = new List<PMProjectEntity>();
            listBadBehavior = new List<BadBehaviorEntity>();
            listOriginalWarn = new List<OriginalWarnEntity>();
            listPFD = new List<PFDEntity>();
            //***指标分析用   end

            listFormulaInfo_JzzGs = new List<FormulaInfo>();
            listFormulaInfo_KfGs = new List<FormulaInfo>();
            listMathErrors = new List<QingBiao_Date_MathErrors>();

            // Only the unfiltered price list is created here; listKzjBj_TbDjSx, which holds the
            // same row type, is not assigned and stays null until a caller sets it.
            listKzjBj_TbDj = new List<QingBiao_Data_KzjBj_TbDj>();
            listKzjBj_CsfDj = new List<QingBiao_Data_KzjBj_CsfDj>();
            // Likewise, listKzjBj_RcjDjSx is left null while this source list starts empty, so
            // reading the filtered list before it is set throws NullReferenceException.
            listKzjBj_RcjDj = new List<QingBiao_Data_KzjBj_RcjDj>();
            // These two lists hold plain strings rather than typed rows, so whatever they carry is
            // kept as text.
            listKzjBj_TbZj = new List<string>();
            listKzjBj_CsfHj = new List<string>();
            // A single object is created here rather than left null, so its members can be set
            // directly on a new instance.
            gTbtz_Qdxx = new QingBiao_Data_TbTz_Qdxx();
            listQDTBQingDan = new List<QD_TB_QingDan>();
            listQDCsXmQingDan = new List<QD_CsXm_QingDan>();
            // Dictionary.Add throws ArgumentException on a repeated key, so the five ConstSymbol
            // keys must differ or construction fails. After this, indexing by any of the five
            // returns an empty list, while any other key throws KeyNotFoundException.
            DicQDDataErrors = new Dictionary<string, List<QD_Data_Errors>>();
            DicQDDataErrors.Add(ConstSymbol.QD_SHEHE_XM_BGSJ, new List<QD_Data_Errors>());
            DicQDDataErrors.Add(ConstSymbol.QD_SHEHE_QD, new List<QD_Data_Errors>());
            DicQDDataErrors.Add(ConstSymbol.QD_SHEHE_TB, new List<QD_Data_Errors>());
            DicQDDataErrors.Add(ConstSymbol.QD_SHEHE_CSXM, new List<QD_Data_Errors>());
            DicQDDataErrors.Add(ConstSymbol.QD_SHEHE_QTXM, new List<QD_Data_Errors>());
            // These two info objects are also created up front, unlike the selected formulas
            // below.
            BphBjInfo = new BphInfo();
            AnBiaoInfo = new QingBiao_Data_AnBiao();
            listAnBiaoErrDetail = new List<QingBiao_Data_AnBiaoErrDetail>();
        }
        public List<QingBiao_Date_QingDanAccordCheck> listQingDanAccordCheck { get; set; }
        public List<QingBiao_Date_QingDanItem> listQingDanItem { get; set; }
        public List<QingBiao_Date_MeasureAccordCheck> listMeasureAccordCheck { get; set; }
        public List<QingBiao_Date_MeasuresXMCheck> listMeasuresXMCheck { get; set; }
        public List<QingBiao_Date_OtherAccordCheck> listOtherAccordCheck { get; set; }
        public List<QingBiao_Date_QuFeiCheck> listQuFeiCheck { get; set; }
        /// <summary>
        /// 保存经济标数学运算错误的清单信息
        /// </summary>
        public List<QingBiao_Date_MathErrors> listMathErrors { get; set; }

        /// <summary>
        /// 单价暂列金额     或  单价暂估价
        /// </summary>
        public List<QingBiao_Data_KzjBj_TbDj> listKzjBj_TbDj { get; set; }
        /// <summary>
        /// 措施费单价
        /// </summary>
        public List<QingBiao_Data_KzjBj_CsfDj> listKzjBj_CsfDj { get; set; }
        /// <summary>
        /// 单价水准列表。目前是针对暂列金额或招标的材料
        /// </summary>
        public List<QingBiao_Data_KzjBj_TbDj> listKzjBj_TbDjSx { get; set; }

        /// <summary>
        /// 人材机单价
        /// </summary>
        public List<QingBiao_Data_KzjBj_RcjDj> listKzjBj_RcjDj { get; set; }
        /// <summary>
        /// 从listKzjBj_RcjDj中筛选出来的单价水准
        /// </summary>
        public List<QingBiao_Data_KzjBj_RcjDj> listKzjBj_RcjDjSx { get; set; }
        /// <summary>
        /// 单价暂列金额合计
        /// </summary>
        public List<String> listKzjBj_TbZj { get; set; }
        /// <summary>
        /// 措施费重点清单汇合页列表
        /// </summary>
        public List<String> listKzjBj_CsfHj { get; set; }
        /// <summary>
        /// 投标函附录清单信息表
        /// </summary>
        public QingBiao_Data_TbTz_Qdxx gTbtz_Qdxx { get; set; }
        
        //***指标分析用  begin
        public List<BidFeatureEntity> listBidFeature { get; set; }
        /// <summary>
        /// The indicator-analysis lists all start empty.
        /// </summary>
        public List<QualificationInfoEntity> listQualificationInfo { get; set; }
        public List<PMProjectEntity> listPMProject { get; set; }
        public List<BadBehaviorEntity> listBadBehavior { get; set; }
        public List<OriginalWarnEntity> listOriginalWarn { get; set; }
        public List<PFDEntity> listPFD { get; set; }
        //***指标分析用   end

        public List<FormulaInfo> listFormulaInfo_JzzGs { get; set; }
        /// <summary>
        /// Both formula lists start empty. The selected formulas below are not taken from them by
        /// anything in this class.
        /// </summary>
        public List<FormulaInfo> listFormulaInfo_KfGs { get; set; }

        /// <summary>
        /// Neither selection is set by the constructor, so both are null on a new object and
        /// dereferencing one before it is assigned throws NullReferenceException.
        /// </summary>
        public FormulaInfo selFormulaInfo_JzzGs { get; set; }
        public FormulaInfo selFormulaInfo_KfGs { get; set; }

        /// <summary>
        /// 清单模板内保存的清单列表
        /// </summary>
        public List<QD_TB_QingDan> listQDTBQingDan { get; set; }

        /// <summary>
        /// 本地评价标的清单
        /// </summary>
        public List<QD_TB_QingDan> listQDQingDan { get; set; } = new List<QD_TB_QingDan>();

        /// <summary>
        /// 措施项目模型内保存的措施项目
        /// </summary>
        public List<QD_CsXm_QingDan> listQDCsXmQingDan { get; set; }

        /// <summary>
        /// 清单标中各个Sheet页内发现的可能错误的信息
        /// </summary>
        public Dictionary<string, List<QD_Data_Errors>> DicQDDataErrors { get; set; }

        /// <summary>
        /// 针对保函标的
        /// </summary>
        public BphInfo BphBjInfo { get; set; }

        /// <summary>
        /// Created by the constructor, so a new object always has an instance here until a caller
        /// replaces it.
        /// </summary>
        public QingBiao_Data_AnBiao AnBiaoInfo { get; set; }

        /// <summary>
        /// 安徽省取得错误的集合
        /// </summary>
        public List<QingBiao_Data_AnBiaoErrDetail> listAnBiaoErrDetail { get; set; }

    }
}
