/*
 * Loads the account chosen by id, or starts a new one, into a grid of labelled editors, and writes
 * the editors back into the same frCari model on save. On Load, the type and parent-account combos
 * are filled before the model is read, because Doldur selects values in them. Kaydet stores the
 * card through Ekle.Cari and adopts the returned Id as cariId. Later saves then update that row,
 * and the statement buttons, which print for cariId between the two dates, become usable. The
 * layout is built in code: Alan places each caption and editor into a four-column table.
 */
using Lib;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DalvoLin
{
    /// <summary>
    /// The account card: the account's fields the program reads (names, tax and contact details,
    /// addresses, risk limit, price level, parent account), saved through sp_EkleCari, and the
    /// account's statements for a period.
    /// </summary>
    public class frmCari : Form
    {
        /// <summary>
        /// cari is the model that Load creates, Doldur shows and Kaydet fills and saves; cariId 0
        /// means the card has not been saved yet.
        /// </summary>
        dbHelper db = new dbHelper();
        frCari cari;
        int cariId, tip;
        string ad;
        bool sec;

        /// <summary>
        /// id 0 opens a new account named ad of type tip. sec: opened to pick an account for the
        /// screen behind it, so the card closes once saved. The last flag is passed false by the
        /// callers and changes nothing.
        /// </summary>
        public frmCari(int id, string ad, int tip, bool sec, bool ikinci)
        {
            InitializeComponent();
            cariId = id;
            this.ad = ad;
            this.tip = tip;
            this.sec = sec;
        }

        // The account types frCari.Tip holds.
        static readonly Dictionary<int, string> tipler = new Dictionary<int, string>
        {
            { 1, "Tedarikçi" }, { 2, "Müşteri" }, { 4, "Bayi" }, { 5, "Banka / Ödeme" }, { 6, "Ana Bayi" }, { 7, "Şube" }, { 8, "Personel" }
        };

        private void frmCari_Load(object sender, EventArgs e)
        {
            cbbTip.DisplayMember = "Value";
            cbbTip.ValueMember = "Key";
            cbbTip.DataSource = tipler.ToList();
            // Parent candidates are active accounts of Tip 6 ("Ana Bayi" in tipler), leaving out
            // this card so it cannot be its own parent.
            List<frCari> ustler = VT.ListCari(db.con()).Where(u => u.Aktif && u.Tip == 6 && u.Id != cariId).ToList();
            // The "-" row with Id 0 stands for no parent, and it is what Kaydet stores when it is
            // picked.
            ustler.Insert(0, new frCari { Id = 0, Ad = "-" });
            cbbUstCari.DisplayMember = "Ad";
            cbbUstCari.ValueMember = "Id";
            cbbUstCari.DataSource = ustler;
            // The statement period defaults to this month so far; on the 15th of a month it runs
            // from the 1st to the 15th.
            dtBas.Value = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            dtBit.Value = DateTime.Today;

            // An id that finds no account falls back to a new card, and cariId is reset to 0 so
            // the save inserts rather than updates.
            cari = cariId > 0 ? VT.CariBilgi(db.con(), cariId) : null;
            if (cari == null)
            {
                cariId = 0;
                cari = new frCari { Ad = ad, Tip = tip, Aktif = true, SubeId = Ayar.SubeId };
            }
            Doldur();
        }

        void Doldur()
        {
            txtAd.Text = cari.Ad; txtKod.Text = cari.Kod; txtUnvan.Text = cari.Unvan; txtVD.Text = cari.VD; txtVN.Text = cari.VN;
            txtYetkili.Text = cari.Yetkili; txtGsm.Text = cari.Gsm1; txtTel.Text = cari.Tel1; txtMail.Text = cari.Mail1;
            txtIl.Text = cari.Il; txtIlce.Text = cari.Ilce; txtAdres.Text = cari.Adres; txtFaturaAdresi.Text = cari.FaturaAdresi;
            txtIrsaliyeAdresi.Text = cari.IrsaliyeAdresi; txtIban.Text = cari.Iban; txtPlaka.Text = cari.Plaka;
            txtTicaretSicilNo.Text = cari.TicaretSicilNo; txtMersisNo.Text = cari.MersisNo;
            txtRiskLimiti.Text = cari.RiskLimiti.ToString("0.##");
            // NumericUpDown throws when Value is set outside its range, and the editor allows 0 to
            // 6, so a stored 9 is shown as 6.
            nmEkFiyatTipi.Value = Math.Max(0, Math.Min(6, cari.EkFiyatTipi));
            chbAktif.Checked = cari.Aktif;
            chbYazarkasa.Checked = cari.YazarkasayaGonderme;
            // A Tip that is not in tipler leaves the combo's selection as the data binding set it.
            if (tipler.ContainsKey(cari.Tip)) cbbTip.SelectedValue = cari.Tip;
            cbbUstCari.SelectedValue = cari.UstCari;
            // A parent that is not among the candidates, for example an inactive one, leaves no
            // selection, so the "-" row is chosen.
            if (cbbUstCari.SelectedIndex < 0) cbbUstCari.SelectedIndex = 0;
            // Statements need a saved account, so they stay off until cariId is set.
            pnlEkstre.Enabled = cariId > 0;
        }

        /// <summary>
        /// Saves the card; the account list, when open, shows it at once. Returns the account's Id,
        /// 0 when it is not saved.
        /// </summary>
        public int Kaydet()
        {
            if (txtAd.Text.Trim() == "")
            {
                Msj.UyariGoster("Cari adı giriniz!");
                return 0;
            }
            // Id 0 asks Ekle.Cari for a new row, and any other Id updates that account.
            cari.Id = cariId;
            cari.Ad = txtAd.Text.Trim(); cari.Kod = txtKod.Text.Trim(); cari.Unvan = txtUnvan.Text.Trim();
            cari.VD = txtVD.Text.Trim(); cari.VN = txtVN.Text.Trim(); cari.Yetkili = txtYetkili.Text.Trim();
            cari.Gsm1 = txtGsm.Text.Trim(); cari.Tel1 = txtTel.Text.Trim(); cari.Mail1 = txtMail.Text.Trim();
            cari.Il = txtIl.Text.Trim(); cari.Ilce = txtIlce.Text.Trim(); cari.Adres = txtAdres.Text.Trim();
            cari.FaturaAdresi = txtFaturaAdresi.Text.Trim(); cari.IrsaliyeAdresi = txtIrsaliyeAdresi.Text.Trim();
            cari.Iban = txtIban.Text.Trim(); cari.Plaka = txtPlaka.Text.Trim();
            cari.TicaretSicilNo = txtTicaretSicilNo.Text.Trim(); cari.MersisNo = txtMersisNo.Text.Trim();
            Devex.TxtSifirYap(txtRiskLimiti);
            // Text that still does not parse as a decimal is saved as 0.
            cari.RiskLimiti = decimal.TryParse(txtRiskLimiti.Text, out decimal risk) ? risk : 0;
            cari.EkFiyatTipi = (int)nmEkFiyatTipi.Value;
            cari.Aktif = chbAktif.Checked;
            cari.YazarkasayaGonderme = chbYazarkasa.Checked;
            // If the combo has no int selected value, the type passed to the constructor is kept.
            cari.Tip = cbbTip.SelectedValue is int t ? t : tip;
            cari.UstCari = cbbUstCari.SelectedValue is int u ? u : 0;
            // The model's date goes as a parameter too; a new account's payment-type and branch
            // accounts are matched by the branch code.
            cari.Tarih = DateTime.Now;
            if (cariId == 0 && cari.Tip == (int)CariTipi.Banka) cari.SubeKodu = Ayar.Subem?.Kod ?? "";

            // Ekle.Cari returns the account's Id, or 0 when the save fails.
            int id = Ekle.Cari(db.con(), cari);
            if (id == 0)
            {
                Msj.HataGoster("Cari kaydedilemedi!");
                return 0;
            }
            // Keeping the returned Id makes the next save update this row instead of adding a
            // second account.
            cariId = id;
            pnlEkstre.Enabled = true;
            // The list form is found by its Name, which gives null when it is not open.
            frmListCari liste = (frmListCari)Application.OpenForms["frmListCari"];
            if (liste != null) liste.Listele();
            return id;
        }

        private void btnKaydet_Click(object sender, EventArgs e)
        {
            // A failed save leaves the card open without a message here, since Kaydet has already
            // shown one.
            if (Kaydet() == 0) return;
            if (sec)
            {
                // The invoice screen that opened the card takes the new account.
                if (Application.OpenForms["frmFaturaIrsaliye"] is frmFaturaIrsaliye fatura) fatura.cariSecTetikle(cariId);
                DialogResult = DialogResult.OK;
                Close();
            }
            else
                Msj.BilgiGoster("Kaydedildi.");
        }

        private void btnVazgec_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnEkstre_Click(object sender, EventArgs e)
        {
            Yazdir.CariEkstre(cariId, dtBas.Value.Date, dtBit.Value.Date);
        }

        private void btnMiniEkstre_Click(object sender, EventArgs e)
        {
            Yazdir.CariEkstreMini(cariId, dtBas.Value.Date, dtBit.Value.Date, true);
        }

        private void btnFaturaliEkstre_Click(object sender, EventArgs e)
        {
            Yazdir.CariFaturaliEkstre(cariId, dtBas.Value.Date, dtBit.Value.Date);
        }

        private void btnGunlukEkstre_Click(object sender, EventArgs e)
        {
            Yazdir.CariGunlukEkstre(cariId, dtBas.Value.Date, dtBit.Value.Date);
        }

        // A supplier's invoice from an .xls sheet, on this account.
        private void btnExcelFatura_Click(object sender, EventArgs e)
        {
            // Importing needs a saved account to post the invoice on.
            if (cariId > 0) Aktar.ExcelMst1(cariId);
        }

        #region Tasarım
        private TextBox txtAd, txtKod, txtUnvan, txtVD, txtVN, txtYetkili, txtGsm, txtTel, txtMail, txtIl, txtIlce, txtAdres,
            txtFaturaAdresi, txtIrsaliyeAdresi, txtIban, txtPlaka, txtTicaretSicilNo, txtMersisNo, txtRiskLimiti;
        private ComboBox cbbTip, cbbUstCari;
        private NumericUpDown nmEkFiyatTipi;
        private CheckBox chbAktif, chbYazarkasa;
        private DateTimePicker dtBas, dtBit;
        private FlowLayoutPanel pnlEkstre;
        private DevExpress.XtraEditors.SimpleButton btnKaydet, btnVazgec;
        private TableLayoutPanel tlpAlanlar;

        // A labelled field of the card, filled column by column.
        T Alan<T>(string baslik, T kutu) where T : Control
        {
            // Each call adds two cells, the caption and then the editor, so in the four-column
            // table two fields share a row: Cari Adı with Tipi, Kod with Ünvan, and so on.
            kutu.Dock = DockStyle.Fill;
            // A click on the editor is passed to Devex.TxtSec together with the editor itself.
            kutu.Click += (s, e) => Devex.TxtSec(s, e, kutu);
            tlpAlanlar.Controls.Add(new Label { Text = baslik, Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleRight });
            tlpAlanlar.Controls.Add(kutu);
            // The editor is returned so that InitializeComponent can assign it to its field in the
            // same statement.
            return kutu;
        }

        static DevExpress.XtraEditors.SimpleButton Dugme(string metin, EventHandler olay, int genislik = 150)
        {
            // Buttons are 40 high, and 150 wide unless a width is given; the statement buttons use
            // 110 or 130.
            var b = new DevExpress.XtraEditors.SimpleButton { Text = metin, Size = new Size(genislik, 40) };
            b.Click += olay;
            return b;
        }

        private void InitializeComponent()
        {
            Font = new Font("Calibri", 11F);
            tlpAlanlar = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 4, Padding = new Padding(8), AutoScroll = true };
            tlpAlanlar.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 120));
            tlpAlanlar.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));
            tlpAlanlar.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 120));
            tlpAlanlar.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));
            txtAd = Alan("Cari Adı", new TextBox());
            cbbTip = Alan("Tipi", new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList });
            txtKod = Alan("Kod", new TextBox());
            txtUnvan = Alan("Ünvan", new TextBox());
            txtVD = Alan("Vergi Dairesi", new TextBox());
            txtVN = Alan("Vergi No", new TextBox());
            txtYetkili = Alan("Yetkili", new TextBox());
            txtGsm = Alan("Gsm", new TextBox());
            txtTel = Alan("Telefon", new TextBox());
            txtMail = Alan("E-Posta", new TextBox());
            txtIl = Alan("İl", new TextBox());
            txtIlce = Alan("İlçe", new TextBox());
            txtAdres = Alan("Adres", new TextBox());
            txtFaturaAdresi = Alan("Fatura Adresi", new TextBox());
            txtIrsaliyeAdresi = Alan("İrsaliye Adresi", new TextBox());
            txtIban = Alan("Iban", new TextBox());
            txtTicaretSicilNo = Alan("Ticaret Sicil No", new TextBox());
            txtMersisNo = Alan("Mersis No", new TextBox());
            txtRiskLimiti = Alan("Risk Limiti", new TextBox());
            txtRiskLimiti.KeyPress += Devex.Dec_KeyPress;
            nmEkFiyatTipi = Alan("Fiyat Seviyesi", new NumericUpDown { Maximum = 6 });
            cbbUstCari = Alan("Ana Bayi", new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList });
            txtPlaka = Alan("Plaka", new TextBox());
            chbAktif = Alan("Aktif", new CheckBox());
            chbYazarkasa = Alan("Yazarkasaya Gönderme", new CheckBox());

            dtBas = new DateTimePicker { Width = 130, Format = DateTimePickerFormat.Short, Margin = new Padding(3, 10, 3, 3) };
            dtBit = new DateTimePicker { Width = 130, Format = DateTimePickerFormat.Short, Margin = new Padding(3, 10, 3, 3) };
            pnlEkstre = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 52, Padding = new Padding(5) };
            pnlEkstre.Controls.AddRange(new Control[] { dtBas, dtBit, Dugme("Ekstre", btnEkstre_Click, 110), Dugme("Mini Ekstre", btnMiniEkstre_Click, 110),
                Dugme("Faturalı Ekstre", btnFaturaliEkstre_Click, 130), Dugme("Günlük Ekstre", btnGunlukEkstre_Click, 130) });

            var pnlAlt = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 56, Padding = new Padding(5), FlowDirection = FlowDirection.RightToLeft, BackColor = Color.Gold };
            btnKaydet = Dugme("Kaydet", btnKaydet_Click);
            btnVazgec = Dugme("Vazgeç", btnVazgec_Click);
            btnVazgec.DialogResult = DialogResult.Cancel;
            pnlAlt.Controls.AddRange(new Control[] { btnKaydet, btnVazgec, Dugme("Excel Fatura Aktar", btnExcelFatura_Click) });

            Controls.Add(tlpAlanlar);
            Controls.Add(pnlEkstre);
            Controls.Add(pnlAlt);
            AcceptButton = btnKaydet;
            CancelButton = btnVazgec;
            Name = "frmCari";
            Text = "Cari Kartı";
            ClientSize = new Size(860, 560);
            StartPosition = FormStartPosition.CenterScreen;
            Load += frmCari_Load;
        }
        #endregion
    }
}
