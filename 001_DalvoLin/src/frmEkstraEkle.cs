/*
 * One small dialog serves several kinds of lookup record. The constructor picks the caption from
 * the kind, and Kaydet trims the text, inserts the matching record and tells an open product card
 * about it. Enter in the text box and the save button both go through Kaydet, which closes the
 * form itself on success. Escape and the cancel button close without saving. Kaydet returns false
 * and keeps the dialog open on empty text, a refused barcode, a non-positive insert result or a
 * logged exception.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Lib;

namespace DalvoLin
{
    /// <summary>
    /// Adds one unit, category, sub-category, VAT rate, printer or barcode from the product card and
    /// hands the new record back to the open card (frmUrun.EkleTetikle / barkodCek).
    /// </summary>
    public partial class frmEkstraEkle : Form
    {
        dbHelper db = new dbHelper();
        /// <summary>
        /// Chooses both the caption and the table the text is saved to.
        /// </summary>
        EkstraEkle tip;
        // The category of a new sub-category, or the product of a new barcode.
        int id = 0;

        public frmEkstraEkle(EkstraEkle _tip, int _id)
        {
            InitializeComponent();
            tip = _tip;
            id = _id;
            switch (tip)
            {
                case EkstraEkle.Birim: Text = lblAd.Text = "Birim"; break;
                case EkstraEkle.Kategori: Text = lblAd.Text = "Kategori"; break;
                case EkstraEkle.AltKategori: Text = lblAd.Text = "Alt Kategori"; break;
                // Only the VAT rate box filters keys through Devex.Int_KeyPress.
                case EkstraEkle.Kdv: Text = lblAd.Text = "KDV Oranı"; txtAd.KeyPress += Devex.Int_KeyPress; break;
                case EkstraEkle.Barkod: Text = lblAd.Text = "Barkod"; break;
                // Any kind not listed above is treated as a printer.
                default: Text = lblAd.Text = "Yazıcı"; break;
            }
        }

        private void btnKaydet_Click(object sender, EventArgs e)
        {
            Kaydet();
        }

        private void btnVazgec_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void txtAd_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return) Kaydet();
            if (e.KeyCode == Keys.Escape) Close();
        }

        public bool Kaydet()
        {
            try
            {
                string ad = txtAd.Text.Trim();
                // Text made only of spaces counts as empty, so "  " is refused, with the label's
                // text in the warning.
                if (ad == "")
                {
                    Msj.UyariGoster(lblAd.Text + " boş bırakılamaz!");
                    return false;
                }
                int eklenen = 0;
                // Copied so the default branch can report Yazici to the product card even when tip
                // holds another value.
                EkstraEkle tur = tip;
                switch (tip)
                {
                    case EkstraEkle.Birim:
                        eklenen = DB.EkleBirim(db.con(), new frBirim { Birim = ad, Aktif = true });
                        break;
                    case EkstraEkle.Kategori:
                        eklenen = DB.EkleKategori(db.con(), new frKategori { Kategori = ad, Aktif = true, VergiKateg = "" });
                        break;
                    case EkstraEkle.AltKategori:
                        eklenen = DB.EkleAltKategori(db.con(), new frAltKategori { AltKategori = ad, KategoriId = id, Aktif = true });
                        break;
                    case EkstraEkle.Kdv:
                        // The text is parsed as a whole number, so "18" stores 18. Text that does
                        // not convert throws and ends in the catch below, which logs it and
                        // returns false.
                        eklenen = DB.EkleKdv(db.con(), new frKdv { Oran = Convert.ToInt32(ad), Aktif = true });
                        break;
                    case EkstraEkle.Barkod:
                        // DB.EkleBarkod moves a barcode that exists to this product, so one of another
                        // product is refused here.
                        frUrun sahibi = VT.BarkodCek(db.con(), ad);
                        // Any product that BarkodCek returns for this text stops the save, with
                        // that product's name in the warning.
                        if (sahibi != null)
                        {
                            Msj.UyariGoster("Bu barkod " + sahibi.UrunAdi + " ürününde kayıtlı!");
                            return false;
                        }
                        eklenen = DB.EkleBarkod(db.con(), new frBarkod { Barkod = ad, UrunId = id });
                        break;
                    default:
                        tur = EkstraEkle.Yazici;
                        eklenen = DB.EkleYazici(db.con(), new frYazici { YaziciAdi = ad, Aktif = true });
                        break;
                }
                // A result of zero or less from the insert means nothing was added; the dialog
                // stays open.
                if (eklenen <= 0)
                {
                    Msj.HataGoster(Dil.BirSorunOlustu);
                    return false;
                }
                frmUrun f = (frmUrun)Application.OpenForms["frmUrun"];
                if (f != null)
                {
                    // A barcode makes the card reload its barcodes. Every other kind passes its
                    // kind and the value the insert returned to EkleTetikle.
                    if (tur == EkstraEkle.Barkod) f.barkodCek();
                    else f.EkleTetikle(tur, eklenen);
                }
                // Close runs before the return, so a caller gets true only after the dialog is
                // gone.
                Close();
                return true;
            }
            catch (Exception ex)
            {
                Log.Yzdb(db.con(), ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return false;
            }
        }
    }
}
