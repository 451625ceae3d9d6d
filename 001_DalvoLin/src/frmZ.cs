/*
 * Shows the Z report of a period as rows of caption and formatted amount, and prints or previews
 * it on request. Load fetches the figures for the configured branch and builds the rows from them.
 * Print and preview both go through Bas, which picks the short Z when the form was opened for a
 * cashier and the full Z otherwise.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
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
    /// Z report of a period: the figures of Z.ZCek on screen, previewed or printed on the receipt
    /// printer through Yazdir. Opened with the cashier code (kasiyer) it prints the short Z
    /// (Yazdir.ZYeni); otherwise the full Z with its statistics (Yazdir.ZReportPreview / ZReportBas).
    /// </summary>
    public class frmZ : Form
    {
        dbHelper db = new dbHelper();
        DateTime bas, bit;
        bool kasiyer;
        /// <summary>
        /// Set in Load; null before Load and when Z.ZCek finds nothing.
        /// </summary>
        public ZModel Rapor { get; private set; }

        class Satir
        {
            public string Baslik { get; set; }
            public string Tutar { get; set; }
        }

        public frmZ(DateTime _bas, DateTime _bit, bool _kasiyer)
        {
            InitializeComponent();
            bas = _bas;
            bit = _bit;
            kasiyer = _kasiyer;
        }

        private void frmZ_Load(object sender, EventArgs e)
        {
            Loader.Kapat();
            lblDonem.Text = bas.ToString("dd.MM.yyyy HH:mm") + " - " + bit.ToString("dd.MM.yyyy HH:mm");
            Rapor = Z.ZCek(db.con(), bas, bit, Ayar.SubeId, false);
            // With no report the grid stays empty and the period label is the only content.
            if (Rapor == null) return;
            var l = new List<Satir>();
            // Every amount row goes through this helper, so it shows two decimals with group
            // separators.
            Action<string, decimal> ekle = (b, t) => l.Add(new Satir { Baslik = b, Tutar = t.ToString("n2") });
            ekle("Tezgah", Rapor.Tezgah);
            ekle("Masa", Rapor.Masa);
            ekle("Paket", Rapor.Paket);
            ekle("TOPLAM", Rapor.Toplam);
            // Discount and cash out are negated, so reductions show as negative amounts.
            ekle("İskonto", -Rapor.Iskonto);
            ekle("İkram", Rapor.IkramToplam);
            ekle("İptal", Rapor.Iptaller.Sum(u => u.Tutar));
            l.Add(new Satir { Baslik = "Fiş Sayısı", Tutar = Rapor.FisSay.ToString() });
            ekle("Fiş Ortalaması", Rapor.CiroFis);
            foreach (var g in Rapor.Gelirler) ekle(g.Tip, g.Tutar);
            ekle("Açık Hesap", Rapor.AcikHesapSatislar.Sum(u => u.Tutar));
            l.Add(new Satir { Baslik = "Açık Fiş", Tutar = Rapor.AcikFisSayisi + " / " + Rapor.AcikFisTutari.ToString("n2") });
            // Counts only the customer income rows whose Tip is exactly "Nakit".
            ekle("Nakit Giriş", Rapor.CariGelirler.Where(u => u.Tip == "Nakit").Sum(u => u.Tutar));
            ekle("Nakit Çıkış", -Rapor.tplNakitGider);
            ekle("KASADA NAKİT", Rapor.tplNakitKalan);
            // The two leading spaces indent the category and waiter rows under the totals above
            // them.
            foreach (var k in Rapor.KategoriCirolar) ekle("  " + k.Kategori, k.Tutar);
            foreach (var g in Rapor.GarsonCirolar) ekle("  " + g.Garson, g.Tutar);
            gridControl1.DataSource = l;
        }

        bool Bas(bool onizle)
        {
            // This is true when the period crosses midnight, e.g. 01.03 08:00 to 02.03 03:00. A
            // period within a single date gives false.
            bool tarihArasi = bas.Date != bit.Date;
            if (kasiyer) return Yazdir.ZYeni(bas, bit, tarihArasi, onizle, false);
            return onizle ? Yazdir.ZReportPreview(bas, bit, tarihArasi) : Yazdir.ZReportBas(bas, bit, tarihArasi);
        }

        private void btnOnizle_Click(object sender, EventArgs e)
        {
            Bas(true);
        }

        private void btnYazdir_Click(object sender, EventArgs e)
        {
            Bas(false);
        }

        private void btnKapat_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #region Tasarım
        private Label lblDonem;
        private Panel pnlAlt;
        private GridControl gridControl1;
        private GridView gridView1;
        private SimpleButton btnOnizle, btnYazdir, btnKapat;

        /// <summary>
        /// WinForms docks the last-added control first: lblDonem takes the top, pnlAlt the bottom,
        /// and the grid fills what is left. In the panel btnKapat ends up rightmost, then YAZDIR,
        /// then ÖNİZLE.
        /// </summary>
        private void InitializeComponent()
        {
            lblDonem = new Label { Dock = DockStyle.Top, Height = 44, Font = new Font("Calibri", 16F, FontStyle.Bold), TextAlign = ContentAlignment.MiddleCenter, BackColor = Color.FromArgb(5, 166, 226), ForeColor = Color.WhiteSmoke };
            gridControl1 = new GridControl { Dock = DockStyle.Fill, Name = "gridControl1" };
            gridView1 = new GridView { GridControl = gridControl1, Name = "gridView1" };
            gridView1.Columns.AddRange(new[] {
                new GridColumn { FieldName = "Baslik", Caption = "Z Raporu", Visible = true, VisibleIndex = 0, Width = 260 },
                new GridColumn { FieldName = "Tutar", Visible = true, VisibleIndex = 1, Width = 150 } });
            foreach (GridColumn c in gridView1.Columns) c.OptionsColumn.AllowEdit = false;
            gridView1.OptionsView.ShowGroupPanel = false;
            gridControl1.MainView = gridView1;
            gridControl1.ViewCollection.Add(gridView1);

            pnlAlt = new Panel { Dock = DockStyle.Bottom, Height = 64 };
            btnKapat = new SimpleButton { Dock = DockStyle.Right, Width = 140, Text = "KAPAT" };
            btnKapat.Click += btnKapat_Click;
            btnYazdir = new SimpleButton { Dock = DockStyle.Right, Width = 140, Text = "YAZDIR" };
            btnYazdir.Click += btnYazdir_Click;
            btnOnizle = new SimpleButton { Dock = DockStyle.Right, Width = 140, Text = "ÖNİZLE" };
            btnOnizle.Click += btnOnizle_Click;
            pnlAlt.Controls.AddRange(new Control[] { btnOnizle, btnYazdir, btnKapat });

            Controls.Add(gridControl1);
            Controls.Add(pnlAlt);
            Controls.Add(lblDonem);
            Name = "frmZ";
            Text = "Z Raporu";
            ClientSize = new Size(460, 640);
            StartPosition = FormStartPosition.CenterScreen;
            Load += frmZ_Load;
        }
        #endregion
    }
}
