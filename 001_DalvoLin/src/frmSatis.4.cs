/*
 * Handles the actions taken on the focused line of the open sale receipt shown in gridView1, along
 * with the values that come back from numeric entry. GridTetikle reads the focused row's Id,
 * quantity and price, loads that line through VT and switches on the requested GridIslemTipi.
 * Depending on the action it moves focus, changes the quantity, deletes the line, clears the
 * receipt, marks it Ikram, or opens frmNumerik, frmKlavye or frmIlaveSec. NumerikTetikle applies
 * price, quantity, discount, Ikram-split and cash values to the same focused line. Both methods
 * reload the grid through SatisListele with the saved row handle after a database change and keep
 * the in-memory mutfakFisler list in step with the rows they change. TartimTutarTetikle,
 * UrunMiktarTetikle and UrunAraMiktarTetikle add a product by amount or by quantity to the current
 * fisNo.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using Lib;

namespace DalvoLin
{
    public partial class frmSatis : Form
    {
        #region Diğer Metodlar

        /// <summary>
        /// Returns false only when the grid is empty or an exception is caught, and true otherwise.
        /// The local sonuc decides only whether the grid is reloaded before it is set to true at
        /// the end.
        /// </summary>
        private bool GridTetikle(GridIslemTipi tip)
        {
            // Set by the branches that change the database. A true value causes SatisListele to
            // run after the switch.
            bool sonuc;
            try
            {
                // Focus goes to the barcode textbox before the empty-grid check, so the box also
                // ends up focused when the method returns early.
                txtBarkod.Focus();
                // Stops here on an empty receipt, before any focused cell is read and unboxed
                // below.
                if (gridView1.RowCount == 0) return false;
                // Kept so that SatisListele can refocus the same row position after the grid is
                // reloaded.
                int secilenHandle = gridView1.FocusedRowHandle;
                // These direct casts throw when a cell is null or has another type. The catch
                // below then logs the exception and returns false.
                int secilenid = (int)gridView1.GetFocusedRowCellValue(colId);
                decimal secilenmik = (decimal)gridView1.GetFocusedRowCellValue(colMiktar);
                decimal secilenFiyat = (decimal)gridView1.GetFocusedRowCellValue(colSatisFiyat);
                sonuc = false;
                // Can be null. Most cases below check it before they read Alindi, Aciklama or
                // Miktar.
                frFis forstekilu = VT.FisDetayBilgi(db.con(), secilenid);

                switch (tip)
                {
                    case GridIslemTipi.Yukari:
                        // Stays on the first row instead of wrapping around.
                        if (!gridView1.IsFirstRow) gridView1.MovePrev();
                        break;
                    case GridIslemTipi.Asagi:
                        // Moving down from the last row wraps focus back to row handle 0.
                        if (gridView1.IsLastRow) gridView1.FocusedRowHandle = 0;
                        else gridView1.MoveNext();
                        break;
                    // Refuses the increase for a line whose payment is already taken (Alindi).
                    // When Ayar.TepsiKoli is on, it also refuses lines whose Aciklama starts with
                    // "66" or "77". Each break leaves the whole switch, so no increment happens.
                    case GridIslemTipi.Arttir:
                        if (forstekilu != null)
                        {
                            if (forstekilu.Alindi)
                            {
                                Msj.UyariGoster("Ödemesi alınan ürünün miktarı değiştirilemez!");
                                sonuc = false;
                                break;
                            }
                            if (Ayar.TepsiKoli)
                            {
                                if (forstekilu.Aciklama.StartsWith("66"))
                                {
                                    Msj.UyariGoster("Tepsinin miktarı değiştirilemez!");
                                    sonuc = false;
                                    break;
                                }
                                else if (forstekilu.Aciklama.StartsWith("77"))
                                {
                                    Msj.UyariGoster("Kolinin miktarı değiştirilemez!");
                                    sonuc = false;
                                    break;
                                }
                            }
                        }
                        // When the line has frFisIlave entries, the product is sold again through
                        // UrunSat as a separate line of quantity 1. sonuc then stays false, so
                        // MutfakFisEkle and the SatisListele call are skipped on that path.
                        if (!Ayar.TepsiKoli)
                        {
                            List<frFisIlave> eklenenler = VT.FisIlaveBilgi(db.con(), secilenid);
                            if (eklenenler.Count > 0)
                            {
                                frFis forstekilu2 = VT.FisUrunBilgi(db.con(), secilenid);
                                UrunSat(forstekilu2.UrunId, forstekilu2.UrunAdi, forstekilu2.SatisFiyat, false, 1, forstekilu2.Tartim, false, false, "", 0);
                            }
                            else
                            {
                                // Without extras, the existing row's quantity goes up by 1 in the
                                // database. On success, MutfakFisEkle records one more unit for
                                // the same line.
                                sonuc = VT.FisMiktar(db.con(), secilenid, "Arttir", 1);
                            }
                            if (sonuc)
                            {
                                MutfakFisEkle(secilenid, 1, false);
                            }
                        }
                        else
                        {
                            // With TepsiKoli on, the row is incremented directly, without the
                            // extras check and without a MutfakFisEkle entry.
                            sonuc = VT.FisMiktar(db.con(), secilenid, "Arttir", 1);
                        }
                        break;
                    // Removes the whole frFis row for this branch instead of decreasing its
                    // quantity. The same "66"/"77" Aciklama guard as the other cases applies when
                    // TepsiKoli is on.
                    case GridIslemTipi.AzaltYazdirilmis:
                        if (Ayar.TepsiKoli)
                        {
                            if (forstekilu != null)
                            {
                                if (forstekilu.Aciklama.StartsWith("66"))
                                {
                                    Msj.UyariGoster("Tepsinin miktarı değiştirilemez!");
                                    sonuc = false;
                                    break;
                                }
                                else if (forstekilu.Aciklama.StartsWith("77"))
                                {
                                    Msj.UyariGoster("Kolinin miktarı değiştirilemez!");
                                    sonuc = false;
                                    break;
                                }
                            }
                        }
                        // A printed line is deleted only when Yetki.YazdirilanUrunuSilme allows
                        // it. Otherwise a warning is shown and sonuc stays false.
                        if (forstekilu.Yazdirildi)
                        {
                            if (Yetki.YazdirilanUrunuSilme)
                            {
                                sonuc = VT.Exec(db.con(), string.Format("delete from frFis where Id = {0} and SubeId = {1}", secilenid, Ayar.SubeId));
                                // The first mutfakFisler entry for this line loses one unit, or is
                                // removed from the list when its Miktar is 1 or less.
                                MutfakFisModel silinen = mutfakFisler.Where(u => u.FisId == secilenid).FirstOrDefault();
                                if (silinen != null)
                                {
                                    if (silinen.Miktar > 1)
                                    {
                                        silinen.Miktar--;
                                    }
                                    else
                                    {
                                        mutfakFisler.Remove(silinen);
                                    }
                                }
                            }
                            else
                            {
                                Msj.UyariGoster("Yazdırılmış ürün silinemez!");
                            }
                        }
                        else
                        {
                            // An unprinted line is deleted only when Devex.Yetki is 3. For any
                            // other value nothing changes and the grid is not reloaded.
                            if (Devex.Yetki == 3)
                            {
                                sonuc = VT.Exec(db.con(), string.Format("delete from frFis where Id = {0} and SubeId = {1}", secilenid, Ayar.SubeId));
                                MutfakFisModel silinen = mutfakFisler.Where(u => u.FisId == secilenid).FirstOrDefault();
                                if (silinen != null)
                                {
                                    if (silinen.Miktar > 1)
                                    {
                                        silinen.Miktar--;
                                    }
                                    else
                                    {
                                        mutfakFisler.Remove(silinen);
                                    }
                                }
                            }
                        }
                        break;
                    // Decreases the quantity by one. It first applies the same Alindi and
                    // "66"/"77" guards used by Arttir.
                    case GridIslemTipi.Azalt:
                        if (forstekilu != null)
                        {
                            if (forstekilu.Alindi)
                            {
                                Msj.UyariGoster("Ödemesi alınan ürünün miktarı değiştirilemez!");
                                sonuc = false;
                                break;
                            }
                            if (Ayar.TepsiKoli)
                            {
                                if (forstekilu.Aciklama.StartsWith("66"))
                                {
                                    Msj.UyariGoster("Tepsinin miktarı değiştirilemez!");
                                    sonuc = false;
                                    break;
                                }
                                else if (forstekilu.Aciklama.StartsWith("77"))
                                {
                                    Msj.UyariGoster("Kolinin miktarı değiştirilemez!");
                                    sonuc = false;
                                    break;
                                }
                            }
                        }
                        // For a line that is already printed, a user with Devex.Yetki 4 needs
                        // Ayar.GarsonIptalEdebilsin, and a user flagged IptalEdemez is always
                        // refused.
                        var kontrol = VT.YazdirildiMi(db.con(), secilenid);
                        if (kontrol)
                        {
                            if (Devex.Yetki == 4 && !Ayar.GarsonIptalEdebilsin)
                            {
                                Msj.UyariGoster(Dil.BuIslemYetkiGerektirir);
                                sonuc = false;
                                break;
                            }
                            if (Login.Kullanicim.IptalEdemez)
                            {
                                Msj.UyariGoster(Dil.BuIslemYetkiGerektirir);
                                sonuc = false;
                                break;
                            }
                        }
                        // FisIptalEdilebilir decides whether the line can still be cancelled. When
                        // it returns false, only the IptalSuresiAsilmis warning is shown.
                        bool kontrolIptal = VT.FisIptalEdilebilir(db.con(), secilenid);
                        if (kontrolIptal)
                        {
                            // A printed line is logged and gets a MutfakFisEkle call with the
                            // third argument true. An unprinted line has its mutfakFisler entries
                            // reduced instead.
                            if (kontrol)
                            {
                                Ekle.KullaniciLog(db.con(), Islem.Silme, "frFis iptale at", secilenid);
                                MutfakFisEkle(secilenid, 1, true);
                            }
                            else
                            {
                                // ToList copies the matching entries, so removing items from
                                // mutfakFisler inside the loop does not break the enumeration.
                                // Every entry with this FisId loses one unit or is removed when it
                                // is down to 1.
                                List<MutfakFisModel> silinen = mutfakFisler.Where(u => u.FisId == secilenid).ToList();
                                if (silinen != null)
                                {
                                    foreach (var item in silinen)
                                    {
                                        Ekle.KullaniciLog(db.con(), Islem.Silme, "frFis iptale at miktar azalt", secilenid);
                                        if (item.Miktar > 1)
                                        {
                                            item.Miktar--;
                                        }
                                        else
                                        {
                                            mutfakFisler.Remove(item);
                                        }
                                    }
                                }
                            }
                            // When klavyeden is set and the line's Miktar is exactly 1, the
                            // database quantity is left as it is and the grid is not reloaded. The
                            // log and mutfakFisler steps above have already run by this point.
                            if (klavyeden && forstekilu.Miktar == 1)
                            {
                                sonuc = false;
                                break;
                            }
                            // Lowers the row's quantity by 1 in the database. A true result
                            // triggers the reload after the switch.
                            sonuc = VT.FisMiktar(db.con(), secilenid, "Azalt", 1);
                        }
                        else
                        {
                            Msj.UyariGoster(Dil.IptalSuresiAsilmis);
                            sonuc = false;
                        }
                        break;
                    // Shows the stock figure from VT.StokKac for the Id of the record returned by
                    // FisUrunBilgi, or 0 when that record is null. sonuc stays false, so nothing
                    // is reloaded.
                    case GridIslemTipi.Stok:
                        decimal stok = 0;
                        frFis ff = VT.FisUrunBilgi(db.con(), secilenid);
                        if (ff != null)
                        {
                            stok = VT.StokKac(db.con(), Ayar.SubeId, ff.Id);
                        }
                        Msj.BilgiGoster("stok : " + stok.ToString());
                        break;
                    // Applies the Alindi and "66"/"77" guards, then opens frmNumerik in
                    // MiktarDegistir mode, preset to the focused quantity. NumerikTetikle has the
                    // matching MiktarDegistir case that writes such a value.
                    case GridIslemTipi.Miktar:
                        if (forstekilu != null)
                        {
                            if (forstekilu.Alindi)
                            {
                                Msj.UyariGoster("Ödemesi alınan ürünün miktarı değiştirilemez!");
                                sonuc = false;
                                break;
                            }
                            if (Ayar.TepsiKoli)
                            {
                                if (forstekilu.Aciklama.StartsWith("66"))
                                {
                                    Msj.UyariGoster("Tepsinin miktarı değiştirilemez!");
                                    sonuc = false;
                                    break;
                                }
                                else if (forstekilu.Aciklama.StartsWith("77"))
                                {
                                    Msj.UyariGoster("Kolinin miktarı değiştirilemez!");
                                    sonuc = false;
                                    break;
                                }
                            }
                        }
                        // When paketDuzenle is false, a printed line cannot be edited and only a
                        // warning is shown. When paketDuzenle is true, the dialog opens without
                        // the printed check.
                        if (!paketDuzenle)
                        {
                            var kontrolMiktar = VT.YazdirildiMi(db.con(), secilenid);
                            if (!kontrolMiktar)
                            {
                                frmNumerik mk = new frmNumerik(Numerik.MiktarDegistir, secilenmik);
                                mk.ShowDialog();
                            }
                            else
                            {
                                Msj.UyariGoster(Dil.YazdirilmisUrununMiktariDegistirilemez);
                                break;
                            }
                        }
                        else
                        {
                            frmNumerik mk = new frmNumerik(Numerik.MiktarDegistir, secilenmik);
                            mk.ShowDialog();
                        }
                        break;
                    case GridIslemTipi.Fiyat:
                        // colIkram is unboxed as bool. For Ikram lines the case does nothing, so
                        // their zero price cannot be edited here.
                        bool ikram = (bool)gridView1.GetFocusedRowCellValue(colIkram);
                        if (!ikram)
                        {
                            if (forstekilu != null)
                            {
                                if (forstekilu.Alindi)
                                {
                                    Msj.UyariGoster("Ödemesi alınan ürünün fiyatı değiştirilemez!");
                                    sonuc = false;
                                    break;
                                }
                                if (Ayar.TepsiKoli)
                                {
                                    if (forstekilu.Aciklama.StartsWith("66"))
                                    {
                                        Msj.UyariGoster("Tepsinin fiyatı bu şekilde değiştirilemez!");
                                        sonuc = false;
                                        break;
                                    }
                                    else if (forstekilu.Aciklama.StartsWith("77"))
                                    {
                                        Msj.UyariGoster("Kolinin fiyatı bu şekilde değiştirilemez!");
                                        sonuc = false;
                                        break;
                                    }
                                }
                            }
                            // Opens frmNumerik preset to the current SatisFiyat. NumerikTetikle's
                            // Fiyat case is the matching handler for a price value.
                            frmNumerik mk = new frmNumerik(Numerik.FiyatDegistir, secilenFiyat);
                            mk.ShowDialog();
                        }
                        break;
                    case GridIslemTipi.Temizle:
                        // With Yetki.SatisFisi, the whole receipt can be cleared after
                        // confirmation, and Log.FisSil records it first. Without that permission,
                        // clearing is allowed only while no line of the receipt is printed.
                        if (Yetki.SatisFisi)
                        {
                            DialogResult drs = Msj.Sor(Dil.TumFisiSilmekIstediginizdenEminMisiniz);
                            if (drs == DialogResult.Yes)
                            {
                                Log.FisSil(db.con(), fisNo, Ayar.SubeId, "Temizle", Login.Kullanicim == null ? "" : Login.Kullanicim.Ad);
                                // Clears every line of fisNo with the "Temizle" mode. The customer
                                // labels then go back to PERAKENDE, mutfakFisler is replaced with
                                // an empty list, and the tray and box counters are reset to 0.
                                sonuc = VT.FisMiktar(db.con(), fisNo, "Temizle", 0);
                                lblCari.Text = "PERAKENDE";
                                lblCariBakiye.Visible = false;
                                lblCari.BackColor = Color.Transparent;
                                mutfakFisler = new List<MutfakFisModel>();
                                if (Ayar.TepsiKoliGoster)
                                {
                                    tepsiMik = 0;
                                    koliMik = 0;
                                    lblTplTepsi.Text = tepsiMik.ToString() + " TEPSİ"; ;
                                    lblTplKoli.Text = koliMik.ToString() + " KOLİ"; ;
                                }
                            }
                        }
                        else
                        {
                            // Without the permission and with forstekilu null, nothing happens and
                            // no confirmation is asked.
                            if (forstekilu != null)
                            {
                                bool yazdirildi = VT.YazdirildiMiFis(db.con(), forstekilu.FisNo);
                                if (yazdirildi)
                                {
                                    List<string> yazdirilanlar = VT.YazdirilmisUrunleri(db.con(), forstekilu.FisNo);
                                    if (yazdirilanlar.Count > 0)
                                    {
                                        // Puts each printed product name on its own line, followed
                                        // by a warning that sends the user to the Çıkar button.
                                        string yy = "";
                                        foreach (var item in yazdirilanlar)
                                        {
                                            yy += item + Environment.NewLine;
                                        }
                                        yy += "ürün/ürünleri yazdırılmış, lütfen Çıkar butonu ile iptal edin!";
                                        Msj.UyariGoster(yy);
                                        sonuc = false;
                                    }
                                }
                                else
                                {
                                    DialogResult drs = Msj.Sor(Dil.TumFisiSilmekIstediginizdenEminMisiniz);
                                    if (drs == DialogResult.Yes)
                                    {
                                        // This path clears the receipt the same way as the
                                        // permitted path but writes no Log.FisSil entry.
                                        sonuc = VT.FisMiktar(db.con(), fisNo, "Temizle", 0);
                                        lblCari.Text = "PERAKENDE";
                                        lblCariBakiye.Visible = false;
                                        lblCari.BackColor = Color.Transparent;
                                        mutfakFisler = new List<MutfakFisModel>();
                                        if (Ayar.TepsiKoliGoster)
                                        {
                                            tepsiMik = 0;
                                            koliMik = 0;
                                            lblTplTepsi.Text = tepsiMik.ToString() + " TEPSİ"; ;
                                            lblTplKoli.Text = koliMik.ToString() + " KOLİ"; ;
                                        }
                                    }
                                }
                            }
                        }
                        break;
                    // Opens frmIlaveSec only when the line's product has frIlave definitions and
                    // the product itself loads. It passes the product's IlaveZorunlu flag to the
                    // form.
                    case GridIslemTipi.VersoEkle:
                        frFis versodurumuurun = VT.FisUrunBilgi(db.con(), secilenid);
                        if (versodurumuurun != null)
                        {
                            List<frIlave> ilavelerim = VT.FisIlaveleri(db.con(), versodurumuurun.UrunId);
                            if (ilavelerim.Count > 0)
                            {
                                frUrun urunum = VT.UrunBilgi(db.con(), versodurumuurun.UrunId);
                                if (urunum != null)
                                {
                                    frmIlaveSec o = new frmIlaveSec(secilenid, versodurumuurun.UrunId, fisNo, urunum.IlaveZorunlu);
                                    o.ShowDialog();
                                }
                            }
                            else
                            {
                                Msj.UyariGoster(Dil.IlavesiYok);
                            }
                        }
                        break;
                    case GridIslemTipi.FarkIkram:
                        // Uses the quantity stored in the database, not the grid cell. For
                        // example, Miktar 3 opens frmNumerik so the user can pick how many units
                        // become Ikram, and that split is done in NumerikTetikle's FarkIkram case.
                        decimal miktar = VT.FisIdToFis(db.con(), secilenid).Miktar;
                        if (miktar > 1)
                        {
                            frmNumerik mk = new frmNumerik(Numerik.FarkIkram, miktar);
                            mk.ShowDialog();
                        }
                        else
                        {
                            // With a single unit the whole line becomes Ikram. Either frmKlavye
                            // asks for an explanation, or the row is updated directly to
                            // SatisFiyat 0 and Ikram 1.
                            if (Ayar.IkramAciklamaSor)
                            {
                                frmKlavye f = new frmKlavye(Klavye.Ikram, "", forstekilu);
                                f.ShowDialog();
                            }
                            else
                            {
                                sonuc = VT.Exec(db.con(), string.Format("update frFis set SatisFiyat = 0, Ikram = 1 where Id = {0} and SubeId = {1}", secilenid, Ayar.SubeId));
                            }
                        }
                        break;
                    default:
                        break;
                }
                // Reloads only after a database change that reported success, and refocuses the
                // row handle saved before the switch.
                if (sonuc) SatisListele(secilenHandle);
                // Runs once the receipt has no rows left. When cancellation reasons are required,
                // the receipt number is set and any mutfakFisler entry is Iptal, a reason is
                // collected before Yenilen resets the screen.
                if (gridView1.RowCount == 0)
                {
                    if (Ayar.IptaldeAciklamaSor && fisNo > 0 && mutfakFisler.Where(u => u.Iptal).Count() > 0)
                    {
                        List<frIptalSebep> glist = VT.ListIptalSebep(db.con());
                        // With exactly one configured iptal reason, that reason is applied without
                        // a dialog. With none, free text is asked through frmKlavye. With several,
                        // frmIptalSebepSec lets the user pick one.
                        if (glist.Count == 1)
                        {
                            iptalAciklamaYakala(glist.FirstOrDefault().Ad);
                        }
                        else if (glist.Count == 0)
                        {
                            Msj.UyariGoster("İptaller için  açıklama yazın!");
                            frmKlavye f = new frmKlavye(Klavye.IptalSebebi, "");
                            f.ShowDialog();
                        }
                        else
                        {
                            frmIptalSebepSec f = new frmIptalSebepSec();
                            f.ShowDialog();
                        }
                    }
                    Yenilen();
                }
                txtBarkod.Clear();
                txtBarkod.Focus();
                // Overwrites the branch result. From here on, the return value reports only that
                // no exception occurred.
                sonuc = true;
            }
            catch (Exception ex)
            {
                // Logs the exception with the declaring type and method name through reflection,
                // then reports failure.
                Log.Yzdb(db.con(), ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                sonuc = false;
            }
            return sonuc;
        }

        /// <summary>
        /// Gives the first mutfakFisler entry whose FisId matches id a Miktar of gelen. When no
        /// entry matches, nothing changes and the method still returns true.
        /// </summary>
        private bool EklenenMiktarDegistir(decimal gelen, int id)
        {
            try
            {
                MutfakFisModel drm = mutfakFisler.Where(u => u.FisId == id).FirstOrDefault();
                if (drm != null) drm.Miktar = gelen;
                return true;
            }
            catch (Exception ex)
            {
                Log.Yzdb(db.con(), ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return false;
            }
        }

        /// <summary>
        /// Sells a product by money amount. The quantity is the amount divided by TezgahFiyat, so
        /// tutar 30 with TezgahFiyat 12 gives 2.5. The unit price written to the line still comes
        /// from UrunFiyatSec. A TezgahFiyat of 0 throws DivideByZeroException, which is caught and
        /// logged, and the method returns false.
        /// </summary>
        public bool TartimTutarTetikle(int urunId, decimal tutar)
        {
            try
            {
                frUrun drp = VT.UrunBilgi(db.con(), urunId);
                if (drp != null)
                {
                    decimal fiyat = UrunFiyatSec(drp);
                    decimal miktar = tutar / drp.TezgahFiyat;
                    // VT.Sat returns the new frFis line Id. SatisListele runs only when that Id is
                    // positive, and MutfakFisEkle receives the returned Id together with the
                    // computed quantity.
                    int donenFisId = VT.Sat(db.con(), new { UrunId = urunId, Fiyat = fiyat, FisNo = fisNo, MasaId = masaId, KullaniciId = Login.KullaniciId, Ozel = false, Miktar = miktar, Aciklama = "", SubeId = Ayar.SubeId });
                    if (donenFisId > 0) SatisListele(0);
                    MutfakFisEkle(donenFisId, miktar, false);
                    txtBarkod.Clear();
                    LabelTazele();
                    return true;
                }
                // An unknown urunId returns false without selling anything.
                return false;
            }
            catch (Exception ex)
            {
                Log.Yzdb(db.con(), ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return false;
            }
        }

        /// <summary>
        /// Sells a product with a given quantity to the current receipt. A new receipt number is
        /// taken first when fisNo is 0, so the line always has a receipt to join.
        /// </summary>
        public bool UrunMiktarTetikle(int urunId, decimal mik)
        {
            try
            {
                if (fisNo == 0)
                {
                    fisNo = VT.YeniFis(db.con());
                }
                frUrun u = VT.UrunBilgi(db.con(), urunId);
                // When the product does not load, nothing is sold, but the method still returns
                // true.
                if (u != null)
                {
                    var fiyat = UrunFiyatSec(u);
                    int id = VT.Sat(db.con(), new { UrunId = urunId, Fiyat = fiyat, FisNo = fisNo, MasaId = masaId, KullaniciId = Login.KullaniciId, Ozel = false, Miktar = mik, Aciklama = "", SubeId = Ayar.SubeId });
                    // The grid reload and the MutfakFisEkle entry happen only when VT.Sat returns
                    // a positive line Id.
                    if (id > 0)
                    {
                        SatisListele(0);
                        MutfakFisEkle(id, mik, false);
                    }
                    txtBarkod.Clear();
                    LabelTazele();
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
        /// Hands the sale to UrunSat with an empty product name, the price chosen by UrunFiyatSec,
        /// the given quantity and every flag false. An unknown product is silently skipped and the
        /// method still returns true.
        /// </summary>
        public bool UrunAraMiktarTetikle(int urunId, decimal mik)
        {
            try
            {
                frUrun u = VT.UrunBilgi(db.con(), urunId);
                if (u != null)
                {
                    decimal fytotomatik = UrunFiyatSec(u);
                    UrunSat(urunId, "", fytotomatik, false, mik, false, false, false, "", 0);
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
        /// Applies a value entered in numeric input to the focused receipt line. With an empty grid
        /// it returns false and does nothing, which includes the AlinanPara case. It returns true
        /// whenever no exception is thrown, and degisti only controls the reload.
        /// </summary>
        public bool NumerikTetikle(NumerikTetik tur, decimal gelen)
        {
            bool sonuc;
            if (gridView1.RowCount == 0) sonuc = false;
            else
            {
                try
                {
                    // The focused row handle is saved here so that SatisListele can restore focus
                    // after the update.
                    int k = gridView1.FocusedRowHandle;
                    int secilenid = (int)gridView1.GetFocusedRowCellValue(colId);
                    bool degisti = false;
                    switch (tur)
                    {
                        case NumerikTetik.Fiyat:
                            // Writes the new SatisFiyat for this line only, formatted through
                            // Genel.Fyt for the SQL text.
                            degisti = VT.Exec(db.con(), string.Format("update frFis set SatisFiyat = {0} where Id = {1} and SubeId = {2}", Genel.Fyt(gelen), secilenid, Ayar.SubeId));
                            // With KaliciFiyatDegistirme the product's stored price is also
                            // changed. Ayar.TezgahFiyatKullan writes TezgahFiyat. Otherwise
                            // MasaFiyat is written when masaId is positive, and the next check
                            // writes PaketFiyat when paketciId is positive and TezgahFiyat when it
                            // is not.
                            if (Yetki.KaliciFiyatDegistirme)
                            {
                                frFis z = VT.FisIdToFis(db.con(), secilenid);
                                if (z != null)
                                {
                                    if (Ayar.TezgahFiyatKullan)
                                    {
                                        var z1 = VT.Exec(db.con(), string.Format("update frUrun set TezgahFiyat = {0} where Id = {1}", Genel.Fyt(gelen), z.UrunId));
                                    }
                                    else
                                    {
                                        if (masaId > 0)
                                        {
                                            var z1 = VT.Exec(db.con(), string.Format("update frUrun set MasaFiyat = {0} where Id = {1}", Genel.Fyt(gelen), z.UrunId));
                                        }
                                        if (paketciId > 0)
                                        {
                                            var z1 = VT.Exec(db.con(), string.Format("update frUrun set PaketFiyat = {0} where Id = {1}", Genel.Fyt(gelen), z.UrunId));
                                        }
                                        else
                                        {
                                            var z1 = VT.Exec(db.con(), string.Format("update frUrun set TezgahFiyat = {0} where Id = {1}", Genel.Fyt(gelen), z.UrunId));
                                        }
                                    }
                                    Ekle.KullaniciLog(db.con(), Islem.GuncellemeIlkDeger, "frUrun Fiyat", z.UrunId);
                                }
                            }
                            else
                            {
                                // Without permission to change the price permanently, only the
                                // line price changes, and the change is logged as GeciciFiyat.
                                Ekle.KullaniciLog(db.con(), Islem.GuncellemeIlkDeger, "frFis GeciciFiyat", secilenid);
                            }
                            break;
                        case NumerikTetik.MiktarDegistir:
                            // The in-memory mutfakFisler entry is updated before the database row,
                            // and both receive the absolute quantity gelen, not a difference.
                            EklenenMiktarDegistir(gelen, secilenid);
                            degisti = VT.FisMiktar(db.con(), secilenid, "Degistir", gelen);
                            break;
                        case NumerikTetik.Kalan:
                            break;
                        case NumerikTetik.AlinanPara:
                            // Stores the cash handed over for the change calculation and refreshes
                            // the labels. degisti stays false, so the grid is not reloaded.
                            alinanForParaustu = gelen;
                            LabelTazele();
                            break;
                        // Here gelen is the amount the receipt should come to, and the saved
                        // discount is the total minus gelen. For example, a total of 200 with
                        // gelen 185 saves a discount Tutar of 15. A gelen above the total is
                        // refused.
                        case NumerikTetik.IskontoTutar:
                            List<frFis> versoListe = VT.SatisBilgi(db.con(), fisNo, cariId, Ayar.SubeId, false);
                            if (versoListe.Sum(u => u.Tutar) < gelen)
                            {
                                Msj.UyariGoster(Dil.FisinTamaminaIskontoUygulayamazsiniz);
                                degisti = false;
                                break;
                            }
                            decimal limittutari = 0;
                            // IskontoLimiti is a percentage. For example, a total of 200 with a
                            // limit of 10 gives a lowest allowed amount of 180, so gelen 170 is
                            // refused and gelen 185 passes. A limit of 0 skips this check.
                            if (Login.Kullanicim.IskontoLimiti > 0)
                            {
                                var yuzde = versoListe.Sum(u => u.Tutar) / 100 * Login.Kullanicim.IskontoLimiti;
                                limittutari = versoListe.Sum(u => u.Tutar) - yuzde;
                            }
                            var tutar = versoListe.Sum(u => u.Tutar) - gelen;
                            // Only one discount type may exist per receipt. An existing percentage
                            // record, looked up with the flag true, blocks an amount discount.
                            frFisIskonto iskontotutarbirdaha = VT.FisIskontoBilgi(db.con(), fisNo, true, Ayar.SubeId);
                            if (iskontotutarbirdaha != null)
                            {
                                Msj.UyariGoster("Yüzde iskonto uygulanmış fişe, tutar iskonto uygulanamaz!");
                                degisti = false;
                                break;
                            }
                            if (limittutari > 0)
                            {
                                if (limittutari > gelen)
                                {
                                    Msj.UyariGoster("%" + Login.Kullanicim.IskontoLimiti + " iskonto limitini aştınız! " + limittutari.ToString("n2") + "TL ve üzeri bir değer girebilirsiniz!");
                                    degisti = false;
                                    break;
                                }
                            }
                            // Reuses the Id of an existing amount discount record for this
                            // receipt, or 0 when there is none, and writes Yuzde false with the
                            // computed Tutar.
                            frFisIskonto daha1 = VT.FisIskontoBilgi(db.con(), fisNo, false, Ayar.SubeId);
                            frFisIskonto daha = new frFisIskonto() { Id = (daha1 == null ? 0 : daha1.Id), FisNo = fisNo, Gon = false, SubeId = Ayar.SubeId, Yuzde = false, Tutar = tutar };
                            int ax = DB.EkleFisIskonto(db.con(), daha);
                            degisti = ax > 0;
                            break;
                        case NumerikTetik.IskontoYuzde:
                            List<frFis> versoListet = VT.SatisBilgi(db.con(), fisNo, cariId, Ayar.SubeId, false);
                            // gelen is a percentage of the receipt total. For example, a total of
                            // 123.45 with gelen 10 gives 12.3450.
                            decimal yuzdes = (versoListet.Sum(u => u.Tutar) / 100) * gelen;
                            var yty = yuzdes.ToString();
                            // Cuts the text two characters after the comma separator to keep two
                            // decimals without rounding. For example, "12,3450" becomes "12,34".
                            int of = yty.IndexOf(',');
                            var wight = yty.Substring(0, of + 3);
                            yuzdes = Convert.ToDecimal(wight);
                            // An existing amount discount record, looked up with the flag false,
                            // blocks a percentage discount.
                            frFisIskonto yuzdeiskontotutarbirdaha = VT.FisIskontoBilgi(db.con(), fisNo, false, Ayar.SubeId);
                            if (yuzdeiskontotutarbirdaha != null)
                            {
                                Msj.UyariGoster("Tutar iskonto uygulanmış fişe, yüzde iskonto uygulanamaz!");
                                degisti = false;
                                break;
                            }
                            frFisIskonto hatay = VT.FisIskontoBilgi(db.con(), fisNo, true, Ayar.SubeId);
                            // Reuses the Id of an existing percentage record or uses 0, and stores
                            // the computed amount in Tutar with Yuzde true.
                            frFisIskonto oley = new frFisIskonto() { Id = (hatay == null ? 0 : hatay.Id), FisNo = fisNo, Gon = false, SubeId = Ayar.SubeId, Yuzde = true, Tutar = yuzdes };
                            int q = DB.EkleFisIskonto(db.con(), oley);
                            degisti = q > 0;
                            break;
                        // Splits gelen units off the line as Ikram. For example, Miktar 5 with
                        // gelen 2 leaves the original record at 3 and adds a record of 2 units
                        // with SatisFiyat 0 and Ikram true. When gelen is equal to or above
                        // Miktar, the whole line becomes Ikram instead.
                        case NumerikTetik.FarkIkram:
                            frFis mitarbirdeger = VT.FisIdToFis(db.con(), secilenid);
                            decimal miktarr = mitarbirdeger.Miktar;
                            decimal kalan = miktarr - gelen;
                            if (kalan > 0)
                            {
                                mitarbirdeger.Miktar = kalan;
                                // The reduced quantity is saved first, while the object still
                                // carries the original line's Id.
                                int x = DB.EkleFis(db.con(), mitarbirdeger);
                                mitarbirdeger.Ikram = true;
                                mitarbirdeger.Miktar = gelen;
                                mitarbirdeger.SatisFiyat = 0;
                                if (Ayar.IkramAciklamaSor)
                                {
                                    // The Id is cleared so the Ikram portion is passed on as a
                                    // record without the original line's Id, either to frmKlavye
                                    // or directly to DB.EkleFis.
                                    mitarbirdeger.Id = 0;
                                    frmKlavye f = new frmKlavye(Klavye.Ikram, mitarbirdeger.Aciklama, mitarbirdeger);
                                    f.ShowDialog();
                                }
                                else
                                {
                                    mitarbirdeger.Id = 0;
                                    int y = DB.EkleFis(db.con(), mitarbirdeger);
                                }
                                degisti = true;
                            }
                            else
                            {
                                if (Ayar.IkramAciklamaSor)
                                {
                                    frmKlavye f = new frmKlavye(Klavye.Ikram, "", mitarbirdeger);
                                    f.ShowDialog();
                                }
                                else
                                {
                                    degisti = VT.Exec(db.con(), string.Format("update frFis set SatisFiyat = 0, Ikram = 1 where Id = {0} and SubeId = {1}", secilenid, Ayar.SubeId));
                                }
                            }
                            break;
                        default:
                            break;
                    }
                    // Reloads and refocuses the saved handle only after a database change reported
                    // success.
                    if (degisti)
                        SatisListele(k);
                    txtBarkod.Focus();
                    sonuc = true;
                }
                catch (Exception ex)
                {
                    Log.Yzdb(db.con(), ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                    sonuc = false;
                }
            }
            return sonuc;
        }
        #endregion

        /// <summary>
        /// Locking is refused while the receipt grid has any row. Otherwise the clock is stopped, a
        /// login form is shown and this form closes.
        /// </summary>
        private void btnKilitle_Click(object sender, EventArgs e)
        {
            if (gridView1.RowCount > 0)
            {
                Msj.UyariGoster("Açık fiş varken çıkış yapılamaz!");
            }
            else
            {
                saatDurdur();
                frmLogin l = new frmLogin();
                l.Show();
                this.Close();
            }
        }

        /// <summary>
        /// Rechecks the language settings before Yenilen rebuilds the screen, so the refresh picks
        /// up the current texts.
        /// </summary>
        public void YenilenFontla()
        {
            DilKontrol();
            Yenilen();
        }
    }
}
