/*
 * Posts every caller-supplied argument, converted to text, to the qb_user usage-recording method.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Alvorio.QB.QingBiaoService
{
    /// <summary>
    /// 记录使用安标系统的次数: 调用方给的参数全部提交
    /// </summary>
    public class Service_UseAnBiao : Service_Base
    {
        public Service_UseAnBiao(Dictionary<string, object> arguments)
            : base(arguments)
        {
        }

        protected override bool Do()
        {
            Dictionary<string, string> sArgs = _arguments.ToDictionary(p => p.Key, p => Convert.ToString(p.Value));
            // Reports success only when the reply holds at least one entry.
            return GetUserArea("qb_user", "QingBiao_UseAnBiao", sArgs).Count > 0;
        }
    }
}
