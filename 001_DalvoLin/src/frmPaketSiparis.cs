/*
 * Edits a delivery order: it finds or creates the customer, gathers the courier, delivery date and
 * slot, payment type, note and pickup flag, and saves the customer and then the order. Load fills
 * the three lists first, then restores an existing order through the receipt number, or else looks
 * up the customer by the phone passed in. Kaydet stores the customer first because the order needs
 * the customer's id. Then, for a new order, it either moves the open receipt under the courier or
 * opens the sales screen. The field aktif tracks which text box the touch keyboard writes into.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Dapper;
using Lib;
using DevExpress.XtraEditors;

namespace DalvoLin
{
    /// <summary>
    /// A delivery order: customer (found by phone, or added), address, courier, delivery day and
    /// slot, payment type, note, pickup. A new order opens its sale on the sales screen; an open
    /// counter receipt (fisNo) becomes the order's receipt.
    /// </summary>
    public class frmPaketSiparis : Form
    {
        dbHelper db = new dbHelper();
        /// <summary>
        /// Id of the order record; 0 stands for a new order until Load finds one or Kaydet stores
        /// one.
        /// </summary>
        int paketFisId = 0;
        /// <summary>
        /// A positive value means the order is tied to an existing counter receipt with this
        /// number.
        /// </summary>
        int fisNo = 0;
        int paketciId = 0;
        int cariId = 0;
        /// <summary>
        /// The text box KlavyeTetikle and KlavyeTetiklePaket edit; it starts at the phone box and
        /// follows every Enter event wired in Satir.
        /// </summary>
        TextBox aktif;
        private TableLayoutPanel tlpAlanlar;
        private TextBox txtTelefon;
        private TextBox txtMusteri;
        private TextBox txtAdres;
        private TextBox txtNot;
        private ComboBox cbbPaketci;
        private ComboBox cbbSaat;
        private ComboBox cbbOdeme;
        private DateTimePicker dtTarih;
        private CheckBox chbGelAl;
        private SimpleButton btnKaydet;
        private SimpleButton btnVazgec;

        public frmPaketSiparis(int _paketFisId, int _fisNo, int _paketciId, string _telefon)
        {
            InitializeComponent();
            paketFisId = _paketFisId;
            fisNo = _fisNo;
            paketciId = _paketciId;
            txtTelefon.Text = _telefon ?? "";
            aktif = txtTelefon;
        }

        private void frmPaketSiparis_Load(object sender, EventArgs e)
        {
            var paketciler = new List<frMasa>();
            // The couriers are the tables of every type-2 hall in this branch, gathered into one
            // list for the combo.
            foreach (frSalon salon in VT.Salonlar(db.con(), new { Tip = 2, SubeId = Ayar.SubeId }))
                paketciler.AddRange(VT.PaketciMasalar(db.con(), salon.Id, Ayar.SubeId));
            cbbPaketci.DataSource = paketciler;
            cbbPaketci.DisplayMember = "Masa";
            cbbPaketci.ValueMember = "Id";
            var saatler = Liste.GonderimSaat(db.con(), Ayar.SubeId);
            // The Id 0 entry stands for no slot, and Kaydet stores 0 while it stays selected; the
            // payment list below uses Id 0 for cash the same way.
            saatler.Insert(0, new frGonderimSaat { Id = 0, GonderimSaat = "-" });
            cbbSaat.DataSource = saatler;
            cbbSaat.DisplayMember = "GonderimSaat";
            cbbSaat.ValueMember = "Id";
            var odemeler = VT.OdemeTipleri(db.con());
            odemeler.Insert(0, new frCari { Id = 0, Ad = Dil.Nakit.ToUpper() });
            cbbOdeme.DataSource = odemeler;
            cbbOdeme.DisplayMember = "Ad";
            cbbOdeme.ValueMember = "Id";
            // Set after DataSource so the value can match an item; a stored order below overrides
            // it.
            if (paketciId > 0) cbbPaketci.SelectedValue = paketciId;

            frPaketFis pf = fisNo > 0 ? Bilgi.PaketFis(db.con(), Ayar.SubeId, fisNo) : null;
            if (pf != null)
            {
                paketFisId = pf.Id;
                cbbPaketci.SelectedValue = pf.PaketciId;
                cbbSaat.SelectedValue = pf.GonderimSaatId;
                cbbOdeme.SelectedValue = pf.OdemeTipiId;
                // The picker refuses values below its MinDate, so a missing or unset stored date
                // falls back to now.
                dtTarih.Value = pf.GonderimTarihi > dtTarih.MinDate ? pf.GonderimTarihi : DateTime.Now;
                txtNot.Text = pf.SiparisNot;
                chbGelAl.Checked = pf.GelAl;
                CariGetir(VT.CariBilgi(db.con(), pf.CariId));
            }
            else if (txtTelefon.Text != "") TelefonAra();
        }

        private void CariGetir(frCari c)
        {
            if (c == null) return;
            cariId = c.Id;
            txtMusteri.Text = c.Ad;
            txtAdres.Text = c.Adres;
            // The phone box takes the card's number only when empty, so a number already typed is
            // kept.
            if (txtTelefon.Text == "") txtTelefon.Text = c.Gsm1;
        }

        private void TelefonAra()
        {
            frCari c = VT.TelefondanCari(db.con(), txtTelefon.Text.Trim());
            if (c != null) CariGetir(c);
        }

        private void txtTelefon_Leave(object sender, EventArgs e)
        {
            // The lookup runs only once at least 7 characters are typed, so short partial entries
            // do not query.
            if (txtTelefon.Text.Trim().Length >= 7) TelefonAra();
        }

        private void txt_Enter(object sender, EventArgs e)
        {
            aktif = (TextBox)sender;
            // The keyboard opens only on touch setups, and the name lookup in OpenForms keeps it
            // to one copy.
            if (Ayar.Dokunmatik && Application.OpenForms["frmKlavye"] == null)
                new frmKlavye(Klavye.PaketOrder).Show();
        }

        /// <summary>
        /// The touch keyboard: with sil the last character of the field being filled goes,
        /// otherwise the field takes the text.
        /// </summary>
        public void KlavyeTetikle(string metin, bool sil)
        {
            if (sil)
            {
                // Deleting from an empty field leaves it unchanged.
                if (aktif.Text.Length > 0) aktif.Text = aktif.Text.Substring(0, aktif.Text.Length - 1);
            }
            else aktif.Text = metin;
        }

        /// <summary>
        /// The touch keyboard hands each key here; it is added to the field being filled.
        /// </summary>
        public void KlavyeTetiklePaket(string metin, bool sil)
        {
            if (sil) KlavyeTetikle(metin, true);
            else aktif.Text += metin;
        }

        public void KaydetTetikle()
        {
            Kaydet();
        }

        /// <summary>
        /// Stores the customer and the order and returns the order's id (0 when nothing was
        /// stored).
        /// </summary>
        public int Kaydet()
        {
            try
            {
                // SelectedValue is an object; the pattern yields 0 when nothing, or no int, is
                // selected.
                int paketci = cbbPaketci.SelectedValue is int p ? p : 0;
                if (paketci == 0)
                {
                    Msj.UyariGoster("Paketçi / bölge seçin!");
                    return 0;
                }
                if (txtMusteri.Text.Trim() == "")
                {
                    Msj.UyariGoster(Dil.Musteri + " ?");
                    return 0;
                }
                // A known customer is reloaded so its other fields survive the save; otherwise a
                // new branch card uses the phone as both code and GSM.
                frCari c = cariId > 0 ? VT.CariBilgi(db.con(), cariId) : null;
                if (c == null)
                    c = new frCari { Kod = txtTelefon.Text.Trim(), Gsm1 = txtTelefon.Text.Trim(), Tip = 2, Aktif = true, SubeId = Ayar.SubeId };
                c.Ad = txtMusteri.Text.Trim();
                c.Adres = txtAdres.Text.Trim();
                int yeniCari = DB.EkleCari(db.con(), c);
                // A reloaded customer keeps its own id; a new one takes the id EkleCari returns.
                cariId = c.Id > 0 ? c.Id : yeniCari;

                // The order stored on the receipt is reused when one exists; otherwise a new
                // record carries paketFisId from the caller or Load.
                frPaketFis pf = (fisNo > 0 ? Bilgi.PaketFis(db.con(), Ayar.SubeId, fisNo) : null) ?? new frPaketFis { Id = paketFisId, FisNo = fisNo, SubeId = Ayar.SubeId };
                pf.CariId = cariId;
                pf.PaketciId = paketci;
                pf.OdemeTipiId = cbbOdeme.SelectedValue is int o ? o : 0;
                pf.GonderimSaatId = cbbSaat.SelectedValue is int s ? s : 0;
                pf.GonderimTarihi = dtTarih.Value;
                pf.SiparisNot = txtNot.Text.Trim();
                pf.GelAl = chbGelAl.Checked;
                Genel.GelAl = pf.GelAl;
                // Captured before the save, since a new record only gets its id afterwards.
                bool yeni = pf.Id == 0;
                int id = DB.EklePaketFis(db.con(), pf);
                if (yeni) pf.Id = id;
                frmKlavye klavye = (frmKlavye)Application.OpenForms["frmKlavye"];
                if (klavye != null) klavye.Close();

                if (yeni && fisNo > 0)
                {
                    // The counter receipt becomes the order's receipt, on the courier's slot.
                    pf.FisNo = fisNo;
                    DB.EklePaketFis(db.con(), pf);
                    // The receipt's MasaId becomes the chosen courier's table id, so the sale sits
                    // under that courier.
                    db.con().Execute("update frFis set MasaId = @paketci where FisNo = @fisNo and SubeId = @SubeId", new { paketci, fisNo, SubeId = Ayar.SubeId });
                    if (Ayar.TransferFisiOtomatik) Yazdir.Adisyon(fisNo, true, false, 0);
                    if (Application.OpenForms["frmSatis"] is frmSatis satis) satis.Yenilen();
                }
                else if (yeni)
                {
                    // A new order with no receipt closes the waiting board and opens the sales
                    // screen for the new order and courier.
                    if (Application.OpenForms["frmPaketBeklet"] is frmPaketBeklet board) board.Close();
                    new frmSatis(pf.Id, paketci).Show();
                }
                // Reached on every successful path, including an update of an existing order.
                Close();
                return pf.Id;
            }
            catch (Exception ex)
            {
                // A failure is logged under this class and method name, and 0 tells callers
                // nothing was stored.
                Log.Yzdb(db.con(), ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name);
                return 0;
            }
        }

        private void btnKaydet_Click(object sender, EventArgs e)
        {
            Kaydet();
        }

        private void btnVazgec_Click(object sender, EventArgs e)
        {
            // The touch keyboard is closed together with this form so it does not stay open on its
            // own.
            frmKlavye klavye = (frmKlavye)Application.OpenForms["frmKlavye"];
            if (klavye != null) klavye.Close();
            Close();
        }

        private void Satir(string baslik, Control c, int yukseklik = 34)
        {
            // Each row is its control's height plus 6: the address row, passed 70, becomes 76
            // pixels.
            tlpAlanlar.RowStyles.Add(new RowStyle(SizeType.Absolute, yukseklik + 6));
            tlpAlanlar.Controls.Add(new Label { Text = baslik, Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft });
            c.Dock = DockStyle.Fill;
            // Every text box added here gets txt_Enter, so aktif and the keyboard follow focus.
            if (c is TextBox t) t.Enter += txt_Enter;
            tlpAlanlar.Controls.Add(c);
        }

        private void InitializeComponent()
        {
            this.tlpAlanlar = new TableLayoutPanel();
            this.txtTelefon = new TextBox { Name = "txtTelefon" };
            this.txtMusteri = new TextBox { Name = "txtMusteri" };
            this.txtAdres = new TextBox { Name = "txtAdres", Multiline = true };
            this.txtNot = new TextBox { Name = "txtNot", Multiline = true };
            this.cbbPaketci = new ComboBox { Name = "cbbPaketci", DropDownStyle = ComboBoxStyle.DropDownList };
            this.cbbSaat = new ComboBox { Name = "cbbSaat", DropDownStyle = ComboBoxStyle.DropDownList };
            this.cbbOdeme = new ComboBox { Name = "cbbOdeme", DropDownStyle = ComboBoxStyle.DropDownList };
            this.dtTarih = new DateTimePicker { Name = "dtTarih", Format = DateTimePickerFormat.Short };
            this.chbGelAl = new CheckBox { Name = "chbGelAl", Text = "GEL-AL" };
            this.btnKaydet = new SimpleButton();
            this.btnVazgec = new SimpleButton();
            this.SuspendLayout();
            this.tlpAlanlar.Dock = DockStyle.Fill;
            this.tlpAlanlar.ColumnCount = 2;
            this.tlpAlanlar.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 120));
            this.tlpAlanlar.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            this.tlpAlanlar.Padding = new Padding(8);
            this.tlpAlanlar.Font = new Font("Calibri", 14F);
            Satir(Dil.Telefon, this.txtTelefon);
            Satir(Dil.Musteri, this.txtMusteri);
            Satir(Dil.Adres, this.txtAdres, 70);
            Satir("Paketçi", this.cbbPaketci);
            Satir("Gönderim", this.dtTarih);
            Satir("Saat", this.cbbSaat);
            Satir("Ödeme", this.cbbOdeme);
            Satir(Dil.Not, this.txtNot, 60);
            Satir("", this.chbGelAl);
            this.txtTelefon.Leave += new EventHandler(this.txtTelefon_Leave);
            this.btnKaydet.Dock = DockStyle.Right;
            this.btnKaydet.Width = 200;
            this.btnKaydet.Text = Dil.Kaydet;
            this.btnKaydet.Name = "btnKaydet";
            this.btnKaydet.Click += new EventHandler(this.btnKaydet_Click);
            this.btnVazgec.Dock = DockStyle.Left;
            this.btnVazgec.Width = 200;
            this.btnVazgec.Text = Dil.Vazgec;
            this.btnVazgec.Name = "btnVazgec";
            this.btnVazgec.Click += new EventHandler(this.btnVazgec_Click);
            var pnlAlt = new Panel { Dock = DockStyle.Bottom, Height = 60, Padding = new Padding(5) };
            pnlAlt.Controls.Add(this.btnKaydet);
            pnlAlt.Controls.Add(this.btnVazgec);
            this.ClientSize = new Size(560, 560);
            this.Controls.Add(this.tlpAlanlar);
            this.Controls.Add(pnlAlt);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Name = "frmPaketSiparis";
            this.Text = Dil.Paket;
            this.Load += new EventHandler(this.frmPaketSiparis_Load);
            this.ResumeLayout(false);
        }
    }
}
