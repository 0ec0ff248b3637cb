/*
 * Draws a panel itself: an optional background fill, an inset border and a stack of text lines.
 * Each xPanelLabel keeps a reference to its panel and invalidates it when any property changes, as
 * the panel's colour and width setters also do, so every change ends in OnPaint. OnPaint splits
 * the client height evenly among the lines in list order and draws each line inside its own
 * margins.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Telmetec.xControls
{
    /// <summary>
    /// Panneau avec fond, bordure et lignes de texte (_Labels) dessinées de haut en bas.
    /// </summary>
    public class xPanel : Panel
    {
        private Color _cBackColor = Color.Empty;
        private Color _cBorderColor = Color.Black;
        private int _iBorderWidth = 1;
        private List<xPanelLabel> _lLabels = new List<xPanelLabel>();

        public xPanel()
        {
            // UserPaint gives all drawing to OnPaint. Double buffering avoids flicker, and
            // ResizeRedraw repaints the whole panel on resize, which the per-line heights depend
            // on.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
        }

        public Color _BackColor { get { return _cBackColor; } set { _cBackColor = value; this.Invalidate(); } }
        public Color _BorderColor { get { return _cBorderColor; } set { _cBorderColor = value; this.Invalidate(); } }
        public int _BorderWidth { get { return _iBorderWidth; } set { _iBorderWidth = value; this.Invalidate(); } }
        public Color _BackColorGradient { get; set; }
        public float _GradientAdjustIndexDark { get; set; }
        public float _GradientAdjustIndexLight { get; set; }
        public Image _Image { get; set; }
        public string _ImageTooltip { get; set; }
        public List<xPanelLabel> _Labels { get { return _lLabels; } }

        /// <summary>
        /// Ajoute une ligne de texte ; avec this_Clear, les lignes existantes sont d'abord effacées.
        /// </summary>
        public void NewLabel(bool this_Clear = true)
        {
            if (this_Clear)
            {
                _lLabels.Clear();
            }
            // The new line is bound to this panel so its later setters repaint it; callers reach
            // it as the last item of _Labels.
            _lLabels.Add(new xPanelLabel(this));
            this.Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle rBox = this.ClientRectangle;
            // Color.Empty, the default, skips the fill.
            if (_cBackColor != Color.Empty)
            {
                using (SolidBrush brBack = new SolidBrush(_cBackColor)) { e.Graphics.FillRectangle(brBack, rBox); }
            }
            if (_iBorderWidth > 0)
            {
                using (Pen pBorder = new Pen(_cBorderColor, _iBorderWidth))
                {
                    // Inset keeps the whole pen width inside the rectangle. Subtracting one from
                    // the width and height puts the right and bottom edges on the last visible
                    // pixel column and row.
                    pBorder.Alignment = System.Drawing.Drawing2D.PenAlignment.Inset;
                    e.Graphics.DrawRectangle(pBorder, 0, 0, rBox.Width - 1, rBox.Height - 1);
                }
            }
            if (_lLabels.Count == 0)
            {
                // Returning here when there are no lines avoids a division by zero just below.
                return;
            }
            int iHeight = rBox.Height / _lLabels.Count;
            for (int i = 0; i < _lLabels.Count; i++)
            {
                xPanelLabel xLabel = _lLabels[i];
                // Example: line i=1 with margin 4, in a 200 x 100 panel holding 3 lines, gets x 4,
                // y 33+4=37, width 200-8=192 and height 33-8=25.
                Rectangle rLabel = new Rectangle(xLabel._Margin, i * iHeight + xLabel._Margin, rBox.Width - 2 * xLabel._Margin, iHeight - 2 * xLabel._Margin);
                int iAlign = (int)xLabel._TextAlign;
                using (StringFormat sfLabel = new StringFormat())
                using (SolidBrush brText = new SolidBrush(xLabel._ForeColor))
                {
                    // ContentAlignment : Left = 0x111, Center = 0x222, Right = 0x444 ; Top < 0x10, Middle < 0x100
                    sfLabel.Alignment = (iAlign & 0x111) != 0 ? StringAlignment.Near : (iAlign & 0x222) != 0 ? StringAlignment.Center : StringAlignment.Far;
                    // Example: MiddleRight (0x40) misses both the 0x111 and 0x222 masks, so it
                    // aligns Far horizontally; since 0x10 <= 0x40 < 0x100, it is Center
                    // vertically.
                    sfLabel.LineAlignment = iAlign < 0x10 ? StringAlignment.Near : iAlign < 0x100 ? StringAlignment.Center : StringAlignment.Far;
                    // A null _Font falls back to the panel's font.
                    e.Graphics.DrawString(xLabel._Text, xLabel._Font ?? this.Font, brText, rLabel, sfLabel);
                }
            }
        }
    }

    /// <summary>
    /// Une ligne de texte d'un xPanel ; chaque modification redessine le panneau.
    /// </summary>
    public class xPanelLabel
    {
        /// <summary>
        /// The owning panel is set once in the constructor; every setter invalidates it.
        /// </summary>
        private xPanel _xPanel;
        private string _sText = "";
        private Font _fFont;
        private Color _cForeColor = Color.Black;
        private ContentAlignment _caTextAlign = ContentAlignment.MiddleCenter;
        /// <summary>
        /// The margin is applied on all four sides of the line's slot and defaults to zero.
        /// </summary>
        private int _iMargin;

        public xPanelLabel(xPanel this_Panel)
        {
            _xPanel = this_Panel;
        }

        public string _Text { get { return _sText; } set { _sText = value; _xPanel.Invalidate(); } }
        public Font _Font { get { return _fFont; } set { _fFont = value; _xPanel.Invalidate(); } }
        public Color _ForeColor { get { return _cForeColor; } set { _cForeColor = value; _xPanel.Invalidate(); } }
        public ContentAlignment _TextAlign { get { return _caTextAlign; } set { _caTextAlign = value; _xPanel.Invalidate(); } }
        public int _Margin { get { return _iMargin; } set { _iMargin = value; _xPanel.Invalidate(); } }
    }
}
