namespace CheckUpdate
{
    partial class frm_Update
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frm_Update));
            this.btn_Cancel = new System.Windows.Forms.Button();
            this.btn_Install = new System.Windows.Forms.Button();
            this.pic_Logo = new System.Windows.Forms.PictureBox();
            this.tip_Info = new System.Windows.Forms.ToolTip(this.components);
            this.xpa_Download = new Telmetec.xControls.xPanel();
            this.cbo_Ftp = new System.Windows.Forms.ComboBox();
            this.lbl_Download = new System.Windows.Forms.Label();
            this.lnk_Download = new System.Windows.Forms.LinkLabel();
            this.pbar_Download = new System.Windows.Forms.ProgressBar();
            this.xpa_Update = new Telmetec.xControls.xPanel();
            ((System.ComponentModel.ISupportInitialize)(this.pic_Logo)).BeginInit();
            this.xpa_Download.SuspendLayout();
            this.SuspendLayout();
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.BackColor = System.Drawing.SystemColors.Control;
            this.btn_Cancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btn_Cancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_Cancel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btn_Cancel.Location = new System.Drawing.Point(609, 313);
            this.btn_Cancel.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new System.Drawing.Size(133, 34);
            this.btn_Cancel.TabIndex = 4;
            this.btn_Cancel.Text = "&Annuler";
            this.btn_Cancel.UseVisualStyleBackColor = false;
            this.btn_Cancel.Click += new System.EventHandler(this.btn_Cancel_Click);
            // 
            // btn_Install
            // 
            this.btn_Install.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btn_Install.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_Install.Location = new System.Drawing.Point(174, 313);
            this.btn_Install.Name = "btn_Install";
            this.btn_Install.Size = new System.Drawing.Size(416, 34);
            this.btn_Install.TabIndex = 5;
            this.btn_Install.Text = "&Installer les mises à jour";
            this.btn_Install.UseVisualStyleBackColor = false;
            this.btn_Install.Click += new System.EventHandler(this.btn_Install_Click);
            // 
            // pic_Logo
            // 
            this.pic_Logo.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pic_Logo.Image = ((System.Drawing.Image)(resources.GetObject("pic_Logo.Image")));
            this.pic_Logo.Location = new System.Drawing.Point(25, 28);
            this.pic_Logo.Name = "pic_Logo";
            this.pic_Logo.Size = new System.Drawing.Size(132, 132);
            this.pic_Logo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pic_Logo.TabIndex = 6;
            this.pic_Logo.TabStop = false;
            // 
            // xpa_Download
            // 
            this.xpa_Download._BackColor = System.Drawing.Color.Empty;
            this.xpa_Download._BackColorGradient = System.Drawing.Color.Empty;
            this.xpa_Download._BorderColor = System.Drawing.Color.Navy;
            this.xpa_Download._BorderWidth = 1;
            this.xpa_Download._GradientAdjustIndexDark = 0.5F;
            this.xpa_Download._GradientAdjustIndexLight = 0.5F;
            this.xpa_Download._Image = null;
            this.xpa_Download._ImageTooltip = null;
            this.xpa_Download.BackColor = System.Drawing.Color.Transparent;
            this.xpa_Download.Controls.Add(this.cbo_Ftp);
            this.xpa_Download.Controls.Add(this.lbl_Download);
            this.xpa_Download.Controls.Add(this.lnk_Download);
            this.xpa_Download.Controls.Add(this.pbar_Download);
            this.xpa_Download.Location = new System.Drawing.Point(25, 183);
            this.xpa_Download.Name = "xpa_Download";
            this.xpa_Download.Size = new System.Drawing.Size(717, 101);
            this.xpa_Download.TabIndex = 7;
            // 
            // cbo_Ftp
            // 
            this.cbo_Ftp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbo_Ftp.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbo_Ftp.FormattingEnabled = true;
            this.cbo_Ftp.Location = new System.Drawing.Point(149, 26);
            this.cbo_Ftp.Name = "cbo_Ftp";
            this.cbo_Ftp.Size = new System.Drawing.Size(540, 26);
            this.cbo_Ftp.Sorted = true;
            this.cbo_Ftp.TabIndex = 4;
            // 
            // lbl_Download
            // 
            this.lbl_Download.Location = new System.Drawing.Point(23, 62);
            this.lbl_Download.Name = "lbl_Download";
            this.lbl_Download.Size = new System.Drawing.Size(94, 17);
            this.lbl_Download.TabIndex = 3;
            this.lbl_Download.Text = "..";
            this.lbl_Download.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lnk_Download
            // 
            this.lnk_Download.AutoSize = true;
            this.lnk_Download.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lnk_Download.Location = new System.Drawing.Point(19, 28);
            this.lnk_Download.Name = "lnk_Download";
            this.lnk_Download.Size = new System.Drawing.Size(98, 20);
            this.lnk_Download.TabIndex = 1;
            this.lnk_Download.TabStop = true;
            this.lnk_Download.Text = "&Télécharger";
            this.lnk_Download.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnk_Download_LinkClicked);
            // 
            // pbar_Download
            // 
            this.pbar_Download.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.pbar_Download.Location = new System.Drawing.Point(149, 62);
            this.pbar_Download.Name = "pbar_Download";
            this.pbar_Download.Size = new System.Drawing.Size(540, 20);
            this.pbar_Download.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.pbar_Download.TabIndex = 2;
            // 
            // xpa_Update
            // 
            this.xpa_Update._BackColor = System.Drawing.Color.Empty;
            this.xpa_Update._BackColorGradient = System.Drawing.Color.Empty;
            this.xpa_Update._BorderColor = System.Drawing.Color.Black;
            this.xpa_Update._BorderWidth = 1;
            this.xpa_Update._GradientAdjustIndexDark = 0.5F;
            this.xpa_Update._GradientAdjustIndexLight = 0.5F;
            this.xpa_Update._Image = null;
            this.xpa_Update._ImageTooltip = null;
            this.xpa_Update.BackColor = System.Drawing.Color.Transparent;
            this.xpa_Update.Location = new System.Drawing.Point(174, 29);
            this.xpa_Update.Name = "xpa_Update";
            this.xpa_Update.Size = new System.Drawing.Size(568, 127);
            this.xpa_Update.TabIndex = 0;
            // 
            // frm_Update
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(770, 387);
            this.Controls.Add(this.xpa_Download);
            this.Controls.Add(this.pic_Logo);
            this.Controls.Add(this.btn_Install);
            this.Controls.Add(this.xpa_Update);
            this.Controls.Add(this.btn_Cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frm_Update";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Vérification des mises à jour";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.frm_Update_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pic_Logo)).EndInit();
            this.xpa_Download.ResumeLayout(false);
            this.xpa_Download.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.LinkLabel lnk_Download;
        private System.Windows.Forms.Button btn_Cancel;
        private System.Windows.Forms.ProgressBar pbar_Download;
        private Telmetec.xControls.xPanel xpa_Update;
        private System.Windows.Forms.Button btn_Install;
        private System.Windows.Forms.PictureBox pic_Logo;
        private Telmetec.xControls.xPanel xpa_Download;
        private System.Windows.Forms.ToolTip tip_Info;
        private System.Windows.Forms.Label lbl_Download;
        private System.Windows.Forms.ComboBox cbo_Ftp;
    }
}
