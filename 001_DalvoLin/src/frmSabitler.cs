using DevExpress.XtraBars.Navigation;
using DevExpress.XtraGrid.Views.Grid;
using Lib;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DalvoLin
{
    /// <summary>
    /// The constants the program reads, one page each: currencies and their rates, categories and
    /// their sub-categories, units, payment types (Tip 5 accounts shown on the sales screen),
    /// halls and their tables. The boxes above a list hold the row to add, or the focused row's
    /// new values for an edit.
    /// </summary>
    public class frmSabitler : Form
    {
        dbHelper db = new dbHelper();
        List<frDoviz> dovizler = new List<frDoviz>();
        List<frKategori> kategoriler = new List<frKategori>();
        List<frAltKategori> altKategoriler = new List<frAltKategori>();
        List<frBirim> birimler = new List<frBirim>();
        List<frCari> odemeTipleri = new List<frCari>();
        List<frSalon> salonlar = new List<frSalon>();
        List<frMasa> masalar = new List<frMasa>();

        public frmSabitler()
        {
            InitializeComponent();
        }

        private void frmSabitler_Load(object sender, EventArgs e)
        {
            if (Ayar.Subem == null) Ayar.Subem = VT.CariBilgi(db.con(), Ayar.SubeId);
            DovizCek();
            KategoriCek();
            BirimCek();
            OdemeCek();
            SalonCek();
        }

        /// <summary>
        /// Opens the page of a constant (the back office's sub-buttons).
        /// </summary>
        public void SayfaAc(AltMenuTipi tip)
        {
            tabSabitler.SelectedPage = tip == AltMenuTipi.DovizKurlari ? pgDoviz : tip == AltMenuTipi.Birimler ? pgBirim
                : tip == AltMenuTipi.OdemeYontemleri ? pgOdeme : pgGrup;
        }

        /// <summary>
        /// The focused row's entity of a list, found by its Id.
        /// </summary>
        T Secili<T>(GridView view, List<T> liste) where T : Entity
        {
            if (view.RowCount == 0) return null;
            int id = Convert.ToInt32(view.GetFocusedRowCellValue("Id"));
            return liste.FirstOrDefault(u => u.Id == id);
        }

        bool Sor() => Msj.Soru("Seçili kayıt silinsin mi?");

        #region Doviz
        void DovizCek()
        {
            dovizler = VT.ListeleKur(db.con(), 0, 0);
            gridDoviz.DataSource = dovizler;
        }

        private void btnDovizYeni_Click(object sender, EventArgs e)
        {
            if (txtDoviz.Text.Trim() == "") return;
            DB.EkleDoviz(db.con(), new frDoviz { Tipi = txtDoviz.Text.Trim(), Simge = txtSimge.Text.Trim(), Kur = Kur(), SiraNo = dovizler.Count + 1 });
            DovizCek();
        }

        private void btnDovizDuzenle_Click(object sender, EventArgs e)
        {
            frDoviz d = Secili(gvDoviz, dovizler);
            if (d == null || txtDoviz.Text.Trim() == "") return;
            d.Tipi = txtDoviz.Text.Trim();
            d.Simge = txtSimge.Text.Trim();
            d.Kur = Kur();
            DB.EkleDoviz(db.con(), d);
            DovizCek();
        }

        private void btnDovizSil_Click(object sender, EventArgs e)
        {
            frDoviz d = Secili(gvDoviz, dovizler);
            if (d == null || !Sor()) return;
            DB.SilEntity(db.con(), "frDoviz", d.Id);
            DovizCek();
        }

        decimal Kur()
        {
            Devex.TxtSifirYap(txtKur);
            return decimal.TryParse(txtKur.Text, out decimal kur) ? kur : 0;
        }

        private void gvDoviz_RowCellClick(object sender, EventArgs e)
        {
            frDoviz d = Secili(gvDoviz, dovizler);
            if (d == null) return;
            txtDoviz.Text = d.Tipi;
            txtSimge.Text = d.Simge;
            txtKur.Text = d.Kur.ToString("0.####");
        }
        #endregion

        #region Kategori
        void KategoriCek()
        {
            kategoriler = VT.ListKateg(db.con()).OrderBy(u => u.SiraNo).ToList();
            gridKategori.DataSource = kategoriler;
            AltKategoriCek();
        }

        void AltKategoriCek()
        {
            frKategori k = Secili(gvKategori, kategoriler);
            altKategoriler = k == null ? new List<frAltKategori>() : VT.ListAltKateg(db.con(), k.Id).OrderBy(u => u.SiraNo).ToList();
            gridAltKategori.DataSource = altKategoriler;
        }

        private void btnKategoriYeni_Click(object sender, EventArgs e)
        {
            if (txtKategori.Text.Trim() == "") return;
            DB.EkleKategori(db.con(), new frKategori { Kategori = txtKategori.Text.Trim(), Aktif = true });
            KategoriCek();
        }

        private void btnKategoriDuzenle_Click(object sender, EventArgs e)
        {
            frKategori k = Secili(gvKategori, kategoriler);
            if (k == null || txtKategori.Text.Trim() == "") return;
            k.Kategori = txtKategori.Text.Trim();
            DB.EkleKategori(db.con(), k);
            KategoriCek();
        }

        private void btnKategoriSil_Click(object sender, EventArgs e)
        {
            frKategori k = Secili(gvKategori, kategoriler);
            if (k == null || !Sor()) return;
            DB.SilEntity(db.con(), "frKategori", k.Id);
            KategoriCek();
        }

        private void gvKategori_RowCellClick(object sender, EventArgs e)
        {
            frKategori k = Secili(gvKategori, kategoriler);
            if (k != null) txtKategori.Text = k.Kategori;
            AltKategoriCek();
        }

        // A sub-category goes under the focused category.
        private void btnAltKategoriYeni_Click(object sender, EventArgs e)
        {
            frKategori k = Secili(gvKategori, kategoriler);
            if (k == null || txtAltKategori.Text.Trim() == "") return;
            DB.EkleAltKategori(db.con(), new frAltKategori { AltKategori = txtAltKategori.Text.Trim(), KategoriId = k.Id, Aktif = true });
            AltKategoriCek();
        }

        private void btnAltKategoriDuzenle_Click(object sender, EventArgs e)
        {
            frAltKategori a = Secili(gvAltKategori, altKategoriler);
            if (a == null || txtAltKategori.Text.Trim() == "") return;
            a.AltKategori = txtAltKategori.Text.Trim();
            DB.EkleAltKategori(db.con(), a);
            AltKategoriCek();
        }

        private void btnAltKategoriSil_Click(object sender, EventArgs e)
        {
            frAltKategori a = Secili(gvAltKategori, altKategoriler);
            if (a == null || !Sor()) return;
            DB.SilEntity(db.con(), "frAltKategori", a.Id);
            AltKategoriCek();
        }

        private void gvAltKategori_RowCellClick(object sender, EventArgs e)
        {
            frAltKategori a = Secili(gvAltKategori, altKategoriler);
            if (a != null) txtAltKategori.Text = a.AltKategori;
        }
        #endregion

        #region Birim
        void BirimCek()
        {
            birimler = VT.ListBirim(db.con());
            gridBirim.DataSource = birimler;
        }

        private void btnBirimYeni_Click(object sender, EventArgs e)
        {
            if (txtBirim.Text.Trim() == "") return;
            DB.EkleBirim(db.con(), new frBirim { Birim = txtBirim.Text.Trim(), Aktif = true });
            BirimCek();
        }

        private void btnBirimDuzenle_Click(object sender, EventArgs e)
        {
            frBirim b = Secili(gvBirim, birimler);
            if (b == null || txtBirim.Text.Trim() == "") return;
            b.Birim = txtBirim.Text.Trim();
            DB.EkleBirim(db.con(), b);
            BirimCek();
        }

        private void btnBirimSil_Click(object sender, EventArgs e)
        {
            frBirim b = Secili(gvBirim, birimler);
            if (b == null || !Sor()) return;
            DB.SilEntity(db.con(), "frBirim", b.Id);
            BirimCek();
        }

        private void gvBirim_RowCellClick(object sender, EventArgs e)
        {
            frBirim b = Secili(gvBirim, birimler);
            if (b != null) txtBirim.Text = b.Birim;
        }
        #endregion

        #region OdemeTipi
        void OdemeCek()
        {
            odemeTipleri = VT.OdemeTipleri(db.con());
            gridOdeme.DataSource = odemeTipleri;
        }

        // A payment type is a bank account (Tip 5) of the branch marked for the sales screen.
        private void btnOdemeYeni_Click(object sender, EventArgs e)
        {
            if (txtOdeme.Text.Trim() == "") return;
            string ad = txtOdeme.Text.Trim();
            Ekle.Cari(db.con(), new frCari
            {
                Ad = ad, Kod = ad, Unvan = ad, Tip = (int)CariTipi.Banka, Aktif = true, PosOdemeTipi = true,
                SubeKodu = Ayar.Subem.Kod, SubeId = Ayar.SubeId, Tarih = DateTime.Now
            });
            OdemeCek();
        }

        private void btnOdemeDuzenle_Click(object sender, EventArgs e)
        {
            frCari o = Secili(gvOdeme, odemeTipleri);
            if (o == null || txtOdeme.Text.Trim() == "") return;
            o.Ad = txtOdeme.Text.Trim();
            o.Tarih = DateTime.Now;
            Ekle.Cari(db.con(), o);
            OdemeCek();
        }

        private void btnOdemeSil_Click(object sender, EventArgs e)
        {
            frCari o = Secili(gvOdeme, odemeTipleri);
            if (o == null || !Sor()) return;
            DB.SilEntity(db.con(), "frCari", o.Id);
            OdemeCek();
        }

        private void gvOdeme_RowCellClick(object sender, EventArgs e)
        {
            frCari o = Secili(gvOdeme, odemeTipleri);
            if (o != null) txtOdeme.Text = o.Ad;
        }
        #endregion

        #region Salon
        /// <summary>
        /// Lists the branch's halls again (frmTopluMasaAc calls it after adding tables) and the
        /// focused hall's tables.
        /// </summary>
        public void SalonCek()
        {
            int secili = salonlar.Count > 0 ? Convert.ToInt32(gvSalon.GetFocusedRowCellValue("Id")) : 0;
            salonlar = VT.ListSalon(db.con(), Ayar.SubeId).OrderBy(u => u.SiraNo).ToList();
            gridSalon.DataSource = salonlar;
            int sira = salonlar.FindIndex(u => u.Id == secili);
            if (sira > 0) gvSalon.FocusedRowHandle = sira;
            MasaCek();
        }

        void MasaCek()
        {
            frSalon s = Secili(gvSalon, salonlar);
            masalar = s == null ? new List<frMasa>() : VT.ListMasa(db.con(), s.Id);
            gridMasa.DataSource = masalar;
        }

        // Tip: 1 tables, 2 delivery, 3 held tickets (the combo's order).
        private void btnSalonYeni_Click(object sender, EventArgs e)
        {
            if (txtSalon.Text.Trim() == "") return;
            DB.EkleSalon(db.con(), new frSalon { Salon = txtSalon.Text.Trim(), Tip = cbbSalonTip.SelectedIndex + 1, SiraNo = salonlar.Count + 1, SubeId = Ayar.SubeId });
            SalonCek();
        }

        private void btnSalonDuzenle_Click(object sender, EventArgs e)
        {
            frSalon s = Secili(gvSalon, salonlar);
            if (s == null || txtSalon.Text.Trim() == "") return;
            s.Salon = txtSalon.Text.Trim();
            s.Tip = cbbSalonTip.SelectedIndex + 1;
            DB.EkleSalon(db.con(), s);
            SalonCek();
        }

        // The hall goes with its tables.
        private void btnSalonSil_Click(object sender, EventArgs e)
        {
            frSalon s = Secili(gvSalon, salonlar);
            if (s == null || !Sor()) return;
            Sil.Salon(db.con(), s.Id);
            SalonCek();
        }

        private void gvSalon_RowCellClick(object sender, EventArgs e)
        {
            frSalon s = Secili(gvSalon, salonlar);
            if (s != null)
            {
                txtSalon.Text = s.Salon;
                cbbSalonTip.SelectedIndex = Math.Max(0, Math.Min(2, s.Tip - 1));
            }
            MasaCek();
        }

        private void btnMasaYeni_Click(object sender, EventArgs e)
        {
            frSalon s = Secili(gvSalon, salonlar);
            if (s == null || txtMasa.Text.Trim() == "") return;
            DB.EkleMasa(db.con(), new frMasa { Masa = txtMasa.Text.Trim(), SalonId = s.Id, SubeId = Ayar.SubeId });
            MasaCek();
        }

        private void btnMasaDuzenle_Click(object sender, EventArgs e)
        {
            frMasa m = Secili(gvMasa, masalar);
            if (m == null || txtMasa.Text.Trim() == "") return;
            m.Masa = txtMasa.Text.Trim();
            DB.EkleMasa(db.con(), m);
            MasaCek();
        }

        private void btnMasaSil_Click(object sender, EventArgs e)
        {
            frMasa m = Secili(gvMasa, masalar);
            if (m == null || !Sor()) return;
            Sil.Masa(db.con(), m.Id);
            MasaCek();
        }

        private void gvMasa_RowCellClick(object sender, EventArgs e)
        {
            frMasa m = Secili(gvMasa, masalar);
            if (m != null) txtMasa.Text = m.Masa;
        }
        #endregion

        #region Tasarım
        private TabPane tabSabitler;
        private TabNavigationPage pgDoviz, pgGrup, pgBirim, pgOdeme, pgSalon;
        private DevExpress.XtraGrid.GridControl gridDoviz, gridKategori, gridAltKategori, gridBirim, gridOdeme, gridSalon, gridMasa;
        private GridView gvDoviz, gvKategori, gvAltKategori, gvBirim, gvOdeme, gvSalon, gvMasa;
        private TextBox txtDoviz, txtSimge, txtKur, txtKategori, txtAltKategori, txtBirim, txtOdeme, txtSalon, txtMasa;
        private ComboBox cbbSalonTip;

        TextBox Kutu(string ipucu, int genislik)
        {
            var t = new TextBox { Width = genislik, Font = new Font("Calibri", 14F), Margin = new Padding(3, 6, 3, 3) };
            new ToolTip().SetToolTip(t, ipucu);
            t.Click += (s, e) => Devex.TxtSec(s, e, t);
            return t;
        }

        static Label Baslik(string metin) => new Label { Text = metin, AutoSize = true, ForeColor = Color.WhiteSmoke, Font = new Font("Calibri", 14F), Margin = new Padding(3, 10, 3, 3) };

        // A page with one list, or two side by side (the second belongs to the first's focused row).
        static TabNavigationPage Sayfa(string baslik, Control liste, Control panel, Control liste2 = null, Control panel2 = null)
        {
            var sayfa = new TabNavigationPage { Caption = baslik, Text = baslik };
            if (liste2 != null)
            {
                var sag = new Panel { Dock = DockStyle.Right, Width = 500 };
                sag.Controls.Add(liste2);
                sag.Controls.Add(panel2);
                sayfa.Controls.Add(sag);
            }
            sayfa.Controls.Add(liste);
            sayfa.Controls.Add(panel);
            liste.BringToFront();
            return sayfa;
        }

        private void InitializeComponent()
        {
            txtDoviz = Kutu("Döviz", 90); txtSimge = Kutu("Simge", 50); txtKur = Kutu("Kur", 90);
            txtKur.KeyPress += Devex.Dec_KeyPress;
            txtKategori = Kutu("Kategori", 200); txtAltKategori = Kutu("Alt Kategori", 120);
            txtBirim = Kutu("Birim", 200); txtOdeme = Kutu("Ödeme Tipi", 200);
            txtSalon = Kutu("Salon", 160); txtMasa = Kutu("Masa", 120);
            cbbSalonTip = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 90, Font = new Font("Calibri", 14F), Margin = new Padding(3, 6, 3, 3) };
            cbbSalonTip.Items.AddRange(new object[] { "Masa", "Paket", "Beklet" });
            cbbSalonTip.SelectedIndex = 0;

            gridDoviz = BackElement.Izgara(out gvDoviz, "Id", "Tipi:Döviz", "Simge", "Kur");
            gridKategori = BackElement.Izgara(out gvKategori, "Id", "Kategori", "SiraNo:Sıra");
            gridAltKategori = BackElement.Izgara(out gvAltKategori, "Id", "AltKategori:Alt Kategori", "SiraNo:Sıra");
            gridBirim = BackElement.Izgara(out gvBirim, "Id", "Birim");
            gridOdeme = BackElement.Izgara(out gvOdeme, "Id", "Ad:Ödeme Tipi", "Kod");
            gridSalon = BackElement.Izgara(out gvSalon, "Id", "Salon", "TipAciklama:Tip", "SiraNo:Sıra");
            gridMasa = BackElement.Izgara(out gvMasa, "Id", "Masa");
            gvDoviz.RowCellClick += (s, e) => gvDoviz_RowCellClick(s, e);
            gvKategori.RowCellClick += (s, e) => gvKategori_RowCellClick(s, e);
            gvAltKategori.RowCellClick += (s, e) => gvAltKategori_RowCellClick(s, e);
            gvBirim.RowCellClick += (s, e) => gvBirim_RowCellClick(s, e);
            gvOdeme.RowCellClick += (s, e) => gvOdeme_RowCellClick(s, e);
            gvSalon.RowCellClick += (s, e) => gvSalon_RowCellClick(s, e);
            gvMasa.RowCellClick += (s, e) => gvMasa_RowCellClick(s, e);

            pgDoviz = Sayfa("Döviz Kurları", gridDoviz, BackElement.IslemPaneli(btnDovizYeni_Click, btnDovizDuzenle_Click, btnDovizSil_Click,
                Baslik("Döviz"), txtDoviz, Baslik("Simge"), txtSimge, Baslik("Kur"), txtKur));
            pgGrup = Sayfa("Gruplar", gridKategori, BackElement.IslemPaneli(btnKategoriYeni_Click, btnKategoriDuzenle_Click, btnKategoriSil_Click, Baslik("Kategori"), txtKategori),
                gridAltKategori, BackElement.IslemPaneli(btnAltKategoriYeni_Click, btnAltKategoriDuzenle_Click, btnAltKategoriSil_Click, txtAltKategori));
            pgBirim = Sayfa("Birimler", gridBirim, BackElement.IslemPaneli(btnBirimYeni_Click, btnBirimDuzenle_Click, btnBirimSil_Click, Baslik("Birim"), txtBirim));
            pgOdeme = Sayfa("Ödeme Yöntemleri", gridOdeme, BackElement.IslemPaneli(btnOdemeYeni_Click, btnOdemeDuzenle_Click, btnOdemeSil_Click, Baslik("Ödeme Tipi"), txtOdeme));
            pgSalon = Sayfa("Salonlar ve Masalar", gridSalon, BackElement.IslemPaneli(btnSalonYeni_Click, btnSalonDuzenle_Click, btnSalonSil_Click, txtSalon, cbbSalonTip),
                gridMasa, BackElement.IslemPaneli(btnMasaYeni_Click, btnMasaDuzenle_Click, btnMasaSil_Click, txtMasa));

            tabSabitler = new TabPane { Dock = DockStyle.Fill, Font = new Font("Calibri", 12F) };
            tabSabitler.Pages.AddRange(new NavigationPageBase[] { pgDoviz, pgGrup, pgBirim, pgOdeme, pgSalon });
            Controls.Add(tabSabitler);
            Name = "frmSabitler";
            Text = "Sabitler";
            ClientSize = new Size(1000, 600);
            StartPosition = FormStartPosition.CenterScreen;
            Load += frmSabitler_Load;
        }
        #endregion
    }
}
