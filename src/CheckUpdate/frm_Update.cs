/*
 * Drives a self-update. Load reads NAME, TARGET and EXE from the command line and lays out the
 * form. The first Paint asks the server for the first EXE file's Last-Modified date and for the
 * list of files to fetch. The download link then fetches those files one at a time: each completed
 * download starts the next. Once all are done, Install copies them from the local download folder
 * into the target folder and starts the program, while Cancel only starts it. The field bOk
 * carries state between these handlers, and its meaning changes along the way.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Telmetec.App;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.IO;
using System.Diagnostics;

namespace CheckUpdate
{
    public partial class frm_Update : Form
    {
        public frm_Update()
        {
            InitializeComponent();
        }
        private Color cPastelRouge = Color.FromArgb(255, 192, 192);
        private Color cPastelVert = Color.FromArgb(192, 255, 192);
        private Color cPastelBleu = Color.FromArgb(192, 192, 255);
        private Color cPastelJaune = Color.FromArgb(255, 255, 192);
        private Color cPastelOrange = Color.FromArgb(255, 224, 192);
        /// <summary>
        /// Comma-separated EXE values. The first entry is the file whose date is queried and the
        /// program launched by Cancel and Install.
        /// </summary>
        private List<string> sListExe;
        /// <summary>
        /// After the first Paint this is false until every file has downloaded, so it tells Cancel
        /// whether to launch the program.
        /// </summary>
        private bool bOk;
        private bool bFormPainted;

        private string sParamName = "";
        private string sParamTarget = "";
        private string sParamExe = "";
        /// <summary>
        /// {%1} is replaced by the NAME parameter in Load, and {%2} by a file name for each
        /// request, or by an empty string for the listing.
        /// </summary>
        private string sUrl = "http://www.updates.example/{%1}/ftp/{%2}";
        private string sUri = "";
        private string sFtp = "";
        private string sDownload = "";
        private string sTargetExe = "";
        private string sModified = "";
        /// <summary>
        /// One-based index of the file being downloaded; -1 until the first download starts.
        /// </summary>
        private int iDownload_Current = -1;
        private int iDownload_Count;
        private List<string> lDownloadFtp;
        private void frm_Update_Load(object sender, EventArgs e)
        {
            Globals.My.App = new cls_APP("CheckUpdate");
            Globals.My.App.StartWait(this);
            this.Text = "Vérification des mises à jour";
            this.Paint += frm_Update_Paint;
            Globals.My.App.AddPath("download", "tmp", true);

            // Contrôler si l'application est déjà démarrée!
            if (Globals.My.App.IsAlreadyStarted())
            {
                MessageBox.Show("Le programme est déjà ouvert.", Globals.My.App.Name, MessageBoxButtons.OK, MessageBoxIcon.Information);
                Globals.My.App.DisplayApp();
                this.Close();
                return;
            }
            // Contrôl des paramètres
            Dictionary<string, string>dicParams = new Dictionary<string, string>();
            // Entry 0 is skipped, and the remaining entries are rejoined with spaces, so a value
            // containing spaces survives as long as it is not split on '=' or '&'.
            string[] pParams = Globals.My.App.CommandLine;
            if (pParams.Length > 1)
            {
                string sCmd = "";
                for (int i = 1; i <= pParams.Length - 1; i++) { sCmd += " " + pParams[i]; }
                sCmd = sCmd.Trim();
                // Tokens are read as key/value pairs. For example,
                // name=App&target=C:\App&exe=a.exe,b.dll gives NAME=App, TARGET=C:\App and
                // EXE=a.exe,b.dll. Keys are upper-cased but values are not, a duplicate key keeps
                // its last value, and an unpaired trailing token is dropped.
                string[] pCmd = sCmd.Split(new char[2] { '=', '&' });
                for (int i=0;i+1<pCmd.Length;i+=2)
                {
                    dicParams[pCmd[i].ToUpper()] = pCmd[i + 1];
                }
            }

            // contrôler si les paramètres obligatoires sont présents
            try { sParamName = dicParams["NAME"]; } catch (Exception) { sParamName = ""; }
            try { sParamTarget = dicParams["TARGET"]; } catch (Exception) { sParamTarget = ""; }
            try { sParamExe = dicParams["EXE"]; } catch (Exception) { sParamExe = ""; }
            // A missing EXE gives an empty string here, which splits into a one-item list holding
            // "".
            try { sListExe = sParamExe.Split(',').ToList(); } catch (Exception) { sListExe = new List<string>(); }
        

            this.Text = this.Text + " > " + sParamName;

            // dimensionner et placer les contrôles
            xpa_Update.Height = pic_Logo.Height;
            // The logo's Left is used as a uniform margin. With the designer values (Left 25,
            // Width 132), the update panel starts at 25+132+25 = 182.
            xpa_Update.Left = pic_Logo.Left + pic_Logo.Width + pic_Logo.Left;
            xpa_Download.Left = pic_Logo.Left;
            xpa_Download.Width = pic_Logo.Width + pic_Logo.Left + xpa_Update.Width;
            xpa_Download.Top = pic_Logo.Top + pic_Logo.Height + pic_Logo.Left;
            pbar_Download.Left = (xpa_Update.Left - pic_Logo.Left);
            pbar_Download.Width = (xpa_Update.Width - pic_Logo.Left);
            lbl_Download.Width = lnk_Download.Width;
            lbl_Download.Left = lnk_Download.Left;
            cbo_Ftp.Left = pbar_Download.Left;
            cbo_Ftp.Width = pbar_Download.Width;
            btn_Cancel.Left = (xpa_Update.Left + xpa_Update.Width - btn_Cancel.Width);
            btn_Cancel.Top = xpa_Download.Top + xpa_Download.Height + pic_Logo.Left;
            btn_Install.Left = xpa_Update.Left;
            btn_Install.Width = (xpa_Update.Width - btn_Cancel.Width - 10);
            btn_Install.Top = btn_Cancel.Top;
            // Adding the difference between outer and client size turns the wanted client extent
            // into a window size, leaving one margin on the right and at the bottom.
            this.Width = pic_Logo.Left + xpa_Update.Left + xpa_Update.Width + (this.Width - this.ClientSize.Width);
            this.Height = btn_Cancel.Top + btn_Cancel.Height + pic_Logo.Left + (this.Height - this.ClientSize.Height);

            // Téléchargement en cours
            sUrl = sUrl.Replace("{%1}", sParamName);
            sTargetExe = System.IO.Path.Combine(sParamTarget, sParamExe);
            sDownload = System.IO.Path.Combine(Globals.My.App.Path(""), sParamTarget);
            // The non-short-circuit & evaluates all three tests. A missing TARGET or EXE makes
            // this false, and Paint then shows the parameter error.
            bOk = !string.IsNullOrWhiteSpace(sUrl) & !string.IsNullOrWhiteSpace(sTargetExe) & !string.IsNullOrWhiteSpace(sParamExe);
            pbar_Download.Visible = false;
            btn_Install.Visible = false;
            pbar_Download.Maximum = 100;
            pbar_Download.Minimum = 0;
            lbl_Download.Text = "";

        }
        /// <summary>
        /// The network work happens on the first Paint rather than in Load, so the window is
        /// already visible while the blocking HEAD request runs.
        /// </summary>
        private void frm_Update_Paint(object sender, PaintEventArgs e)
        {
            if (!bFormPainted)
            {
                // Set before Refresh: Refresh repaints synchronously and raises Paint again, and
                // the flag stops that nested call from repeating the request.
                bFormPainted = true;

                xpa_Update.NewLabel();
                this.Refresh();                


                if (!bOk)
                {
                    xpa_Update._BackColor = cPastelRouge;
                    xpa_Update._BorderColor = Color.Red;
                    xpa_Update._Labels[0]._Font = new Font(this.Font.Name, 11, FontStyle.Bold);
                    string sMessage = "Les paramètres du programme sont incorrects !";
                    xpa_Update._Labels[0]._Text = sMessage;
                }
                else
                {
                    // Lire la date du programme à télécharger
                    try
                    {
                        // The HEAD request fetches only headers, enough to read the first EXE's
                        // Last-Modified value without downloading it.
                        sUri = sUrl.Replace("{%2}", sListExe[0]);
                        HttpWebRequest request = (HttpWebRequest)HttpWebRequest.Create(sUri);
                        request.Method = "HEAD";
                        HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                        // Inserts a gap and an opening parenthesis at each space and closes it at
                        // the end. The result depends on the current culture's date format.
                        sModified = response.LastModified.ToString().Replace(" ", "  (") + ")";
                        response.Close();
                        sModified = sModified.Replace("-", " / ");
                        // affichage

                        xpa_Update._BorderColor = Color.Green;
                        xpa_Update._Labels[0]._Font = new Font(this.Font.Name, 11, FontStyle.Regular);
                        xpa_Update._Labels[0]._ForeColor = Color.Black;
                        xpa_Update._Labels[0]._Text = "Date de la mise à jour disponible :";
                        xpa_Update._Labels[0]._TextAlign = ContentAlignment.TopLeft;
                        xpa_Update._Labels[0]._Margin = 10;

                        xpa_Update.NewLabel(false);
                        xpa_Update._Labels[1]._Font = new Font(this.Font.Name, 11, FontStyle.Bold);
                        xpa_Update._Labels[1]._ForeColor = Color.Blue;
                        xpa_Update._Labels[1]._Text = sModified;
                        xpa_Update._Labels[1]._TextAlign = ContentAlignment.MiddleCenter;
                        
                        xpa_Update._BackColor = cPastelVert;

                        // Lire la liste des fichiers à télécharger
                        sFtp = sUrl.Replace("{%2}", "");
                        // Uses the URL with an empty file part as the folder to list, and fills
                        // lDownloadFtp. Its return value decides whether the download link is
                        // offered.
                        bOk = Internet.cls_Internet.HttpGetDirFiles(sFtp, out lDownloadFtp, @"", @">",@"_");
                    }

                    catch (Exception ex)
                    {
                        bOk = false;
                        sModified = "";
                        xpa_Update._BackColor = cPastelRouge;
                        xpa_Update._BorderColor = Color.Red;
                        xpa_Update._Labels[0]._Font = new Font(this.Font.Name, 11, FontStyle.Bold);
                        string sMessage = ex.Message;
                        // Breaks the exception text after colons and full stops so that it wraps
                        // inside the panel.
                        sMessage = sMessage.Replace(": ", ":" + Environment.NewLine);
                        sMessage = sMessage.Replace(". ", "." + Environment.NewLine);
                        xpa_Update._Labels[0]._Text = sMessage;
                    }
                }
                lnk_Download.Visible = bOk;
                // Reset so that Cancel does not launch anything until all downloads have finished.
                bOk = false;
            }
        }


        private void lnk_Download_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            bOk = false;
            pbar_Download.Visible = false;
            btn_Install.Visible = false;
            // liste des fichiers à télécharger
               
            iDownload_Count = lDownloadFtp.Count;
            // Starts at file 1. Each later file is started from Download_Completed, not from a
            // loop here. An empty list makes the index in xDownload_Files throw, and its outer
            // catch shows the message.
            this.cbo_Ftp.Items.Clear();
            xDownload_Files(1);

        }
        private void Download_ProgressChanged(object sender, System.Net.DownloadProgressChangedEventArgs e)
        {
            pbar_Download.Visible = true;
            pbar_Download.Value = e.ProgressPercentage;
        }
        /// <summary>
        /// Runs when one WebClient finishes. It disposes that client and either chains the next
        /// file or, after the last one, reveals Install.
        /// </summary>
        private void Download_Completed(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            ((System.Net.WebClient)sender).Dispose();
            // Un fichier en erreur arrête le téléchargement : l'installation n'est pas proposée.
            if (e.Error != null)
            {
                MessageBox.Show(e.Error.Message, Globals.My.App.Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            pbar_Download.Value = 100;
            // Suffixing the selected item marks it as done. The selection was set in
            // xDownload_Files, so it still points at the file just finished.
            int iIndex = cbo_Ftp.SelectedIndex;
            string sItem = cbo_Ftp.SelectedItem.ToString() + " ......... v";
            cbo_Ftp.Items[iIndex] = sItem;

            // With three files the sequence is 1, 2, 3, and at 3 the test fails, so the install
            // step follows.
            if (iDownload_Current < iDownload_Count)
            {
                xDownload_Files(iDownload_Current + 1);
            }
            else
            {
                btn_Install.Visible = true;
                tip_Info.SetToolTip(btn_Install, " > " + sTargetExe + " ");
                cbo_Ftp.SelectedIndex = -1;
                bOk = true;
            }
        }

        private void btn_Cancel_Click(object sender, EventArgs e)
        {
            // Only when all files have downloaded but Install was not clicked does Cancel start
            // the first EXE from the target folder.
            if (bOk)
            {
                string sStartEXE = System.IO.Path.Combine(sParamTarget, sListExe[0]);

                Globals.My.App.RunCommand(sStartEXE, "", "", ProcessWindowStyle.Normal, true);
                
            }
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Copies every listed file from the download folder over the target folder. A failure on
        /// one file is shown and the loop moves on to the next.
        /// </summary>
        private void btn_Install_Click(object sender, EventArgs e)
        {
            string sTargetFile = "";
            string sDownloadFile = "";
            string sDownloadFtp = "";
            foreach (string sFtpFile in lDownloadFtp)
            {
                // Server names use '/', so they are converted before being combined with local
                // paths.
                sDownloadFtp = sFtpFile.Replace(@"/", @"\");
                sTargetFile = System.IO.Path.Combine(sParamTarget, sDownloadFtp);
                sDownloadFile = System.IO.Path.Combine(Globals.My.App.Path("download"), sDownloadFtp);
                // Rejects any name that would resolve outside the target or download folder, for
                // example one containing ..\ segments.
                if (!IsInsideFolder(sParamTarget, sTargetFile) || !IsInsideFolder(Globals.My.App.Path("download"), sDownloadFile))
                {
                    MessageBox.Show("Nom de fichier invalide : " + sFtpFile, Globals.My.App.Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    continue;
                }
                // Backup        
                try
                {
                    if (System.IO.File.Exists(sTargetFile))
                    {
                        // Keeps the previous copy beside the file with an .old suffix, overwriting
                        // any earlier backup.
                        System.IO.File.Copy(sTargetFile, sTargetFile + ".old", true);
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, Globals.My.App.Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                // créer le directory
                try
                {
                    System.IO.FileInfo fi = new FileInfo(sTargetFile);
                    if (!(System.IO.Directory.Exists(fi.DirectoryName)))
                    { System.IO.Directory.CreateDirectory(fi.DirectoryName); }
                }
                catch (Exception)
                {
                }

                // copier le fichier
                try
                {
                    System.IO.File.Copy(sDownloadFile, sTargetFile, true);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, Globals.My.App.Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            string sStartEXE = System.IO.Path.Combine(sParamTarget, sListExe[0]);
            
            // After the copies, the updated program is started with fixed arguments and the form
            // closes with OK.
            Globals.My.App.RunCommand(sStartEXE, "/version /wait=5", "", ProcessWindowStyle.Normal, true);
            bOk = true;
            this.DialogResult = DialogResult.OK;
            this.Close();

        }


        /// <summary>
        /// Starts the asynchronous download of the file at one-based position this_Download. If
        /// anything throws before DownloadFileAsync, no Completed event follows and the chain stops
        /// after the message.
        /// </summary>
        private void xDownload_Files(int this_Download)
        {
            try
            {
                string sTmpPath = "";
                string sFtpFile = "";

                iDownload_Current = this_Download;
                lbl_Download.Text = iDownload_Current.ToString() + " / " + iDownload_Count.ToString();
                // nom de fichier seul
                this.cbo_Ftp.Items.Add(lDownloadFtp[this_Download - 1]);
                // The combo box is sorted, so the new item may not be last; the exact-match search
                // finds where it landed.
                this.cbo_Ftp.SelectedIndex = this.cbo_Ftp.FindStringExact(lDownloadFtp[this_Download - 1]);
                this.pbar_Download.Value = 0;
                // A new WebClient is created for each file and disposed in Download_Completed.
                System.Net.WebClient _WC = new System.Net.WebClient();

                _WC.DownloadProgressChanged += Download_ProgressChanged;
                _WC.DownloadFileCompleted += Download_Completed;
                try
                {
                    sUri = sUrl.Replace("{%2}", lDownloadFtp[this_Download - 1]);
                    // Vérifier l'existence du répertoire de téléchargement "Download"
                    sTmpPath = Globals.My.App.Path("download");
                    sFtpFile = lDownloadFtp[this_Download - 1].Replace(@"/", @"\");
                    // An IOException thrown here is caught just below, so a file name outside the
                    // download folder is reported and nothing is downloaded.
                    if (!IsInsideFolder(sTmpPath, Path.Combine(sTmpPath, sFtpFile)))
                    {
                        throw new IOException("Nom de fichier invalide : " + sFtpFile);
                    }
                    // Creates each parent folder in turn. For bin\x\a.dll this creates
                    // download\bin, then download\bin\x; the last segment is the file itself.
                    string[] pDir = sFtpFile.Split('\\');
                    string sTmpDir = sTmpPath;
                    for (int i = 0; i < pDir.Length - 1; i++)
                    {
                        sTmpDir = Path.Combine(sTmpDir, pDir[i]);
                        System.IO.Directory.CreateDirectory(sTmpDir);
                    }
                    // fichier téléchargé
                    sDownload = Path.Combine(sTmpPath, sFtpFile);
                    // Lancer le téléchargement
                    _WC.DownloadFileAsync(new System.Uri(sUri), sDownload); 
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, Globals.My.App.Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Globals.My.App.Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Both paths are made absolute before they are compared, so relative parts and .. segments
        /// are resolved first.
        /// </summary>
        private static bool IsInsideFolder(string sBase, string sPath)
        {
            // The trailing separator keeps C:\App from matching C:\App2\x. An empty base means the
            // current directory, and the comparison ignores case.
            string sRoot = Path.GetFullPath(string.IsNullOrEmpty(sBase) ? "." : sBase).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            return Path.GetFullPath(sPath).StartsWith(sRoot, StringComparison.OrdinalIgnoreCase);
        }


    }
}
