/*
 * Collects an amount, a direction and a note and saves them as one cash movement. The number pad
 * and keyboard dialogs report back through TutarYakala and AciklamaTetikle, and the GİRİŞ/ÇIKIŞ
 * buttons set Giris, with Yon repainting the direction each time. When editing, Load overwrites
 * direction, date, amount and note with the stored movement's values before painting. Kaydet
 * builds a frKasaHareket from the current state, saves it with DB.EkleKasaHareket, logs the action
 * and opens the cash drawer.
 */
using DevExpress.XtraEditors;
using Lib;
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace DalvoLin
{
    /// <summary>
    /// Cashier's cash in or out: an amount (number pad, Numerik.KasiyerKasa → TutarYakala) and a
    /// note (keyboard, Klavye.IslemAciklamaInput → AciklamaTetikle) saved as a cash movement
    /// (frKasaHareket) of the given type. An id above 0 edits that movement.
    /// </summary>
    public class frmKasiyerKasa : Form
    {
        dbHelper db = new dbHelper();
        FisTipiId tip;
        DateTime tarih;
        int id;
        /// <summary>
        /// Tutar changes only through TutarYakala; the amount box is read-only and shows this value
        /// to two decimals.
        /// </summary>
        public decimal Tutar { get; private set; }
        public bool Giris { get; private set; }

        public frmKasiyerKasa(FisTipiId _tip, bool _giris, DateTime _tarih, int _id)
        {
            InitializeComponent();
            tip = _tip;
            Giris = _giris;
            tarih = _tarih;
            id = _id;
        }

        private void frmKasiyerKasa_Load(object sender, EventArgs e)
        {
            // A stored movement overrides the direction and date given to the constructor; if none
            // is found for the id, the constructor values stay.
            if (id > 0)
            {
                var h = VT.KasaHareketBilgi(db.con(), id);
                if (h != null)
                {
                    Giris = h.IsGiris;
                    tarih = h.Tarih;
                    TutarYakala(h.Tutar);
                    AciklamaTetikle(h.Aciklama ?? "");
                }
            }
            Yon();
        }

        void Yon()
        {
            btnGiris.Appearance.BackColor = Giris ? Color.LightGreen : Color.Empty;
            btnCikis.Appearance.BackColor = Giris ? Color.Empty : Color.LightSalmon;
            lblYon.Text = Giris ? "KASAYA GİRİŞ" : "KASADAN ÇIKIŞ";
        }

        public void TutarYakala(decimal tutar)
        {
            Tutar = tutar;
            txtTutar.Text = tutar.ToString("n2");
        }

        public void AciklamaTetikle(string aciklama)
        {
            txtAciklama.Text = aciklama;
        }

        /// <summary>
        /// Saves the movement (cash, for the logged-in user, in this branch) and closes. Returns the
        /// movement's id, 0 when there is no amount or the save failed.
        /// </summary>
        public int Kaydet()
        {
            try
            {
                // Zero or negative amounts are refused; the movement's direction comes from Giris,
                // not from the sign of Tutar.
                if (Tutar <= 0)
                {
                    Msj.UyariGoster("Tutar giriniz!");
                    return 0;
                }
                // Id carries the edited movement's id, or 0 for a new one, into the same save
                // call.
                var h = new frKasaHareket
                {
                    Id = id,
                    Tarih = tarih,
                    KullaniciId = Login.KullaniciId,
                    Tutar = Tutar,
                    Aciklama = txtAciklama.Text.Trim(),
                    OdemeTipiId = 0,
                    IsGiris = Giris,
                    FisTipiId = (int)tip,
                    KaynakId = 0,
                    SubeId = Ayar.SubeId
                };
                int sonuc = DB.EkleKasaHareket(db.con(), h);
                if (sonuc > 0)
                {
                    // The log records an update when the form was opened on an id and an insert
                    // otherwise, against the id the save returned. The drawer then opens through
                    // Cekmece, with the startup path for the port setting YZC, without it for a
                    // COM port, and not at all for any other setting.
                    Ekle.KullaniciLog(db.con(), id > 0 ? Islem.Guncelle : Islem.Ekle, "frKasaHareket", sonuc);
                    // Money goes into or out of the drawer either way.
                    if (Ayar.CekmecePort == "YZC") Cekmece.Ac(Application.StartupPath);
                    else if ((Ayar.CekmecePort ?? "").StartsWith("COM")) Cekmece.Ac();
                    this.Close();
                }
                // A failed save returns its result with the form still open.
                return sonuc;
            }
            catch (Exception ex)
            {
                Log.Yzdb(db.con(), ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return 0;
            }
        }

        private void btnGiris_Click(object sender, EventArgs e)
        {
            Giris = true;
            Yon();
        }

        private void btnCikis_Click(object sender, EventArgs e)
        {
            Giris = false;
            Yon();
        }

        private void txtTutar_Click(object sender, EventArgs e)
        {
            // The pad starts from the current amount, and its result comes back through
            // TutarYakala.
            new frmNumerik(Numerik.KasiyerKasa, Tutar).ShowDialog();
        }

        private void txtAciklama_Click(object sender, EventArgs e)
        {
            new frmKlavye(Klavye.IslemAciklamaInput, txtAciklama.Text).ShowDialog();
        }

        private void btnKaydet_Click(object sender, EventArgs e)
        {
            Kaydet();
        }

        private void btnVazgec_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #region Tasarım
        private Label lblYon, label1, label2;
        private TextBox txtTutar, txtAciklama;
        private SimpleButton btnGiris, btnCikis, btnKaydet, btnVazgec;

        private void InitializeComponent()
        {
            var yazi = new Font("Calibri", 16F);
            btnGiris = new SimpleButton { Location = new Point(12, 12), Size = new Size(200, 56), Text = "GİRİŞ" };
            btnGiris.Click += btnGiris_Click;
            btnCikis = new SimpleButton { Location = new Point(222, 12), Size = new Size(200, 56), Text = "ÇIKIŞ" };
            btnCikis.Click += btnCikis_Click;
            lblYon = new Label { Location = new Point(12, 76), Size = new Size(410, 30), Font = new Font("Calibri", 16F, FontStyle.Bold), TextAlign = ContentAlignment.MiddleCenter };
            label1 = new Label { Location = new Point(12, 118), Size = new Size(110, 30), Font = yazi, Text = "Tutar" };
            txtTutar = new TextBox { Location = new Point(130, 114), Size = new Size(292, 34), Font = yazi, ReadOnly = true, TextAlign = HorizontalAlignment.Right, Text = "0,00" };
            txtTutar.Click += txtTutar_Click;
            label2 = new Label { Location = new Point(12, 162), Size = new Size(110, 30), Font = yazi, Text = "Açıklama" };
            txtAciklama = new TextBox { Location = new Point(130, 158), Size = new Size(292, 34), Font = yazi };
            txtAciklama.Click += txtAciklama_Click;
            btnKaydet = new SimpleButton { Location = new Point(130, 210), Size = new Size(140, 56), Text = "KAYDET" };
            btnKaydet.Click += btnKaydet_Click;
            btnVazgec = new SimpleButton { Location = new Point(282, 210), Size = new Size(140, 56), Text = "VAZGEÇ" };
            btnVazgec.Click += btnVazgec_Click;
            Controls.AddRange(new Control[] { btnGiris, btnCikis, lblYon, label1, txtTutar, label2, txtAciklama, btnKaydet, btnVazgec });
            Name = "frmKasiyerKasa";
            Text = "Kasiyer Kasası";
            ClientSize = new Size(436, 280);
            StartPosition = FormStartPosition.CenterScreen;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Load += frmKasiyerKasa_Load;
        }
        #endregion
    }
}
