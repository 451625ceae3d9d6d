/*
 * Pulls incoming BKTS notifications, stores the new ones in the local database with their details,
 * links each detail to a product found or created from its GTIN, and shows the stored list in the
 * grid. cek does this work once on Load. The grid layout is loaded on Load and saved on close
 * under one shared key, and the "Kabul Et" menu item sends the focused row's Id to
 * Lib.BKTS.AlisBildirimi.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Lib;

namespace DalvoLin
{
    public partial class frmBktsGelenBildirimler : Form
    {
        dbHelper db = new dbHelper();
        public frmBktsGelenBildirimler()
        {
            InitializeComponent();

            // Load, save and reset all use the key "BktsGelenBildirimler", so changing it in one
            // place orphans layouts saved under the other.
            FormClosed += (sender2, e2) => Devex.DevexDuzenKaydet(gridView1, "BktsGelenBildirimler");
            mnYerlesimiSifirla.Click += (sender2, e2) => Devex.DevexYerlesimiSifirla(gridView1, "BktsGelenBildirimler");
            mnYedekle.Click += (sender2, e2) => Devex.DevexYedekle(gridView1);
            mnGeriYukle.Click += (sender2, e2) => Devex.DevexGeriYukle(gridView1);
        }

        private void frmBktsGelenBildirimler_Load(object sender, EventArgs e)
        {
            var x = Devex.DevexDuzenYukle(gridView1, "BktsGelenBildirimler");
            cek();
        }

        /// <summary>
        /// Returns true after the grid is filled and false after logging any exception. Load
        /// ignores the result, so a failure leaves the grid unbound.
        /// </summary>
        private bool cek()
        {
            try
            {

                // The default of 1 is always overwritten by one of the two branches below.
                var kategoriId = 1;
                var kategoriler = Lib.VT.ListKateg(db.con());
                // Products created below are filed under the "BKTS" category, which is inserted
                // with SiraNo 0 the first time it is missing.
                var kateg = kategoriler.Where(u => u.Kategori == "BKTS").FirstOrDefault();
                if (kateg == null)
                {
                    var eklenecekKateg = new Lib.frKategori() { Aktif = true, Kategori = "BKTS", SiraNo = 0 };
                    var kateklenen = Lib.DB.EkleKategori(db.con(), eklenecekKateg);
                    kategoriId = kateklenen;
                }
                else
                {
                    kategoriId = kateg.Id;
                }
                var bildirimler = Lib.BKTS.GelenBildirimList(db.con());
                var mevcutBktsBildirimler = Lib.Liste.BktsGelenBildirim(db.con(), 0);
                foreach (var item in bildirimler)
                {
                    // Headers already stored locally (same BaslikId) are skipped whole, so reruns
                    // do not insert them twice.
                    var mevcutBildirim = mevcutBktsBildirimler.Where(u => u.BaslikId == item.BaslikId).FirstOrDefault();

                    if (mevcutBildirim == null)
                    {
                        // A header with null Detaylar is not stored at all, not even without
                        // details.
                        if (item.Detaylar != null)
                        {

                            // A positive id means the header was inserted, and every detail row is
                            // tied to it through GelenBildirimId.
                            var bktsBaslikId = Lib.Ekle.BktsGelenBildirim(db.con(), item);

                            if (bktsBaslikId > 0)
                            {
                                foreach (var detay in item.Detaylar)
                                {
                                    detay.GelenBildirimId = bktsBaslikId;
                                    var bktsDetayId = Lib.Ekle.BktsGelenBildirimDetay(db.con(), detay);
                                    if (bktsDetayId > 0)
                                    {
                                        // The Id is kept because the same detail is passed to
                                        // BktsGelenBildirimDetay again below, this time carrying
                                        // UrunId.
                                        detay.Id = bktsDetayId;

                                        var urunAdi = Lib.BKTS.GtinToUrunAdi(db.con(), detay.UrunGtin);
                                        // An empty name skips linking. "Ürün Bulunamadı" leaves
                                        // urunId at 0, so no barcode is added and there is no
                                        // second detail call.
                                        if (urunAdi != "")
                                        {
                                            int urunId = 0;
                                            if (urunAdi != "Ürün Bulunamadı")
                                            {
                                                var mevcutUrun = Lib.VT.UrunBilgi(db.con(), urunAdi);
                                                if (mevcutUrun == null)
                                                {
                                                    // Products are matched by name only. A new one gets
                                                    // the GTIN as UrunKodu and fixed unit, VAT and type
                                                    // ids of 1.
                                                    var eklenecekUrun = new Lib.frUrun() { UrunAdi = urunAdi, KategoriId = kategoriId, BirimId = 1, Aktif = true, KdvId = 1, Tipi = 1, UrunKodu = detay.UrunGtin };
                                                    urunId = Lib.DB.EkleUrun(db.con(), eklenecekUrun);
                                                }
                                                else
                                                {
                                                    urunId = mevcutUrun.Id;
                                                }
                                                // The karekod is added as a barcode whether the
                                                // product already existed or was just created.
                                                var barkod = new Lib.frBarkod() { UrunId = urunId, Barkod = detay.UrunKarekod };
                                                Lib.DB.EkleBarkod(db.con(), barkod);

                                            }

                                            if (urunId > 0)
                                            {
                                                detay.UrunId = urunId;
                                                Lib.Ekle.BktsGelenBildirimDetay(db.con(), detay);
                                            }
                                        }
                                    }
                                }

                            }
                        }
                    }
                }
                // Reloads from the database so the grid shows the new rows. Assigning it to the
                // grid directly replaces the designer's binding source.
                mevcutBktsBildirimler = Lib.Liste.BktsGelenBildirim(db.con(), 0);

                gridControl1.DataSource = mevcutBktsBildirimler;

                return true;
            }
            catch (Exception ex)
            {
                // The exception is logged with the class and method names and swallowed.
                Lib.Log.Yzdb(db.con(), ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "");
                return false;
            }
        }

        private void kabulEtToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (gridView1.RowCount == 0) return;
            // The hidden Id column holds the stored header id. A missing value converts to 0 and
            // is skipped by the check below.
            var id = Convert.ToInt32(gridView1.GetFocusedRowCellValue(colId));

            if (id > 0)
            {
                var cevap = Lib.BKTS.AlisBildirimi(db.con(), id);

                // An empty reply counts as failure and shows a generic warning. Any other text is
                // shown to the user as information.
                if (cevap != "")
                {
                    Msj.BilgiGoster(cevap);
                }
                else
                {
                    Msj.UyariGoster("Bir hata oluştu!");
                }
            }
        }
    }
}
