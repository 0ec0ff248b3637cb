using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Runtime.InteropServices;
using Telmetec.WaitBox;
using Globals;

namespace Telmetec.App
{
    public class cls_APP
    {
        // APP
        [DllImport("User32")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);
        [DllImport("User32")]
        private static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);
        //
        private const int SW_SHOWMAXIMIZED = 3;
        //
        private const string _sRegKey_Run = @"Software\Microsoft\Windows\CurrentVersion\Run";
        //
        private string _sEndApp = "";
        private string _sAppName = "";
        private string _sExe = "";
        private string _sPathApp = "";
        private string _sUserName = "";
        /// <summary>
        /// Upper-case user name with marker words removed; set in the constructor and writable
        /// through Uid.
        /// </summary>
        private string _sUid = "";
        private string _sProductVersion = Application.ProductVersion;
        private string _sVersion = "";
        private bool _bAbortApp = false;
        private string _sAssemblyFile = System.Diagnostics.FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetExecutingAssembly().Location).FileVersion;
        private string _sCopyright = System.Diagnostics.FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetExecutingAssembly().Location).LegalCopyright;
        private string _sTrademark = System.Diagnostics.FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetExecutingAssembly().Location).LegalTrademarks;
        private string _sCompany = Application.CompanyName;
        private string _sDescription = System.Diagnostics.FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetExecutingAssembly().Location).FileDescription;
        private string _sFramework = System.Runtime.InteropServices.RuntimeEnvironment.GetSystemVersion();
        //
        private FileInfo _fiExe;
        /// <summary>
        /// Subfolders relative to _sPathApp, keyed by upper-case name; filled by AddPath and read
        /// by Path.
        /// </summary>
        private Dictionary<string, string> _sPathOther;
        private Process _CurrentProcess = Process.GetCurrentProcess();
        /// <summary>
        /// Snapshot of the command line taken in the constructor, element 0 being the program path;
        /// GetParam, ParamsLine, Args, ArgsUpper and ArgsLower all read this array.
        /// </summary>
        private string[] _sArgs;
        //
        private bool _bLockedApp;
        /// <summary>
        /// Number last applied by UseScreen: 0 means the primary screen, 1 and up index
        /// Screen.AllScreens from one; reset to 1 when UseScreen fails.
        /// </summary>
        private int _CurrentScreen = 1;
        //
        private RegistryKey _regKey;

        /// <summary>
        /// Works in this order: name, version, optional expiry check, executable path, base folder,
        /// user name and arguments. The name is set before CheckEndApp so its "Program expired" box
        /// can use it as the title. With This_AbortApp true, an expired end value ends the process
        /// here; with it false, the end value is only stored and IsLockedApp stays false until
        /// CheckEndApp is called.
        /// </summary>
        public cls_APP(string This_Name = null, string This_Version = null, string This_EndApp = "", bool This_AbortApp = false)
        {
            _sAppName = This_Name;
            if (string.IsNullOrEmpty(_sAppName))
            {
                // A null or empty name falls back to the ProductName in the executing assembly's
                // version resource.
                _sAppName = System.Diagnostics.FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetExecutingAssembly().Location).ProductName;
            }

            if (string.IsNullOrEmpty(This_Version))
            {
                _sVersion = _sProductVersion;
            }
            else
            {
                _sVersion = This_Version;
            }

            if (This_AbortApp)
            {
                CheckEndApp(This_EndApp, This_AbortApp);
            }
            else
            {
                _sEndApp = This_EndApp;
                _bAbortApp = This_AbortApp;
            }
            // Full path of the executing assembly's file, used by Restart and written to the Run
            // key.
            _sExe = System.Diagnostics.FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetExecutingAssembly().Location).FileName;
            _fiExe = new FileInfo(_sExe);

            // The path is lower-cased before each Replace, so the result is lower-case and the
            // debug or release segment is removed whatever its case. Example: "C:\Proj\bin\Debug"
            // becomes "c:\proj".
            _sPathApp = Application.StartupPath;
            _sPathApp = _sPathApp.ToLower().Replace(@"\bin\debug", "");
            _sPathApp = _sPathApp.ToLower().Replace(@"\bin\release", "");

            // The trailing separator is removed first so that "...\bin\" is treated the same as
            // "...\bin" by the next test.
            if (_sPathApp.EndsWith(@"\"))
            {
                _sPathApp = _sPathApp.Substring(0, _sPathApp.Length - @"\".Length);
            }

            if (_sPathApp.ToLower().EndsWith(@"\bin"))
            {
                _sPathApp = _sPathApp.Substring(0, _sPathApp.Length - @"\bin".Length);
            }

            _sPathOther = new Dictionary<string, string>();
            // Upper-casing lets the marker removals below match whatever case the account name
            // uses.
            _sUserName = Environment.GetEnvironmentVariable("USERNAME").ToUpper();
            // Order matters: "ADMIN" and "SUPER" are removed before "SUP", so "SUPERX1" gives "X1"
            // instead of leaving "ERX1".
            _sUid = _sUserName.Replace("ADMIN", "");
            _sUid = _sUid.Replace("SUPER", "");
            _sUid = _sUid.Replace("SUP", "");
            _sArgs = Environment.GetCommandLineArgs();
        }

        public void Sleep(int MilliSeconds)
        {
            Thread.Sleep(MilliSeconds);
        }

        public void MouseNormal()
        {
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }

        public void MouseBuzy(bool this_Buzy = true)
        {
            if (this_Buzy)
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            }
            else
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
        }

        /// <summary>
        /// Compares today against an end value and, if it has passed, shows a warning and
        /// optionally exits. The end value's length picks the precision: 4 characters compare
        /// against the current year, 6 against year and month, 8 against year, month and day, each
        /// built zero-padded so that string order follows date order. Empty input returns at once
        /// and leaves the stored end value and lock flag unchanged.
        /// </summary>
        public void CheckEndApp(string This_EndApp = "", bool This_AbortApp = true)
        {
            if (string.IsNullOrEmpty(This_EndApp))
                return;

            _sEndApp = This_EndApp;
            _bAbortApp = This_AbortApp;

            string sNow = ""; // Application expirée
            _bLockedApp = false;

            // Vérifier
            if (!string.IsNullOrEmpty(This_EndApp))
            {
                int n;
                // Example: with a 6-character end value whose month part is 06, the program stays
                // usable during month 06 of that year, since both strings are equal, and locks
                // from month 07, when the current value compares greater.
                var qry = _sEndApp.Length;
                switch (qry)
                {
                    case 4:
                        {
                            // Année suppérieure
                            // Année seule
                            sNow = DateTime.Now.Year.ToString("0000");
                            break;
                        }

                    case 6:
                        {
                            // Année Mois suppérieure
                            // Année Mois
                            sNow = DateTime.Now.Year.ToString("0000") + System.DateTime.Now.Month.ToString("00");
                            break;
                        }

                    case 8:
                        {
                            // Année Mois Jour suppérieure
                            // Année Mois Jour
                            sNow = DateTime.Now.Year.ToString("0000") + System.DateTime.Now.Month.ToString("00") + System.DateTime.Now.Day.ToString("00");
                            break;
                        }

                    default:
                        {
                            // Numeric values of other lengths are compared against eight nines;
                            // text that is not a number leaves sNow empty, so no comparison is
                            // made and the program stays unlocked.
                            if (int.TryParse(_sEndApp, out n))
                            {
                                sNow = "99999999";
                            }
                            else
                            {
                                sNow = "";
                            }

                            break;
                        }
                }

                if (!string.IsNullOrEmpty(sNow))
                {
                    // Case-insensitive comparison; a result greater than zero means the current
                    // value is past the end value.
                    _bLockedApp = string.Compare(sNow, _sEndApp, true) > 0;
                }
            }

            if (!string.IsNullOrEmpty(_sEndApp))
            {
                if (_bLockedApp)
                {
                    // Programme verrouillé
                    MessageBox.Show("Program expired", _sAppName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    // Ends the process at once, even when called from the constructor.
                    if (This_AbortApp)
                    {
                        System.Environment.Exit(0);
                    }
                }
            }
        }

        /// <summary>
        /// Reports only whether Start threw; the Process object is disposed right away, so the
        /// started program is not tracked by the caller.
        /// </summary>
        public bool Shell(string this_Command)
        {
            try
            {
                var myProcess = new Process();
                myProcess.StartInfo.FileName = this_Command;
                myProcess.Start();
                myProcess.Dispose();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Returns the started Process, or null when starting fails; with this_ShowException true,
        /// the failure message is shown in a box titled with the application name. The wait cursor
        /// covers only the start call and is reset on both paths.
        /// </summary>
        public Process RunCommand(string this_Command, string this_Arguments = "", string this_WorkingDir = "", ProcessWindowStyle this_Window = ProcessWindowStyle.Normal, bool this_ShowException = true, bool this_UseShell = true)
        {
            Process myProcess = null;

            try
            {
                MouseBuzy();
                var myStartInfos = new ProcessStartInfo();
                myStartInfos.FileName = this_Command;
                myStartInfos.Arguments = this_Arguments;
                myStartInfos.WorkingDirectory = this_WorkingDir;
                myStartInfos.WindowStyle = this_Window;
                myStartInfos.UseShellExecute = this_UseShell;
                myProcess = Process.Start(myStartInfos);
                MouseNormal();
                return myProcess;
            }
            catch (Exception myException)
            {
                Cursor.Current = Cursors.Default;
                if (this_ShowException)
                {
                    MessageBox.Show(myException.Message, _sAppName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }

                return null;
            }
        }

        /// <summary>
        /// With no name, returns the base folder computed in the constructor. Lookups by name
        /// ignore case because keys are upper-cased here and in AddPath, and an unknown name
        /// returns null. Example: after AddPath("logs", "log"), Path("LOGS") returns the base
        /// folder combined with "log".
        /// </summary>
        public string Path(string this_Name = "")
        {
            if (string.IsNullOrEmpty(this_Name))
            {
                // Retourne Path
                return _sPathApp;
            }
            else
            {
                // Retourne Path@Key
                this_Name = this_Name.ToUpper();
                if (_sPathOther.ContainsKey(this_Name))
                {
                    return System.IO.Path.Combine(_sPathApp, _sPathOther[this_Name]);
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Adds or replaces the entry, so registering the same name twice keeps the last path.
        /// Directory.CreateDirectory does nothing for an existing folder and creates any missing
        /// parents.
        /// </summary>
        public void AddPath(string this_Name, string this_Path, bool this_CreateDir = false)
        {
            this_Name = this_Name.ToUpper();
            if (_sPathOther.ContainsKey(this_Name))
            {
                _sPathOther[this_Name] = this_Path;
            }
            else
            {
                _sPathOther.Add(this_Name, this_Path);
            }

            if (this_CreateDir)
            {
                Directory.CreateDirectory(System.IO.Path.Combine(_sPathApp, this_Path));
            }
        }

        /// <summary>
        /// With This_Start true, writes the executable path under the application name and returns
        /// false if the executable file is missing; with a parameter, the path is quoted so that a
        /// path with spaces stays one token. With This_Start false, deletes the value when it has
        /// content. Registry errors are rethrown as a plain Exception carrying only the message.
        /// </summary>
        public bool StartAutomatically(bool This_Start, string This_Param = "")
        {
            // Add To Registry

            string sValue = "";
            string cg = char.ConvertFromUtf32(34); // "
            try
            {
                _regKey = Registry.CurrentUser.OpenSubKey(_sRegKey_Run, true);
            }
            catch (Exception myException)
            {
                throw new Exception(myException.Message);
            }

            if (This_Start)
            {
                // Add New Value

                // Check If exists
                if (!File.Exists(_sExe))
                    return false;

                // Add New Value
                try
                {
                    // With a parameter, the exe path is quoted before the argument is appended.
                    sValue = _sExe;
                    if (!string.IsNullOrEmpty(This_Param))
                    {
                        sValue = cg + _sExe + cg + " " + This_Param;
                    }

                    _regKey.SetValue(_sAppName, sValue);
                    sValue = _regKey.GetValue(_sAppName).ToString();
                    _regKey.Flush();
                    return true;
                }
                catch (Exception myException)
                {
                    throw new Exception(myException.Message);
                }
                finally
                {
                    _regKey?.Close();
                }
            }
            else
            {
                // Delete Current Value

                try
                {
                    // A missing value gives an empty string: nothing to delete.
                    sValue = Convert.ToString(_regKey.GetValue(_sAppName));
                    if (!string.IsNullOrEmpty(sValue))
                    {
                        _regKey.DeleteValue(_sAppName);
                        _regKey.Flush();
                    }

                    return true;
                }
                catch (Exception myException)
                {
                    throw new Exception(myException.Message);
                }
                finally
                {
                    _regKey?.Close();
                }
            }
        }

        /// <summary>
        /// Centers the form in the chosen screen's working area, first sizing it to fill that area
        /// when this_Maximize is set, then shifts it by this_Top and this_Left. An index past the
        /// end of AllScreens throws inside the try, so the catch centers the form on the primary
        /// screen instead, sets the current screen to 1 and returns false.
        /// </summary>
        public bool UseScreen(Form this_Form, int this_Screen, bool this_Maximize = false, int this_Top = 0, int this_Left = 0)
        {
            try
            {
                Screen[] Screens = Screen.AllScreens;

                int iScreen = this_Screen - 1;
                if (iScreen == -1)
                {
                    // Primary

                    // Maximize
                    if (this_Maximize)
                    {
                        this_Form.Width = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width;
                        this_Form.Height = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height;
                    }

                    // Position
                    this_Form.Top = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Top + ((System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height - this_Form.Height) / 2);
                    // Example: a primary working area of 1920 by 1040 at the origin and a form of
                    // 800 by 600 give Top (1040 - 600) / 2 = 220 and Left (1920 - 800) / 2 = 560.
                    this_Form.Left = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Left + ((System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width - this_Form.Width) / 2);
                }
                else
                {
                    // Maximize
                    if (this_Maximize)
                    {
                        this_Form.Width = Screens[iScreen].WorkingArea.Width;
                        this_Form.Height = Screens[iScreen].WorkingArea.Height;
                    }

                    // Position
                    if (Screens[iScreen].Bounds.X >= 0)
                    {
                        this_Form.Left = Screens[iScreen].Bounds.X + ((Screens[iScreen].WorkingArea.Width - this_Form.Width) / 2);
                    }
                    else
                    {
                        // For a screen at a negative X, Left is half of X minus the form width: X
                        // = -1920 and a width of 800 give -1360.
                        this_Form.Left = (Screens[iScreen].Bounds.X - this_Form.Width) / 2;
                    }

                    this_Form.Top = Screens[iScreen].Bounds.Y + ((Screens[iScreen].WorkingArea.Height - this_Form.Height) / 2);
                }

                // Adjust
                if (this_Top != 0)
                {
                    this_Form.Top += this_Top;
                }

                if (this_Left != 0)
                {
                    this_Form.Left += this_Left;
                }

                // Stored as passed, so a call with 0 leaves CurrentScreen at 0.
                _CurrentScreen = this_Screen;
                return true;
            }
            catch (Exception)
            {
                // Maximize
                if (this_Maximize)
                {
                    this_Form.Width = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width;
                    this_Form.Height = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height;
                }

                // Position
                this_Form.Top = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Top + ((System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height - this_Form.Height) / 2);
                this_Form.Left = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Left + ((System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width - this_Form.Width) / 2);
                _CurrentScreen = 1;
                return false;
            }
        }

        /// <summary>
        /// Centers over the parent's outer bounds; any exception, such as from a null form, is
        /// swallowed and the form keeps its position.
        /// </summary>
        public void CenterForm(Form this_Form, Form this_Parent)
        {
            // Center Form From its Parent Form
            try
            {
                this_Form.Top = this_Parent.Top + ((this_Parent.Height - this_Form.Height) / 2);
                this_Form.Left = this_Parent.Left + ((this_Parent.Width - this_Form.Width) / 2);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Reads the Run value under the application name and compares it with the executable path,
        /// ignoring case. A value that starts with a quote is cut to the text inside the first pair
        /// of quotes, so a quoted path followed by a parameter compares as the path alone. A
        /// missing key or value makes the chained call throw on null, and the catch returns false.
        /// </summary>
        public bool IsAutomaticallyStarted()
        {
            // Check Registry Value Exist

            string sValue = null;
            string cg = char.ConvertFromUtf32(34); // "
            int iToken = 0;
            try
            {
                _regKey = Registry.CurrentUser.OpenSubKey(_sRegKey_Run, false);
                sValue = _regKey.GetValue(_sAppName).ToString();
                if (string.IsNullOrEmpty(sValue))
                {
                    // Pas d'entrée
                    return false;
                }
                else
                {
                    // Clean
                    if (sValue.Substring(0, 1) == cg)
                    {
                        iToken = sValue.IndexOf(cg, 1);
                        if (iToken > -1)
                        {
                            // Example: for "\"C:\A\x.exe\" /min" the second quote is at index 11,
                            // so Substring(1, 10) yields C:\A\x.exe.
                            sValue = sValue.Substring(1, iToken - 1);
                        }
                    }

                    return string.Compare(sValue, _sExe, true) == 0;
                }
            }
            catch
            {
                // Pas d'entrée
                return false;
            }
            finally
            {
                _regKey?.Close();
            }
        }

        /// <summary>
        /// The list includes the calling process itself, so more than one entry means another
        /// instance is running. A failure to list processes reports false.
        /// </summary>
        public bool IsAlreadyStarted()
        {
            // check if previous instance were already started
            try
            {
                Process[] OldProcesses = System.Diagnostics.Process.GetProcessesByName(System.Diagnostics.Process.GetCurrentProcess().ProcessName);
                if (OldProcesses.Length > 1)
                {
                    // Application started
                    return true;
                }
                else
                {
                    // Application not already started
                    return false;
                }
            }
            catch (Exception)
            {
                // Application not already started
                return false;
            }
        }

        /// <summary>
        /// Leaves the current process, matched by Id, and skips any kill that throws, such as for a
        /// process that has already ended.
        /// </summary>
        public void KillPreviousApp()
        {
            // check if previous instance were already started

            Process[] OldProcesses = null;
            Process CurrentProcess = Process.GetCurrentProcess();
            OldProcesses = System.Diagnostics.Process.GetProcessesByName(CurrentProcess.ProcessName);
            for (int i = OldProcesses.Length - 1; i >= 0; i -= 1)
            {
                if (OldProcesses[i].Id != CurrentProcess.Id)
                {
                    try
                    {
                        OldProcesses[i].Kill();
                    }
                    catch (Exception)
                    {
                        // Skip
                    }
                }
            }
        }

        /// <summary>
        /// Brings every other same-named instance forward, shown maximized, without ending the
        /// current one.
        /// </summary>
        public void DisplayApp()
        {
            // check if previous instance were already started
            try
            {
                // Acts on the other instance's main window.
                foreach (Process OldProcess in Process.GetProcessesByName(_CurrentProcess.ProcessName))
                {
                    if (OldProcess.Id != _CurrentProcess.Id)
                    {
                        ShowWindow(OldProcess.MainWindowHandle, SW_SHOWMAXIMIZED);
                        SetForegroundWindow(OldProcess.MainWindowHandle);
                    }
                }
            }
            catch (Exception)
            {
                // Skip
            }
        }

        /// <summary>
        /// Returns the value of the first argument whose upper-cased text starts with the
        /// upper-cased name, skipping one separator character after the name. Example: for "/wait"
        /// and the argument "/WAIT=5", the text from index 6 is "5". An argument equal to the name
        /// alone makes Substring throw and yields "", and no match yields null.
        /// </summary>
        public string GetParam(string this_ParamName)
        {
            // Get Param Value From Args  Param=Value

            string sArg = null;
            try
            {
                // Look For ParamName
                this_ParamName = this_ParamName.ToUpper();
                for (int i = 0; i < _sArgs.Length; i++)
                {
                    if (_sArgs[i].ToUpper().StartsWith(this_ParamName))
                    {
                        sArg = _sArgs[i];
                        break;
                    }
                }

                // Find ParamValue
                if (sArg != null)
                {
                    try
                    {
                        sArg = sArg.Substring(this_ParamName.Length + 1);
                    }
                    catch (Exception)
                    {
                        sArg = "";
                    }
                }
            }
            catch (Exception)
            {
                sArg = null;
            }

            return sArg;
        }

        /// <summary>
        /// Returns the box's DialogResult, or None when no box is created. The title comes from
        /// Globals.My.App.Name, so that static field must be assigned before the call; any
        /// exception while building the box is swallowed and None is returned.
        /// </summary>
        public DialogResult StartWait(Form this_Form, int this_ForceWait = 0, bool this_Close = true)
        {
            DialogResult sResult = DialogResult.None;
            var args = GetParam("/wait");
            // Without /wait, returns None and shows no box. A forced wait replaces the argument's
            // value; a value that is not a number shows no box.
            if (args is null)
            {
                return sResult;
            }
            if (this_ForceWait > 0)
            {
                args = this_ForceWait.ToString();
            }

            if (!string.IsNullOrWhiteSpace(args))
            {
                try
                {
                    var frm = new cls_WaitBox(this_Form.Font, Globals.My.App.Name, int.Parse(args), this_Form, this_Close);
                    sResult = frm.DialogResult;
                }
                catch (Exception)
                {
                }
            }

            return sResult;
        }

        public void DoEvents()
        {
            System.Windows.Forms.Application.DoEvents();
        }

        /// <summary>
        /// Starts a new copy of this executable with "/wait=5", which GetParam("/wait") in
        /// StartWait reads as "5", then exits the application. A failed start shows its error box
        /// and the application still exits.
        /// </summary>
        public void Restart()
        {
            RunCommand(_sExe, "/wait=5", "", ProcessWindowStyle.Normal, true, true);
            Application.Exit();
        }

        // Properties

        public string Uid
        {
            get
            {
                return _sUid;
            }

            set
            {
                _sUid = value;
            }
        }

        public string UserName
        {
            get
            {
                return _sUserName;
            }
        }

        public string[] CommandLine
        {
            // Reads the live command line on each call, unlike the properties below, which copy
            // the array captured in the constructor.
            get
            {
                return Environment.GetCommandLineArgs();
            }
        }

        public string ParamsLine
        {
            get
            {
                try
                {
                    string str = "";
                    // Joins the arguments after the program path with single spaces; the leading
                    // space the loop adds is removed by Substring(1). Example: "x.exe", "/a", "/b"
                    // gives "/a /b". With no arguments the string stays empty, Substring(1) throws
                    // and null is returned.
                    for (int i = 1; i <= _sArgs.Length - 1; i++)
                    {
                        str = str + " " + _sArgs[i];
                    }

                    return str.Substring(1);
                }
                catch (Exception)
                {
                    return null;
                }
            }
        }

        public List<string> Args
        {
            get
            {
                // A new list on each call, so changing it does not change _sArgs.
                return new List<string>(_sArgs);
            }
        }

        public List<string> ArgsUpper
        {
            get
            {
                List<string> lst = new List<string>();
                foreach (string arg in _sArgs)
                {
                    lst.Add(arg.ToUpper());
                }

                return lst;
            }
        }

        public int CurrentScreen
        {
            get
            {
                return _CurrentScreen;
            }
        }

        public List<string> ArgsLower
        {
            get
            {
                List<string> lst = new List<string>();
                foreach (string arg in _sArgs)
                {
                    lst.Add(arg.ToLower());
                }

                return lst;
            }
        }

        public bool IsLockedApp
        {
            get
            {
                return _bLockedApp;
            }
        }

        public string Name
        {
            get
            {
                return _sAppName;
            }
        }

        public string Exe
        {
            get
            {
                return _sExe;
            }
        }

        public string EndDate
        {
            get
            {
                return _sEndApp;
            }
        }

        public string ProductVersion
        {
            get
            {
                return _sProductVersion;
            }
        }

        public string AssemblyFile
        {
            get
            {
                return _sAssemblyFile;
            }
        }

        public string Version
        {
            get
            {
                return _sVersion;
            }
        }

        public string Copyright
        {
            get
            {
                return _sCopyright;
            }
        }

        public string Trademark
        {
            get
            {
                return _sTrademark;
            }
        }

        public string Company
        {
            get
            {
                return _sCompany;
            }
        }

        public string Description
        {
            get
            {
                return _sDescription;
            }
        }

        public string Framework
        {
            get
            {
                return _sFramework;
            }
        }

        public FileInfo FileInfoExe
        {
            get
            {
                return _fiExe;
            }
        }
    }
}
