/*
 * Static data-access helpers on the VT partial class. Each takes an open SqlConnection and uses
 * Dapper to run inline SQL or stored procedures, then works out report fields in memory. Every
 * method catches any exception, hands it to Log.Yzdb with the class and method name, and returns
 * an empty list, null or false instead of throwing. The stock-count methods run sp_ListStokSay
 * once for the date, and again for the day before when Ayar.StokSayimdaDevir is set; ListUretim
 * always makes both calls to sp_ListUretim. The invoicing methods build an frFatura header with
 * frFaturaDetay lines, pass them to DB.EkleFatura, and then write the invoice series and sequence
 * back onto the source shipment or receipt rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using Dapper;

namespace Lib
{
    public partial class VT
    {
        /// <summary>
        /// Loads one label row per product with Tipi = 1 and Aktif = 1. BarkodMiktar is fixed at 1
        /// and Sec at 0 on every row, so the caller starts with one label per product and nothing
        /// selected.
        /// </summary>
        public static List<RafEtiketListModel> ListRafEtiketi(SqlConnection con)
        {
            try
            {
                // The inner query takes the barcode with the lowest frBarkod Id for each product
                // and turns a missing one into an empty string, so the outer filter drops products
                // that have no barcode. The inner joins also drop products whose unit or category
                // row is missing.
                string sql = @"select T.UrunId, T.UrunAdi, T.Kategori, T.Birim, T.BarkodMiktar, T.Fiyat, T.Barkod, 0 as Sec from (
                                select
                                u.Id as UrunId,
                                u.UrunAdi,
                                k.Kategori,
                                b.Birim,
                                1 as BarkodMiktar,
                                u.TezgahFiyat as Fiyat,
                                isnull(((select top(1) Barkod from frBarkod where UrunId = u.Id order by Id)),'') as Barkod
                                from frUrun u
                                inner join frBirim b on b.Id = u.BirimId
                                inner join frKategori k on k.Id = u.KategoriId
                                where u.Tipi = 1 and u.Aktif = 1
                                ) as T where T.Barkod != ''";
                List<RafEtiketListModel> list = con.Query<RafEtiketListModel>(sql, null).ToList();

                return list;
            }
            catch (Exception ex)
            {
                // On failure the exception is logged and an empty list comes back, so callers see
                // the same result as when no product has a barcode.
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);

                return new List<RafEtiketListModel>();
            }
        }

        public static List<UretimModel> ListUretim(SqlConnection con, DateTime trh, int subeId)
        {
            try
            {
                var dbParams = new
                {
                    @Tarih = trh,
                    @SubeId = subeId,
                };

                // The first call loads rows for trh itself. Buffered is true and the command
                // timeout is int.MaxValue seconds, the same settings every procedure call in this
                // class uses.
                List<UretimModel> list = con.Query<UretimModel>("sp_ListUretim", dbParams, null, true, int.MaxValue, CommandType.StoredProcedure).ToList();

                var prDunden = new
                {
                    @Tarih = trh.AddDays(-1),
                    @SubeId = subeId,
                };

                // The same procedure for the day before trh supplies yesterday's figures, which
                // are used only to fill Dunden.
                List<UretimModel> lstDunden = con.Query<UretimModel>("sp_ListUretim", prDunden, null, true, int.MaxValue, CommandType.StoredProcedure).ToList();

                foreach (UretimModel item in list)
                {
                    // Rows are matched on UrunId; if several rows from yesterday share a UrunId,
                    // the first one wins. A product with no row yesterday gets Dunden = 0.
                    UretimModel dunden = lstDunden.Where(u => u.UrunId == item.UrunId).FirstOrDefault();

                    item.Dunden = dunden != null ? dunden.Kalan : 0;

                    // Inflows minus outflows. For example, Dunden 5 + Uretim 20 + PlasiyerIade 1 =
                    // 26 in, and FaturaSatis 3 + PosSatis 10 + Plasiyer 2 + Fire 1 + Kalan 4 = 20
                    // out, so Tezgah is 6.
                    item.Tezgah = (item.Dunden + item.Uretim + item.SatinAlma + item.PlasiyerIade + item.SatinAlmaIade) -
                                        (item.FaturaSatis + item.PosSatis + item.Plasiyer + item.Fire + item.Personel + item.Kalan);
                    // With the Tezgah of 6 above and a TezgahFiyat of 12.50, TezgahTutar is 75.
                    item.TezgahTutar = item.Tezgah * item.TezgahFiyat;
                }

                return list;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);

                return new List<UretimModel>();
            }
        }

        public static List<StokHareketModel> ListStokHareket(SqlConnection con, DateTime bas, DateTime bit, int umTip, int subeId)
        {
            try
            {
                // Both ends of the range go through the Tarih helpers before they reach the
                // procedure as @BasTarih and @BitTarih.
                bas = Tarih.GunBasi(bas);
                bit = Tarih.GunSonu(bit);

                var dbParams = new
                {
                    @BasTarih = bas,
                    @BitTarih = bit,
                    @UrunMiktarTip = umTip,
                    @SubeId = subeId,
                };

                List<StokHareketModel> list = con.Query<StokHareketModel>("sp_ListStokHareket", dbParams, null, true, int.MaxValue, CommandType.StoredProcedure).ToList();

                return list;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);

                return new List<StokHareketModel>();
            }
        }

        public static List<SonAlisModel> ListSonAlislar(SqlConnection con, int subeId, int urunId)
        {
            try
            {
                // Lists invoice lines with f.Tip = 1 for the branch and product, newest first. A
                // product that appears on several lines of one invoice gives several rows. Kaynak
                // falls back to '-' when the cari row is missing or its Ad is null.
                string sql = string.Format(@"select
                                f.Tarih,
                                fd.Miktar,
                                fd.Fiyat,
                                f.KdvDahil,
                                isnull(((Select isnull((Ad),'-') from frCari where Id = f.CariId)),'-') as Kaynak
                                from frFatura f
                                inner join frFaturaDetay fd on fd.FaturaId = f.Id
                                where f.Tip = 1 and f.SubeId = {0} and fd.UrunId = {1}
                                order by f.Tarih desc", subeId, urunId);
                List<SonAlisModel> list = con.Query<SonAlisModel>(sql, null).ToList();

                return list;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);

                return new List<SonAlisModel>();
            }
        }

        public static List<StokModel> ListStokSay(SqlConnection con, DateTime trh, int umTip, int subeId, int urunId, int minSeviye = 0)
        {
            try
            {
                // @DepoId is fixed at 1 here, while ListStokSayTumu takes the warehouse as a
                // parameter. minSeviye is sent to the procedure and is also used below to filter
                // the result.
                var dbParams = new
                {
                    @Tarih = trh,
                    @UrunMiktarTip = umTip,
                    @SubeId = subeId,
                    @UrunId = urunId,
                    @MinSeviye = minSeviye,
                    @DepoId = 1,
                };

                List<StokModel> list = con.Query<StokModel>("sp_ListStokSay", dbParams, null, true, int.MaxValue, CommandType.StoredProcedure).ToList();
                List<StokModel> lstDevir = new List<StokModel>();

                // The day-before query runs only when Ayar.StokSayimdaDevir is set; otherwise
                // lstDevir stays empty and no Devir value is assigned.
                if (Ayar.StokSayimdaDevir)
                {
                    var dbParams2 = new
                    {
                        @Tarih = trh.AddDays(-1),
                        @UrunMiktarTip = umTip,
                        @SubeId = subeId,
                        @UrunId = urunId,
                        @MinSeviye = minSeviye,
                        @DepoId = 1,
                    };

                    lstDevir = con.Query<StokModel>("sp_ListStokSay", dbParams2, null, true, int.MaxValue, CommandType.StoredProcedure).ToList();
                }

                // minSeviye 1 and 2 return straight away, so those rows never get Devir, strStok,
                // Fark, FarkTutari or StokDegeri from this method. Any value other than 0, 1 or 2
                // skips Devir but still reaches the loop below.
                if (minSeviye == 1) // min seviye 
                {
                    return list.Where(u => u.EskiMiktar < u.MinSeviye).ToList();
                }
                else if (minSeviye == 2) // max seviye
                {
                    return list.Where(u => u.EskiMiktar > u.MaxSeviye).ToList();
                }
                else if (minSeviye == 0) // hepsi
                {
                    if (Ayar.StokSayimdaDevir)
                    {
                        foreach (StokModel item in list)
                        {
                            // Devir takes yesterday's EskiMiktar for the same UrunId. When there
                            // is no match, Devir keeps whatever the query loaded.
                            StokModel devir = lstDevir.Where(u => u.UrunId == item.UrunId).FirstOrDefault();

                            if (devir != null)
                                item.Devir = devir.EskiMiktar;
                        }
                    }
                }

                foreach (StokModel item in list)
                {
                    // Under a culture whose decimal separator is a comma, 12 formats as "12,000"
                    // and becomes "12", while 12.5 stays "12,500".
                    item.strStok = item.EskiMiktar.ToString("n3").Replace(",000", "");

                    // Every branch leaves fq equal to SayimMiktari − EskiMiktar. For example, Eski
                    // 10 and counted 7 gives −3 (a shortage), and Eski 5 and counted 8 gives +3.
                    decimal fq = item.EskiMiktar - item.SayimMiktari;

                    if ((item.EskiMiktar - item.SayimMiktari) > 0)
                    {
                        fq = fq * -1;
                    }
                    else if ((item.EskiMiktar - item.SayimMiktari) < 0)
                    {
                        fq = item.SayimMiktari - item.EskiMiktar;
                    }
                    else if ((item.EskiMiktar - item.SayimMiktari) == 0)
                    {
                        fq = 0;
                    }

                    // The difference is priced at OzelFiyat1, for example −3 × 4.00 = −12.00.
                    decimal ft = fq * item.OzelFiyat1;
                    decimal st = item.EskiMiktar * item.OzelFiyat1;
                    decimal stt = item.EskiMiktar * item.TezgahFiyat;

                    item.Fark = fq;
                    item.FarkTutari = ft;

                    // Ayar.StokDegeriSatisFiyatindan chooses the price for the stock value:
                    // TezgahFiyat when set, OzelFiyat1 otherwise. Either way it is multiplied by
                    // EskiMiktar.
                    if (Ayar.StokDegeriSatisFiyatindan)
                    {
                        item.StokDegeri = stt;
                    }
                    else
                    {
                        item.StokDegeri = st;
                    }
                }

                return list;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);

                return new List<StokModel>();
            }
        }

        public static List<StokModel> ListStokSayTumu(SqlConnection con, DateTime trh, int umTip, int subeId, int urunId, int minSeviye, int maliyetTip, int depoId)
        {
            try
            {
                var dbParams = new
                {
                    @Tarih = trh,
                    @UrunMiktarTip = umTip,
                    @SubeId = subeId,
                    @UrunId = urunId,
                    @MinSeviye = minSeviye,
                    @DepoId = depoId,
                };

                // Works like ListStokSay except that the warehouse comes from depoId and the
                // stock-value price is chosen by maliyetTip rather than by a setting.
                List<StokModel> list = con.Query<StokModel>("sp_ListStokSay", dbParams, null, true, int.MaxValue, CommandType.StoredProcedure).ToList();
                List<StokModel> lstDevir = new List<StokModel>();

                if (Ayar.StokSayimdaDevir)
                {
                    var dbParams2 = new
                    {
                        @Tarih = trh.AddDays(-1),
                        @UrunMiktarTip = umTip,
                        @SubeId = subeId,
                        @UrunId = urunId,
                        @MinSeviye = minSeviye,
                        @DepoId = depoId,
                    };

                    lstDevir = con.Query<StokModel>("sp_ListStokSay", dbParams2, null, true, int.MaxValue, CommandType.StoredProcedure).ToList();
                }

                // The early returns for minSeviye 1 and 2 mean maliyetTip has no effect on those
                // results.
                if (minSeviye == 1) // min seviye 
                {
                    return list.Where(u => u.EskiMiktar < u.MinSeviye).ToList();
                }
                else if (minSeviye == 2) // max seviye
                {
                    return list.Where(u => u.EskiMiktar > u.MaxSeviye).ToList();
                }
                else if (minSeviye == 0) // hepsi
                {
                    if (Ayar.StokSayimdaDevir)
                    {
                        foreach (StokModel item in list)
                        {
                            StokModel devir = lstDevir.Where(u => u.UrunId == item.UrunId).FirstOrDefault();

                            if (devir != null)
                                item.Devir = devir.EskiMiktar;
                        }
                    }
                }

                foreach (StokModel item in list)
                {
                    item.strStok = item.EskiMiktar.ToString("n3").Replace(",000", "");

                    decimal fq = item.EskiMiktar - item.SayimMiktari;

                    if ((item.EskiMiktar - item.SayimMiktari) > 0)
                    {
                        fq = fq * -1;
                    }
                    else if ((item.EskiMiktar - item.SayimMiktari) < 0)
                    {
                        fq = item.SayimMiktari - item.EskiMiktar;
                    }
                    else if ((item.EskiMiktar - item.SayimMiktari) == 0)
                    {
                        fq = 0;
                    }

                    decimal ft = fq * item.OzelFiyat1;
                    decimal st = item.EskiMiktar * item.OzelFiyat1;
                    decimal stt = item.EskiMiktar * item.TezgahFiyat;

                    item.Fark = fq;
                    item.FarkTutari = ft;

                    // maliyetTip 1 prices stock at TezgahFiyat, 2 at OzelFiyat1, and 3 at the
                    // product's EkFiyat1 when that is above zero, otherwise at OzelFiyat1. With 0
                    // or any other value, StokDegeri keeps what the procedure returned.
                    if (maliyetTip > 0)
                    {
                        if (maliyetTip == 1)
                        {
                            item.StokDegeri = stt;
                        }
                        if (maliyetTip == 2)
                        {
                            item.StokDegeri = st;
                        }
                        if (maliyetTip == 3)
                        {
                            // Bilgi.Urun is called once for each row. When it returns null,
                            // StokDegeri keeps the procedure's value.
                            var urun = Bilgi.Urun(con, item.UrunId);

                            if (urun != null)
                            {
                                if (urun.EkFiyat1 > 0)
                                {
                                    item.StokDegeri = item.EskiMiktar * urun.EkFiyat1;
                                }
                                else
                                {
                                    item.StokDegeri = st;
                                }
                            }
                        }
                    }
                }

                // This second pass runs only for maliyetTip 2. A row whose OzelFiyat1 is 0 would
                // otherwise be valued at 0, so its value is rebuilt from the recipe cost lines for
                // the branch and date.
                if (maliyetTip == 2)
                {
                    foreach (StokModel item in list)
                    {
                        if (item.OzelFiyat1 == 0)
                        {
                            List<frReceteDetay> rets = ListReceteDetay(con, subeId, item.UrunId, trh);

                            if (rets != null)
                            {
                                if (rets.Count > 0)
                                {
                                    // For example, EskiMiktar 4 with recipe lines costing 1.5 and
                                    // 0.5 gives 4 × 2.0 = 8. A row with no recipe lines keeps the
                                    // 0 set above.
                                    item.StokDegeri = item.EskiMiktar * rets.Sum(u => u.BirimMaliyet);
                                }
                            }
                        }
                    }
                }

                return list;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);

                return new List<StokModel>();
            }
        }

        public static List<frKullanici> ListGarson(SqlConnection con, bool garson)
        {
            try
            {
                //garson -> YetkiTipi = 4
                string sql = "select * from frKullanici where Aktif = 1 and YetkiTipi = 4";

                // Passing false swaps in users with YetkiTipi = 7. Both queries return active
                // users only.
                if (!garson)
                {
                    sql = "select * from frKullanici where Aktif = 1 and YetkiTipi = 7";
                }

                List<frKullanici> list = con.Query<frKullanici>(sql, null).ToList();

                return list;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);

                return new List<frKullanici>();
            }
        }

        public static List<frKullanici> ListKullanici(SqlConnection con, int apTip)
        {
            //apTip 0 hepsi 1 aktifler 2 pasifler

            try
            {
                // Every user is loaded and then filtered in memory. Any apTip other than 1 or 2
                // returns the full list.
                List<frKullanici> li = con.Query<frKullanici>("select * from frKullanici", null).ToList();

                if (apTip == 1)
                    li = li.Where(u => u.Aktif == true).ToList();
                else if (apTip == 2)
                    li = li.Where(u => u.Aktif == false).ToList();

                return li;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return new List<frKullanici>();
            }
        }

        public static frSevkiyat SevkiyatBilgi(SqlConnection con, int sevkId)
        {
            try
            {
                string sql = string.Format("select * from frSevkiyat where Id = {0}", sevkId);

                // Returns null when no row has that Id; the catch also returns null, so callers
                // cannot tell the two cases apart.
                frSevkiyat data = con.Query<frSevkiyat>(sql, null).FirstOrDefault();

                return data;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return null;
            }
        }

        public static bool SevkFaturaKes(SqlConnection con, List<frSevkiyat> sevkiyatKontrol, int cid, DateTime fatTarih)
        {
            try
            {
                List<frFaturaDetay> fds = new List<frFaturaDetay>();

                foreach (frSevkiyat item in sevkiyatKontrol)
                {
                    // One detail line is built for each shipment row, with no merging. Its Tutar
                    // comes from the row's SatisTutari, and DepoId, RafId and FaturaId start at 0.
                    frFaturaDetay fd = new frFaturaDetay()
                    {
                        Aciklama = "Sevkiyat Faturası",
                        BirimId = item.BirimId,
                        DepoId = 0,
                        Miktar = item.Miktar,
                        FaturaId = 0,
                        Fiyat = item.Fiyat,
                        UrunId = item.UrunId,
                        RafId = 0,
                        Tutar = item.SatisTutari,
                    };
                    fds.Add(fd);
                }

                // The header takes its series and sequence from Ayar.FaturaSeri and
                // Ayar.FaturaSira, its creator from Login.KullaniciId and its branch from
                // Ayar.SubeId.
                frFatura ft = new frFatura()
                {
                    SeriNo = Ayar.FaturaSeri,
                    SiraNo = Ayar.FaturaSira.ToString(),
                    CariId = cid,
                    GecikmeIslet = false,
                    KdvDahil = true,
                    OlusturanId = Login.KullaniciId,
                    Tarih = fatTarih,
                    Tip = 2,
                    EvrakTipi = 4,//plasiyer
                    Iade = false,
                    Id = 0,
                    SubeId = Ayar.SubeId,
                    FaturaText = Genel.YazTemp,
                    Sevk = true,
                };
                // The total is the sum of the detail Tutar values, which here are the shipments'
                // SatisTutari.
                ft.ToplamTutar = fds.Sum(u => u.Tutar);

                // The Id returned by DB.EkleFatura is kept on the header object.
                ft.Id = DB.EkleFatura(con, ft, fds);

                foreach (frSevkiyat item in sevkiyatKontrol)
                {
                    // Every shipment row gets the same series and sequence values as the header.
                    // The method returns true as long as no exception escapes.
                    bool sevkok = Exec(con, string.Format("update frSevkiyat set FaturaSeri = '{0}', FaturaSira = '{1}' where Id = {2}", Ayar.FaturaSeri, Ayar.FaturaSira, item.Id));
                }

                return true;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return false;
            }
        }

        public static bool PosFaturaKes(SqlConnection con, List<frFis> fisler, int cid, DateTime fatTarih, bool kdvDahil)
        {
            try
            {
                List<frFaturaDetay> fds = new List<frFaturaDetay>();
                decimal ftta = 0;

                foreach (frFis item in fisler)
                {
                    // A receipt line whose product lookup returns null adds neither a detail line
                    // nor anything to the total, but it is still stamped in the update loop below.
                    frUrun urun = UrunBilgi(con, item.UrunId);

                    if (urun != null)
                    {
                        frKdv kdv = KdvBilgi(con, urun.KdvId);

                        frFaturaDetay fd = new frFaturaDetay()
                        {
                            Aciklama = "Pos Faturası",
                            BirimId = urun.BirimId,
                            DepoId = 0,
                            Miktar = item.Miktar,
                            FaturaId = 0,
                            Fiyat = item.SatisFiyat,
                            UrunId = item.UrunId,
                            RafId = 0,
                            Tutar = item.Tutar,
                            KdvDahil = kdvDahil,
                            KdvOran = kdv.Oran,
                        };
                        fds.Add(fd);

                        // With kdvDahil the total is just Miktar × SatisFiyat. Otherwise tax is
                        // added on top: 2 × 50 at Oran 18 gives 100 × 1.18 = 118.
                        if (kdvDahil)
                        {
                            ftta += item.Miktar * item.SatisFiyat;
                        }
                        else
                        {
                            decimal kdvOran = Convert.ToDecimal(kdv.Oran);
                            decimal oranTL = 1 + (kdvOran / 100);

                            ftta += item.Miktar * item.SatisFiyat * oranTL;
                        }
                    }
                }

                // The sequence comes from Ayar.FaturaSiraIlk rather than Ayar.FaturaSira, and
                // EvrakTipi is 5 instead of the 4 used for shipment invoices.
                frFatura ft = new frFatura()
                {
                    SeriNo = Ayar.FaturaSeri,
                    SiraNo = Ayar.FaturaSiraIlk.ToString(),
                    CariId = cid,
                    GecikmeIslet = false,
                    KdvDahil = kdvDahil,
                    OlusturanId = Login.KullaniciId,
                    Tarih = fatTarih,
                    Tip = 2,
                    EvrakTipi = 5,//pos
                    Iade = false,
                    Id = 0,
                    SubeId = Ayar.SubeId,
                    FaturaText = Genel.YazTemp,
                };
                // The header total is the ftta computed above, not the sum of the detail Tutar
                // values copied from the receipts.
                ft.ToplamTutar = ftta;

                ft.Id = DB.EkleFatura(con, ft, fds);


                // Fisleri fatura olarak kaydettik. Artik bunlar beklemede kalmayacak.

                int tt = fisler.Count;
                int i = 0;

                // Unless Ayar.CariTriggerKullanma is set, trg_ListCari_frFis_Update is turned off
                // while the receipt rows are updated.
                if (!Ayar.CariTriggerKullanma)
                {
                    Exec(con, "ALTER TABLE frFis DISABLE TRIGGER trg_ListCari_frFis_Update");
                }

                foreach (frFis fs in fisler)
                {
                    i++;

                    // The trigger is turned back on just before the last receipt's update, so only
                    // that final update runs with the trigger enabled.
                    if (i == tt)
                    {
                        if (!Ayar.CariTriggerKullanma)
                        {
                            Exec(con, "ALTER TABLE frFis ENABLE TRIGGER trg_ListCari_frFis_Update");
                        }
                    }

                    // Each receipt gets the header's series and sequence plus the kdvDahil flag.
                    // The update is limited to the current Ayar.SubeId.
                    bool f = Exec(con, string.Format("update frFis set Seri = '{0}', Sira = '{1}', KdvDahil = {2} where Id = {3} and SubeId = {4}", Ayar.FaturaSeri, Ayar.FaturaSiraIlk, Format.Bit(kdvDahil), fs.Id, Ayar.SubeId));
                }

                return true;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return false;
            }
        }

        public static bool PosFaturaKesEF(SqlConnection con, List<frFis> fisler, int cid, DateTime fatTarih, string efNo, string pdfYol)
        {
            try
            {
                List<frFaturaDetay> fds = new List<frFaturaDetay>();
                decimal ftta = 0;
                decimal kdvTutari = 0;

                List<frFis> fne = new List<frFis>();

                // Progress is written through Log.Yzdb at the start, for each receipt, for each
                // grouped line and at the end.
                Log.Yzdb(con, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "PosFaturaKesEF basladik cariId = " + cid.ToString() + " fatTarih : " + fatTarih.ToString("dd.MM.yyyy") + " efNo : " + efNo + " pdfYol : " + pdfYol);

                foreach (frFis fs in fisler)
                {
                    Log.Yzdb(con, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "Each fisler item UrunId = " + fs.UrunId + " SatisFiyat = " + fs.SatisFiyat.ToString() + " kdvOran : " + fs.KdvOran + " birimId : " + fs.BirimId);
                    // Receipt lines are merged when UrunId, SatisFiyat, KdvOran and BirimId all
                    // match. Two lines for the same product at price 10, rate 18 and unit 1, with
                    // Miktar 2 and 3, become one entry with Miktar 5 and their Tutar values added
                    // together.
                    frFis mevcut = fne.Where(u => u.UrunId == fs.UrunId && u.SatisFiyat == fs.SatisFiyat && u.KdvOran == fs.KdvOran && u.BirimId == fs.BirimId).FirstOrDefault();

                    if (mevcut == null)
                    {
                        fne.Add(fs);
                    }
                    else
                    {
                        // The quantities are added onto the first matching receipt object, the one
                        // held in fne.
                        mevcut.Miktar += fs.Miktar;
                        mevcut.Tutar += fs.Tutar;
                    }
                }

                foreach (frFis item in fne)
                {
                    frFaturaDetay fd = new frFaturaDetay()
                    {
                        Aciklama = "Pos Faturası",
                        BirimId = item.BirimId,
                        DepoId = 0,
                        Miktar = item.Miktar,
                        FaturaId = 0,
                        Fiyat = item.SatisFiyat,
                        UrunId = item.UrunId,
                        RafId = 0,
                        Tutar = item.Tutar,
                        KdvDahil = false,
                        KdvOran = item.KdvOran,
                    };
                    fds.Add(fd);


                    // For the merged example, bg = 5 × 10 = 50 and oranTL = 1.18, so 59 is added
                    // to ftta and kt is 9.
                    decimal kdvOran = Convert.ToDecimal(item.KdvOran);
                    decimal oranTL = 1 + (kdvOran / 100);

                    decimal bg = item.Miktar * item.SatisFiyat;
                    ftta += bg * oranTL;

                    decimal kt = ((bg * oranTL) - bg);
                    // kdvTutari is used only in the log lines; it is not stored on the invoice.
                    kdvTutari += kt;

                    Log.Yzdb(con, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "Each grupla tutar : " + bg.ToString() + " tt: " + ftta.ToString() + " kdvTutari : " + kt.ToString() + " ttKdv : " + kdvTutari.ToString());
                }

                // Unlike PosFaturaKes, the series is fixed at "TB", the sequence is efNo, prices
                // are net of tax, and FaturaText holds pdfYol.
                frFatura ft = new frFatura()
                {
                    SeriNo = "TB",
                    SiraNo = efNo,
                    CariId = cid,
                    GecikmeIslet = false,
                    KdvDahil = false,
                    OlusturanId = Login.KullaniciId,
                    Tarih = fatTarih,
                    Tip = 2,
                    EvrakTipi = 5,//pos
                    Iade = false,
                    Id = 0,
                    SubeId = Ayar.SubeId,
                    FaturaText = pdfYol,
                };
                ft.ToplamTutar = ftta;

                ft.Id = DB.EkleFatura(con, ft, fds);

                Log.Yzdb(con, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "PosFaturaKesEF Bitti ft.Id = " + ft.Id);

                // Fisleri fatura olarak kaydettik. Artik bunlar beklemede kalmayacak.

                int tt = fisler.Count;
                int i = 0;

                if (!Ayar.CariTriggerKullanma)
                {
                    Exec(con, "ALTER TABLE frFis DISABLE TRIGGER trg_ListCari_frFis_Update");
                }

                // A null efNo becomes an empty string, and each apostrophe is doubled so the value
                // fits inside the quoted SQL literal below.
                string guvenliEfNo = (efNo ?? "").Replace("'", "''");

                foreach (frFis fs in fisler)
                {
                    i++;

                    if (i == tt)
                    {
                        if (!Ayar.CariTriggerKullanma)
                        {
                            Exec(con, "ALTER TABLE frFis ENABLE TRIGGER trg_ListCari_frFis_Update");
                        }
                    }

                    // Every original receipt in fisler is stamped, not the merged list, so merged
                    // lines all carry the same "TB" series and efNo.
                    bool f = Exec(con, string.Format("update frFis set Seri = 'TB', Sira = '{0}', KdvDahil = 0 where Id = {1} and SubeId = {2}", guvenliEfNo, fs.Id, Ayar.SubeId));
                }

                return true;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return false;
            }
        }

        /// <summary>
        /// The till's stock list: Kalan is the stock now (sp_ListStokSay), Siparis what stands on
        /// open (unpaid) receipt lines and Stok the two together.
        /// </summary>
        public static List<StoklarPosModel> ListStoklarPos(SqlConnection con, int subeId)
        {
            try
            {
                // Sums Miktar per UrunId over lines with Alindi = 0 and Iptal = 0 in the branch.
                // The GROUP BY gives each UrunId once, so ToDictionary meets no duplicate keys.
                var acik = con.Query<frFis>("select UrunId, sum(Miktar) as Miktar from frFis where SubeId = @SubeId and Alindi = 0 and Iptal = 0 group by UrunId", new { SubeId = subeId })
                    .ToDictionary(r => r.UrunId, r => r.Miktar);
                // Uses ListStokSay for now with umTip 0, all products and no min or max filter. If
                // that call fails it returns an empty list, so this method does too.
                return ListStokSay(con, DateTime.Now, 0, subeId, 0, 0).Select(s =>
                {
                    decimal siparis = acik.TryGetValue(s.UrunId, out decimal m) ? m : 0;
                    // A product with EskiMiktar 8 and 3 on open receipts gives Kalan 8, Siparis 3
                    // and Stok 11. Products with no open lines get Siparis 0.
                    return new StoklarPosModel { UrunAdi = s.UrunAdi, Stok = s.EskiMiktar + siparis, Siparis = siparis, Kalan = s.EskiMiktar };
                }).ToList();
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return new List<StoklarPosModel>();
            }
        }
    }
}
