// Stand-in for the remote services part 008 calls (OCR of certificate images, project-manager
// workload, company credit blacklist). Each answer is computed from the request and from files in
// the data folder: ocr/<width>x<height>.txt (the text read off an image of that size),
// pm_projects.json and credit_blacklist.json (JSON arrays of records).
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ServiceStub
{
public static class EvaluationServices
{
    public static bool Handle(HttpListenerContext ctx, string dataDir)
    {
        string path = ctx.Request.Url.AbsolutePath.TrimEnd('/');
        string answer;
        if (path.EndsWith("/QingTianImageAnalysisHandler.ashx", StringComparison.OrdinalIgnoreCase))
            answer = Ocr(ReadJson(ctx), dataDir);
        else if (path.EndsWith("/projectservice/listPMExperience", StringComparison.OrdinalIgnoreCase))
            answer = PMProjects(ReadJson(ctx), dataDir);
        else if (path.EndsWith("/sqlReport/XYGK_QY_SQJ_HMD.jspx", StringComparison.OrdinalIgnoreCase))
            answer = BlackList(ReadJson(ctx), dataDir);
        else
            return false;
        byte[] bytes = Encoding.UTF8.GetBytes(answer);
        ctx.Response.ContentType = "application/json; charset=utf-8";
        ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
        ctx.Response.Close();
        return true;
    }

    private static JObject ReadJson(HttpListenerContext ctx)
    {
        using (var reader = new StreamReader(ctx.Request.InputStream, Encoding.UTF8))
            return JObject.Parse(reader.ReadToEnd());
    }

    private static JArray ReadArray(string dataDir, string name)
    {
        string file = Path.Combine(dataDir, name);
        return File.Exists(file) ? JArray.Parse(File.ReadAllText(file)) : new JArray();
    }

    // The text recognised on the posted image: the data file named after the image's size.
    private static string Ocr(JObject request, string dataDir)
    {
        using (var image = Image.FromStream(new MemoryStream(Convert.FromBase64String((string)request["imgData"]))))
        {
            string file = Path.Combine(dataDir, "ocr", image.Width + "x" + image.Height + ".txt");
            return File.Exists(file) ? File.ReadAllText(file) : "";
        }
    }

    // The projects of the manager PMName with the company Text.
    private static string PMProjects(JObject request, string dataDir)
    {
        var data = ReadArray(dataDir, "pm_projects.json").Where(p => (string)p["PMName"] == (string)request["PMName"]
            && (string)p["ZBDanWeiName"] == (string)request["Text"]).ToList();
        return new JObject(new JProperty("pageInfo", new JObject(new JProperty("total", data.Count), new JProperty("data", new JArray(data))))).ToString(Formatting.None);
    }

    // The blacklist records of the company enterName.
    private static string BlackList(JObject request, string dataDir)
    {
        string name = (string)request["params"]["enterName"];
        var records = ReadArray(dataDir, "credit_blacklist.json").Where(r => (string)r["enterName"] == name);
        return new JObject(new JProperty("data", new JObject(new JProperty("records", new JArray(records))))).ToString(Formatting.None);
    }
}
}
