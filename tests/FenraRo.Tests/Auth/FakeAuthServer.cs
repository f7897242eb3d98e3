/*
 * Runs an HTTP listener on a free loopback port. The constructor starts it, and a background loop
 * takes each request, records its method, path, two headers and body, then writes back whatever
 * the test's function returns. Requests is shared between that loop and the test, so it is locked
 * when written. Dispose closes the listener, which ends the loop.
 */
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace FenraRo.Tests.Auth;

/// <summary>
/// A sign-in server on a loopback port: each request is recorded and answered by the test's function.
/// </summary>
public sealed class FakeAuthServer : IDisposable
{
    public record Request(string Method, string PathAndQuery, string Authorization, string Accept, string Body);
    public record Answer(int Status, string Body, string ContentType = "application/json");

    private readonly HttpListener _listener = new();
    private readonly Func<Request, Answer> _answer;
    public List<Request> Requests { get; } = new();
    public string Url { get; }

    public FakeAuthServer(Func<Request, Answer> answer)
    {
        _answer = answer;
        // Port 0 makes the OS assign a free port. The probe is stopped at once so HttpListener can
        // bind the same number.
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        var port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        Url = $"http://127.0.0.1:{port}/";
        // HttpListener needs the prefix to end with a slash, which Url does.
        _listener.Prefixes.Add(Url);
        _listener.Start();
        _ = Task.Run(Serve);
    }

    private async Task Serve()
    {
        while (_listener.IsListening)
        {
            HttpListenerContext ctx;
            // Closing the listener makes the pending wait throw, and the loop returns instead of
            // failing the test.
            try { ctx = await _listener.GetContextAsync(); } catch { return; }
            using var reader = new StreamReader(ctx.Request.InputStream);
            // A header the request lacks comes through as null. The whole body is read before the
            // answer function is called.
            var request = new Request(ctx.Request.HttpMethod, ctx.Request.Url!.PathAndQuery,
                ctx.Request.Headers["Authorization"], ctx.Request.Headers["Accept"], await reader.ReadToEndAsync());
            // Every request is recorded before it is answered, so a test can inspect even the one
            // whose answer it is building.
            lock (Requests) Requests.Add(request);
            // Only GetContextAsync is guarded, so an exception from the answer function ends the
            // discarded Task.Run task and no later request is served.
            var answer = _answer(request);
            var bytes = Encoding.UTF8.GetBytes(answer.Body);
            ctx.Response.StatusCode = answer.Status;
            ctx.Response.ContentType = answer.ContentType;
            await ctx.Response.OutputStream.WriteAsync(bytes);
            ctx.Response.Close();
        }
    }

    public void Dispose() => _listener.Close();
}
