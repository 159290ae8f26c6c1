// Stand-in for the tool download service of the main program's DownloadForm (006): POST <ZTBServiceUrl>download/a
// (or /b) names the tool file of <data>/download/a (or b), the first by name, in Data.info.pathA (pathB); that
// address, download/a/<file name>, serves the file. With no file there the answer is a business error.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ServiceStub
{
public static class DownloadService
{
    public static bool Handle(HttpListenerContext ctx, string dataDir)
    {
        string[] segments = ctx.Request.Url.AbsolutePath.Trim('/').Split('/');
        if (segments.Length < 2 || segments.Length > 3 || segments[0] != "download" || (segments[1] != "a" && segments[1] != "b"))
            return false;
        string dir = Path.Combine(dataDir, "download", segments[1]);
        if (segments.Length == 3)
        {
            string path = Path.Combine(dir, Path.GetFileName(Uri.UnescapeDataString(segments[2])));
            if (!File.Exists(path))
            {
                ctx.Response.StatusCode = 404;
                return true;
            }
            byte[] data = File.ReadAllBytes(path);
            ctx.Response.ContentType = "application/octet-stream";
            ctx.Response.OutputStream.Write(data, 0, data.Length);
            return true;
        }
        string file = Directory.Exists(dir) ? Directory.GetFiles(dir).OrderBy(f => f).FirstOrDefault() : null;
        var info = new JObject();
        if (file != null)
            info["path" + segments[1].ToUpperInvariant()] = ctx.Request.Url.GetLeftPart(UriPartial.Path) + "/" + Uri.EscapeDataString(Path.GetFileName(file));
        var reply = new JObject
        {
            ["Status"] = new JObject { ["Code"] = "1", ["Message"] = "" },
            ["Business"] = new JObject { ["Code"] = file == null ? "0" : "1", ["Message"] = file == null ? "no tool" : "" },
            ["Data"] = new JObject { ["info"] = info }
        };
        byte[] bytes = Encoding.UTF8.GetBytes(reply.ToString(Formatting.None));
        ctx.Response.ContentType = "application/json; charset=utf-8";
        ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
        return true;
    }
}
}
