/*
 * Shows one day's cash movements for the configured branch, with outgoing money negative, and puts
 * the in and out totals in the footer. Listele asks VT.KasaHareketleri for the span from the
 * picked date to Tarih.GunSonu of it. It sorts the movements by time, maps each one to
 * PosKasaListModel and binds the result. Load, LİSTELE and the return from frmKasiyerKasa all go
 * through Listele.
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
    /// The cash movements of a day as the sales screen sees them (VT.KasaHareketleri): source,
    /// target, amount (negative when money went out) and note, with the day's in and out totals.
    /// New cashier cash in and out is entered from here through frmKasiyerKasa.
    /// </summary>
    public class frmListPosKasa : Form
    {
        dbHelper db = new dbHelper();
        public List<PosKasaListModel> Liste { get; private set; } = new List<PosKasaListModel>();

        public frmListPosKasa()
        {
            InitializeComponent();
        }

        private void frmListPosKasa_Load(object sender, EventArgs e)
        {
            dtTarih.Value = DateTime.Today;
            Listele();
        }

        public void Listele()
        {
            // The 0 argument is passed as is, and Ayar.SubeId supplies the branch.
            var hareketler = VT.KasaHareketleri(db.con(), dtTarih.Value, Tarih.GunSonu(dtTarih.Value), 0, Ayar.SubeId);
            // The sign comes from IsGiris: entries keep Tutar and the others are negated. For
            // example, a movement of 50 with IsGiris false shows as -50.00.
            Liste = hareketler.OrderBy(u => u.Tarih).Select(u => new PosKasaListModel
            {
                Tarih = u.Tarih,
                Kaynak = u.Cari,
                Hedef = u.Hedef,
                Tutar = u.IsGiris ? u.Tutar : -u.Tutar,
                Aciklama = u.Aciklama
            }).ToList();
            gridControl1.DataSource = Liste;
            // The totals are split by sign. With rows of +100, +40 and -25, Giriş shows 140.00 and
            // Çıkış shows 25.00, because the out sum is negated back to positive. A zero row
            // counts in neither.
            lblToplam.Text = "Giriş : " + Liste.Where(u => u.Tutar > 0).Sum(u => u.Tutar).ToString("n2")
                + "   Çıkış : " + (-Liste.Where(u => u.Tutar < 0).Sum(u => u.Tutar)).ToString("n2");
        }

        private void btnListele_Click(object sender, EventArgs e)
        {
            Listele();
        }

        private void btnYeni_Click(object sender, EventArgs e)
        {
            // The cash entry dialog opens dated now, with its other arguments passed as is. The
            // day is listed again after the dialog closes.
            new frmKasiyerKasa(FisTipiId.SiparisPeşin, true, DateTime.Now, 0).ShowDialog();
            Listele();
        }

        private void btnKapat_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #region Tasarım
        private Panel pnlUst, pnlAlt;
        private DateTimePicker dtTarih;
        private Label lblToplam;
        private GridControl gridControl1;
        private GridView gridView1;
        private SimpleButton btnListele, btnYeni, btnKapat;

        /// <summary>
        /// In the bottom panel btnKapat is added last, so it docks first and sits rightmost.
        /// btnYeni docks to its left, and lblToplam fills what remains.
        /// </summary>
        private void InitializeComponent()
        {
            pnlUst = new Panel { Dock = DockStyle.Top, Height = 52, Padding = new Padding(6) };
            dtTarih = new DateTimePicker { Format = DateTimePickerFormat.Short, Dock = DockStyle.Left, Width = 180, Font = new Font("Calibri", 14F) };
            btnListele = new SimpleButton { Dock = DockStyle.Left, Width = 130, Text = "LİSTELE" };
            btnListele.Click += btnListele_Click;
            pnlUst.Controls.AddRange(new Control[] { btnListele, dtTarih });

            gridControl1 = new GridControl { Dock = DockStyle.Fill, Name = "gridControl1" };
            gridView1 = new GridView { GridControl = gridControl1, Name = "gridView1" };
            gridView1.Columns.AddRange(new[] {
                new GridColumn { FieldName = "Tarih", Visible = true, VisibleIndex = 0, Width = 150 },
                new GridColumn { FieldName = "Kaynak", Visible = true, VisibleIndex = 1, Width = 170 },
                new GridColumn { FieldName = "Hedef", Visible = true, VisibleIndex = 2, Width = 170 },
                new GridColumn { FieldName = "Tutar", Visible = true, VisibleIndex = 3, Width = 110 },
                new GridColumn { FieldName = "Aciklama", Caption = "Açıklama", Visible = true, VisibleIndex = 4, Width = 280 } });
            foreach (GridColumn c in gridView1.Columns) c.OptionsColumn.AllowEdit = false;
            gridView1.Columns["Tarih"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            gridView1.Columns["Tarih"].DisplayFormat.FormatString = "dd.MM.yyyy HH:mm";
            gridView1.Columns["Tutar"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            gridView1.Columns["Tutar"].DisplayFormat.FormatString = "n2";
            gridView1.OptionsView.ShowGroupPanel = false;
            gridControl1.MainView = gridView1;
            gridControl1.ViewCollection.Add(gridView1);

            pnlAlt = new Panel { Dock = DockStyle.Bottom, Height = 64 };
            lblToplam = new Label { Dock = DockStyle.Fill, Font = new Font("Calibri", 16F, FontStyle.Bold), TextAlign = ContentAlignment.MiddleLeft };
            btnKapat = new SimpleButton { Dock = DockStyle.Right, Width = 150, Text = "KAPAT" };
            btnKapat.Click += btnKapat_Click;
            btnYeni = new SimpleButton { Dock = DockStyle.Right, Width = 180, Text = "KASA GİRİŞ/ÇIKIŞ" };
            btnYeni.Click += btnYeni_Click;
            pnlAlt.Controls.AddRange(new Control[] { lblToplam, btnYeni, btnKapat });

            Controls.Add(gridControl1);
            Controls.Add(pnlAlt);
            Controls.Add(pnlUst);
            Name = "frmListPosKasa";
            Text = "Kasa İşlemleri";
            ClientSize = new Size(920, 560);
            StartPosition = FormStartPosition.CenterScreen;
            Load += frmListPosKasa_Load;
        }
        #endregion
    }
}
