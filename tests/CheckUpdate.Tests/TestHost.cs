using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Microsoft.CSharp;
using Xunit;

// The GUI tests share one X display and drive it with xdotool: run every test one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CheckUpdate.Tests
{
    static class TestHost
    {
        /// <summary>A new folder with a lower-case path, since cls_APP lower-cases the program's folder.</summary>
        public static string NewDir()
        {
            string sDir = Path.Combine(Path.GetTempPath().ToLower(), "checkupdate-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(sDir);
            return sDir;
        }

        public static string RepoFile(string sName)
        {
            for (var di = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); di != null; di = di.Parent)
            {
                if (File.Exists(Path.Combine(di.FullName, sName))) return Path.Combine(di.FullName, sName);
            }
            throw new FileNotFoundException(sName);
        }

        /// <summary>A small .NET program that writes its arguments to args.txt beside itself.</summary>
        public static readonly Lazy<byte[]> ArgsProbeExe = new Lazy<byte[]>(() =>
        {
            var cp = new CompilerParameters { GenerateExecutable = true, OutputAssembly = Path.Combine(NewDir(), "probe.exe") };
            CompilerResults cr = new CSharpCodeProvider().CompileAssemblyFromSource(cp,
                "class P { static void Main(string[] a) { System.IO.File.WriteAllText(System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, \"args.txt\"), string.Join(\" \", a)); } }");
            Assert.False(cr.Errors.HasErrors);
            byte[] pExe = File.ReadAllBytes(cp.OutputAssembly);
            Directory.Delete(Path.GetDirectoryName(cp.OutputAssembly), true);
            return pExe;
        });

        public static string Xdo(string sArgs)
        {
            var p = Process.Start(new ProcessStartInfo("xdotool", sArgs) { UseShellExecute = false, RedirectStandardOutput = true });
            string sOut = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            return sOut.Trim();
        }

        /// <summary>Id of the first visible window whose name matches the pattern, or "".</summary>
        public static string Window(string sName)
        {
            return Xdo("search --onlyvisible --name \"" + sName + "\"").Split('\n')[0];
        }

        public static void WaitFor(Func<bool> fDone, double dSeconds, string sWhat)
        {
            var sw = Stopwatch.StartNew();
            while (!fDone())
            {
                if (sw.Elapsed.TotalSeconds > dSeconds) throw new TimeoutException(sWhat);
                Thread.Sleep(100);
            }
        }

        /// <summary>Keys reach the form after one click inside it.</summary>
        public static void Keys(string sWindow, params string[] pKeys)
        {
            Xdo("mousemove --window " + sWindow + " 300 100 click 1");
            foreach (string sKey in pKeys)
            {
                Thread.Sleep(300);
                Xdo("key " + sKey);
            }
        }

        /// <summary>How many pixels of the window, one in every 4 x 4, have this colour.</summary>
        public static int CountPixels(string sWindow, Color cColor)
        {
            string sDir = NewDir();
            string sShot = Path.Combine(sDir, "shot.png");
            Process.Start("import", "-window " + sWindow + " " + sShot).WaitForExit();
            int iCount = 0;
            using (var bmp = new Bitmap(sShot))
            {
                for (int x = 0; x < bmp.Width; x += 4)
                    for (int y = 0; y < bmp.Height; y += 4)
                        if (bmp.GetPixel(x, y).ToArgb() == cColor.ToArgb()) iCount++;
            }
            Directory.Delete(sDir, true);
            return iCount;
        }
    }

    /// <summary>A copy of the built program in a new lower-case folder; Dispose stops it and removes the folder.</summary>
    sealed class ProgramRun : IDisposable
    {
        public readonly string Dir = TestHost.NewDir();
        public Process Process;

        /// <summary>Starts the copy in Dir, its requests going through the stub at iPort.</summary>
        public void Start(string sArgs, int iPort)
        {
            string sBin = AppDomain.CurrentDomain.BaseDirectory;
            foreach (string sFile in Directory.GetFiles(sBin, "CheckUpdate.exe*").Concat(Directory.GetFiles(sBin, "System.*.dll")))
            {
                File.Copy(sFile, Path.Combine(Dir, Path.GetFileName(sFile)));
            }
            var psi = new ProcessStartInfo("mono", "CheckUpdate.exe \"" + sArgs + "\"") { UseShellExecute = false, WorkingDirectory = Dir };
            psi.EnvironmentVariables["http_proxy"] = "http://127.0.0.1:" + iPort;
            Process = Process.Start(psi);
        }

        public void Dispose()
        {
            if (Process != null && !Process.HasExited) Process.Kill();
            Directory.Delete(Dir, true);
        }
    }

    /// <summary>
    /// The stub update server (stubs/update_server.py) serving Root/app/ftp/ with app.exe, readme.txt,
    /// sub/lib.dll, _skip.txt and _old/x.dll.
    /// </summary>
    sealed class UpdateServer : IDisposable
    {
        public readonly string Root = TestHost.NewDir();
        public readonly int Port;
        private readonly Process _Process;
        private readonly StringBuilder _Log = new StringBuilder();

        public UpdateServer(byte[] pAppExe)
        {
            string sFtp = Path.Combine(Root, "app", "ftp");
            Directory.CreateDirectory(Path.Combine(sFtp, "sub"));
            Directory.CreateDirectory(Path.Combine(sFtp, "_old"));
            File.WriteAllBytes(Path.Combine(sFtp, "app.exe"), pAppExe);
            File.WriteAllText(Path.Combine(sFtp, "readme.txt"), "readme");
            File.WriteAllText(Path.Combine(sFtp, "sub", "lib.dll"), "lib");
            File.WriteAllText(Path.Combine(sFtp, "_skip.txt"), "skip");
            File.WriteAllText(Path.Combine(sFtp, "_old", "x.dll"), "x");
            var tcp = new TcpListener(IPAddress.Loopback, 0);
            tcp.Start();
            Port = ((IPEndPoint)tcp.LocalEndpoint).Port;
            tcp.Stop();
            _Process = Process.Start(new ProcessStartInfo("python3", "\"" + TestHost.RepoFile("stubs/update_server.py") + "\" " + Port + " \"" + Root + "\"")
            { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
            _Process.ErrorDataReceived += (s, e) => { lock (_Log) _Log.AppendLine(e.Data); };
            _Process.BeginErrorReadLine();
            _Process.StandardOutput.ReadLine(); // "serving ..." once it listens
        }

        /// <summary>The request lines the stub has logged.</summary>
        public string Log { get { lock (_Log) return _Log.ToString(); } }

        public void Dispose()
        {
            try { _Process.Kill(); } catch (Exception) { }
            Directory.Delete(Root, true);
        }
    }
}
