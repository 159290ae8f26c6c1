// Stand-in for the update server of the updater (002): the update list and the package download.
// Packages lie in <data>/update/<AreaCode>/<SoftType>/<Version>.zip. The updater asks
// <UpdateListUrl>?CurrentVersion={0}&Md5={1} for the list, and downloads a package from its Path,
// "http://[ip]&File=<relative path>", with [ip] replaced by that same URL.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Xml.Serialization;

namespace ServiceStub
{
    public class CompleteInfo
    {
        public string Version { get; set; }
        public string AreaCode { get; set; }
        public string SoftType { get; set; }
        public long Size { get; set; }
        public string Md5 { get; set; }
        public string RowGuid { get; set; }
        public string Path { get; set; }
    }

    public static class UpdateService
    {
        public static bool Handle(HttpListenerContext ctx, string dataDir)
        {
            string root = Path.Combine(dataDir, "update");
            string file = ctx.Request.QueryString["File"];
            if (file != null)
                return SendPackage(ctx, root, file);
            if (ctx.Request.QueryString["CurrentVersion"] == null)
                return false;
            var list = new List<CompleteInfo>();
            if (Directory.Exists(root))
            {
                foreach (string zip in Directory.GetFiles(root, "*.zip", SearchOption.AllDirectories))
                {
                    string rel = zip.Substring(root.Length + 1).Replace('\\', '/');
                    string[] parts = rel.Split('/');
                    if (parts.Length != 3)
                        continue;
                    byte[] md5;
                    using (var fs = File.OpenRead(zip))
                        md5 = MD5.Create().ComputeHash(fs);
                    list.Add(new CompleteInfo
                    {
                        AreaCode = parts[0],
                        SoftType = parts[1],
                        Version = Path.GetFileNameWithoutExtension(parts[2]),
                        Size = new FileInfo(zip).Length,
                        Md5 = Convert.ToBase64String(md5),
                        RowGuid = new Guid(md5).ToString(),
                        Path = "http://[ip]&File=" + Uri.EscapeDataString(rel)
                    });
                }
            }
            ctx.Response.ContentType = "text/xml; charset=utf-8";
            new XmlSerializer(typeof(List<CompleteInfo>)).Serialize(ctx.Response.OutputStream, list);
            return true;
        }

        private static bool SendPackage(HttpListenerContext ctx, string root, string rel)
        {
            string path = Path.GetFullPath(Path.Combine(root, rel));
            if (!path.StartsWith(Path.GetFullPath(root) + Path.DirectorySeparatorChar) || !File.Exists(path))
            {
                ctx.Response.StatusCode = 404;
                return true;
            }
            byte[] data = File.ReadAllBytes(path);
            long from = 0;
            string range = ctx.Request.Headers["Range"];
            if (range != null && range.StartsWith("bytes=") && range.EndsWith("-"))
            {
                from = Math.Min(long.Parse(range.Substring(6, range.Length - 7)), data.Length);
                ctx.Response.StatusCode = 206;
                ctx.Response.AddHeader("Content-Range", "bytes " + from + "-" + (data.Length - 1) + "/" + data.Length);
            }
            ctx.Response.ContentType = "application/zip";
            ctx.Response.ContentLength64 = data.Length - from;
            ctx.Response.OutputStream.Write(data, (int)from, (int)(data.Length - from));
            return true;
        }
    }
}
