/*
 * Runs the built program end to end, driven through its windows. Each test pairs a ProgramRun with
 * an UpdateServer stub. The ProgramRun is a fresh copy of the program started with an '&'-joined
 * argument string, and it reaches the stub through http_proxy. The tests wait for windows by title
 * pattern, send keys by window id, then check the target folder, the stub's request log or the
 * window's pixels. Download is the shared first half: it plants an old exe, fetches the files and
 * returns the window id for the install or cancel step.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using Xunit;

namespace CheckUpdate.Tests
{
    /// <summary>
    /// The built program, started with its parameters under Xvfb against the stub update server, and
    /// driven as a user would with xdotool.
    /// </summary>
    public class EndToEndTests
    {
        /// <summary>
        /// This is a fragment of the update window's title. Later patterns append ".* &gt; app$" to
        /// it, which ties the match to the NAME passed in.
        /// </summary>
        private const string sUpdateWindow = "rification des mises";

        private static string[] Files(string sDir)
        {
            // Paths are made relative to sDir and sorted ordinally, so the arrays compare in a
            // fixed order; the expected "sub/lib.dll" relies on '/' separators.
            return Directory.GetFiles(sDir, "*", SearchOption.AllDirectories)
                .Select(f => f.Substring(sDir.Length + 1)).OrderBy(f => f, StringComparer.Ordinal).ToArray();
        }

        /// <summary>Starts the program on the stub's app/ftp/ with TARGET/app.exe holding pOldExe, runs Télécharger and gives the window.</summary>
        private static string Download(ProgramRun run, UpdateServer server, byte[] pOldExe)
        {
            Directory.CreateDirectory(Path.Combine(run.Dir, "target"));
            File.WriteAllBytes(Path.Combine(run.Dir, "target", "app.exe"), pOldExe);
            run.Start("NAME=app&TARGET=" + Path.Combine(run.Dir, "target") + "&EXE=app.exe", server.Port);
            string sWindow = "";
            TestHost.WaitFor(() => (sWindow = TestHost.Window(sUpdateWindow + ".* > app$")) != "", 30, "update window");
            TestHost.WaitFor(() => TestHost.Window("^&T.*charger$") != "", 15, "Télécharger link");
            // Tab then Return triggers Télécharger, as the following wait for the Installer button
            // confirms.
            TestHost.Keys(sWindow, "Tab", "Return");
            TestHost.WaitFor(() => TestHost.Window("^&Installer les mises") != "", 30, "Installer button");
            // "3 / 3" means all three files were fetched, with _skip.txt and _old/ left out; they
            // land in the program's tmp folder, not in the target.
            Assert.NotEqual("", TestHost.Window("^3 / 3$"));
            Assert.Equal(new[] { "app.exe", "readme.txt", "sub/lib.dll" }, Files(Path.Combine(run.Dir, "tmp")));
            return sWindow;
        }

        [Fact]
        public void Download_then_Install_copies_the_files_keeps_a_backup_and_starts_the_exe()
        {
            using (var run = new ProgramRun())
            using (var server = new UpdateServer(TestHost.ArgsProbeExe.Value))
            {
                // alt+i is the Installer button's shortcut, from its "&Installer" text.
                TestHost.Keys(Download(run, server, new byte[] { 1, 2, 3 }), "alt+i");
                Assert.True(run.Process.WaitForExit(20000), "the window closes after Installer");

                string sTarget = Path.Combine(run.Dir, "target");
                TestHost.WaitFor(() => File.Exists(Path.Combine(sTarget, "args.txt")), 20, "the installed app.exe runs");
                // The installed app.exe is the probe, and it was started with "/version /wait=5";
                // the replaced exe is kept as app.exe.old.
                Assert.Equal("/version /wait=5", File.ReadAllText(Path.Combine(sTarget, "args.txt")));
                Assert.Equal(new[] { "app.exe", "app.exe.old", "args.txt", "readme.txt", "sub/lib.dll" }, Files(sTarget));
                Assert.Equal(TestHost.ArgsProbeExe.Value, File.ReadAllBytes(Path.Combine(sTarget, "app.exe")));
                Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(Path.Combine(sTarget, "app.exe.old")));
                Assert.Equal("lib", File.ReadAllText(Path.Combine(sTarget, "sub", "lib.dll")));
            }
        }

        [Fact]
        public void Cancel_after_a_download_starts_the_old_exe_without_arguments_and_installs_nothing()
        {
            using (var run = new ProgramRun())
            using (var server = new UpdateServer(new byte[] { 9 }))
            {
                // The roles are swapped here: the old exe is the probe and the server holds a
                // one-byte exe. So args.txt shows that the old exe ran, its empty text shows it
                // got no arguments, and the file list shows nothing was copied.
                TestHost.Keys(Download(run, server, TestHost.ArgsProbeExe.Value), "alt+a");
                Assert.True(run.Process.WaitForExit(20000), "the window closes after Annuler");

                string sTarget = Path.Combine(run.Dir, "target");
                TestHost.WaitFor(() => File.Exists(Path.Combine(sTarget, "args.txt")), 20, "the old app.exe runs");
                Assert.Equal("", File.ReadAllText(Path.Combine(sTarget, "args.txt")));
                Assert.Equal(new[] { "app.exe", "args.txt" }, Files(sTarget));
            }
        }

        [Fact]
        public void A_file_that_fails_to_download_shows_the_error_stops_and_offers_no_install()
        {
            using (var run = new ProgramRun())
            using (var server = new UpdateServer(new byte[] { 9 }))
            {
                run.Start("NAME=app&TARGET=" + run.Dir + "&EXE=app.exe", server.Port);
                string sWindow = "";
                TestHost.WaitFor(() => (sWindow = TestHost.Window(sUpdateWindow + ".* > app$")) != "", 30, "update window");
                // Waiting until the stub has logged the sub/ listing means every listing was read.
                // Deleting readme.txt after that makes one download fail.
                TestHost.WaitFor(() => server.Log.Contains("/app/ftp/sub/ HTTP"), 15, "listing read");
                File.Delete(Path.Combine(server.Root, "app", "ftp", "readme.txt"));
                TestHost.Keys(sWindow, "Tab", "Return");
                TestHost.WaitFor(() => TestHost.Window("^CheckUpdate$") != "", 30, "error box");
                // Progress stops at 2 of 3, and the Installer button never appears.
                Assert.NotEqual("", TestHost.Window("^2 / 3$"));
                Assert.Equal("", TestHost.Window("^&Installer les mises"));
            }
        }

        [Fact]
        public void Without_NAME_and_EXE_the_panel_is_red_nothing_is_requested_and_Cancel_just_closes()
        {
            using (var run = new ProgramRun())
            using (var server = new UpdateServer(new byte[] { 9 }))
            {
                run.Start("TARGET=" + run.Dir, server.Port);
                string sWindow = "";
                TestHost.WaitFor(() => (sWindow = TestHost.Window(sUpdateWindow)) != "", 30, "update window");
                // CountPixels samples one pixel in every 16, so more than 1000 matches means a
                // large area has that pastel red.
                TestHost.WaitFor(() => TestHost.CountPixels(sWindow, Color.FromArgb(255, 192, 192)) > 1000, 15, "pastel red panel");
                Assert.Equal("", TestHost.Window("^&T.*charger$"));

                TestHost.Keys(sWindow, "alt+a");
                Assert.True(run.Process.WaitForExit(20000), "Annuler closes the window");
                // The stub logged no request, and tmp stays empty.
                Assert.DoesNotContain("HTTP", server.Log);
                Assert.Empty(Directory.GetFileSystemEntries(Path.Combine(run.Dir, "tmp")));
            }
        }

        [Fact]
        public void Wait_2_shows_the_wait_box_which_closes_itself_before_the_update_window()
        {
            using (var run = new ProgramRun())
            {
                // No stub runs in this test; the port only fills http_proxy.
                run.Start("/wait=2", 9);
                TestHost.WaitFor(() => TestHost.Window("^CheckUpdate$") != "", 30, "wait box");
                // The count starts at 2 and may already show 1 by the time this check runs; the
                // update window must then appear within 4 seconds.
                Assert.NotEqual("", TestHost.Window("^Veuillez patienter : [12] s$"));
                Assert.Equal("", TestHost.Window(sUpdateWindow));
                TestHost.WaitFor(() => TestHost.Window(sUpdateWindow) != "", 4, "update window after the count");
                Assert.Equal("", TestHost.Window("^CheckUpdate$"));
            }
        }
    }
}
