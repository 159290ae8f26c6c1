// Stand-in for the remote services that the suite calls (update server, 008's services, 005's account,
// billing, usage and component services, SOAP services, 006's tool download, the outside-address page): a small
// HttpListener server on 127.0.0.1 whose answers are computed from each request and from the files of its data folder.
// Start: mono ServiceStub.exe [port] [data folder]   (defaults: 8731, the data folder beside the program)
using System;
using System.IO;
using System.Net;
using System.Threading;

namespace ServiceStub
{
    public class Server
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly string dataDir;

        public Server(int port, string dataDir)
        {
            this.dataDir = dataDir;
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        }

        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8731;
            string dir = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data");
            new Server(port, dir).Start();
            Console.WriteLine("ServiceStub on http://127.0.0.1:" + port + "/, data " + dir);
            Thread.Sleep(Timeout.Infinite);
        }

        public void Start()
        {
            listener.Start();
            new Thread(Loop) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            listener.Close();
        }

        private void Loop()
        {
            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = listener.GetContext(); }
                catch (Exception) { return; }
                ThreadPool.QueueUserWorkItem(_ => Answer(ctx));
            }
        }

        private void Answer(HttpListenerContext ctx)
        {
            try
            {
                if (!UpdateService.Handle(ctx, dataDir) && !EvaluationServices.Handle(ctx, dataDir)
                    && !QingBiaoServices.Handle(ctx, dataDir) && !SoapServices.Handle(ctx, dataDir) && !DownloadService.Handle(ctx, dataDir)
                    && !IPService.Handle(ctx))
                    ctx.Response.StatusCode = 404;
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex);
                ctx.Response.StatusCode = 500;
            }
            try { ctx.Response.Close(); } catch (Exception) { }
        }
    }
}
