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
    /// The accounts of one type (suppliers, customers, dealers) with their balances
    /// (sp_ListCariYeni); accounts are added, edited and deleted from here, and the focused
    /// account's statements printed for a period.
    /// </summary>
    public class frmListCari : Form
    {
        dbHelper db = new dbHelper();
        int tip;
        public List<frCari> Liste { get; private set; } = new List<frCari>();

        public frmListCari(int tip)
        {
            InitializeComponent();
            this.tip = tip;
        }

        private void frmListCari_Load(object sender, EventArgs e)
        {
            dtBas.Value = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            dtBit.Value = DateTime.Today;
            Devex.DevexDuzenYukle(gridView1, "ListCari");
            Listele();
        }

        public void Listele()
        {
            Liste = VT.ListCari(db.con(), tip, chbPasif.Checked ? 0 : 1, true);
            gridControl1.DataSource = Liste;
            lblToplam.Text = "Borç : " + Liste.Sum(u => u.BorcBakiye).ToString("n2") + "   Alacak : " + Liste.Sum(u => u.AlacakBakiye).ToString("n2")
                + "   Bakiye : " + Liste.Sum(u => u.Bakiye).ToString("n2");
        }

        int SeciliId() => gridView1.RowCount == 0 ? 0 : Convert.ToInt32(gridView1.GetFocusedRowCellValue("Id"));

        private void btnYeni_Click(object sender, EventArgs e)
        {
            using (frmCari f = new frmCari(0, "", tip, false, false))
                f.ShowDialog();
            Listele();
        }

        private void btnDuzenle_Click(object sender, EventArgs e)
        {
            int id = SeciliId();
            if (id == 0) return;
            using (frmCari f = new frmCari(id, Convert.ToString(gridView1.GetFocusedRowCellValue("Ad")), tip, false, false))
                f.ShowDialog();
            Listele();
        }

        // Sil.Cari deletes the account with its movements in this branch.
        private void btnSil_Click(object sender, EventArgs e)
        {
            int id = SeciliId();
            if (id == 0) return;
            if (!Msj.Soru(gridView1.GetFocusedRowCellValue("Ad") + " ve bu şubedeki tüm hareketleri silinsin mi?")) return;
            Sil.Cari(db.con(), id);
            Listele();
        }

        private void btnEkstre_Click(object sender, EventArgs e)
        {
            if (SeciliId() > 0) Yazdir.CariEkstre(SeciliId(), dtBas.Value.Date, dtBit.Value.Date);
        }

        private void btnMiniEkstre_Click(object sender, EventArgs e)
        {
            if (SeciliId() > 0) Yazdir.CariEkstreMini(SeciliId(), dtBas.Value.Date, dtBit.Value.Date, true);
        }

        private void btnFaturaliEkstre_Click(object sender, EventArgs e)
        {
            if (SeciliId() > 0) Yazdir.CariFaturaliEkstre(SeciliId(), dtBas.Value.Date, dtBit.Value.Date);
        }

        private void btnGunlukEkstre_Click(object sender, EventArgs e)
        {
            if (SeciliId() > 0) Yazdir.CariGunlukEkstre(SeciliId(), dtBas.Value.Date, dtBit.Value.Date);
        }

        #region Tasarım
        private DevExpress.XtraGrid.GridControl gridControl1;
        private GridView gridView1;
        private CheckBox chbPasif;
        private DateTimePicker dtBas, dtBit;
        private Label lblToplam;

        static DevExpress.XtraEditors.SimpleButton Dugme(string metin, EventHandler olay)
        {
            var b = new DevExpress.XtraEditors.SimpleButton { Text = metin, Size = new Size(130, 40) };
            b.Click += olay;
            return b;
        }

        private void InitializeComponent()
        {
            Font = new Font("Calibri", 11F);
            gridControl1 = BackElement.Izgara(out gridView1, "Id", "Kod", "Ad:Cari Adı", "Unvan:Ünvan", "Gsm1:Gsm", "Il:İl", "UstCariAdi:Ana Bayi",
                "BorcBakiye:Borç", "AlacakBakiye:Alacak", "Bakiye");
            foreach (string alan in new[] { "BorcBakiye", "AlacakBakiye", "Bakiye" })
            {
                gridView1.Columns[alan].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                gridView1.Columns[alan].DisplayFormat.FormatString = "n2";
            }
            gridView1.DoubleClick += btnDuzenle_Click;
            chbPasif = new CheckBox { Text = "Pasifler de", ForeColor = Color.WhiteSmoke, AutoSize = true, Margin = new Padding(10, 14, 3, 3) };
            chbPasif.CheckedChanged += (s, e) => Listele();
            var pnlUst = BackElement.IslemPaneli(btnYeni_Click, btnDuzenle_Click, btnSil_Click, chbPasif);

            dtBas = new DateTimePicker { Width = 130, Format = DateTimePickerFormat.Short, Margin = new Padding(3, 10, 3, 3) };
            dtBit = new DateTimePicker { Width = 130, Format = DateTimePickerFormat.Short, Margin = new Padding(3, 10, 3, 3) };
            lblToplam = new Label { AutoSize = true, Font = new Font("Calibri", 13F, FontStyle.Bold), Margin = new Padding(10, 14, 3, 3) };
            var pnlAlt = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 52, Padding = new Padding(5) };
            pnlAlt.Controls.AddRange(new Control[] { dtBas, dtBit, Dugme("Ekstre", btnEkstre_Click), Dugme("Mini Ekstre", btnMiniEkstre_Click),
                Dugme("Faturalı Ekstre", btnFaturaliEkstre_Click), Dugme("Günlük Ekstre", btnGunlukEkstre_Click), lblToplam });

            Controls.Add(gridControl1);
            Controls.Add(pnlAlt);
            Controls.Add(pnlUst);
            Name = "frmListCari";
            Text = "Cariler";
            ClientSize = new Size(1000, 600);
            StartPosition = FormStartPosition.CenterScreen;
            Load += frmListCari_Load;
            FormClosed += (s, e) => Devex.DevexDuzenKaydet(gridView1, "ListCari");
        }
        #endregion
    }
}
