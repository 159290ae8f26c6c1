/*
 * Loads a project's questionnaire list by passing the guid argument to GetUserArea. The returned
 * QuestionNaireGuidList text is deserialized with Json.NET into QuestionInfos.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Alvorio.ZTBIntelligentEvaluation.Entity;

namespace Alvorio.QB.QingBiaoService
{
    public class Service_Question : Service_Base
    {     

        #region /Constructors

        public Service_Question(Dictionary<string, object> arguments) : base(arguments) { }

        #endregion

        #region /Fields

        private List<QuestionInfo> _QuestionInfos;

        #endregion

        #region /Properties

        /// <summary>
        /// Null until Do succeeds, and also null if the stored text is the JSON literal null.
        /// </summary>
        public List<QuestionInfo> QuestionInfos
        {
            get { return _QuestionInfos; }
        }

        #endregion

        #region /Public Methods

        protected override bool Do()
        {

            Dictionary<string, object> entityTable = null;
            bool result = false;

            try
            {
                Dictionary<string, string> sArgs = new Dictionary<string, string>
                {
                    { "guid",Convert.ToString( _arguments["guid"]) },
                };

                entityTable = GetUserArea("qb_project", "QuestionNaireGuid", sArgs);
                // An empty result means no questionnaire is set for the project, so a fixed
                // explanatory message is stored in _exceptionInfo.
                if (entityTable.Count <= 0)
                {
                    _exceptionInfo = "当前项目未设置问卷调查， 不能查看评标专家情况。如需查看，请联系招标代理机构。";
                    return false;
                }

                // The entry's ToString text must be a JSON array. Malformed JSON or a missing key
                // throws and is caught below, leaving any earlier list in place.
                _QuestionInfos = JsonConvert.DeserializeObject<List<QuestionInfo>>( entityTable["QuestionNaireGuidList"].ToString());


                result = true;
            }
            catch (Exception err)
            {

                _exceptionInfo = err.ToString();
                result = false;
            }

            return result;
        }

        #endregion
    }


}
