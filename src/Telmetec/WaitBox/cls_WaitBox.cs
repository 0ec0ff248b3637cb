/*
 * Shows a modal countdown box whose constructor blocks. It builds the form, shows the starting
 * count, starts a one-second timer and calls ShowDialog, so the caller resumes only after the box
 * closes. Each tick lowers the count and redraws the label. At zero, if closing was asked for, the
 * tick stops the timer and sets DialogResult to OK, which ends ShowDialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Telmetec.WaitBox
{
    /// <summary>
    /// Boîte d'attente modale : compte à rebours en secondes, puis fermeture (DialogResult.OK) si this_Close.
    /// Fermée par l'utilisateur avant la fin, le résultat est Cancel.
    /// </summary>
    public class cls_WaitBox : Form
    {
        private Label lbl_Wait = new Label();
        private Timer tim_Wait = new Timer();
        private int iWait;
        private bool bClose;

        public cls_WaitBox(Font this_Font, string this_Title, int this_Wait, Form this_Form, bool this_Close = true)
        {
            iWait = this_Wait;
            bClose = this_Close;
            this.Font = this_Font;
            this.Text = this_Title;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new Size(320, 80);
            lbl_Wait.Dock = DockStyle.Fill;
            lbl_Wait.TextAlign = ContentAlignment.MiddleCenter;
            this.Controls.Add(lbl_Wait);
            // The label needs its text now, because the first tick comes a full second after the
            // box appears.
            xShowWait();
            tim_Wait.Interval = 1000;
            tim_Wait.Tick += tim_Wait_Tick;
            tim_Wait.Start();
            this.ShowDialog(this_Form);
            // Runs only after ShowDialog has returned, whichever way the box was closed.
            tim_Wait.Dispose();
        }

        private void tim_Wait_Tick(object sender, EventArgs e)
        {
            if (iWait > 0)
            {
                iWait--;
                xShowWait();
            }
            // This check sits outside the decrement block, so a box built with a zero wait closes
            // on the first tick. When bClose is false, the box stays at 0 until the user closes
            // it.
            if (iWait == 0 && bClose)
            {
                tim_Wait.Stop();
                this.DialogResult = DialogResult.OK;
            }
        }

        private void xShowWait()
        {
            lbl_Wait.Text = "Veuillez patienter : " + iWait.ToString() + " s";
        }
    }
}
