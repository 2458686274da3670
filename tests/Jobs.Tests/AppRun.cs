using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading;

namespace Jobs.Tests
{
    /// <summary>
    /// One user's run: the cloud stand-in on a free loopback port with its own data file, and the app
    /// (PrilaZa.Droid on the text host) fed a script of host commands, as README's start does.
    /// </summary>
    public sealed class AppRun : IDisposable
    {
        public static readonly string Root = FindRoot();
        public static readonly string[] SignIn =
            { "tap Skip", "type loginText installer@example.com", "type Password Prilaza-2026", "tap Login" };

        /// <summary>A script: sign in, then these commands.</summary>
        public static string[] SignedIn(params string[] commands) => SignIn.Concat(commands).ToArray();

        /// <summary>A script: sign in, open this entry of the side menu, then these commands.</summary>
        public static string[] FromMenu(string entry, params string[] commands) => SignedIn(new[] { "menu", "tap " + entry }.Concat(commands).ToArray());

        public readonly string Dir = Directory.CreateTempSubdirectory("prilaza-job-").FullName;
        public readonly string Server;
        readonly Process cloud;
        readonly System.Text.StringBuilder cloudLog = new System.Text.StringBuilder();

        readonly (string name, string value)[] env;

        /// <summary>The program App runs: the head, or tests/PageLauncher (the head, with pages pushed past the licence check).</summary>
        public string Program = "PrilaZa.Droid/bin/Debug/net10.0/PrilaZaDroid.dll";

        /// <summary>env: variables for the cloud and the app, e.g. ("CLOUD_TOKEN_TTL", "4"), ("PRILAZA_PHOTO", path).</summary>
        public AppRun(params (string name, string value)[] env)
        {
            this.env = env;
            Server = $"http://127.0.0.1:{FreePort()}";
            cloud = Start(Path.Combine(Root, "stubs/CloudServer/bin/Debug/net10.0/CloudServer.dll"),
                $"--urls {Server} --data {Path.Combine(Dir, "cloud.json")}");
            cloud.OutputDataReceived += (s, e) => { lock (cloudLog) cloudLog.AppendLine(e.Data); };
            cloud.BeginOutputReadLine();
            WaitFor(new Uri(Server).Port);
        }

        /// <summary>What the cloud stand-in printed so far (e.g. its WebSocket connections).</summary>
        public string CloudLog { get { lock (cloudLog) return cloudLog.ToString(); } }

        /// <summary>Runs the app once with these commands (then quit) and returns what it printed.</summary>
        public string App(params string[] commands) => AppWithExtras("", commands);

        /// <summary>As App, the app started with these Intent extras ("key=value ...", as README's start takes them).</summary>
        public string AppWithExtras(string extras, params string[] commands)
        {
            using var app = Start(Path.Combine(Root, Program), extras);
            var output = app.StandardOutput.ReadToEndAsync();
            foreach (var c in commands.Append("quit"))
                app.StandardInput.WriteLine(c);
            app.StandardInput.Close();
            if (!app.WaitForExit(180_000)) app.Kill(true);
            return output.Result;
        }

        /// <summary>An admin request to the cloud stand-in (README), e.g. "admin/press?device=40".</summary>
        public string Admin(string request)
        {
            using var http = new HttpClient();
            return http.PostAsync($"{Server}/{request}", null).Result.Content.ReadAsStringAsync().Result;
        }

        Process Start(string dll, string args)
        {
            var info = new ProcessStartInfo("dotnet", $"\"{dll}\" {args}")
            {
                WorkingDirectory = Dir, RedirectStandardInput = true, RedirectStandardOutput = true, UseShellExecute = false,
            };
            info.Environment["PRILAZA_SERVER"] = Server;
            info.Environment["PRILAZA_DATA"] = Dir;
            foreach (var (name, value) in env)
                info.Environment[name] = value;
            return Process.Start(info);
        }

        public static int FreePort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        static void WaitFor(int port)
        {
            for (int i = 0; i < 100; i++)
            {
                try { using var c = new TcpClient("127.0.0.1", port); return; }
                catch (SocketException) { Thread.Sleep(200); }
            }
            throw new TimeoutException($"nothing on port {port}");
        }

        static string FindRoot()
        {
            var d = new DirectoryInfo(AppContext.BaseDirectory);
            while (!File.Exists(Path.Combine(d.FullName, "PrilaZa.sln"))) d = d.Parent;
            return d.FullName;
        }

        public void Dispose()
        {
            try { cloud.Kill(true); cloud.WaitForExit(); } catch (InvalidOperationException) { }
            try { Directory.Delete(Dir, true); } catch (IOException) { }
        }
    }
}
