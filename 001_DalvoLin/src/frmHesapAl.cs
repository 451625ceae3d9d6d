using Dapper;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using Lib;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace DalvoLin
{
    /// <summary>
    /// Split or detailed payment of one receipt. Lines picked in the grid, or any amount, are paid
    /// by cash or by a payment type through VT.OdemeAl, as the sales screen's cash and card buttons
    /// do; the rest stays open. The amount comes back from frmNumerik (Numerik.Hesap) through
    /// OdemeTetikle, a discount through NumerikTetikle and an unpaid write-off note from frmKlavye
    /// (Klavye.OdenmeyenHesap) through OdenmezTetikle.
    /// </summary>
    public class frmHesapAl : Form
    {
        dbHelper db = new dbHelper();
        int fisNo, masaId, kuver, cariId;
        // Print the bill when the receipt closes, besides the SatisOtomatikYazdir setting.
        bool yazdir;
        // Payment type 99 closes the rest as not to be paid (left out of cash and card totals).
        const int Odenmez = 99;
        List<frFis> satirlar = new List<frFis>();

        public decimal Toplam { get; private set; }
        public decimal Iskonto { get; private set; }
        public decimal Odenen { get; private set; }
        public decimal Kalan { get; private set; }
        public decimal ParaUstu { get; private set; }

        public frmHesapAl(int _fisNo, int _masaId, int _kuver, int _cariId, bool _yazdir)
        {
            InitializeComponent();
            fisNo = _fisNo;
            masaId = _masaId;
            kuver = _kuver;
            cariId = _cariId;
            yazdir = _yazdir;
        }

        private void frmHesapAl_Load(object sender, EventArgs e)
        {
            Loader.Kapat();
            lblBaslik.Text = Dil.Fis + " : " + fisNo + (masaId > 0 ? "   " + (VT.MasaBilgi(db.con(), masaId)?.Masa ?? "") : "");
            // Cash first, then the branch's payment types (payment accounts).
            var nakit = Element.NakitButton(60, 150);
            nakit.Click += OdemeTipi_Click;
            flpOdeme.Controls.Add(nakit);
            foreach (var tip in VT.OdemeTipleri(db.con()))
            {
                var b = Element.OdemeTipiButton(tip.Id, tip.Ad, 150, 60);
                b.Click += OdemeTipi_Click;
                flpOdeme.Controls.Add(b);
            }
            Listele();
        }

        /// <summary>
        /// Reads the receipt again: its unpaid lines in the grid and the totals. Lines already paid
        /// (Alindi) count in Odenen through their payment.
        /// </summary>
        public void Listele()
        {
            var fis = VT.SatisBilgi(db.con(), fisNo, cariId, Ayar.SubeId, false) ?? new List<frFis>();
            Toplam = fis.Sum(u => u.Tutar);
            Iskonto = VT.IskontoSor(db.con(), fisNo, Ayar.SubeId);
            Odenen = VT.OdenenBilgi(db.con(), fisNo, Ayar.SubeId).Sum(u => u.Tutar);
            Kalan = Toplam - Iskonto - Odenen;
            var secili = satirlar.Where(u => u.Secili).Select(u => u.Id).ToList();
            satirlar = fis.Where(u => !u.Alindi && u.Tutar > 0).ToList();
            foreach (var s in satirlar) s.Secili = secili.Contains(s.Id);
            gridControl1.DataSource = satirlar;
            lblToplam.Text = Dil.Toplam + " : " + Toplam.ToString("n2");
            lblIskonto.Text = Dil.Ind + " : " + Iskonto.ToString("n2");
            lblOdenen.Text = "Ödenen : " + Odenen.ToString("n2");
            lblKalan.Text = "Kalan : " + Kalan.ToString("n2");
            lblSecili.Text = "Seçili : " + SeciliTutar().ToString("n2");
        }

        decimal SeciliTutar()
        {
            return satirlar.Where(u => u.Secili).Sum(u => u.Tutar);
        }

        private void gridView1_RowCellClick(object sender, DevExpress.XtraGrid.Views.Grid.RowCellClickEventArgs e)
        {
            // A touch on a line picks it for payment, a second touch drops it.
            if (e.RowHandle < 0 || e.RowHandle >= satirlar.Count) return;
            satirlar[e.RowHandle].Secili = !satirlar[e.RowHandle].Secili;
            gridControl1.Refresh();
            lblSecili.Text = "Seçili : " + SeciliTutar().ToString("n2");
        }

        private void OdemeTipi_Click(object sender, EventArgs e)
        {
            if (Kalan <= 0) return;
            int odemeTipiId = Convert.ToInt32(((Control)sender).Tag);
            // Picked lines are paid as they are (the pad is locked to their total); otherwise the
            // pad opens on the rest and takes any amount, for cash also the money handed over.
            var ids = satirlar.Where(u => u.Secili).Select(u => u.Id).ToList();
            decimal tutar = ids.Count > 0 ? SeciliTutar() : Kalan;
            var fn = new frmNumerik(Numerik.Hesap, tutar, odemeTipiId, DovizTipi.TL, ids);
            fn.ShowDialog();
        }

        /// <summary>
        /// A payment from the number pad. With picked lines (ids) those lines are paid; otherwise
        /// the amount is paid, up to the rest. Cash above the rest is money handed over: the rest is
        /// paid and the difference is the change. Returns false when nothing was recorded.
        /// </summary>
        public bool OdemeTetikle(decimal alinan, int odemeTipiId, List<int> ids)
        {
            try
            {
                Listele();
                if (alinan <= 0 || Kalan <= 0) return false;
                ids = ids ?? new List<int>();
                decimal odenecek = ids.Count > 0 ? satirlar.Where(u => ids.Contains(u.Id)).Sum(u => u.Tutar) : Math.Min(alinan, Kalan);
                if (ids.Count > 0)
                {
                    // Lines paid in full may leave a discount bigger than the rest; pay no more than it.
                    odenecek = Math.Min(odenecek, Kalan);
                }
                if (odemeTipiId != 0 && alinan > odenecek)
                {
                    Msj.UyariGoster("Kalan tutardan fazla ödeme alınamaz!");
                    return false;
                }
                if (!VT.OdemeAl(db.con(), fisNo, odemeTipiId, 1, kuver, odenecek, cariId, ids, Ayar.SubeId, false))
                {
                    Msj.HataGoster("Ödeme kaydedilemedi!");
                    return false;
                }
                ParaUstu = alinan > odenecek ? alinan - odenecek : 0;
                lblParaUstu.Text = "Para Üstü : " + ParaUstu.ToString("n2");
                if (odemeTipiId == 0) CekmeceAc();
                Listele();
                if (Kalan <= 0) Kapandi();
                return true;
            }
            catch (Exception ex)
            {
                Log.Yzdb(db.con(), ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return false;
            }
        }

        /// <summary>
        /// A receipt discount from the number pad: IskontoTutar gives the amount left to pay,
        /// IskontoYuzde a percentage, as on the sales screen. When the sales screen is open it has
        /// already stored the discount (frmNumerik sends it there first), so only the totals are read.
        /// </summary>
        public bool NumerikTetikle(NumerikTetik tur, decimal gelen)
        {
            try
            {
                if (Application.OpenForms["frmSatis"] == null && (tur == NumerikTetik.IskontoTutar || tur == NumerikTetik.IskontoYuzde))
                {
                    Listele();
                    bool yuzde = tur == NumerikTetik.IskontoYuzde;
                    decimal tutar = yuzde ? Math.Floor(Toplam * gelen) / 100 : Toplam - gelen;
                    if (tutar <= 0 || tutar >= Toplam)
                    {
                        Msj.UyariGoster(Dil.FisinTamaminaIskontoUygulayamazsiniz);
                        return false;
                    }
                    if (VT.FisIskontoBilgi(db.con(), fisNo, !yuzde, Ayar.SubeId) != null)
                    {
                        Msj.UyariGoster("Fişe başka türde iskonto uygulanmış!");
                        return false;
                    }
                    var eski = VT.FisIskontoBilgi(db.con(), fisNo, yuzde, Ayar.SubeId);
                    DB.EkleFisIskonto(db.con(), new frFisIskonto { Id = eski == null ? 0 : eski.Id, FisNo = fisNo, Yuzde = yuzde, SubeId = Ayar.SubeId, Tutar = tutar });
                }
                Listele();
                if (Kalan <= 0 && Odenen > 0) Kapandi();
                return true;
            }
            catch (Exception ex)
            {
                Log.Yzdb(db.con(), ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return false;
            }
        }

        /// <summary>
        /// Closes the rest as not to be paid (payment type 99) with the note typed on the keyboard.
        /// </summary>
        public bool OdenmezTetikle(string aciklama)
        {
            try
            {
                Listele();
                if (Kalan <= 0) return false;
                if (!VT.OdemeAl(db.con(), fisNo, Odenmez, 1, kuver, Kalan, cariId, null, Ayar.SubeId, false)) return false;
                db.con().Execute("update frFis set Aciklama = @Aciklama where FisNo = @FisNo and SubeId = @SubeId and isnull(Aciklama, '') = ''",
                    new { Aciklama = "ÖDENMEZ " + aciklama, FisNo = fisNo, SubeId = Ayar.SubeId });
                Ekle.KullaniciLog(db.con(), Islem.Ekle, "frOdeme Odenmez", fisNo);
                Listele();
                Kapandi();
                return true;
            }
            catch (Exception ex)
            {
                Log.Yzdb(db.con(), ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return false;
            }
        }

        /// <summary>
        /// Nothing is left to pay: the bill is printed when asked, the change shown, the sales screen
        /// emptied and the form closed.
        /// </summary>
        void Kapandi()
        {
            if (Ayar.SatisOtomatikYazdir || yazdir)
                Yazdir.Adisyon(fisNo, false, masaId == 0, masaId);
            if (ParaUstu > 0)
                Msj.BilgiGoster("Para Üstü : " + ParaUstu.ToString("n2") + " " + Devex.ParaSimge);
            if (Application.OpenForms["frmSatis"] is frmSatis satis)
            {
                satis.Yenilen();
                satis.SatisListele(0);
            }
            this.Close();
        }

        void CekmeceAc()
        {
            if (!Ayar.OtoCekmece) return;
            if (Ayar.CekmecePort == "YZC") Cekmece.Ac(Application.StartupPath);
            else if ((Ayar.CekmecePort ?? "").StartsWith("COM")) Cekmece.Ac();
        }

        private void btnIskonto_Click(object sender, EventArgs e)
        {
            new frmNumerik(Numerik.IskontoYuzde, 0).ShowDialog();
        }

        private void btnTIskonto_Click(object sender, EventArgs e)
        {
            new frmNumerik(Numerik.IskontoTutar, Kalan).ShowDialog();
        }

        private void btnOdenmez_Click(object sender, EventArgs e)
        {
            if (Kalan > 0) new frmKlavye(Klavye.OdenmeyenHesap).ShowDialog();
        }

        private void btnYazdir_Click(object sender, EventArgs e)
        {
            Yazdir.Adisyon(fisNo, false, masaId == 0, masaId);
        }

        private void btnKapat_Click(object sender, EventArgs e)
        {
            // Part of the receipt may be paid: the sales screen shows what is left.
            if (Application.OpenForms["frmSatis"] is frmSatis satis) satis.SatisListele(0);
            this.Close();
        }

        #region Tasarım
        private Panel pnlUst, pnlSag, pnlAlt;
        private Label lblBaslik, lblToplam, lblIskonto, lblOdenen, lblKalan, lblSecili, lblParaUstu;
        private GridControl gridControl1;
        private GridView gridView1;
        private GridColumn colSecili, colUrunAdi, colMiktar, colSatisFiyat, colTutar;
        private FlowLayoutPanel flpOdeme;
        private SimpleButton btnIskonto, btnTIskonto, btnOdenmez, btnYazdir, btnKapat;

        private void InitializeComponent()
        {
            pnlUst = new Panel { Dock = DockStyle.Top, Height = 50, BackColor = Color.FromArgb(5, 166, 226) };
            lblBaslik = new Label { Dock = DockStyle.Fill, ForeColor = Color.WhiteSmoke, Font = new Font("Calibri", 18F), TextAlign = ContentAlignment.MiddleLeft };
            pnlUst.Controls.Add(lblBaslik);

            gridControl1 = new GridControl { Dock = DockStyle.Fill, Name = "gridControl1" };
            gridView1 = new GridView { GridControl = gridControl1, Name = "gridView1" };
            colSecili = new GridColumn { FieldName = "Secili", Caption = "Seç", Visible = true, VisibleIndex = 0, Width = 50 };
            colUrunAdi = new GridColumn { FieldName = "UrunAdi", Caption = "Ürün", Visible = true, VisibleIndex = 1, Width = 250 };
            colMiktar = new GridColumn { FieldName = "Miktar", Visible = true, VisibleIndex = 2, Width = 80 };
            colSatisFiyat = new GridColumn { FieldName = "SatisFiyat", Caption = "Fiyat", Visible = true, VisibleIndex = 3, Width = 90 };
            colTutar = new GridColumn { FieldName = "Tutar", Visible = true, VisibleIndex = 4, Width = 100 };
            gridView1.Columns.AddRange(new[] { colSecili, colUrunAdi, colMiktar, colSatisFiyat, colTutar });
            foreach (GridColumn c in gridView1.Columns)
            {
                c.OptionsColumn.AllowEdit = false;
                if (c != colSecili && c != colUrunAdi) { c.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric; c.DisplayFormat.FormatString = "n2"; }
            }
            gridView1.OptionsView.ShowGroupPanel = false;
            gridView1.RowCellClick += gridView1_RowCellClick;
            gridControl1.MainView = gridView1;
            gridControl1.ViewCollection.Add(gridView1);

            pnlSag = new Panel { Dock = DockStyle.Right, Width = 330, Padding = new Padding(8) };
            var yazi = new Font("Calibri", 16F);
            lblToplam = new Label { Dock = DockStyle.Top, Height = 34, Font = yazi };
            lblIskonto = new Label { Dock = DockStyle.Top, Height = 34, Font = yazi };
            lblOdenen = new Label { Dock = DockStyle.Top, Height = 34, Font = yazi };
            lblKalan = new Label { Dock = DockStyle.Top, Height = 40, Font = new Font("Calibri", 20F, FontStyle.Bold), ForeColor = Color.Firebrick };
            lblSecili = new Label { Dock = DockStyle.Top, Height = 34, Font = yazi };
            lblParaUstu = new Label { Dock = DockStyle.Top, Height = 40, Font = new Font("Calibri", 20F, FontStyle.Bold), ForeColor = Color.DarkGreen, Text = "Para Üstü : 0,00" };
            flpOdeme = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true };
            pnlSag.Controls.Add(flpOdeme);
            pnlSag.Controls.AddRange(new Control[] { lblParaUstu, lblSecili, lblKalan, lblOdenen, lblIskonto, lblToplam });

            pnlAlt = new Panel { Dock = DockStyle.Bottom, Height = 70 };
            btnKapat = Buton("KAPAT", btnKapat_Click);
            btnYazdir = Buton("YAZDIR", btnYazdir_Click);
            btnOdenmez = Buton("ÖDENMEZ", btnOdenmez_Click);
            btnTIskonto = Buton("TUTAR İSK.", btnTIskonto_Click);
            btnIskonto = Buton("% İSK.", btnIskonto_Click);
            pnlAlt.Controls.AddRange(new Control[] { btnKapat, btnYazdir, btnOdenmez, btnTIskonto, btnIskonto });

            Controls.Add(gridControl1);
            Controls.Add(pnlSag);
            Controls.Add(pnlAlt);
            Controls.Add(pnlUst);
            Name = "frmHesapAl";
            Text = "Hesap Al";
            ClientSize = new Size(1000, 640);
            StartPosition = FormStartPosition.CenterScreen;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Load += frmHesapAl_Load;
        }

        SimpleButton Buton(string metin, EventHandler tikla)
        {
            var b = new SimpleButton { Text = metin, Dock = DockStyle.Left, Width = 150 };
            b.Appearance.Font = new Font("Calibri", 14F);
            b.Click += tikla;
            return b;
        }
        #endregion
    }
}
