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
    /// The stock counts of a day (VT.Sayimlar) with the stock the program expected and the
    /// difference; a count is entered for a product through VT.SayimGir, the expected stock going
    /// with it as the old quantity.
    /// </summary>
    public class frmListStokSay : Form
    {
        dbHelper db = new dbHelper();
        public List<SayimRaporuModel> Liste { get; private set; } = new List<SayimRaporuModel>();

        public frmListStokSay()
        {
            InitializeComponent();
        }

        private void frmListStokSay_Load(object sender, EventArgs e)
        {
            Devex.Combo(cbbUrun, DoldurTipi.Urunler);
            ListeyiCek(DateTime.Today);
        }

        /// <summary>
        /// Lists the counts of the given day.
        /// </summary>
        public void ListeyiCek(DateTime gun)
        {
            dtTarih.Value = gun.Date;
            Liste = VT.Sayimlar(db.con(), gun.Date, gun.Date, Ayar.SubeId);
            gridControl1.DataSource = Liste;
        }

        private void btnSayimGir_Click(object sender, EventArgs e)
        {
            if (!(cbbUrun.SelectedValue is int urunId) || urunId == 0) return;
            Devex.TxtSifirYap(txtMiktar);
            if (!decimal.TryParse(txtMiktar.Text, out decimal miktar)) return;
            // The count is dated on the chosen day at the time it is entered.
            DateTime tarih = dtTarih.Value.Date.Add(DateTime.Now.TimeOfDay);
            StokModel stok = VT.ListStokSay(db.con(), tarih, 0, Ayar.SubeId, urunId).FirstOrDefault();
            VT.SayimGir(db.con(), tarih, stok?.EskiMiktar ?? 0, miktar, urunId, false, Ayar.SubeId);
            txtMiktar.Text = "";
            ListeyiCek(dtTarih.Value);
        }

        #region Tasarım
        private DevExpress.XtraGrid.GridControl gridControl1;
        private GridView gridView1;
        private DateTimePicker dtTarih;
        private ComboBox cbbUrun;
        private TextBox txtMiktar;

        static Label Baslik(string metin) => new Label { Text = metin, AutoSize = true, ForeColor = Color.WhiteSmoke, Margin = new Padding(8, 14, 3, 3) };

        private void InitializeComponent()
        {
            Font = new Font("Calibri", 11F);
            gridControl1 = BackElement.Izgara(out gridView1, "Tarih", "UrunAdi:Ürün", "Kategori", "Birim", "SayimMiktar:Sayılan", "Stok:Beklenen", "Fark");
            gridView1.Columns["Tarih"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            gridView1.Columns["Tarih"].DisplayFormat.FormatString = "dd.MM.yyyy HH:mm";
            dtTarih = new DateTimePicker { Width = 130, Format = DateTimePickerFormat.Short, Margin = new Padding(3, 10, 3, 3) };
            dtTarih.CloseUp += (s, e) => ListeyiCek(dtTarih.Value);
            cbbUrun = new ComboBox { Width = 260, DropDownStyle = ComboBoxStyle.DropDown, AutoCompleteMode = AutoCompleteMode.SuggestAppend,
                AutoCompleteSource = AutoCompleteSource.ListItems, Margin = new Padding(3, 10, 3, 3) };
            txtMiktar = new TextBox { Width = 90, Margin = new Padding(3, 10, 3, 3) };
            txtMiktar.KeyPress += Devex.Dec_KeyPress;
            txtMiktar.Click += (s, e) => Devex.TxtSec(s, e, txtMiktar);
            var pnlUst = BackElement.IslemPaneli(btnSayimGir_Click, null, null, dtTarih, Baslik("Ürün"), cbbUrun, Baslik("Sayılan"), txtMiktar);

            Controls.Add(gridControl1);
            Controls.Add(pnlUst);
            Name = "frmListStokSay";
            Text = "Sayım";
            ClientSize = new Size(900, 560);
            StartPosition = FormStartPosition.CenterScreen;
            Load += frmListStokSay_Load;
        }
        #endregion
    }
}
