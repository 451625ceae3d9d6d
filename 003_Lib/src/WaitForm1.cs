/*
 * A borderless 260×80 wait form shown in the centre of the screen. DevExpress calls SetCaption and
 * SetDescription to replace the text of its two labels while a marquee bar moves underneath.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;

namespace Lib
{
    /// <summary>
    /// The wait form Loader shows: a caption and a description over a moving progress bar.
    /// </summary>
    public class WaitForm1 : WaitForm
    {
        readonly Label lblBaslik = new Label { Dock = DockStyle.Top, Height = 30, Font = new Font("Tahoma", 11F, FontStyle.Bold), TextAlign = ContentAlignment.MiddleCenter };
        readonly Label lblAciklama = new Label { Dock = DockStyle.Top, Height = 24, TextAlign = ContentAlignment.MiddleCenter };
        /// <summary>
        /// Marquee style animates with no value, so nothing has to report progress.
        /// </summary>
        readonly ProgressBar pbBekle = new ProgressBar { Dock = DockStyle.Bottom, Style = ProgressBarStyle.Marquee, Height = 16 };

        public WaitForm1()
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(260, 80);
            // Docking lays out the last-added control first. Adding the caption last therefore
            // puts it at the very top, with the description below it and the bar at the bottom.
            Controls.Add(pbBekle);
            Controls.Add(lblAciklama);
            Controls.Add(lblBaslik);
        }

        public override void SetCaption(string caption)
        {
            lblBaslik.Text = caption;
        }

        public override void SetDescription(string description)
        {
            lblAciklama.Text = description;
        }
    }
}
