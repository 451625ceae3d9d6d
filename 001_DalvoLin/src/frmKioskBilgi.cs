using Lib;
using System;
using System.Windows.Forms;

namespace DalvoLin
{
    /// <summary>
    /// Information on a ticket line's product: name, price, when and by whom it was entered, its
    /// note and extras, and the stock. The product can be edited from here (frmKioskUrun closes
    /// this popup when it opens).
    /// </summary>
    public partial class frmKioskBilgi : Form
    {
        int urunId = 0;

        public frmKioskBilgi(int _urunId, string urunAdi, string fiyat, string tarih, string garson, string aciklama, string ilaveler, string stok)
        {
            InitializeComponent();
            urunId = _urunId;
            lblUrunAdi.Text = urunAdi;
            lblFiyat.Text = fiyat;
            lblTarih.Text = tarih;
            lblGarson.Text = garson;
            lblAciklama.Text = aciklama;
            lblIlaveler.Text = ilaveler;
            lblStok.Text = stok;
        }

        private void frmKioskBilgi_Load(object sender, EventArgs e)
        {
            btnDuzenle.Visible = Yetki.SatisEkranindaUrunDuzenle;
        }

        private void btnDuzenle_Click(object sender, EventArgs e)
        {
            frmKioskUrun f = new frmKioskUrun(urunId);
            f.ShowDialog();
        }

        private void btnKapat_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
