/*
 * Runs the sale screen's category, subcategory and product button panels, the total and header
 * labels, the role-based button visibility, and the grid of lines for the current receipt. All of
 * it works on shared form state: fisNo, masaId, paketFisId and cariId fix the sale context, and
 * tpl, isk and tt hold the last computed totals. A category click goes through btnKateg_Click to
 * KategTikla, which highlights the button, fills subcategories with AltKategDoldur and lays out
 * products priced by UrunFiyatSec. SatisListeleQr binds the receipt lines, caches them in
 * Genel.SatisList and ends with LabelTazele, which reads that cache to rebuild the totals. Most
 * methods catch exceptions, log them through Log.Yzdb and return false.
 */
using System;
using System.Reflection;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Lib;
using DalvoLin.Properties;
using DevExpress.XtraEditors;
using System.Management;
using Printing = System.Drawing;
using System.Drawing.Drawing2D;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Repository;

namespace DalvoLin
{
    public partial class frmSatis : Form
    {
        /// <summary>
        /// Opens radialMenu1 as a popup at the point Devex.Konumla gives. It returns true even when
        /// the menu is null, and returns false only after an exception has been logged.
        /// </summary>
        private bool MenuYerlestir()
        {
            try
            {
                if (radialMenu1 != null)
                {
                    radialMenu1.ShowPopup(Devex.Konumla());
                }

                return true;
            }
            catch (Exception ex)
            {
                Log.Yzdb(db.con(), ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return false;
            }


        }

        /// <summary>
        /// Puts focus in the barcode box as soon as the form is first shown, so scanner input lands
        /// there.
        /// </summary>
        private void frmSatis_Shown(object sender, EventArgs e)
        {
            txtBarkod.Focus();
        }

        /// <summary>
        /// Acts only for a table sale that has no receipt yet (masaId &gt; 0 and fisNo == 0). It
        /// opens a receipt with VT.YeniFis, stores sayi in kuver and sells the product from
        /// Bilgi.KuverUrun with quantity sayi. It returns false when there is no table, when a
        /// receipt already exists or when no product is found. In that last case fisNo and kuver
        /// are already set.
        /// </summary>
        public bool KuverYakala(int sayi)
        {
            try
            {
                if (masaId > 0 && fisNo == 0)
                {
                    fisNo = VT.YeniFis(db.con());
                    kuver = sayi;

                    // For sayi = 4 the line description reads "KUVER (4) Kişi".
                    string yazi = "KUVER (" + sayi.ToString() + ") Kişi";
                    frUrun u = Bilgi.KuverUrun(db.con());

                    if (u != null)
                    {
                        decimal fyt = UrunFiyatSec(u);
                        // The line is recorded with Miktar = sayi and u.TezgahFiyat as its price.
                        // The property names of this anonymous object are what VT.Sat receives.
                        var url = new { UrunId = u.Id, Fiyat = u.TezgahFiyat, FisNo = fisNo, MasaId = masaId, KullaniciId = Login.KullaniciId, Ikram = false, Miktar = sayi, Aciklama = yazi, SubeId = Ayar.SubeId };
                        int sonuc = VT.Sat(db.con(), url);
                        // Reloads the grid and labels for the receipt that was just opened.
                        SatisListele(fisNo);

                        return true;
                    }
                    return false;
                }
                return false;
            }
            catch (Exception ex)
            {
                Log.Yzdb(db.con(), ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return false;
            }
        }

        /// <summary>
        /// For Devex.Yetki == 4 this hides the payment, cash, lock, package and menu controls and
        /// the barcode box. It also shrinks pnlTutar to lblTutar's height plus 15 px. The Beklet
        /// button is hidden only when Ayar.BekletButonuGorunur is false.
        /// </summary>
        private void YetkiKontrol()
        {
            if (Devex.Yetki == 4)
            {
                btnHesap.Visible = false;
                sepHesap.Visible = false;
                btnNakit.Visible = false;
                sepNakit.Visible = false;
                pnlDigitalBackUst.Visible = false;
                txtBarkod.Visible = false;
                pnlTutar.Height = lblTutar.Height + 15;

                btnKilitle.Visible = false;
                sepKilitle.Visible = false;
                if (!Ayar.BekletButonuGorunur)
                {
                    btnBeklet.Visible = false;
                    sepBeklet.Visible = false;
                }
                btnPaket.Visible = false;
                sepPaket.Visible = false;

                sepMenu.Visible = false;
                btnMenu.Visible = false;
                sepMenuRight.Visible = false;
                pnlSolAltMenu2.Visible = false;
            }
            // Runs after the level check, so a user with HesapAlabilir gets the payment and cash
            // buttons and their separators back even at level 4.
            if (Login.Kullanicim.HesapAlabilir)
            {
                btnHesap.Visible = Login.Kullanicim.HesapAlabilir;
                btnNakit.Visible = Login.Kullanicim.HesapAlabilir;
                sepHesap.Visible = Login.Kullanicim.HesapAlabilir;
                sepNakit.Visible = Login.Kullanicim.HesapAlabilir;
            }
        }

        /// <summary>
        /// Shows Tem.TartimTutar added to the current payable total tt. For example, 12.50 plus a
        /// tt of 30.00 shows 42.50 in n2 format. It then asks an open customer display form to
        /// refresh its own labels, and it always returns true.
        /// </summary>
        public bool TeraziTutarEkle(decimal tutar)
        {
            decimal sonuc = Tem.TartimTutar + tt;
            lblTutar.Text = $"{Dil.Tutar} : " + sonuc.ToString("n2");

            var ekran = (frmMusteriEkrani)System.Windows.Forms.Application.OpenForms["frmMusteriEkrani"];
            if (ekran != null)
            {
                ekran.LabelTazele();
            }
            return true;
        }

        /// <summary>
        /// Rebuilds the header and total labels for masaId and fisNo. It writes the fields tpl, isk
        /// and tt, which TeraziTutarEkle later reads.
        /// </summary>
        private bool LabelTazele()
        {
            try
            {

                txtBarkod.Focus();
                if (Ayar.Subem != null)
                {
                    if (!string.IsNullOrEmpty(Login.Kullanici))
                    {
                        lblKullanici.Text = Ayar.Subem != null ? Ayar.Subem.Ad : "-" + Login.Kullanici;
                    }
                }

                // The table and salon labels and their separators are shown only when VT.MasaBilgi
                // returns a record for masaId.
                var mBilgi = VT.MasaBilgi(db.con(), masaId);
                if (mBilgi != null)
                {
                    lblSalon.Visible = true;
                    sepLblMasa.Visible = true;
                    lblMasa.Visible = true;
                    sepLblSalon.Visible = true;
                    lblSalon.Text = $"{Dil.Masa} : " + mBilgi.Masa;
                    lblMasa.Text = $"{Dil.Salon} : " + mBilgi.Salon;
                }
                else
                {
                    lblSalon.Visible = false;
                    sepLblMasa.Visible = false;
                    lblMasa.Visible = false;
                    sepLblSalon.Visible = false;
                }

                if (fisNo > 0)
                {
                    lblFis.Visible = true;
                    sepFis.Visible = true;
                    lblFis.Text = $"{Dil.Fis}" + " : " + fisNo;

                    List<frFis> satislist = new List<frFis>();
                    // Uses the cached Genel.SatisList set by SatisListeleQr and queries
                    // VT.SatisBilgi only when that cache is null.
                    satislist = Genel.SatisList != null ? Genel.SatisList : VT.SatisBilgi(db.con(), fisNo, cariId, Ayar.SubeId);
                    decimal iskonto = VT.IskontoSor(db.con(), fisNo, Ayar.SubeId);
                    List<frOdeme> odemelist = VT.OdemeBilgi(db.con(), fisNo, Ayar.SubeId);
                    if (satislist != null)
                    {
                        // tpl is the sum of line Tutar values. If the list is null, tpl and isk
                        // keep their previous values.
                        tpl = satislist.Sum(a => a.Tutar);
                        isk = iskonto;
                        var ilkveri = satislist.FirstOrDefault();
                        if (ilkveri != null)
                        {
                            // Adds the first line's time to the receipt number, for example "… :
                            // 152 | 14:05".
                            lblFis.Text = Dil.Fis + " : " + fisNo + " | " + ilkveri.Tarih.ToString("HH:mm");
                        }
                    }
                    // Payable equals gross minus discount minus payments already made. For
                    // example, tpl 100, isk 10 and payments 30 give tt = 60.
                    tt = tpl - isk - odemelist.Sum(u => u.Tutar);
                    decimal odeme = odemelist.Sum(u => u.Tutar);

                    lblIskonto.Text = "";
                    lblToplam.Text = $"{Dil.Toplam}" + " : " + tpl.ToString("n2");
                    if (odeme > 0)
                    {
                        lblIskonto.Text = "Ödenen : " + odeme.ToString("n2") + " ";
                    }
                    lblIskonto.Text += $"{Dil.Ind}" + " : " + isk.ToString("n2");
                    lblTutar.Text = $"{Dil.Tutar}" + " : " + tt.ToString("n2");

                    // Commas in the n2 text are turned into dots before the amount is sent to the
                    // LED display.
                    Led.Yaz(tt.ToString("n2").Replace(",", "."));

                    decimal sonuc;
                    // The tendered amount drops a ",00" suffix, so "50,00" is shown as "50".
                    if (alinanForParaustu > 0)
                    {
                        lblAlinan.Text = alinanForParaustu.ToString("n2").Replace(",00", "");
                    }
                    else
                    {

                        lblAlinan.Text = "";
                    }
                    // Change is the tendered amount minus tt and is shown only when positive. For
                    // example, 100 tendered against tt 60 shows 40.
                    sonuc = alinanForParaustu - tt;
                    if (sonuc > 0)
                    {
                        lblParaUstu.Text = "PARA ÜSTÜ: " + sonuc.ToString("n2").Replace(",00", "");
                    }
                    else
                    {
                        lblParaUstu.Text = "";
                    }
                }
                else
                {
                    // With no receipt, all totals show zero and alinanForParaustu is reset, so the
                    // next receipt starts without an old change value.
                    lblFis.Visible = false;
                    sepFis.Visible = false;
                    lblToplam.Text = $"{Dil.Toplam} : 0,00 ";
                    lblIskonto.Text = $"{Dil.Ind} : 0,00 ";
                    lblTutar.Text = $"{Dil.Tutar} : 0,00 ";

                    Led.Yaz("0.00");

                    lblAlinan.Text = "";
                    lblParaUstu.Text = "";
                    alinanForParaustu = 0;
                }

                return true;
            }
            catch (Exception ex)
            {
                Log.Yzdb(db.con(), ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return false;
            }

        }

        /// <summary>
        /// Builds one page of category buttons. It merges database categories (Hizli false) with
        /// quick-menu entries (Hizli true, SiraNo 0) and orders all of them by SiraNo. Only
        /// positions baslangic through ktgSayi - 1 get buttons. For example, ktgSayi 16 and
        /// baslangic 8 render items 8 to 15.
        /// </summary>
        private bool KategDoldur(int ktgSayi, int baslangic)
        {
            try
            {
                flpKategoriler.Controls.Clear();

                var url = new { ktgSayi, baslangic };
                List<frKategori> useru = VT.KategDoldur(db.con());
                foreach (var u in useru)
                {
                    u.Hizli = false;
                }
                List<frHizliMenu> hizliMenuKateg = VT.HizliMenuKategDoldur(db.con());
                foreach (var ksi in hizliMenuKateg)
                {
                    // Table sales keep only quick menus whose name contains "MASA", and other
                    // sales keep only those whose name does not.
                    if (masaId == 0 && ksi.HizliMenu.Contains("MASA"))
                    {
                        continue;
                    }
                    if (masaId > 0 && !ksi.HizliMenu.Contains("MASA"))
                    {
                        continue;
                    }
                    frKategori frksi = new frKategori()
                    {
                        Id = ksi.Id,
                        Aktif = true,
                        Hizli = true,
                        Kategori = ksi.HizliMenu,
                        SiraNo = 0
                    };
                    useru.Add(frksi);
                }
                int a = 0;
                foreach (frKategori ktg in useru.OrderBy(u => u.SiraNo).ToList())
                {
                    // On a database whose name starts with "PELDADOR", level-4 users only see the
                    // "İÇECEKLER" category.
                    if (db.con().Database.StartsWith("PELDADOR"))
                    {
                        if (Devex.Yetki == 4)
                        {
                            if (ktg.Kategori != "İÇECEKLER")
                            {
                                continue;
                            }
                        }
                    }
                    // Entries skipped by the filter above are not counted in a, so the page window
                    // counts only categories that can be shown.
                    if (a == ktgSayi)
                    {
                        break;
                    }
                    if (a < baslangic)
                    {
                        a++;
                    }
                    else
                    {
                        a++;
                        SimpleButton btn = Element.KategButton(ktg.Id, ktg.Kategori, pnlSag.Width, false);
                        btn.Click += (object sender2, EventArgs e2) => btnKateg_Click(sender2, e2, ktg.Id, btn, ktg.Hizli);
                        flpKategoriler.Controls.Add(btn);
                        // Auto-selection happens only when no category has been chosen yet and
                        // Ayar.KategoriOtomatikSecilmesin is false. The comparison is with the
                        // first entry of the whole sorted list, so nothing is selected if that
                        // entry is filtered out or lies off this page.
                        if (sonSeciliKateg == 0)
                        {
                            var fir = useru.OrderBy(u => u.SiraNo).FirstOrDefault();
                            if (fir != null)
                            {
                                if (ktg.Id == fir.Id)
                                {
                                    if (!Ayar.KategoriOtomatikSecilmesin)
                                    {
                                        KategTikla(ktg.Id, btn, ktg.Hizli);
                                    }
                                }
                            }
                        }
                    }
                }
                // fisSayisi is how many category buttons Genel.KacKateg says fit the panel height.
                // The navigation panel appears when the page end reaches that capacity, and
                // kategBaslangic takes the page end for the next page. If fewer entries than
                // capacity were counted, the panel is hidden again.
                int fisSayisi = Genel.KacKateg(flpKategoriler.Height, Ayar.KategoriYukseklik);
                if (ktgSayi >= fisSayisi)
                {
                    pnlKategNavi.Visible = true;
                    kategBaslangic = ktgSayi;
                }
                else
                {
                    pnlKategNavi.Visible = false;
                }
                if (a < fisSayisi)
                {
                    pnlKategNavi.Visible = false;
                }
                return true;
            }
            catch (Exception ex)
            {
                Log.Yzdb(db.con(), ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return false;
            }

        }

        /// <summary>
        /// Moves one page forward. With kategSayisi 8, step 2 calls KategDoldur(16, 8) using the
        /// start saved by the previous fill. Next is hidden once the page end passes tplKateg.
        /// </summary>
        private void btnKategNext_Click(object sender, EventArgs e)
        {
            kategStep++;
            if (kategSayisi * kategStep > tplKateg) btnKategNext.Visible = false;
            KategDoldur(kategSayisi * kategStep, kategBaslangic);
            btnKategPrev.Visible = true;
            txtBarkod.Focus();
        }

        /// <summary>
        /// Always returns to the first page rather than stepping back by one, and resets kategStep
        /// to 1.
        /// </summary>
        private void btnKategPrev_Click(object sender, EventArgs e)
        {
            kategStep = 1;
            KategDoldur(kategSayisi, 0);
            btnKategPrev.Visible = false;
            if (kategSayisi < tplKateg) btnKategNext.Visible = true;
            txtBarkod.Focus();
        }

        /// <summary>
        /// Subcategory version of the category Next: the page end is altKategSayisi times
        /// altKategStep, starting from altKategBaslangic.
        /// </summary>
        private void btnAltKategNext_Click(object sender, EventArgs e)
        {
            altKategStep++;
            if (altKategSayisi * altKategStep > tplAltKateg) btnAltKategNext.Visible = false;
            AltKategDoldur(sonSeciliKateg, altKategSayisi * altKategStep, altKategBaslangic);
            btnAltKategPrev.Visible = true;
            txtBarkod.Focus();
        }

        /// <summary>
        /// Returns the subcategory list to its first page for the last selected category.
        /// </summary>
        private void btnAltKategPrev_Click(object sender, EventArgs e)
        {
            altKategStep = 1;
            AltKategDoldur(sonSeciliKateg, altKategSayisi, 0);
            btnAltKategPrev.Visible = false;
            if (altKategSayisi < tplAltKateg) btnAltKategNext.Visible = true;
            txtBarkod.Focus();
        }

        /// <summary>
        /// Loads the subcategories of kategId and renders positions baslangic through ktgSayi - 1
        /// as buttons. When there are none, only the background panel is hidden and flpAltKateg
        /// keeps its previous buttons.
        /// </summary>
        private bool AltKategDoldur(int kategId, int ktgSayi, int baslangic)
        {
            try
            {
                var url = new { kategId };
                List<frAltKategori> AltKateg = VT.AltKategDoldur(db.con(), url);
                int ktgTopAlt = VT.ToplamAltKateg(db.con(), kategId);

                if (AltKateg.Count > 0)
                {
                    flpAltKateg.Controls.Clear();
                    pnlAltKategFon.Visible = true;
                    int a = 0;
                    foreach (frAltKategori aktg in AltKateg)
                    {
                        if (a == ktgSayi)
                        {
                            break;
                        }
                        if (a < baslangic)
                        {
                            a++;
                        }
                        else
                        {
                            a++;
                            // Subcategory buttons are sized from flpKategoriler's width, not from
                            // their own panel's width.
                            SimpleButton btn = Element.KategButton(aktg.Id, aktg.AltKategori, flpKategoriler.Width, true);
                            btn.Click += (object sender2, EventArgs e2) => btnAltKateg_Click(sender2, e2, aktg.Id, btn);
                            flpAltKateg.Controls.Add(btn);
                        }
                    }
                    // Navigation shows while the page end is below VT.ToplamAltKateg. It is hidden
                    // otherwise only on the first step, so Prev stays reachable on later pages.
                    if (ktgSayi < ktgTopAlt)
                    {
                        pnlAltKategNavi.Visible = true;
                        altKategBaslangic = ktgSayi;
                    }
                    else
                    {
                        if (altKategStep == 1) pnlAltKategNavi.Visible = false;
                    }
                }
                else
                {
                    pnlAltKategFon.Visible = false;
                }

                return true;
            }
            catch (Exception ex)
            {
                Log.Yzdb(db.con(), ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return false;
            }
        }

        /// <summary>
        /// Chooses the price for the sale context. Ayar.TezgahFiyatKullan or Genel.GelAl forces
        /// TezgahFiyat. A package receipt uses PaketFiyat, then a table sale uses MasaFiyat, and a
        /// zero value falls back to TezgahFiyat. For example, masaId 5 with MasaFiyat 0 and
        /// TezgahFiyat 20 gives 20. Package is checked before table.
        /// </summary>
        private decimal UrunFiyatSec(frUrun u)
        {
            if (Ayar.TezgahFiyatKullan)
            {
                return u.TezgahFiyat;
            }
            if (Genel.GelAl)
            {
                return u.TezgahFiyat;
            }
            if (paketFisId > 0)
            {
                return u.PaketFiyat == 0 ? u.TezgahFiyat : u.PaketFiyat;
            }
            else if (masaId > 0)
            {
                return u.MasaFiyat == 0 ? u.TezgahFiyat : u.MasaFiyat;
            }
            else
            {
                return u.TezgahFiyat;
            }
        }

        /// <summary>
        /// Highlights the clicked subcategory and replaces the product panel with all of its
        /// products, without paging. Products whose chosen price is not positive get no button.
        /// </summary>
        private void btnAltKateg_Click(object sender, EventArgs e, int altKategId, SimpleButton btnGelen)
        {

            KategRenkDegistir(btnGelen, flpAltKateg, Resources._70kirmizi);

            flpUrunler.Controls.Clear();
            sonSeciliAltKateg = altKategId;
            var url = (altKategId);
            List<frUrun> urunler = VT.AltKategUrunDoldur(db.con(), url);

            foreach (var u in urunler)
            {
                decimal fyt = UrunFiyatSec(u);

                if (fyt > 0)
                {
                    SimpleButton btn = Element.UrunButton(u.Id, u.UrunAdi, fyt, u.Resim);
                    // The handler captures this iteration's u and fyt, so each button sells its
                    // own product at the price shown on it.
                    btn.Click += (object sender2, EventArgs e2) => btnUrun_Click(sender2, e2, u.Id, u.UrunAdi, fyt, u.Tartim, u.SatistaMiktarSor);
                    flpUrunler.Controls.Add(btn);
                }

            }
        }

        /// <summary>
        /// Every button in gelenFlp whose Tag is not 0 gets eskiResim and WhiteSmoke text, and the
        /// clicked one gets Resources._70sari and black text. Buttons tagged 0 keep their look. The
        /// casts need every control to be a SimpleButton with an int Tag; otherwise the exception
        /// is logged and false is returned.
        /// </summary>
        private bool KategRenkDegistir(SimpleButton gelen, FlowLayoutPanel gelenFlp, Image eskiResim)
        {
            try
            {
                txtBarkod.Focus();
                foreach (Control item in gelenFlp.Controls)
                {
                    SimpleButton sb = (SimpleButton)item;
                    if ((int)sb.Tag != 0)
                    {
                        sb.Appearance.Image = eskiResim;
                        sb.ForeColor = Color.WhiteSmoke;
                    }
                }
                gelen.Appearance.Image = Resources._70sari;
                gelen.ForeColor = Color.Black;

                return true;
            }
            catch (Exception ex)
            {
                Log.Yzdb(db.con(), ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return false;
            }
        }

        /// <summary>
        /// Selects a category and shows its products in at most two pages sized to the panel. The
        /// test string collects step markers that are logged with any exception, to show how far
        /// the method got.
        /// </summary>
        private bool KategTikla(int ktgId, SimpleButton btnGelen, bool hizli)
        {
            string test="";

            try
            {
                // Changing category clears the second-page state. A repeat call for the same
                // category after gerekenUrunSayisi was set shows the second page. btnKateg_Click
                // zeroes it first, so a category click always starts on page one.
                if (syfKtgId != ktgId)
                {
                    gerekenUrunSayisi = 0;
                    syf2 = false;
                    pnlSwipe.Visible = false;
                }
                test += " 1 ";
                syfKtgId = ktgId;
                syfGelen = btnGelen;
                syfHizli = hizli;

                if (gerekenUrunSayisi > 0)
                {
                    test += " 2 ";
                    syf2 = true;
                    btnSag.Visible = false;
                    btnSol.Visible = true;
                }
                else
                {
                    test += " 3 ";
                    btnSol.Visible = false;
                    syf2 = false;
                }
                test += " 4 ";

                KategRenkDegistir(btnGelen, flpKategoriler, Resources._70mor);
                test += " 5 ";
                // The subcategory page size uses a fixed button height of 70 rather than
                // Ayar.KategoriYukseklik.
                altKategSayisi = Genel.KacKateg(flpKategoriler.Height, 70);
                test += " 6 ";
                tplAltKateg = VT.ToplamAltKateg(db.con(), ktgId);
                test += " 7 ";
                AltKategDoldur(ktgId, altKategSayisi, 0);
                test += " 8 ";
                flpUrunler.Controls.Clear();
                sonSeciliKateg = ktgId;
                List<frUrun> useru = new List<frUrun>();
                var kategUrunleri = VT.KategUrunDoldur(db.con(), ktgId, hizli);
                // Keeps only products with a positive price and stores that price in fyt, so the
                // buttons and their handlers use the same value.
                foreach (var ad in kategUrunleri)
                {
                    var fyt = UrunFiyatSec(ad);
                    if (fyt > 0)
                    {
                        ad.fyt = fyt;
                        useru.Add(ad);
                    }
                    
                }
                test += " 9 ";
                // Capacity is the number of columns times the number of rows. For example, width
                // 800 with 120 px buttons gives 797/126 = 6 columns. Height 600 with a 50 px swipe
                // panel and 90 px buttons gives 547/96 = 5 rows, so 30 products fit.
                int useful_flowpanel_width = flpUrunler.Width - 3;
                int useful_flowpanel_height = flpUrunler.Height - pnlSwipe.Height - 3;
                int useful_flowpanel_columns = useful_flowpanel_width / (Ayar.UrunButonGenislik + 6);
                int useful_flowpanel_rows = useful_flowpanel_height / (Ayar.UrunButonYukseklik + 6);
                int Kapasite = useful_flowpanel_columns * useful_flowpanel_rows;
                int tamKapasite = Kapasite;
                test += " 10 ";
                gerekenUrunSayisi = tamKapasite;
                int primaryLoop = 0;

                // Page one shows the first capacity products and shows the swipe panel only when
                // more remain. Page two shows every product beyond capacity, with no further
                // paging.
                if (!syf2)
                {
                    foreach (frUrun u in useru)
                    {

                        if (primaryLoop < gerekenUrunSayisi)
                        {
                            SimpleButton btn = Element.UrunButton(u.Id, u.UrunAdi, u.fyt, u.Resim);
                            btn.Click += (object sender2, EventArgs e2) => btnUrun_Click(sender2, e2, u.Id, u.UrunAdi, u.fyt, u.Tartim, u.SatistaMiktarSor);
                            flpUrunler.Controls.Add(btn);
                        }
                        primaryLoop++;
                    }

                    if (useru.Count > gerekenUrunSayisi)
                    {
                        btnSag.Visible = true;
                        pnlSwipe.Visible = true;
                    }
                    else
                    {
                        pnlSwipe.Visible = false;
                    }
                }
                else
                {
                    foreach (frUrun u in useru)
                    {

                        if (primaryLoop >= gerekenUrunSayisi)
                        {
                            SimpleButton btn = Element.UrunButton(u.Id, u.UrunAdi, u.fyt, u.Resim);
                            btn.Click += (object sender2, EventArgs e2) => btnUrun_Click(sender2, e2, u.Id, u.UrunAdi, u.fyt, u.Tartim, u.SatistaMiktarSor);
                            flpUrunler.Controls.Add(btn);
                        }
                        primaryLoop++;
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                Log.Yzdb(db.con(), ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, test);
                return false;
            }
        }

        /// <summary>
        /// Resets paging before selecting, so clicking a category always shows its first product
        /// page.
        /// </summary>
        private void btnKateg_Click(object sender, EventArgs e, int ktgId, SimpleButton btnGelen, bool hizli)
        {
            gerekenUrunSayisi = 0;
            syf2 = false;
            KategTikla(ktgId, btnGelen, hizli);
        }

        /// <summary>
        /// Counts the waiting entries from VT.BekletPaketler for this branch. When there are some,
        /// it shows the count on the Beklet button, for example "… (2)", and refits the font to the
        /// new text. With none, the button is hidden unless Ayar.BekletButonuGorunur keeps it.
        /// </summary>
        private bool BekletSay()
        {
            try
            {
                var l10DakikaOncePaketFis = VT.BekletPaketler(db.con(), 3, Ayar.SubeId);
                List<frMasa> useru = l10DakikaOncePaketFis.ToList();
                int pkSayisi = useru.Count;
                if (pkSayisi > 0)
                {
                    btnBeklet.Visible = true;
                    sepBeklet.Visible = true;
                    btnBeklet.Text = $"{Dil.Beklet}" + $" ({pkSayisi})";

                    btnBeklet.Font = Devex.MenuFont(btnBeklet.Text);
                }
                else
                {
                    if (!Ayar.BekletButonuGorunur)
                    {
                        btnBeklet.Visible = false;
                        sepBeklet.Visible = false;
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                Log.Yzdb(db.con(), ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return false;
            }

        }

        /// <summary>
        /// Runs only when Ayar.MusteriEkrani is on. It returns true even if the display form is not
        /// open, and false when the setting is off or an exception is logged.
        /// </summary>
        private bool MusteriEkranTetikle(int fisNo)
        {
            if (Ayar.MusteriEkrani)
            {
                try
                {
                    var ekran = (frmMusteriEkrani)System.Windows.Forms.Application.OpenForms["frmMusteriEkrani"];
                    if (ekran != null) ekran.FisTetikle(fisNo);
                    return true;
                }
                catch (Exception ex)
                {
                    Log.Yzdb(db.con(), ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                    return false;
                }
            }
            return false;
        }

        /// <summary>
        /// Passes straight through to SatisListeleBakem.
        /// </summary>
        public bool SatisListele(int focused)
        {
            return SatisListeleBakem(focused);
        }

        /// <summary>
        /// Calls VT.FisMiktar with "Temizle" for the current receipt and resets the customer label
        /// to PERAKENDE. The list is reloaded only when that call returns true. If the grid is
        /// empty afterwards, queued kitchen tickets are printed behind a loader and Yenilen runs.
        /// mutfakFisler starts empty after every call that does not throw.
        /// </summary>
        public bool TekKalmis(int focusedrow)
        {
            try
            {
                bool fisMiktar = VT.FisMiktar(db.con(), fisNo, "Temizle", 0);
                lblCari.Text = "PERAKENDE";
                lblCariBakiye.Visible = false;
                lblCari.BackColor = Color.Transparent;
                if (fisMiktar) SatisListele(focusedrow);
                if (gridView1.RowCount == 0)
                {
                    if (mutfakFisler.Count > 0)
                    {
                        Loader.Ac("Mətbəxə Göndərilir...", "Gözləyin..");
                        bool mykazan = Yazdir.Mutfak(mutfakFisler);
                        mutfakFisler.Clear();
                        Loader.Kapat();
                    }
                    Yenilen();
                }
                mutfakFisler = new List<MutfakFisModel>();
                txtBarkod.Clear();
                txtBarkod.Focus();

                return true;
            }
            catch (Exception ex)
            {
                Log.Yzdb(db.con(), ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return false;
            }
        }

        /// <summary>
        /// Makes _fisno the current receipt, refreshes the Beklet count and loads its lines. It
        /// caches them in Genel.SatisList for LabelTazele and binds the grid without lines named
        /// "KUVER". The grid row count therefore excludes those lines, while the totals include
        /// them.
        /// </summary>
        public bool SatisListeleQr(int _fisno)
        {
            try
            {
                fisNo = _fisno;

                BekletSay();

                List<frFis> useru = VT.SatisBilgi(db.con(), fisNo, cariId, Ayar.SubeId);
                Genel.SatisList = useru;

                gridControl1.DataSource = useru.Where(u => u.UrunAdi != "KUVER").ToList();
                if (Ayar.TepsiKoli)
                {
                    if (useru != null)
                    {
                        if (useru.Count > 0)
                        {
                            if (useru.FirstOrDefault() != null)
                            {
                                // Tray and box counts are read from the first line only.
                                lblTplTepsi.Text = useru.FirstOrDefault().TepsiSay.ToString() + " TEPSİ";
                                lblTplKoli.Text = useru.FirstOrDefault().KoliSay.ToString() + " KOLİ";
                            }
                        }
                    }
                }

                MusteriEkranTetikle(fisNo);

                // BackMasalar(false) is called only when the grid row count differs from
                // satirSayisi.
                if (satirSayisi != gridView1.RowCount)
                    BackMasalar(false);

                // With a customer account the cash button changes its text and image to "Gönder".
                btnNakit.Text = cariId > 0 ? "Gönder" : $"{Dil.Nakit}";

                if (gridView1.RowCount == 0)
                    btnBack.Text = $"{Dil.Masalar}";

                // For a non-empty receipt the back button reads Onayla when a table or package
                // receipt is set, and Beklet otherwise. With an empty grid it reads Masalar.
                if (fisNo > 0 && gridView1.RowCount > 0)
                {
                    btnBack.Text = masaId + paketFisId > 0 ? $"{Dil.Onayla}" : $"{Dil.Beklet}";
                }

                btnNakit.Image = cariId > 0 ? Resources.btnGonder : Resources.btnNakit;

                // Runs last, so the totals are computed from the cache filled above.
                LabelTazele();
                return true;
            }
            catch (Exception ex)
            {
                Log.Yzdb(db.con(), ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return false;
            }
        }

    }
}
