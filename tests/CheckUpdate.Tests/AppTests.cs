/*
 * Unit tests of cls_APP, each on a fresh instance named after the test assembly. They cover
 * end-of-use dates, command-line parameters, named paths, the per-user Run registry entry and form
 * placement. While the call under test shows its "Program expired" box, the CheckEndApp helper
 * runs a WinForms timer that finds the box among the open forms by its title, records it and
 * closes it, so the test is not blocked.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using Telmetec.App;
using Xunit;

namespace CheckUpdate.Tests
{
    public class AppTests
    {
        private const string sAppName = "CheckUpdate.Tests";

        /// <summary>CheckEndApp with abort off; tells whether the "Program expired" box was shown, and closes it.</summary>
        private static bool CheckEndApp(cls_APP app, string sEndApp)
        {
            bool bShown = false;
            // A Forms timer ticks on this thread inside the message loop that the modal box runs,
            // so the handler fires while app.CheckEndApp is still waiting on the box.
            using (var tim = new Timer { Interval = 100 })
            {
                tim.Tick += (s, e) =>
                {
                    foreach (Form frm in Application.OpenForms)
                    {
                        if (frm.Text == sAppName)
                        {
                            bShown = true;
                            frm.Close();
                            // The loop stops at the first form with the program's title. Once
                            // bShown is true, it stays true for the rest of the call.
                            break;
                        }
                    }
                };
                tim.Start();
                app.CheckEndApp(sEndApp, false);
            }
            return bShown;
        }

        [Fact]
        public void CheckEndApp_locks_after_the_end_date_and_shows_the_box_then()
        {
            var app = new cls_APP(sAppName);
            DateTime dNow = DateTime.Now;
            // End dates of four, six or eight digits are checked at their own precision: the
            // current year, month or day is expected to leave the program unlocked, and the
            // previous one to lock it. The two five-character strings check what happens with
            // input that is not a date.
            var pCases = new (string sEndApp, bool bLocked)[]
            {
                (dNow.ToString("yyyy"), false),
                (dNow.AddYears(-1).ToString("yyyy"), true),
                (dNow.ToString("yyyyMM"), false),
                (dNow.AddMonths(-1).ToString("yyyyMM"), true),
                (dNow.ToString("yyyyMMdd"), false),
                (dNow.AddDays(1).ToString("yyyyMMdd"), false),
                (dNow.AddDays(-1).ToString("yyyyMMdd"), true),
                ("12345", true),
                ("abcde", false),
            };
            foreach (var c in pCases)
            {
                Assert.True(c.bLocked == CheckEndApp(app, c.sEndApp), "box for " + c.sEndApp);
                // One instance is reused for every case, so a lock from an earlier case must not
                // carry over. For example, the "yyyyMM" case expects unlocked right after the
                // previous-year case locked.
                Assert.True(c.bLocked == app.IsLockedApp, "IsLockedApp for " + c.sEndApp);
            }
        }

        [Fact]
        public void GetParam_reads_the_value_after_the_name_and_one_separator()
        {
            var app = new cls_APP(sAppName);
            // _sArgs is private, so reflection plants an argument list whose first item is the
            // program name.
            typeof(cls_APP).GetField("_sArgs", BindingFlags.NonPublic | BindingFlags.Instance)
                .SetValue(app, new[] { "CheckUpdate.exe", "/wait=5", "/flag" });
            // The name is matched regardless of case, so "/WAIT" finds "/wait=5". The value comes
            // after one separator; a bare flag gives "" and an absent name gives null.
            Assert.Equal("5", app.GetParam("/WAIT"));
            Assert.Equal("", app.GetParam("/flag"));
            Assert.Null(app.GetParam("/none"));
        }

        [Fact]
        public void Path_keys_ignore_case_and_AddPath_creates_the_folder_when_asked()
        {
            var app = new cls_APP(sAppName);
            app.AddPath("Download", "tmp");
            // A relative path is combined with the program folder from Path(), and the key is
            // matched regardless of case.
            Assert.Equal(System.IO.Path.Combine(app.Path(), "tmp"), app.Path("DOWNLOAD"));
            Assert.Null(app.Path("unknown"));

            string sDir = System.IO.Path.Combine(TestHost.NewDir(), "made");
            // The third argument, true, is what creates the folder, because "made" does not exist
            // under the new lower-case parent yet.
            app.AddPath("made", sDir, true);
            Assert.True(System.IO.Directory.Exists(app.Path("MADE")));
            System.IO.Directory.Delete(System.IO.Path.GetDirectoryName(sDir), true);
        }

        [Fact]
        public void StartAutomatically_writes_and_removes_the_Run_entry()
        {
            const string sRun = @"Software\Microsoft\Windows\CurrentVersion\Run";
            var app = new cls_APP(sAppName);
            Registry.CurrentUser.CreateSubKey(sRun).Dispose(); // present on Windows; Mono's own store may lack it
            try
            {
                Assert.True(app.StartAutomatically(true));
                Assert.True(app.IsAutomaticallyStarted());

                // Calling again with arguments replaces the entry. Its value is the quoted exe
                // path followed by the arguments.
                Assert.True(app.StartAutomatically(true, "/wait=5"));
                Assert.True(app.IsAutomaticallyStarted());
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(sRun))
                {
                    Assert.Equal("\"" + app.Exe + "\" /wait=5", key.GetValue(sAppName));
                }

                Assert.True(app.StartAutomatically(false));
                Assert.False(app.IsAutomaticallyStarted());
                // Removing an entry that is already gone still returns true.
                Assert.True(app.StartAutomatically(false));
            }
            finally
            {
                // This cleanup runs even when an assertion fails, and DeleteValue with false
                // ignores a value that is missing.
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(sRun, true))
                {
                    key.DeleteValue(sAppName, false);
                }
            }
        }

        [Fact]
        public void CenterForm_centres_on_the_parent_and_UseScreen_refuses_a_missing_screen()
        {
            var app = new cls_APP(sAppName);
            using (var frmParent = new Form { FormBorderStyle = FormBorderStyle.Sizable })
            using (var frm = new Form { FormBorderStyle = FormBorderStyle.None })
            {
                frmParent.SetBounds(100, 100, 600, 400);
                frm.Size = new System.Drawing.Size(200, 100);
                app.CenterForm(frm, frmParent);
                // The parent at (100, 100) is 600 x 400 and the child is 200 x 100, so centring
                // gives (100+(600-200)/2, 100+(400-100)/2) = (300, 250). This shows the parent's
                // outer bounds are used, not its client area.
                Assert.Equal(new System.Drawing.Point(300, 250), frm.Location);

                // A screen number past the last one is refused. CurrentScreen then reads 1, and
                // the form is centred horizontally on the primary screen's working area.
                Assert.False(app.UseScreen(frm, Screen.AllScreens.Length + 1));
                Assert.Equal(1, app.CurrentScreen);
                System.Drawing.Rectangle rArea = Screen.PrimaryScreen.WorkingArea;
                Assert.Equal(rArea.Left + (rArea.Width - 200) / 2, frm.Left);
            }
        }
    }
}
