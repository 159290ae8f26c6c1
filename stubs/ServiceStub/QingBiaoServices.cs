// Stand-in for the account, billing, usage and component services behind part 005's Service_* classes
// (Service_Base posts JSON to <QBServiceUrl>/<area>/<method>; QBServiceUrl = http://127.0.0.1:8731/qbservice).
// Each answer is computed from the request and from the data folder:
//   qb/areas.json      JSON array of the areas' settings (QingBiaoInfo; the versions come from dll/)
//   qb/accounts.json   {"<user guid>": {"accountMoney": n, "QBMoney": n}}. A user not listed has nothing
//                      (unpaid): only a test writes this file. An accepted cost call takes its amount off.
//   qb/prices.json     {"<type>": {"CostQingBiaoMoney": "..", "CostAlvorioMoney": ".."}}
//   qb/questions.json  {"<project guid>": [{"QuestionNaireGuid": ".."}]}
//   qb/version.txt     the newest program version
//   qb/usage.log       the usage records, one JSON line each (written here)
//   dll/<component>/<version>.zip  the components: QDPDFWriter/<area>, PingBiaoQingBiao, ZTBCore, XsdCheck,
//                      StringCal, CallDbgA/<area>; the newest version is served.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ServiceStub
{
public static class QingBiaoServices
{
    private const string Prefix = "/qbservice/";

    public static bool Handle(HttpListenerContext ctx, string dataDir)
    {
        string path = ctx.Request.Url.AbsolutePath;
        if (!path.StartsWith(Prefix))
            return false;
        string call = path.Substring(Prefix.Length);
        string body = new StreamReader(ctx.Request.InputStream, Encoding.UTF8).ReadToEnd();
        string answer;
        if (call == "service/client/getcurrentversion")
            answer = ((long)(DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalMilliseconds).ToString();
        else
        {
            JObject reply = Answer(call, JObject.Parse(body), dataDir);
            if (reply == null)
                return false;
            answer = reply.ToString(Formatting.None);
        }
        byte[] bytes = Encoding.UTF8.GetBytes(answer);
        ctx.Response.ContentType = "application/json; charset=utf-8";
        ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
        return true;
    }

    private static JObject Answer(string call, JObject req, string dir)
    {
        string qb = Path.Combine(dir, "qb");
        switch (call)
        {
            case "qb_user/QingBiao_UserLogin":
                // a sign-in stand-in: the user it is given is accepted
                string name = (string)req["userName"];
                if (string.IsNullOrEmpty(name))
                    return new JObject();
                return new JObject { ["UserGuid"] = UserGuid(name), ["UserName"] = name, ["HeadPicUrl"] = "" };
            case "qb_user/QingBiao_UseQingBiao":
            case "qb_user/QingBiao_UseQBForTBYS":
            case "qb_user/QingBiao_UseAnBiao":
                req["method"] = call.Substring(call.LastIndexOf('_') + 1);
                Directory.CreateDirectory(qb);
                lock (typeof(QingBiaoServices))
                    File.AppendAllText(Path.Combine(qb, "usage.log"), req.ToString(Formatting.None) + "\n");
                return new JObject { ["errcode"] = "0" };
            case "qb_user/QingBiao_Usage":
                string user = (string)req["userGuid"];
                string log = Path.Combine(qb, "usage.log");
                int used = File.Exists(log) ? File.ReadAllLines(log).Count(l => (string)JObject.Parse(l)["userGuid"] == user) : 0;
                return new JObject { ["Used"] = used, ["Remain"] = Account(qb, user)["QBMoney"] };
            case "qb_user/QingBiao_ReCharge":
                return new JObject(); // billing: no card is accepted
            case "qb_project/QuestionNaireGuid":
                JToken list = Read(qb, "questions.json")[(string)req["guid"] ?? ""];
                return list == null ? new JObject() : new JObject { ["QuestionNaireGuidList"] = list.ToString(Formatting.None) };
            case "GetQBUserMoney/GetUserMoney":
                JObject account = Account(qb, (string)req["usertoken"]);
                return new JObject { ["accountMoney"] = account["accountMoney"].ToString(), ["QBMoney"] = account["QBMoney"].ToString() };
            case "GetHowQingBiaoCoin/GetHowQingBiaoCoin":
                return Read(qb, "prices.json")[(string)req["qtbid"] ?? ""] as JObject ?? new JObject();
            case "runArea/canGetArea":
                return new JObject { ["errcode"] = Cost(qb, req) ? "0" : "1" };
            case "GetQingBiao/GetQBUserInfo":
                string areasFile = Path.Combine(qb, "areas.json");
                JArray areas = File.Exists(areasFile) ? JArray.Parse(File.ReadAllText(areasFile)) : new JArray();
                foreach (JObject area in areas)
                {
                    area["DllVersion"] = VersionOf(Newest(dir, "QDPDFWriter/" + area["AreaCode"]));
                    area["PingBiaoQingBiaoVersion"] = VersionOf(Newest(dir, "PingBiaoQingBiao"));
                    area["ZTBCoreVersion"] = VersionOf(Newest(dir, "ZTBCore"));
                    area["XsdCheckVersion"] = VersionOf(Newest(dir, "XsdCheck"));
                }
                return new JObject { ["Infos"] = areas };
            case "GetQingBiao/GetLastQBVersionNumber":
                string version = Path.Combine(qb, "version.txt");
                return new JObject { ["version"] = File.Exists(version) ? File.ReadAllText(version).Trim() : "" };
            case "installArea/installQingBiao":
                var dll = new JObject
                {
                    ["Base64"] = Base64Of(Newest(dir, "QDPDFWriter/" + req["AreaCode"])),
                    ["PingBiaoQingBiaoInfo"] = Base64Of(Newest(dir, "PingBiaoQingBiao")),
                    ["ZTBCoreInfo"] = Base64Of(Newest(dir, "ZTBCore")),
                    ["XsdCheckInfo"] = Base64Of(Newest(dir, "XsdCheck"))
                };
                bool any = dll.Properties().Any(p => (string)p.Value != "");
                return new JObject { ["installQB"] = any ? new JArray(dll).ToString(Formatting.None) : "" };
            // the setting services leave the content out when asked only for the version (isWithOutCnt)
            case "pingBiaoSettingArea/getConifg":
                return Component(dir, "PingBiaoQingBiao", "Content", "apptype", string.IsNullOrEmpty((string)req["isWithOutCnt"]));
            case "anBiaoSetting/getConifg":
                return Component(dir, "CallDbgA/" + req["AreaCode"], "Content", "apptype", string.IsNullOrEmpty((string)req["isWithOutCnt"]));
            case "service/client/downxsds":
                return Component(dir, "XsdCheck", "xsds", "version", true);
            case "service/client/downztbcores":
                return Component(dir, "ZTBCore", "ztbcorecolls", "version", true);
            case "service/client/downstringcals":
                return Component(dir, "StringCal", "stringcals", "version", true);
        }
        return null;
    }

    private static string UserGuid(string name)
    {
        return new Guid(MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(name))).ToString();
    }

    private static JObject Read(string qb, string name)
    {
        string file = Path.Combine(qb, name);
        return File.Exists(file) ? JObject.Parse(File.ReadAllText(file)) : new JObject();
    }

    private static JObject Account(string qb, string user)
    {
        JObject account = Read(qb, "accounts.json")[user ?? ""] as JObject ?? new JObject();
        return new JObject { ["accountMoney"] = account["accountMoney"] ?? 0, ["QBMoney"] = account["QBMoney"] ?? 0 };
    }

    // A cost of "money" is taken from accountMoney, of "coinNum" from QBMoney; refused unless the
    // user's balance is above zero and covers the amount (a value that is not a number costs 0).
    private static bool Cost(string qb, JObject req)
    {
        string kind = req["money"] != null ? "accountMoney" : "QBMoney";
        decimal amount;
        decimal.TryParse((string)(req["money"] ?? req["coinNum"]), NumberStyles.Number, CultureInfo.InvariantCulture, out amount);
        string user = (string)req["userName"] ?? "";
        decimal balance = (decimal)Account(qb, user)[kind];
        if (balance <= 0 || balance < amount)
            return false;
        lock (typeof(QingBiaoServices))
        {
            JObject accounts = Read(qb, "accounts.json");
            accounts[user][kind] = balance - amount;
            File.WriteAllText(Path.Combine(qb, "accounts.json"), accounts.ToString());
        }
        return true;
    }

    private static string Newest(string dir, string component)
    {
        string folder = Path.Combine(dir, "dll", component);
        if (!Directory.Exists(folder))
            return null;
        return Directory.GetFiles(folder, "*.zip").OrderByDescending(f => new Version(Path.GetFileNameWithoutExtension(f))).FirstOrDefault();
    }

    private static string VersionOf(string zip)
    {
        return zip == null ? "" : Path.GetFileNameWithoutExtension(zip);
    }

    private static string Base64Of(string zip)
    {
        return zip == null ? "" : Convert.ToBase64String(File.ReadAllBytes(zip));
    }

    private static JObject Component(string dir, string component, string contentKey, string versionKey, bool withContent)
    {
        string zip = Newest(dir, component);
        if (zip == null)
            return new JObject();
        var reply = new JObject { [versionKey] = VersionOf(zip) };
        if (withContent)
            reply[contentKey] = Base64Of(zip);
        return reply;
    }
}
}
