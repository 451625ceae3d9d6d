using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace DalvoLin
{
    partial class frmListUrun
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.pnlUst = new Panel { Dock = DockStyle.Top, Height = 44 };
            this.btnYeni = new SimpleButton { Text = "Yeni", Location = new Point(10, 8), Size = new Size(90, 28) };
            this.btnDuzenle = new SimpleButton { Text = "Düzenle", Location = new Point(106, 8), Size = new Size(90, 28) };
            this.btnSil = new SimpleButton { Text = "Sil", Location = new Point(202, 8), Size = new Size(90, 28) };
            this.rgAktif = new RadioGroup { Location = new Point(310, 8), Size = new Size(260, 28) };
            this.gridControl1 = new GridControl { Dock = DockStyle.Fill };
            this.gridView1 = new GridView();
            this.colId = new GridColumn { FieldName = "Id", Name = "colId", Visible = false };
            this.colUrunKodu = new GridColumn { FieldName = "UrunKodu", Caption = "Kod", Visible = true, Width = 80 };
            this.colUrunAdi = new GridColumn { FieldName = "UrunAdi", Caption = "Ürün Adı", Visible = true, Width = 220 };
            this.colKategori = new GridColumn { FieldName = "Kategori", Caption = "Kategori", Visible = true, Width = 120 };
            this.colAltKategori = new GridColumn { FieldName = "AltKategori", Caption = "Alt Kategori", Visible = true, Width = 120 };
            this.colBirim = new GridColumn { FieldName = "Birim", Caption = "Birim", Visible = true, Width = 60 };
            this.colTezgahFiyat = new GridColumn { FieldName = "TezgahFiyat", Caption = "Tezgah", Visible = true, Width = 70 };
            this.colMasaFiyat = new GridColumn { FieldName = "MasaFiyat", Caption = "Masa", Visible = true, Width = 70 };
            this.colPaketFiyat = new GridColumn { FieldName = "PaketFiyat", Caption = "Paket", Visible = true, Width = 70 };
            this.colKdvOran = new GridColumn { FieldName = "KdvOran", Caption = "KDV", Visible = true, Width = 45 };
            this.colStok = new GridColumn { FieldName = "Stok", Caption = "Stok", Visible = true, Width = 70 };
            this.SuspendLayout();
            this.rgAktif.Properties.ItemsLayout = RadioGroupItemsLayout.Flow;
            this.rgAktif.Properties.Items.AddRange(new[] { new RadioGroupItem(1, "Aktif"), new RadioGroupItem(2, "Pasif"), new RadioGroupItem(0, "Tümü") });
            this.rgAktif.SelectedIndexChanged += new System.EventHandler(this.rgAktif_SelectedIndexChanged);
            this.btnYeni.Click += new System.EventHandler(this.btnYeni_Click);
            this.btnDuzenle.Click += new System.EventHandler(this.btnDuzenle_Click);
            this.btnSil.Click += new System.EventHandler(this.btnSil_Click);
            this.pnlUst.Controls.AddRange(new Control[] { this.btnYeni, this.btnDuzenle, this.btnSil, this.rgAktif });
            foreach (var c in new[] { this.colTezgahFiyat, this.colMasaFiyat, this.colPaketFiyat, this.colStok })
            {
                c.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                c.DisplayFormat.FormatString = "n2";
            }
            this.gridControl1.MainView = this.gridView1;
            this.gridView1.Columns.AddRange(new GridColumn[] { this.colId, this.colUrunKodu, this.colUrunAdi, this.colKategori, this.colAltKategori,
                this.colBirim, this.colTezgahFiyat, this.colMasaFiyat, this.colPaketFiyat, this.colKdvOran, this.colStok });
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.OptionsView.ShowAutoFilterRow = true;
            this.gridView1.DoubleClick += new System.EventHandler(this.gridView1_DoubleClick);
            this.ClientSize = new Size(960, 560);
            this.Controls.Add(this.gridControl1);
            this.Controls.Add(this.pnlUst);
            this.Name = "frmListUrun";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Ürünler";
            this.Load += new System.EventHandler(this.frmListUrun_Load);
            this.ResumeLayout(false);
        }

        private Panel pnlUst;
        private SimpleButton btnYeni, btnDuzenle, btnSil;
        private RadioGroup rgAktif;
        private GridControl gridControl1;
        private GridView gridView1;
        private GridColumn colId, colUrunKodu, colUrunAdi, colKategori, colAltKategori, colBirim, colTezgahFiyat, colMasaFiyat, colPaketFiyat, colKdvOran, colStok;
    }
}
