using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;

// The proxy reads SALE_PROVIDER_URL when it is made, so no two tests may run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VallaLio.Solution.LoyaltyPosProvider.Service.Tests
{
    /// <summary>
    /// Starts the stand-in loyalty server on a free loopback port and points SALE_PROVIDER_URL at it.
    /// The branch office and token are those of its data file.
    /// </summary>
    public sealed class ServerFixture : IDisposable
    {
        public const string BranchOfficeId = "3f2a6c1e-8d4b-4c7a-9e21-5b6d7f8a9c01";
        public const string Token = "centre-token";

        private readonly Process server;

        public ServerFixture()
        {
            Port = FreePort();
            Url = "http://localhost:" + Port + "/SaleProvider.svc";
            // tests/bin/<configuration>/net10.0/ -> stubs/SaleProviderServer/bin/<configuration>/net10.0/
            var output = new DirectoryInfo(AppContext.BaseDirectory);
            // Reuses output.Parent.Name and output.Name, so the server must be built in the same
            // configuration and framework as the tests.
            var dll = Path.Combine(output.Parent.Parent.Parent.Parent.FullName, "stubs", "SaleProviderServer", "bin", output.Parent.Name, output.Name, "SaleProviderServer.dll");
            // The path is quoted so that spaces keep it as one argument. UseShellExecute must be
            // false for the Environment setting to take effect.
            var start = new ProcessStartInfo("dotnet", "\"" + dll + "\"") { UseShellExecute = false };
            start.Environment["SALE_PROVIDER_URL"] = Url;
            server = Process.Start(start);
            // Polls every 100 ms. It throws if the process has exited, or after about 300 waits
            // (roughly 30 seconds).
            for (var i = 0; !Listening(Port); i++)
            {
                if (server.HasExited || i > 300)
                    throw new InvalidOperationException("The stand-in server did not start: " + dll);
                Thread.Sleep(100);
            }
            // This is set only once the server listens, so services made afterwards in tests reach
            // it.
            Environment.SetEnvironmentVariable("SALE_PROVIDER_URL", Url);
        }

        public int Port { get; private set; }
        public string Url { get; private set; }

        public static int FreePort()
        {
            // Port 0 lets the operating system pick a free loopback port, which is released again
            // before it is returned.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        private static bool Listening(int port)
        {
            try
            {
                // A connection that succeeds means the server is up. The client is closed at once.
                using (new TcpClient("127.0.0.1", port))
                    return true;
            }
            catch (SocketException)
            {
                return false;
            }
        }

        public void Dispose()
        {
            server.Kill();
            // Kill does not wait, so WaitForExit keeps the server from outliving the fixture.
            server.WaitForExit();
        }
    }

    /// <summary>
    /// Every class in the Server collection shares one ServerFixture, so the server starts once for
    /// all of them.
    /// </summary>
    [CollectionDefinition("Server")]
    public class ServerCollection : ICollectionFixture<ServerFixture>
    {
    }
}
