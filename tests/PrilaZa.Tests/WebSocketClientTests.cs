/*
 * Checks that a WebSocket client whose server closes the connection does not keep the processor
 * busy: a local HttpListener accepts the client's socket, closes its output, and the test then
 * measures the whole process's processor time over one second. The "alone" collection keeps other
 * tests from running in parallel and adding to that count.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Net.WebSockets;
using System.Threading;
using System.Threading.Tasks;
using PrilaZa.Data;
using Xunit;

namespace PrilaZa.Tests
{
    [CollectionDefinition("alone", DisableParallelization = true)]
    public class Alone { }

    /// <summary>The app's WebSocket client when the cloud closes the connection (measured alone, as it counts processor time).</summary>
    [Collection("alone")]
    public class WebSocketClientTests
    {
        [Fact]
        public async Task AConnectionTheServerClosesLeavesTheClientIdle()
        {
            Environment.SetEnvironmentVariable("PRILAZA_DATA", Directory.CreateTempSubdirectory("prilaza-ws-").FullName);
            // Binding to port 0 lets the system pick a free port; it is released so HttpListener
            // can claim it.
            var port = new TcpListener(IPAddress.Loopback, 0);
            port.Start();
            var address = $"127.0.0.1:{((IPEndPoint)port.LocalEndpoint).Port}";
            port.Stop();
            using var server = new HttpListener();
            server.Prefixes.Add($"http://{address}/");
            server.Start();
            // The doubled braces leave a literal {0} placeholder in the URL.
            App.WSUrl = $"ws://{address}/ws?req={{0}}";
            Settings.Token = "token";

            var client = new WebSocketAsyncClient();
            var socket = (await (await server.GetContextAsync()).AcceptWebSocketAsync(null)).WebSocket;
            await socket.CloseOutputAsync(WebSocketCloseStatus.EndpointUnavailable, "", CancellationToken.None);
            // Gives the client time to react to the close before measuring starts.
            await Task.Delay(300);
            var before = Process.GetCurrentProcess().TotalProcessorTime;
            await Task.Delay(1000);
            var used = Process.GetCurrentProcess().TotalProcessorTime - before;
            await client.StopSocketAsync();
            Assert.True(used < TimeSpan.FromMilliseconds(400), $"{used.TotalMilliseconds} ms of processor time in the second after the close");
        }
    }
}
