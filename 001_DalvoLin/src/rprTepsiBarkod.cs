/*
 * Fills a fixed-size label report from a TepsiBarkodModel and the shared Ayar settings, replacing
 * the sample texts InitializeComponent puts on each control. Header lines and date captions are
 * shown or hidden by setting values and model flags.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraReports.UI;
using Lib;

namespace DalvoLin
{
    public partial class rprTepsiBarkod : DevExpress.XtraReports.UI.XtraReport
    {
        public rprTepsiBarkod(TepsiBarkodModel md)
        {
            InitializeComponent();

            lblUretimTarihi.Text = md.UretimTarihi.ToString("dd.MM.yyyy");
            // An unset date formats as 01.01.0001, the DateTime default, so the label is cleared
            // instead.
            if (lblUretimTarihi.Text == "01.01.0001")
            {
                lblUretimTarihi.Text = "";
            }
            lblMiktarBirimli.Text = md.MiktarBirimli.ToUpper();
            lblSKT.Text = md.SonKullanimTarihi.ToString("dd.MM.yyyy");
            if (lblSKT.Text == "01.01.0001")
            {
                lblSKT.Text = "";
            }
            lblUrunAdi.Text = md.UrunAdi;
            xrBarkodBas.Text = md.Barkod;

            lblAdres1.Visible = (Ayar.Adres1 != "");
            lblAdres2.Visible = (Ayar.Adres2 != "");
            lblTelefon.Visible = (Ayar.Telefon != "");

            lblAdres1.Text = Ayar.Adres1;
            lblAdres2.Text = Ayar.Adres2;
            lblTelefon.Text = Ayar.Telefon;

            lblUretimTarihiBaslik.Visible = Ayar.TepsiKoli;
            lblSKTBaslik.Visible = Ayar.TepsiKoli;

            // UretimSakla overrides TepsiKoli, hiding both captions even when settings show them.
            if (md.UretimSakla)
            {
                lblUretimTarihiBaslik.Visible = false;
                lblSKTBaslik.Visible = false;
            }

            // Zero keeps the label hidden, so a zero-degree condition cannot be printed.
            if (md.SaklamaKosulu != 0)
            {
                lblSaklamaKosulu.Text = md.SaklamaKosulu.ToString() + " derecede saklayınız.";
                lblSaklamaKosulu.Visible = true;
            }

            lblSertifikaMetni.Text = Ayar.SertifikaMetni;
            if (Ayar.RaporLogo != "")
            {
                // A missing or unreadable logo file is only logged, and the designer's embedded
                // image stays.
                try
                {
                    pbLogo.Image = new Bitmap(Ayar.RaporLogo);
                }
                catch (Exception ex)
                {
                    Log.YazTxt("rprTepsiBarkod RaporLogo - " + ex.Message.ToString());
                }
            }
        }
    }
}
