// Stand-in for the page that shows a machine's outside address, read by 005's SysManage.GetIPAddress and
// GetIPAreaName (setting IPServiceUrl): GET /ip answers the caller's address inside <code>.
using System.Net;
using System.Text;

namespace ServiceStub
{
public static class IPService
{
    public static bool Handle(HttpListenerContext ctx)
    {
        if (ctx.Request.Url.AbsolutePath != "/ip")
            return false;
        byte[] bytes = Encoding.UTF8.GetBytes("<html><body><code>" + ctx.Request.RemoteEndPoint.Address + "</code></body></html>");
        ctx.Response.ContentType = "text/html; charset=utf-8";
        ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
        return true;
    }
}
}
