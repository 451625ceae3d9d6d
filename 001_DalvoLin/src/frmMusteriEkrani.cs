using Lib;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace DalvoLin
{
    /// <summary>
    /// The customer display on the second screen: the lines of the ticket on the sales screen
    /// (Genel.MusteriEkraniList, filled by VT.SatisBilgi) and its total, discount and amount
    /// (Genel.MusteriEkrani*, copied from the sales screen's labels). The picture side shows
    /// Ayar.MusteriEkraniResim: one image, or with MusteriEkraniSlayt the images of that folder in
    /// turn.
    /// </summary>
    public partial class frmMusteriEkrani : Form
    {
        List<string> resimler = new List<string>();
        int resimSira = 0;

        public frmMusteriEkrani()
        {
            InitializeComponent();
        }

        private void frmMusteriEkrani_Load(object sender, EventArgs e)
        {
            // The last screen that is not the primary one; the primary when there is only one.
            Screen ekran = Screen.AllScreens.LastOrDefault(u => !u.Primary) ?? Screen.PrimaryScreen;
            Bounds = ekran.Bounds;
            string yol = Ayar.MusteriEkraniResim ?? "";
            if (Ayar.MusteriEkraniSlayt && Directory.Exists(yol))
            {
                resimler = Directory.GetFiles(yol).Where(u => new[] { ".jpg", ".jpeg", ".png", ".bmp" }.Contains(Path.GetExtension(u).ToLowerInvariant())).OrderBy(u => u).ToList();
                tmrSlayt.Enabled = resimler.Count > 1;
            }
            else if (File.Exists(yol))
            {
                resimler.Add(yol);
            }
            ResimGoster();
            FisTetikle(0);
        }

        void ResimGoster()
        {
            if (resimler.Count == 0) return;
            try
            {
                Image eski = pbResim.Image;
                pbResim.Image = Image.FromFile(resimler[resimSira % resimler.Count]);
                eski?.Dispose();
            }
            catch (Exception ex)
            {
                Log.YazTxt("frmMusteriEkrani Resim - " + ex.Message);
            }
        }

        private void tmrSlayt_Tick(object sender, EventArgs e)
        {
            resimSira++;
            ResimGoster();
        }

        public void LabelTazele()
        {
            lblToplam.Text = Genel.MusteriEkraniToplam;
            lblIskonto.Text = Genel.MusteriEkraniIsk;
            lblTutar.Text = Genel.MusteriEkraniTutar;
        }

        /// <summary>
        /// fisNo 0 clears the display (the sales screen has no ticket).
        /// </summary>
        public void FisTetikle(int fisNo)
        {
            List<frFis> satirlar = fisNo > 0 && Genel.MusteriEkraniList != null ? Genel.MusteriEkraniList.ToList() : new List<frFis>();
            gridControl1.DataSource = satirlar;
            LabelTazele();
        }
    }
}
