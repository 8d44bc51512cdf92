// Stand-in for the reload server, which is not part of this project: an HTTP server on 127.0.0.1, on a
// port given to it or a free one, that answers each POST to / with status 200 and the body that it
// received, a POST to another path with 404. The example and the tests start it.
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;

public sealed class ReloadServer : IDisposable
{
    private readonly HttpListener listener = new HttpListener();

    public ReloadServer(int port = 0)
    {
        Port = port == 0 ? FreePort() : port;
        listener.Prefixes.Add(Url);
        listener.Start();
        Task.Run(Serve);
    }

    public int Port { get; }

    public string Url => UrlOf(Port);

    public static string UrlOf(int port) => "http://127.0.0.1:" + port + "/";

    // A loopback port that nothing listens on.
    public static int FreePort()
    {
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        var port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        return port;
    }

    private async Task Serve()
    {
        while (true)
        {
            HttpListenerContext context;
            try
            {
                context = await listener.GetContextAsync();
            }
            catch (Exception) when (!listener.IsListening)
            {
                return;
            }
            using (var response = context.Response)
            {
                if (context.Request.HttpMethod != "POST")
                {
                    response.StatusCode = 405;
                    continue;
                }
                if (context.Request.Url.AbsolutePath != "/")
                {
                    response.StatusCode = 404;
                    continue;
                }
                response.ContentType = context.Request.ContentType;
                await context.Request.InputStream.CopyToAsync(response.OutputStream);
            }
        }
    }

    public void Dispose()
    {
        listener.Close();
    }
}
