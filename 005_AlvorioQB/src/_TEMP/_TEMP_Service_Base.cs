// TEMP (dongle worktree only): the SVC helper's Service_Base, only what Service_GetCurrentTimeStamp uses.
using System.Collections.Generic;
using System.Net;
using System.Threading.Tasks;

namespace Alvorio.QB.QingBiaoService
{
    public abstract class Service_Base
    {
        protected WebClient _client = new WebClient();
        protected string _restUrl = "http://127.0.0.1:1";
        protected string _exceptionInfo;

        protected Service_Base(Dictionary<string, object> arguments) { }

        protected abstract bool Do();

        public Task<bool> GetTask() { return Task.Run(() => Do()); }
    }
}
