/*
 * Holds one formula record tied to a region. The constructor fills every descriptive field once,
 * and their protected setters leave later changes to this class or a subclass. ParamValues is the
 * only publicly settable property and the constructor does not set it, so it stays null until a
 * caller assigns it.
 */
using System;

namespace Alvorio.ZTBIntelligentEvaluation.Entity
{
    /// <summary>
    /// 公式信息类
    /// </summary>
    public class FormulaInfo
    {
        /// <summary>
        /// Arguments map by position, with the region first, so swapping two string arguments
        /// compiles silently.
        /// </summary>
        public FormulaInfo(string p_sDqInfo, int p_iFormulaId, string p_sFormulaName, string p_sFormulaText, string p_sParam, string p_sNote, string p_sType)
        {
            this.DQInfo = p_sDqInfo;
            this.FormulaId = p_iFormulaId;
            this.FormulaName = p_sFormulaName;
            this.FormulaText = p_sFormulaText;
            // Only the parameter type list is stored here; the matching values go to ParamValues
            // separately.
            this.Param = p_sParam;
            this.Note = p_sNote;
            this.Type = p_sType;
        }
        /// <summary>
        /// 地区信息
        /// </summary>
        public string DQInfo { get; protected set; }
        /// <summary>
        /// 公式标识
        /// </summary>
        public int FormulaId { get; protected set; }
        /// <summary>
        /// 公式名称
        /// </summary>
        public string FormulaName { get; protected set; }
        /// <summary>
        /// 公式内容
        /// </summary>
        public string FormulaText { get; protected set; }
        /// <summary>
        /// 公式参数类型组合(NUMBER,TEXT)
        /// </summary>
        public string Param { get; protected set; }
        /// <summary>
        /// 公式参数值
        /// </summary>
        public string ParamValues { get;  set; }
        /// <summary>
        /// 公式备注
        /// </summary>
        public string Note { get; protected set; }
        /// <summary>
        /// 公式类型
        /// </summary>
        public string Type { get; protected set; }
    }
}
