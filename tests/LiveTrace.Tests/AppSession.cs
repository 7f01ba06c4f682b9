using System;
using System.Linq;
using System.Threading;
using Xunit;
using LiveTrace.Data;
using LiveTraceHost;
using StubServer;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LiveTrace.Tests
{
    /// <summary>
    /// The server stand-in on a free loopback port and the app started on the platform stand-in,
    /// driven by the host's commands.
    /// </summary>
    public sealed class AppSession : IDisposable
    {
        public Backend Server { get; private set; }
        public Host Host { get; } = new Host { Print = text => { } };
        readonly string url;

        public AppSession()
        {
            Server = Backend.Build(new[] { "--urls", "http://127.0.0.1:0" });
            Server.App.StartAsync().Wait();
            url = Server.App.Urls.First();
            Constants.ServerUrl = url + "/";
            Host.Start();
        }

        public void Do(params string[] commands)
        {
            foreach (var command in commands) Host.Run(command);
        }

        public void Expect(string text)
        {
            Assert.True(Host.WaitFor(text), "not shown: " + text + "\n" + Host.Shown);
        }

        public void SignIn(string user = "parent@example.com", string pass = "secret123")
        {
            Do("type Email " + user, "type Password " + pass, "tap Submit");
            Expect("tabs: [Live tracking]");
        }

        /// <summary>
        /// The one-time code that the server printed for the flow and user.
        /// </summary>
        public string Code(string flow, string user)
        {
            for (var i = 0; i < 100; i++)
            {
                lock (Server)
                    if (Server.Pending.TryGetValue(flow + ":" + user, out var pending)) return pending.Code;
                Thread.Sleep(50);
            }
            throw new TimeoutException("no code sent to " + user);
        }

        /// <summary>
        /// A new server at the same address: it holds none of the old tokens.
        /// </summary>
        public void RestartServer()
        {
            Server.App.StopAsync().Wait();
            Server = Backend.Build(new[] { "--urls", url });
            Server.App.StartAsync().Wait();
        }

        public void Dispose()
        {
            Host.Stop();
            Server.App.StopAsync().Wait();
        }
    }
}
