/*
 * Handlers on the sales form that act on the lines of the current receipt (fisNo) and on the
 * shared static state of Ayar, Hugin and Genel. IslemGir is the common path for the fire,
 * production, stock count, barcode and shelf label buttons: each line of the receipt is passed to
 * the matching VT or BasTikla call, and only then is the receipt cleared and the grid and barcode
 * box reset. The toolbar handlers that open a list or report close any open form with the same
 * name first, so that form's list shows only one copy. A timer paints the device status boxes and
 * makes the customer label blink, and the click handlers on those boxes flip the same static flags
 * that the timer reads. QrMenuGonder builds a nested category, product, option and table model and
 * posts it with RestCek.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using System.Media;
using System.Drawing;
using System.Reflection;
using DevExpress.XtraReports.UI;
using Lib;
using DalvoLin;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using System.Security.Cryptography;
using DevExpress.XtraEditors;
using Bunifu.Framework.UI;

namespace DalvoLin
{
    public partial class frmSatis : Form
    {
        /// <summary>
        /// Static, so a single value is shared by every frmSatis instance in the process.
        /// </summary>
        public static bool InpBagli { get; set; }
        
        
        /// <summary>
        /// Returns true only when the outcome of the last line processed is true and the receipt
        /// clear then succeeds. Each line overwrites siparis, so with three lines where fire
        /// succeeds for the first two and fails for the third, the first two entries stay written,
        /// the receipt is kept and false is returned. An unrecognised tip leaves siparis false, so
        /// nothing is cleared.
        /// </summary>
        bool IslemGir(string tip)
        {
            try
            {
                bool siparis = false;
                // The rows for the current fisNo and Ayar.SubeId. An empty list skips all work and
                // falls through to return false without touching the UI.
                var urunler = VT.SatisBilgi(db.con(), fisNo, 0, Ayar.SubeId, false);
                if (urunler.Count>0)
                {
                    foreach (var item in urunler)
                    {
                        if (tip == "fire")
                        {
                            // Stamped with the current time and the quantity of the receipt line,
                            // not a fixed one.
                            siparis = VT.FireGir(db.con(), DateTime.Now, item.Miktar, item.UrunId, false, Ayar.SubeId);
                        }
                        if (tip == "uretim")
                        {
                            siparis = VT.UretimGir(db.con(), DateTime.Now, item.Miktar, item.UrunId, false, Ayar.SubeId);
                        }
                        // The product is looked up again so the label gets its name and shelf
                        // life. The expiry is today plus RafOmru days: RafOmru 3 on the 10th gives
                        // an expiry on the 13th.
                        if (tip == "barkod")
                        {
                            var urun = VT.UrunBilgi(db.con(), item.UrunId);
                            // If the product is not found, siparis keeps the value from the
                            // previous line.
                            if (urun != null)
                            {
                                TepsiBarkodModel bm = new TepsiBarkodModel();
                                bm.UretimTarihi = DateTime.Today;
                                bm.Birim = "";
                                bm.UrunAdi = urun.UrunAdi;
                                var skt = DateTime.Today.AddDays(urun.RafOmru);
                                bm.SonKullanimTarihi = skt;
                                // kg is the inverse of Tartim, so a product with Tartim false is
                                // printed with kg true.
                                var kg = !urun.Tartim;
                                // The sale price, a fixed 1 and the line quantity go to BasTikla.
                                // The last argument false marks this as a barcode rather than a
                                // shelf label.
                                siparis = BasTikla(bm, kg, urun.Id, item.SatisFiyat, 1, item.Miktar, false);
                            }
                        }
                        // Same label build as the barcode branch. The only difference is the true
                        // passed as the last BasTikla argument.
                        if (tip=="raf")
                        {
                            var urun = VT.UrunBilgi(db.con(), item.UrunId);
                            if (urun != null)
                            {
                                TepsiBarkodModel bm = new TepsiBarkodModel();
                                bm.UretimTarihi = DateTime.Today;
                                bm.Birim = "";
                                bm.UrunAdi = urun.UrunAdi;
                                var skt = DateTime.Today.AddDays(urun.RafOmru);
                                bm.SonKullanimTarihi = skt;
                                var kg = !urun.Tartim;
                                siparis = BasTikla(bm, kg, urun.Id, item.SatisFiyat, 1, item.Miktar, true);
                            }
                        }
                        // The count is entered only when at least one record of type 1 or type 2
                        // exists today for this product and branch. Otherwise siparis keeps its
                        // previous value.
                        if (tip == "sayim")
                        {
                            var sayimlar1 = VT.ListStokSay(db.con(), DateTime.Today, 1, Ayar.SubeId, item.UrunId, 0);
                            var sayimlar2 = VT.ListStokSay(db.con(), DateTime.Today, 2, Ayar.SubeId, item.UrunId, 0);
                            sayimlar1.AddRange(sayimlar2);
                            if (sayimlar1 != null)
                            {
                                if (sayimlar1.Count > 0)
                                {
                                    decimal eskiDepoMiktarı = 0;
                                    var buSayim = sayimlar1.FirstOrDefault();
                                    if (buSayim != null) eskiDepoMiktarı = buSayim.EskiMiktar;
                                    // The count is written with 0 and the receipt line quantity as
                                    // its two amounts.
                                    siparis = VT.SayimGir(db.con(), DateTime.Now, 0, item.Miktar, item.UrunId, false, Ayar.SubeId);
                                }
                            }
                        }
                    }
                    // FisMiktar with "Temizle" is called only after the loop, so the receipt is
                    // emptied once, after all lines have been handled.
                    if(siparis)
                    {
                        bool sil = VT.FisMiktar(db.con(), fisNo, "Temizle", 0);
                        if(sil)
                        {
                            SatisListele(0);
                            // Yenilen runs only if the refreshed grid has no rows left.
                            if(gridView1.RowCount == 0)Yenilen();
                            txtBarkod.Clear();
                            // The box is cleared and focused so the next scan goes straight into
                            // it.
                            txtBarkod.Focus();
                            return true;
                        }
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                // Entries written for earlier lines before the exception are not undone. The
                // caller just sees false.
                Log.Yzdb(db.con(), ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return false;
            }
        }
        /// <summary>
        /// Needs an open receipt (fisNo &gt; 0). On false no message is shown, because IslemGir
        /// only logs exceptions.
        /// </summary>
        private void bbtnFireyeAt_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (fisNo > 0)
            {
                Loader.Ac("Fire oluşturuluyor..","Lütfen Bekleyiniz..");
                var siparis = IslemGir("fire");
                // IslemGir catches its own exceptions, so this close is always reached once the
                // loader has opened.
                Loader.Kapat();
                if (siparis)
                {
                    Msj.BilgiGoster("İşlem tamamlandı.");
                }
            }
            else
            {
                Msj.UyariGoster("Fire oluşturulacak ürünleri satış ekranına eklemelisiniz!");
            }

        }
        /// <summary>
        /// Same flow as the fire button, with the "uretim" path of IslemGir.
        /// </summary>
        private void bbtnUretimeEkle_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (fisNo > 0)
            {
                Loader.Ac("Üretim oluşturuluyor..","Lütfen Bekleyiniz..");
                var siparis = IslemGir("uretim");
                Loader.Kapat();
                if (siparis)
                {
                    Msj.BilgiGoster("İşlem tamamlandı.");
                }
            }
            else
            {
                Msj.UyariGoster("Üretim girilecek ürünleri satış ekranına eklemelisiniz!");
            }
        }

        /// <summary>
        /// Same flow as the fire button, with the "sayim" path. Lines with no count record today
        /// are skipped inside IslemGir.
        /// </summary>
        private void bbtnSayimGir_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (fisNo > 0)
            {
                Loader.Ac("Sayım giriliyor..","Lütfen bekleyiniz..");
                var siparis = IslemGir("sayim");
                Loader.Kapat();
                if (siparis)
                {
                    Msj.BilgiGoster("İşlem tamamlandı.");
                }
            }
            else
            {
                Msj.UyariGoster("Sayım girilecek ürünleri satış ekranına eklemelisiniz!");
            }
        }

        /// <summary>
        /// Opens frmCariAra as a modal with true. Nothing is done here with its result.
        /// </summary>
        private void bbtnCariyeGonder_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (fisNo > 0)
            {
                frmCariAra f = new frmCariAra(true);
                f.ShowDialog();
            }
            else
            {
                Msj.UyariGoster("Gönderilecek ürünleri satış ekranına eklemelisiniz!");
            }
        }
        /// <summary>
        /// The lookup uses the form name in Application.OpenForms. An open copy is closed before a
        /// fresh one is shown, so this button leaves only one open.
        /// </summary>
        private void bbtnIslemListesi_ItemClick(object sender, ItemClickEventArgs e)
        {
            frmListPosIslem acik = (frmListPosIslem)Application.OpenForms["frmListPosIslem"];
            if (acik != null) acik.Close();
            frmListPosIslem frm = new frmListPosIslem();
            frm.Show();
        }
        /// <summary>
        /// Sends focus back to the barcode box so scanner input is not lost after the grid is
        /// clicked.
        /// </summary>
        private void gridView1_Click(object sender, EventArgs e)
        {
            txtBarkod.Focus();
        }

        /// <summary>
        /// Needs a selected customer. cariId 0 only shows a warning.
        /// </summary>
        private void lbtnCariEkstre_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (cariId == 0)
                Msj.UyariGoster("Cari seçiniz!");
            else
            {
                frmMiniEkstreOnizle acik = (frmMiniEkstreOnizle)Application.OpenForms["frmMiniEkstreOnizle"];
                if (acik != null) acik.Close();
                frmMiniEkstreOnizle frm = new frmMiniEkstreOnizle(cariId);
                frm.Show();
            }
        }
        /// <summary>
        /// Any listed character wipes the whole text, not just that character: "123a" becomes "".
        /// Characters not listed, such as digits or 'd', stay. Setting Text to "" raises
        /// TextChanged again, but the empty text matches nothing, so that call ends at once. Once
        /// one check has cleared the box, all later checks see empty text and do nothing.
        /// </summary>
        private void txtBarkod_TextChanged(object sender, EventArgs e)
        {
            if (txtBarkod.Text.Contains("+"))
            {
                txtBarkod.Text = "";
            }
            if (txtBarkod.Text.Contains("-"))
            {
                txtBarkod.Text = "";
            }
            if (txtBarkod.Text.Contains(","))
            {
                txtBarkod.Text = "";
            }
            if (txtBarkod.Text.Contains("K"))
            {
                txtBarkod.Text = "";
            }
            if (txtBarkod.Text.Contains("k"))
            {
                txtBarkod.Text = "";
            }
            if (txtBarkod.Text.Contains("F"))
            {
                txtBarkod.Text = "";
            }
            if (txtBarkod.Text.Contains("f"))
            {
                txtBarkod.Text = "";
            }
            if (txtBarkod.Text.Contains("A"))
            {
                txtBarkod.Text = "";
            }
            if (txtBarkod.Text.Contains("a"))
            {
                txtBarkod.Text = "";
            }
            if (txtBarkod.Text.Contains("b"))
            {
                txtBarkod.Text = "";
            }
            if (txtBarkod.Text.Contains("z"))
            {
                txtBarkod.Text = "";
            }
            if (txtBarkod.Text.Contains("Z"))
            {
                txtBarkod.Text = "";
            }
            if (txtBarkod.Text.Contains("k"))
            {
                txtBarkod.Text = "";
            }
            if (txtBarkod.Text.Contains("K"))
            {
                txtBarkod.Text = "";
            }
            if (txtBarkod.Text.Contains("y"))
            {
                txtBarkod.Text = "";
            }
            if (txtBarkod.Text.Contains("Y"))
            {
                txtBarkod.Text = "";
            }
            if (txtBarkod.Text.Contains("<"))
            {
                txtBarkod.Text = "";
            }
            if (txtBarkod.Text.Contains(">"))
            {
                txtBarkod.Text = "";
            }
            if (txtBarkod.Text.Contains("B"))
            {
                txtBarkod.Text = "";
            }
            if (txtBarkod.Text.Contains("c"))
            {
                txtBarkod.Text = "";
            }
            if (txtBarkod.Text.Contains("C"))
            {
                txtBarkod.Text = "";
            }
            if (txtBarkod.Text.Contains("*"))
            {
                txtBarkod.Text = "";
            }
            if (txtBarkod.Text.Contains("M"))
            {
                txtBarkod.Text = "";
            }
            if (txtBarkod.Text.Contains("m"))
            {
                txtBarkod.Text = "";
            }
            if (txtBarkod.Text.Contains("H"))
            {
                txtBarkod.Text = "";
            }
            if (txtBarkod.Text.Contains("h"))
            {
                txtBarkod.Text = "";
            }
            if (txtBarkod.Text.Contains("T"))
            {
                txtBarkod.Text = "";
            }
            if (txtBarkod.Text.Contains("t"))
            {
                txtBarkod.Text = "";
            }
            if (txtBarkod.Text.Contains("'"))
            {
                txtBarkod.Text = "";
            }
        }
        /// <summary>
        /// Every path returns false, and btnAlinan_Click ignores the result. alinanForParaustu is
        /// reset to 0 and the labels refreshed before any guard, so they are reset even with no
        /// receipt. The numeric pad opens only with an open receipt, at least one grid row and tt
        /// above zero.
        /// </summary>
        bool AlinanSec()
        {
            try
            {
                alinanForParaustu = 0;
                LabelTazele();
                if (fisNo > 0)
                {
                    txtBarkod.Focus();
                    if (gridView1.RowCount == 0) return false;
                    if (tt > 0)
                    {
                        // Modal with Numerik.Alinan, starting from the value just reset to 0.
                        frmNumerik frm = new frmNumerik(Numerik.Alinan, alinanForParaustu);
                        frm.ShowDialog();
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                Log.Yzdb(db.con(), ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return false;
            }
        }
        private void btnAlinan_Click(object sender, EventArgs e)
        {
            AlinanSec();
        }
        /// <summary>
        /// Only minimises the form; nothing else is closed or reset.
        /// </summary>
        private void pbMasaustu_Click(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Minimized;
        }

        /// <summary>
        /// "YZC" opens the drawer with the application start-up folder. Any value starting with
        /// "COM" uses the call with no arguments. Any other value does nothing. StartsWith is
        /// case-sensitive here, so "com3" does nothing too.
        /// </summary>
        private void bbtnCekmeceAc_ItemClick(object sender, ItemClickEventArgs e)
        {
            if(Ayar.CekmecePort == "YZC")
            {
                Cekmece.Ac(System.Windows.Forms.Application.StartupPath);
            }
            else
            {
                if (Ayar.CekmecePort.StartsWith("COM"))
                {
                    Cekmece.Ac();
                }
            }

        }

        /// <summary>
        /// Closes any open frmListPosKasa by name, then shows a new one.
        /// </summary>
        private void bbtnKasaIslemleri_ItemClick(object sender, ItemClickEventArgs e)
        {
            frmListPosKasa acik = (frmListPosKasa)Application.OpenForms["frmListPosKasa"];
            if (acik != null) acik.Close();
            frmListPosKasa frm = new frmListPosKasa();
            frm.Show();
        }
        /// <summary>
        /// Runs on each timer tick. The Hugin box is green when connected, dark orange when
        /// connected with Sahte set, and dark red when not connected, all only when Ayar.Hugin is
        /// on. Because this repaints on every tick, it overrides colours set by the click handlers
        /// below.
        /// </summary>
        private void tmrSaat_Tick(object sender, EventArgs e)
        {
            lblTarih.Text = DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss");
            if (Ayar.Hugin)
            {
                if (Hugin.Bagli)
                {
                    if (Hugin.Sahte)
                    {
                        pbHugin.BackColor = Color.DarkOrange;
                    }
                    else
                    {
                        pbHugin.BackColor = Color.Green;
                    }
                }
                else
                {
                    pbHugin.BackColor = Color.DarkRed;
                }
            }
            // Only the EAdisyonSahte flag is used here, not a connection state: dark orange when
            // set, otherwise green.
            if (Ayar.eFaturaTicari1)
            {
                if (Hugin.EAdisyonSahte)
                {
                    pbTicari1.BackColor = Color.DarkOrange;
                }
                else
                {
                    pbTicari1.BackColor = Color.Green;
                }
            }
            // While a customer is selected the label blinks: Transparent goes to Yellow, then
            // Aqua, then Yellow again. Any colour other than Transparent or Aqua goes to Aqua.
            // When cariId goes back to 0, the label keeps the colour of the last tick.
            if (cariId > 0)
            {
                if (lblCari.BackColor == Color.Transparent)
                {
                    lblCari.BackColor = Color.Yellow;
                }
                else
                {
                    if (lblCari.BackColor == Color.Aqua)
                    {
                        lblCari.BackColor = Color.Yellow;
                    }
                    else
                    {
                        lblCari.BackColor = Color.Aqua;
                    }
                }
            }
        }
        
        /// <summary>
        /// Not single-instance: each click opens another frmListFis with the current cariId.
        /// </summary>
        private void bbtnGelenTransferler_ItemClick(object sender, ItemClickEventArgs e)
        {
            frmListFis frm = new frmListFis(false, cariId, true, false);
            frm.Show();
        }
        /// <summary>
        /// After confirmation, each barcode from ListIhracatBarkodlar is handed to BarkodYakala one
        /// at a time. With 5 barcodes the loader shows "1/5" up to "5/5", and it is reopened and
        /// closed for each item.
        /// </summary>
        private void lblTarih_DoubleClick(object sender, EventArgs e)
        {
            var cv = Msj.Soru("İhracat barkodları satışa aktarılacak. Emin misin?");
            if (cv)
            {
                var barkodlar = VT.ListIhracatBarkodlar(db.con());
                var t = barkodlar.Count;
                var s = 1;
                foreach (var item in barkodlar)
                {
                    Loader.Ac(s.ToString() + "/" + t.ToString(), "İşleniyor...");
                    BarkodYakala(item);
                    Loader.Kapat();
                    s++;
                }
            }
        }
        /// <summary>
        /// Copies the label text into Genel on every change, so the customer display fields follow
        /// the form labels.
        /// </summary>
        private void lblToplam_TextChanged(object sender, EventArgs e)
        {
            Genel.MusteriEkraniToplam = lblToplam.Text;
        }

        /// <summary>
        /// Same mirroring for the discount text.
        /// </summary>
        private void lblIskonto_TextChanged(object sender, EventArgs e)
        {
            Genel.MusteriEkraniIsk = lblIskonto.Text;

        }

        /// <summary>
        /// Same mirroring for the amount text.
        /// </summary>
        private void lblTutar_TextChanged(object sender, EventArgs e)
        {
            Genel.MusteriEkraniTutar = lblTutar.Text;
        }
        /// <summary>
        /// Runs only when BarkodTipi is "Özel" and OzelBarkodDizayn is not empty. Any other setup,
        /// including "Özel" with an empty design, ends at the "settings missing" error. With no
        /// open receipt a warning is shown instead. After the user confirms, raf chooses the "raf"
        /// or "barkod" path of IslemGir.
        /// </summary>
        bool BarkodBas(bool raf)
        {
            try
            {
                if (Ayar.BarkodTipi == "Özel")
                {
                    if (!string.IsNullOrEmpty(Ayar.OzelBarkodDizayn))
                    {
                        if (fisNo > 0)
                        {
                            var cv = Msj.Soru("Satış listesindeki miktarlara göre barkod basılacaktır, kağıdınız ve yazıcınız hazır mı?");
                            // Declining the prompt returns false with no further message.
                            if (!cv)
                            {
                                return false;
                            }
                            if(raf)
                            {
                                return IslemGir("raf");
                            }
                            return IslemGir("barkod");
                        }
                        else
                        {
                            Msj.UyariGoster("Barkod basılacak ürünleri satış ekranına giriniz!");
                            return false;
                        }
                    }
                }
                Msj.HataGoster("Barkod ayarları yapılmamış");
                return false;
            }
            catch (Exception ex)
            {
                Log.Yzdb(db.con(), ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return false;
            }
        }
        /// <summary>
        /// The result is discarded. All feedback comes from the messages inside BarkodBas.
        /// </summary>
        private void bbtnBarkodBas_ItemClick(object sender, ItemClickEventArgs e)
        {
            var barBas = BarkodBas(false);
        }

        /// <summary>
        /// Same as the barcode button, but with raf true so the shelf label path is used.
        /// </summary>
        private void bbtnRafEtiketiBas_ItemClick(object sender, ItemClickEventArgs e)
        {
            var barBas = BarkodBas(true);
        }

        /// <summary>
        /// Reloads the stored category page with the saved syfKtgId, syfGelen and syfHizli.
        /// </summary>
        private void btnSag_Click(object sender, EventArgs e)
        {
            KategTikla(syfKtgId, syfGelen, syfHizli);
        }

        /// <summary>
        /// gerekenUrunSayisi and syf2 are reset before KategTikla runs, then the left button is
        /// hidden and the right one shown.
        /// </summary>
        private void btnSol_Click(object sender, EventArgs e)
        {
            gerekenUrunSayisi = 0;
            syf2 = false;
            KategTikla(syfKtgId, syfGelen, syfHizli);
            btnSol.Visible = false;
            btnSag.Visible = true;
        }
        /// <summary>
        /// Closes any open report form by name before opening a new one.
        /// </summary>
        private void lbtnPaketGonderimRaporu_ItemClick(object sender, ItemClickEventArgs e)
        {
            frmPaketGonderimRaporu acik = (frmPaketGonderimRaporu)Application.OpenForms["frmPaketGonderimRaporu"];
            if (acik != null) acik.Close();
            frmPaketGonderimRaporu frm = new frmPaketGonderimRaporu();
            frm.Show();
        }
        /// <summary>
        /// Same close-then-open pattern, but shown as a modal, so the sales form waits until it is
        /// closed.
        /// </summary>
        private void lbtnStoklar_ItemClick(object sender, ItemClickEventArgs e)
        {
            frmStoklarPos acik = (frmStoklarPos)Application.OpenForms["frmStoklarPos"];
            if (acik != null) acik.Close();
            frmStoklarPos frm = new frmStoklarPos();
            frm.ShowDialog();
        }
        /// <summary>
        /// Always returns a string for display: the non-empty service reply, a connection error
        /// text when the reply is null or empty, or "Hata : " plus the exception message. The first
        /// pass builds each category's product list. The second pass maps it to the mn models,
        /// filling only the Tr names and leaving the other language fields as empty strings.
        /// </summary>
        string QrMenuGonder()
        {
            try
            {
                var kategoriler = VT.KategDoldur(db.con());
                foreach (var item in kategoriler)
                {
                    var urunler = VT.KategUrunDoldur(db.con(), item.Id, false);
                    var altKateg = VT.AltKategDoldur(db.con(), new { KategId = item.Id });
                    foreach (var item1 in altKateg)
                    {
                        var altKategUrun = VT.AltKategUrunDoldur(db.con(), item1.Id);
                        // Products of subcategories are appended to the list returned for the
                        // parent category, so they appear under the parent in the payload.
                        urunler.AddRange(altKategUrun);
                    }
                    item.Urunler = urunler;
                }
                var ls = new List<mnKategori>();
                foreach (var item in kategoriler)
                {
                    var ktg = new mnKategori
                    {
                        AdTr = item.Kategori,
                        EpId = item.Id,
                        AdAz = "",
                        Ad = "",
                        AdAr = "",
                        AdEng = "",
                        AdRu = "",
                        EpData = db.con().Database,
                        Resim = "",
                        SiraNo = item.SiraNo
                    };
                    var ls1 = new List<mnUrun>();
                    foreach (var item1 in item.Urunler)
                    {
                        // Products with TezgahFiyat 0 or QRGorunmesin set are left out. Of three
                        // products where one costs 0 and one is hidden, only one is sent. A
                        // category whose products are all filtered still goes out with an empty
                        // list.
                        if (item1.TezgahFiyat == 0) continue;
                        if (item1.QRGorunmesin) continue;
                        var ur = new mnUrun
                        {
                            AdTr = item1.UrunAdi,
                            EpId = item1.Id,
                            Fiyat = item1.TezgahFiyat,
                            AciklamaTr = item1.Icindekiler=="" ? item1.QRAciklama : item1.Icindekiler,
                            AdAr = "",
                            Ad = "",
                            AciklamaRu = "",
                            AciklamaEng = "",
                            AciklamaAr = "",
                            AciklamaAz = "",
                            SiraNo = item1.SiraNo,
                            Aciklama = "",
                            AdAz = "",
                            AdEng = "",
                            AdRu = "",
                            Resim = ""
                        };
                        // Each option goes out with SiraNo 0, whatever order VT.IlaveByUrunId
                        // returns.
                        var ops = VT.IlaveByUrunId(db.con(), item1.Id);
                        var ls2 = new List<mnOpsiyon>();
                        foreach (var item2 in ops)
                        {
                            var op = new mnOpsiyon
                            {
                                AdTr = item2.IlaveAdi,
                                EpOpsiyonId = item2.Id,
                                EpUrunId = item2.UrunId,
                                Fiyat = item2.Fiyat,
                                Ad = "",
                                AdAr = "",
                                AdAz = "",
                                AdEng = "",
                                AdRu = "",
                                SiraNo = 0
                            };
                            ls2.Add(op);
                        }
                        ur.ListeOpsiyon = ls2;
                        ls1.Add(ur);
                    }
                    ktg.ListeUrun = ls1;
                    ls.Add(ktg);
                }
                // Tables are sent with their id, name and hall name only.
                var masalar = VT.ListMasaForMn(db.con());
                var ls3 = new List<mnMasa>();
                foreach (var item in masalar)
                {
                    var ms = new mnMasa
                    {
                        EpId = item.Id,
                        Masa = item.Masa,
                        Salon = item.SalonAdi
                    };
                    ls3.Add(ms);
                }
                var model = new MenuGuncelleModel();
                model.FirmaId = Ayar.MenuFirmaId;
                // The same db.con().Database value is also set as EpData on every category.
                model.EpDataAdi = db.con().Database;
                model.ListeKategori = ls;
                model.ListeMasa = ls3;
                var result = RestCek.QrMenuGuncelle(model);
                if (!string.IsNullOrEmpty(result))
                {
                    // Only non-empty replies are written to the text log.
                    Log.YazTxt("rest sonuuc : "+result);
                    return result;
                }
                else
                {
                    return "Hata : İnternet bağlantınızı kontrol ediniz";
                }
            }
            catch (Exception ex)
            {
                Log.Yzdb(db.con(), ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return "Hata : "+ex.Message.ToString();
            }
        }
        /// <summary>
        /// Does nothing when MenuFirmaId is 0 or less. Otherwise the returned string, success or
        /// error, is shown as-is before the loader is closed.
        /// </summary>
        private void btnQrListesi_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (Ayar.MenuFirmaId>0)
            {
                Loader.Ac("Bekleyin","Güncelleniyor");
                var res = QrMenuGonder();
                Msj.BilgiGoster(res);
                Loader.Kapat();
            }
        }

        /// <summary>
        /// Runs only when Ayar.Hugin is on. The string returned by the device call is shown as a
        /// warning whatever the outcome. The close, Z and X buttons below follow the same pattern.
        /// </summary>
        private void btnHuginBelgeIptal_ItemClick(object sender, ItemClickEventArgs e)
        {
            if(Ayar.Hugin)
            {
                Loader.Ac("Belge", "İptal ediliyor..");
                var res = Hugin.BelgeIptal();
                Loader.Kapat();
                Msj.UyariGoster(res);
            }
        }

        /// <summary>
        /// Same pattern, with BelgeKapat.
        /// </summary>
        private void btnHuginBelgeKapat_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (Ayar.Hugin)
            {
                Loader.Ac("Belge", "Kapatılıyor..");
                var res = Hugin.BelgeKapat();
                Loader.Kapat();
                Msj.UyariGoster(res);
            }
        }

        /// <summary>
        /// Same pattern, with ZRapor.
        /// </summary>
        private void btnHuginZ_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (Ayar.Hugin)
            {
                Loader.Ac("Z", "alınıyor..");
                var res = Hugin.ZRapor();
                Loader.Kapat();
                Msj.UyariGoster(res);
            }
        }

        /// <summary>
        /// Same pattern, with XRapor.
        /// </summary>
        private void btnHuginX_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (Ayar.Hugin)
            {
                Loader.Ac("X","alınıyor..");
                var res = Hugin.XRapor();
                Loader.Kapat();
                Msj.UyariGoster(res);
            }
        }

        /// <summary>
        /// Flips the static Hugin.Sahte flag and repaints the box at once. Without Pavo the colour
        /// also depends on Bagli, matching the timer. With Pavo, Bagli is ignored here, but the
        /// next timer tick repaints from Bagli whenever Ayar.Hugin is on.
        /// </summary>
        private void pbHugin_Click(object sender, EventArgs e)
        {
            if(!Ayar.Pavo)
            {
                Hugin.Sahte = !Hugin.Sahte;
                if (Hugin.Bagli)
                {
                    if (Hugin.Sahte)
                    {
                        pbHugin.BackColor = Color.DarkOrange;
                    }
                    else
                    {
                        pbHugin.BackColor = Color.Green;
                    }
                }
                else
                {
                    pbHugin.BackColor = Color.DarkRed;
                }
            }
            else
            {
                Hugin.Sahte = !Hugin.Sahte;
                if (Hugin.Sahte)
                {
                    pbHugin.BackColor = Color.DarkOrange;
                }
                else
                {
                    pbHugin.BackColor = Color.Green;
                }
            }
        }

        /// <summary>
        /// Flips EAdisyonSahte and repaints at once. The timer repaints the same box on each tick
        /// while eFaturaTicari1 is on.
        /// </summary>
        private void pbTicari1_Click(object sender, EventArgs e)
        {
            Hugin.EAdisyonSahte = !Hugin.EAdisyonSahte;
            if (Hugin.EAdisyonSahte)
            {
                pbTicari1.BackColor = Color.DarkOrange;
            }
            else
            {
                pbTicari1.BackColor = Color.Green;
            }
        }

        /// <summary>
        /// The components container is disposed only on an explicit dispose, not from a finaliser.
        /// The base form is disposed in every case.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
