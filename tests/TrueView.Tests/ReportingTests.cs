/*
 * Runs Tracker and Logger against Listener, a local HTTP server, and reads back the request bodies
 * they send. Each test disposes what it starts: the Tracker handle stops later events, and the
 * Logger handle flushes Sentry before any body is awaited.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using TalvaVel.Common.Utilities;
using Xunit;

namespace TalvaVel.TrueView.Tests;

public class ReportingTests
{
    [Fact]
    public void TrackerPostsTheEventNameAndKey()
    {
        using (var listener = new Listener())
        using (Tracker.Initiate("trueview-key", listener.Url + "track", null))
        {
            Tracker.RecordCustomEvent("AppPlayed");

            // URL-encoded, with name before key as Tracker builds its collection.
            Assert.Equal("name=AppPlayed&key=trueview-key", listener.Next());
        }
    }

    [Fact]
    public void LoggerSendsTheErrorToTheDsn()
    {
        using (var listener = new Listener())
        {
            using (Logger.Initiate(listener.Url.Replace("http://", "http://public@") + "1", 1F))
            {
                Logger.Error(new InvalidOperationException("The lens could not be applied"));
            }

            string body;
            do
            {
                // Other posts are skipped until a body holds the message; null means half a minute
                // passed with none.
                body = listener.Next();
            }
            while (body != null && !body.Contains("The lens could not be applied"));
            Assert.NotNull(body);
        }
    }

    /// <summary>
    /// Takes POSTs on a free port of 127.0.0.1, keeps each body (gunzipped where sent compressed)
    /// and answers 200.
    /// </summary>
    private sealed class Listener : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly BlockingCollection<string> _bodies = new BlockingCollection<string>();

        public string Url { get; }

        public Listener()
        {
            // Binding port 0 lets the system pick a free port, released at once so HttpListener
            // can take it.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Url = $"http://127.0.0.1:{((IPEndPoint)probe.LocalEndpoint).Port}/";
            probe.Stop();

            _listener.Prefixes.Add(Url);
            _listener.Start();
            // Serve runs on the thread pool, so the constructor returns while requests are taken.
            Task.Run(Serve);
        }

        /// <summary>
        /// The next body, or null when none comes within half a minute.
        /// </summary>
        public string Next()
        {
            _bodies.TryTake(out string body, TimeSpan.FromSeconds(30));
            return body;
        }

        public void Dispose()
        {
            _listener.Close();
        }

        private void Serve()
        {
            try
            {
                while (true)
                {
                    // After Close, GetContext throws; the filter below lets only that end the loop
                    // quietly.
                    var context = _listener.GetContext();
                    Stream stream = context.Request.InputStream;
                    // Sentry may gzip its payload, while Tracker's form arrives plain.
                    if (context.Request.Headers["Content-Encoding"] == "gzip")
                    {
                        stream = new GZipStream(stream, CompressionMode.Decompress);
                    }
                    using (var reader = new StreamReader(stream))
                    {
                        _bodies.Add(reader.ReadToEnd());
                    }
                    context.Response.StatusCode = 200;
                    context.Response.Close();
                }
            }
            catch (Exception) when (!_listener.IsListening)
            {
            }
        }
    }
}
