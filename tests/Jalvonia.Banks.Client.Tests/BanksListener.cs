using System.Net;
using System.Net.Sockets;
using System.Text;
using Newtonsoft.Json.Linq;

namespace Jalvonia.Banks.Client.Tests;

/// <summary>
/// A listener on 127.0.0.1 (a free port) that the clients' setting points at: it records each request
/// (path and JSON body) and answers with <see cref="Answer"/> and <see cref="Status"/>.
/// </summary>
public static class BanksListener
{
    public const string DefaultAnswer = """{"Success":true,"Result":{"OrderId":"ord-1","Amount":99.5,"PayUrl":"http://pay.test/ord-1"}}""";
    public static readonly List<(string Path, JObject Body)> Requests = new();
    public static string Answer = DefaultAnswer;
    public static int Status = 200;

    /// <summary>
    /// Runs once per test process, on first use of the class. It must run before any BaseClient is
    /// used, because BaseClient reads its configuration only once.
    /// </summary>
    static BanksListener()
    {
        // Port 0 makes the OS choose a free port. The probe is stopped so that HttpListener can
        // bind that port.
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        var port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        var listener = new HttpListener();
        listener.Prefixes.Add($"http://127.0.0.1:{port}/");
        listener.Start();
        // "__" in an environment variable name stands for ":", so this sets
        // ServiceClients:jalvonia.banks.
        Environment.SetEnvironmentVariable("ServiceClients__jalvonia.banks", $"http://127.0.0.1:{port}");
        Task.Run(async () =>
        {
            // Requests are served one at a time, for the life of the process.
            while (true)
            {
                var ctx = await listener.GetContextAsync();
                var body = await new StreamReader(ctx.Request.InputStream).ReadToEndAsync();
                // Recorded before answering, so by the time a client's call completes, its request
                // is in the list. The lock is needed because tests read the list from another
                // thread.
                lock (Requests) Requests.Add((ctx.Request.Url!.AbsolutePath, JObject.Parse(body)));
                // Answer and Status are read per request, so a test sets them before its call.
                var answer = Encoding.UTF8.GetBytes(Answer);
                ctx.Response.StatusCode = Status;
                ctx.Response.ContentType = "application/json";
                await ctx.Response.OutputStream.WriteAsync(answer);
                ctx.Response.Close();
            }
        });
    }

    /// <summary>Starts the listener once and forgets what earlier tests sent.</summary>
    public static void Reset()
    {
        lock (Requests) Requests.Clear();
        Answer = DefaultAnswer;
        Status = 200;
    }
}
