using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Lib;

namespace DalvoLin
{
    /// <summary>
    /// Asks how many labels (and, where miktarSor, the quantity on each) and prints them for the
    /// label type the card's setting chose: Tepsi and Uretim a tray label (each a tray with its own
    /// "66" barcode), or with "Raf etiketi" ticked a shelf label; Mini and SekizXBes the small shelf
    /// labels; Ozel the user's own layout.
    /// </summary>
    public partial class frmBarkodMiktarSor : Form
    {
        dbHelper db = new dbHelper();
        string birim;
        TepsiBarkodModel md;
        bool miktarSor;
        int urunId, birimId;
        decimal fiyat;
        BarkodTipi tip;

        public frmBarkodMiktarSor(string _birim, TepsiBarkodModel _md, bool _miktarSor, int _urunId, int _birimId, decimal _fiyat, BarkodTipi _tip)
        {
            InitializeComponent();
            birim = _birim;
            md = _md;
            miktarSor = _miktarSor;
            urunId = _urunId;
            birimId = _birimId;
            fiyat = _fiyat;
            tip = _tip;
            lblUrun.Text = md.UrunAdi + Environment.NewLine + fiyat.ToString("n2") + " " + Devex.ParaSimge;
            lblMiktar.Visible = txtMiktar.Visible = miktarSor;
            lblBirim.Text = birim;
            chbRaf.Visible = tip == BarkodTipi.Tepsi || tip == BarkodTipi.Ozel;
            txtMiktar.KeyPress += Devex.Dec_KeyPress;
            txtSayi.KeyPress += Devex.Int_KeyPress;
        }

        private void btnYazdir_Click(object sender, EventArgs e)
        {
            if (Bas()) Close();
        }

        private void btnVazgec_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Prints the labels; false when the count or quantity is missing or printing failed.
        /// </summary>
        public bool Bas()
        {
            try
            {
                Devex.TxtSifirYap(txtSayi);
                Devex.TxtSifirYap(txtMiktar);
                int sayi = Convert.ToInt32(txtSayi.Text);
                decimal miktar = decimal.Parse(txtMiktar.Text);
                if (sayi <= 0 || (miktarSor && miktar <= 0))
                {
                    Msj.UyariGoster("Miktar ve etiket sayısını giriniz!");
                    return false;
                }
                md.Miktar = miktar;
                md.MiktarBirimli = miktarSor ? (miktar.ToString("n3").Replace(",000", "") + " " + (birim == "" ? md.Birim : birim)).Trim() : "";
                bool basildi;
                if ((tip == BarkodTipi.Tepsi && !chbRaf.Checked) || tip == BarkodTipi.Uretim)
                {
                    basildi = true;
                    for (int i = 0; i < sayi && basildi; i++) basildi = TepsiBas();
                }
                else
                {
                    // The shelf labels carry the product's own barcode.
                    var barkod = VT.ListBarkod(db.con(), urunId).FirstOrDefault();
                    RafEtiketBaski b = new RafEtiketBaski
                    {
                        UrunAdi = md.UrunAdi,
                        Birim = birim == "" ? md.Birim : birim,
                        Barkod = barkod == null ? "" : barkod.Barkod,
                        Fiyat = fiyat
                    };
                    if (tip == BarkodTipi.Ozel)
                        basildi = Yazdir.OzelBarkod(b, sayi, chbRaf.Checked) == sayi;
                    else
                    {
                        basildi = true;
                        for (int i = 0; i < sayi && basildi; i++)
                        {
                            if (tip == BarkodTipi.Mini) basildi = Yazdir.RafEtiketiMini(b);
                            else if (tip == BarkodTipi.SekizXBes) basildi = Yazdir.RafEtiketiSekizxBes(b);
                            else basildi = Yazdir.RafEtiketi(b);
                        }
                    }
                }
                if (!basildi) Msj.HataGoster("Etiket yazdırılamadı!");
                return basildi;
            }
            catch (Exception ex)
            {
                Log.Yzdb(db.con(), ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return false;
            }
        }

        // One tray: stored with the quantity, its barcode "66" and the tray's id in ten digits (the
        // sales and invoice screens read trays by it), then its label printed.
        bool TepsiBas()
        {
            frUrun u = VT.UrunBilgi(db.con(), urunId);
            frTepsi t = new frTepsi
            {
                UrunId = urunId,
                BirimId = birimId > 0 ? birimId : (u == null ? 0 : u.BirimId),
                Miktar = md.Miktar,
                Barkod = "",
                SKT = md.SonKullanimTarihi,
                DepoId = u != null && u.SatisDepoId > 0 ? u.SatisDepoId : 1,
                SubeId = Ayar.SubeId,
                Tarih = DateTime.Now
            };
            t.Id = DB.EkleTepsi(db.con(), t);
            if (t.Id == 0) return false;
            t.Barkod = "66" + t.Id.ToString("D10");
            DB.EkleTepsi(db.con(), t);
            md.BarkodNo = t.Id;
            md.Barkod = t.Barkod;
            return Yazdir.TepsiBarkod(md);
        }
    }
}
