/*
 * Shows one customer's name and signed balance, and sends a chosen date range and a product-detail
 * flag to Yazdir.CariEkstreMini. The constructor only stores the id. Load fills the pickers and
 * labels, and the preview button reads the pickers at click time.
 */
using DevExpress.XtraEditors;
using Lib;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DalvoLin
{
    /// <summary>
    /// A customer's mini statement: his balance, and the statement of the chosen period shown
    /// through Yazdir.CariEkstreMini on the receipt printer.
    /// </summary>
    public class frmMiniEkstreOnizle : Form
    {
        dbHelper db = new dbHelper();
        int cariId;
        public frCari Cari { get; private set; }

        public frmMiniEkstreOnizle(int _cariId)
        {
            InitializeComponent();
            cariId = _cariId;
        }

        private void frmMiniEkstreOnizle_Load(object sender, EventArgs e)
        {
            // The month so far, as on the statement screens.
            dtBas.Value = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            dtBit.Value = DateTime.Today;
            // The end bound is midnight after today, which is one day past dtBit's default. The
            // customer is looked up again on every load.
            Cari = VT.CariBilgiBakiyeli(db.con(), cariId, Tarih.Ezel(), DateTime.Today.AddDays(1));
            // When no customer comes back, the labels stay blank, but the preview button still
            // runs with the stored id.
            if (Cari == null) return;
            lblCari.Text = Cari.Ad;
            // A positive balance is labelled Borçlu and a negative one Alacaklı, and the figure is
            // shown without its sign. For example, -250 shows as (Alacaklı) 250 to two decimals,
            // followed by the currency symbol.
            lblBakiye.Text = Cari.Bakiye == 0 ? "Borç/Alacak yoktur" :
                (Cari.Bakiye > 0 ? "(Borçlu) " : "(Alacaklı) ") + Math.Abs(Cari.Bakiye).ToString("n2") + " " + Devex.ParaSimge;
        }

        private void btnOnizle_Click(object sender, EventArgs e)
        {
            Yazdir.CariEkstreMini(cariId, dtBas.Value.Date, dtBit.Value.Date, chbUrunDetay.Checked);
        }

        private void btnKapat_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #region Tasarım
        private Label lblCari, lblBakiye, label1, label2;
        private DateTimePicker dtBas, dtBit;
        private CheckBox chbUrunDetay;
        private SimpleButton btnOnizle, btnKapat;

        private void InitializeComponent()
        {
            var yazi = new Font("Calibri", 14F);
            lblCari = new Label { Location = new Point(12, 12), Size = new Size(420, 30), Font = new Font("Calibri", 18F, FontStyle.Bold) };
            lblBakiye = new Label { Location = new Point(12, 46), Size = new Size(420, 30), Font = yazi, ForeColor = Color.Firebrick };
            label1 = new Label { Location = new Point(12, 92), Size = new Size(100, 28), Font = yazi, Text = "Başlangıç" };
            dtBas = new DateTimePicker { Format = DateTimePickerFormat.Short, Location = new Point(120, 90), Size = new Size(200, 28), Font = yazi };
            label2 = new Label { Location = new Point(12, 130), Size = new Size(100, 28), Font = yazi, Text = "Bitiş" };
            dtBit = new DateTimePicker { Format = DateTimePickerFormat.Short, Location = new Point(120, 128), Size = new Size(200, 28), Font = yazi };
            chbUrunDetay = new CheckBox { Location = new Point(120, 166), Size = new Size(250, 28), Font = yazi, Text = "Ürün detayları" };
            btnOnizle = new SimpleButton { Location = new Point(120, 206), Size = new Size(150, 56), Text = "ÖNİZLE" };
            btnOnizle.Click += btnOnizle_Click;
            btnKapat = new SimpleButton { Location = new Point(282, 206), Size = new Size(150, 56), Text = "KAPAT" };
            btnKapat.Click += btnKapat_Click;
            Controls.AddRange(new Control[] { lblCari, lblBakiye, label1, dtBas, label2, dtBit, chbUrunDetay, btnOnizle, btnKapat });
            Name = "frmMiniEkstreOnizle";
            Text = "Mini Ekstre";
            ClientSize = new Size(450, 276);
            StartPosition = FormStartPosition.CenterScreen;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Load += frmMiniEkstreOnizle_Load;
        }
        #endregion
    }
}
