/*
 * Holds reporting queries on the VT partial class. Each public static method runs SQL through
 * Dapper on the SqlConnection the caller passes in, either inline text or a stored procedure, and
 * maps the rows to a model list. On any exception it logs through Log.Yzdb and returns an empty
 * list instead of throwing. ListKategorizeOranlar does the most work: it collects per-category
 * amounts and quantities from several sources, can price production at cost through
 * ListReceteDetay, merges rows by category, computes percentage shares and pads the result with
 * every category from ListKateg. The flags Ayar.MaliyetHesapla, Ayar.Subem.MasterSube and
 * Modul.CekSenet are read at call time and change which queries run or what is returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using Dapper;
using System.Data;
using System.Reflection;

namespace Lib
{
    public partial class VT
    {
        /// <summary>
        /// Builds per-category totals for branch subeId between bas and bit. giris picks between
        /// two sets of sources; the sources inside a set are added one after another into lstKat
        /// before merging. Each returned item has Tutar, Miktar, TutarOran and MiktarOran, plus
        /// padding items for categories with no activity. The items are the objects Dapper
        /// returned, changed in place.
        /// </summary>
        public static List<KategorizeOranlar> ListKategorizeOranlar(SqlConnection con, DateTime bas, DateTime bit, int subeId, bool giris)
        {
            try
            {
                List<KategorizeOranlar> lstKat = new List<KategorizeOranlar>();
                // Both dates become "yyyy-MM-dd HH:mm:ss" strings and the SQL uses BETWEEN, so
                // both ends are inclusive. bit is used as given, not pushed to the end of the day,
                // so the caller must pass the exact end time.
                var prm = new { subeId = subeId, bas = bas.ToString("yyyy-MM-dd HH:mm:ss"), bit = bit.ToString("yyyy-MM-dd HH:mm:ss") };
                //giris faturaları subesi o ayılan subeye girilmiş marketten marketten girilmiş perakende olarak faturalandırılmıs
                if (giris)
                {
                    #region GirisOranlari
                    // Selects frFis rows recorded at another branch whose CariId equals this
                    // branch id. Cancelled rows, rows with Ikram set, and rows without a positive
                    // price, quantity and KasiyerId are dropped. Tutar is SatisFiyat * Miktar,
                    // summed per category.
                    string q = @"select 
                                    T.Kategori,
                                    sum(T.Tutar) as Tutar,
                                    sum(T.Miktar) as Miktar
                                    from (
                                    select 
                                    k.Kategori,
                                    (f.SatisFiyat * f.Miktar) as Tutar,
                                    f.Miktar as Miktar
                                    from frFis f
                                    inner join frUrun u on u.Id = f.UrunId
                                    inner join frKategori k on k.Id = u.KategoriId
                                    where f.SubeId != @subeId and f.CariId = @subeId and f.Iptal = 0 and f.Ikram =0
                                    and f.SatisFiyat > 0 and f.Miktar > 0
                                    and f.KasiyerId > 0
                                    and f.Tarih between @bas and @bit
                                    ) as T group by T.Kategori";

                    List<KategorizeOranlar> lstK1 = con.Query<KategorizeOranlar>(q, prm).ToList();
                    lstKat.AddRange(lstK1);
                    // Adds invoice lines of Tip 1 invoices belonging to this branch, valued at
                    // line Fiyat * Miktar and grouped by category.
                    string q2 = @"select 
                                        T.Kategori,
                                        sum(T.Tutar) as Tutar,
                                        sum(T.Miktar) as Miktar
                                        from (
                                        select 
                                        k.Kategori,
                                        (fd.Fiyat * fd.Miktar) as Tutar,
                                        fd.Miktar as Miktar
                                        from frFaturaDetay fd
                                        inner join frFatura f on f.Id = fd.FaturaId
                                        inner join frUrun u on u.Id = fd.UrunId
                                        inner join frKategori k on k.Id = u.KategoriId
                                        where f.SubeId = @subeId and f.Tip = 1
                                        and fd.Fiyat > 0 and fd.Miktar > 0
                                        and f.Tarih between @bas and @bit
                                        ) as T group by T.Kategori";

                    List<KategorizeOranlar> lstK2 = con.Query<KategorizeOranlar>(q2, prm).ToList();
                    lstKat.AddRange(lstK2);
                    // With MaliyetHesapla on, production quantities are added at cost. The SQL
                    // returns Tutar as 0, and the foreach below fills it in. q3 is not grouped, so
                    // each frUretim row becomes its own item and is costed separately.
                    if (Ayar.MaliyetHesapla)
                    {
                        List<KategorizeOranlar> lstTemp = new List<KategorizeOranlar>();
                        string q3 = @"select 
                                            ur.UrunId,
                                            ur.Miktar,
                                            u.OzelFiyat1,
                                            0 as Tutar,
                                            ktg.Kategori
                                            from frUretim ur
                                            inner join frUrun u on u.Id = ur.UrunId
                                            inner join frKategori ktg on ktg.Id = u.KategoriId
                                            where ur.SubeId = @subeId and ur.Miktar > 0
                                            and ur.Tarih between @bas and @bit";

                        List<KategorizeOranlar> lstK3 = con.Query<KategorizeOranlar>(q3, prm).ToList();
                        lstTemp.AddRange(lstK3);
                        // Only a master branch also counts frTepsi quantities. The inner query
                        // groups by t.Miktar too, and the outer query sums those groups back per
                        // product. For example, tray rows 5, 5 and 3 for one product give inner
                        // sums 10 and 3, and the outer sum is 13.
                        if (Ayar.Subem.MasterSube)
                        {
                            string q4 = @"select Sum(E.Miktar) as Miktar, E.OzelFiyat1, 0 as Tutar, E.Kategori, E.UrunId from (
                                            select 
                                            t.UrunId,
                                            sum(t.Miktar) as Miktar,
                                            u.OzelFiyat1,
                                            0 as Tutar,
                                            ktg.Kategori
                                            from frTepsi t
                                            inner join frUrun u on u.Id = t.UrunId
                                            inner join frKategori ktg on ktg.Id = u.KategoriId
                                            where t.SubeId = @subeId and t.Miktar > 0
                                            and t.Tarih between @bas and @bit
                                            group by t.Miktar, t.UrunId, u.OzelFiyat1, ktg.Kategori
											)as E group by E.OzelFiyat1, E.Kategori, E.UrunId
											order by E.UrunId";
                            List<KategorizeOranlar> lstK4 = con.Query<KategorizeOranlar>(q4, prm).ToList();
                            lstTemp.AddRange(lstK4);
                        }
                        // Costs each item from its recipe detail as of DateTime.Today, not the
                        // report range, with one database call per item. If detail rows exist,
                        // Maliyet is the sum of their BirimMaliyet; otherwise it falls back to
                        // OzelFiyat1. For example, BirimMaliyet 2.5 and 1.5 give Maliyet 4, and
                        // Miktar 10 then gives Tutar 40.
                        foreach (KategorizeOranlar item in lstTemp)
                        {
                            List<frReceteDetay> lstD = ListReceteDetay(con, subeId, item.UrunId, DateTime.Today);
                            if (lstD.Count > 0)
                            {
                                item.Maliyet = lstD.Sum(u => u.BirimMaliyet);
                            }
                            else
                            {
                                item.Maliyet = item.OzelFiyat1;
                            }
                            item.Tutar = item.Maliyet * item.Miktar;
                        }
                        lstKat.AddRange(lstTemp);
                    }
                }
                #endregion
                //çıkış faturaları subeden girilmiş
                else
                {
                    #region CikisOranlari
                    // Outgoing set: frFis rows recorded at this branch with empty Seri and Sira,
                    // not cancelled, Ikram 0, with positive price, quantity and KasiyerId. They
                    // are valued at SatisFiyat * Miktar per category.
                    string q4 = @"select 
                                    T.Kategori,
                                    sum(T.Tutar) as Tutar,
                                    sum(T.Miktar) as Miktar
                                    from (
                                    select 
                                    k.Kategori,
                                    (f.SatisFiyat * f.Miktar) as Tutar,
                                    f.Miktar as Miktar
                                    from frFis f
                                    inner join frUrun u on u.Id = f.UrunId
                                    inner join frKategori k on k.Id = u.KategoriId
                                    where f.SubeId = @subeId and f.Iptal = 0 and f.Ikram =0
                                    and f.SatisFiyat > 0 and f.Miktar > 0
                                    and f.Seri = '' and f.Sira = '' and f.KasiyerId > 0
                                    and f.Tarih between @bas and @bit
                                    ) as T group by T.Kategori";

                    List<KategorizeOranlar> lstK3 = con.Query<KategorizeOranlar>(q4, prm).ToList();
                    lstKat.AddRange(lstK3);
                    // Adds invoice lines of Tip 2 invoices for this branch, valued at Fiyat *
                    // Miktar per category.
                    string q1 = @"select 
                                        T.Kategori,
                                        sum(T.Tutar) as Tutar,
                                        sum(T.Miktar) as Miktar
                                        from (
                                        select 
                                        k.Kategori,
                                        (fd.Fiyat * fd.Miktar) as Tutar,
                                        fd.Miktar as Miktar
                                        from frFaturaDetay fd
                                        inner join frFatura f on f.Id = fd.FaturaId
                                        inner join frUrun u on u.Id = fd.UrunId
                                        inner join frKategori k on k.Id = u.KategoriId
                                        where f.SubeId = @subeId and f.Tip = 2
                                        and fd.Fiyat > 0 and fd.Miktar > 0
                                        and f.Tarih between @bas and @bit
                                        ) as T group by T.Kategori";

                    List<KategorizeOranlar> lstK1 = con.Query<KategorizeOranlar>(q1, prm).ToList();
                    lstKat.AddRange(lstK1);
                    if (Ayar.MaliyetHesapla)
                    {
                        List<KategorizeOranlar> lstTemp = new List<KategorizeOranlar>();
                        // Picks ingredients (KullanilanUrunId) from recipes whose original product
                        // has the unit 'Kg' and was produced or put on trays at this branch within
                        // the range. It keeps only rows where production plus tray plus recipe
                        // quantity is above zero, and groups by ingredient, price and category.
                        // The returned Miktar comes from dbo.getKullanilan for each ingredient
                        // over the same range and branch. Tutar is returned as 0 and set below.
                        string q9 = @"select 
                                                (select dbo.getKullanilan(@bas, @bit, @subeId, G.UrunId, 1)) as Miktar,
                                                G.OzelFiyat1, G.Kategori, G.Tutar, G.UrunId 
                                                from (
                                                select sum(B.Miktar) as Miktar, B.OzelFiyat1, B.Kategori, 0 as Tutar, B.UrunId from (
                                                select
                                                Y.KullanilanUrunId as UrunId,
                                                (Y.OrjMiktar * Y.Uretilen) / Y.KullanilanMiktar as Miktar,
                                                Y.OzelFiyat1,
                                                Y.Kategori
                                                from (
                                                select (E.UretimMiktar + E.TepsiMiktar + E.KullanilanMiktar) as Uretilen, E.OzelFiyat1, E.Kategori, E.KullanilanUrunId,
                                                E.KullanilanMiktar, E.OrjMiktar, E.OrjUrunId from (
                                                select
                                                (select isnull((sum(Miktar)),0) from frUretim where UrunId = T.KullanilanUrunId
                                                and Tarih between @bas and @bit and SubeId = @subeId) as UretimMiktar,
                                                (select isnull((sum(Miktar)),0) from frTepsi where UrunId = T.KullanilanUrunId
                                                and Tarih between @bas and @bit and SubeId = @subeId) as TepsiMiktar,
                                                T.Kategori,
                                                T.KullanilanUrunId,
                                                T.KullanilanMiktar,
                                                T.OrjMiktar,
                                                T.OrjUrunId,
                                                T.OzelFiyat1
                                                from (
                                                select
                                                ktg.Kategori,
                                                u.Id as UrunId,
                                                u.OzelFiyat1,
                                                rd.KullanilanMiktar,
                                                rd.OrjMiktar,
                                                rd.OrjUrunId,
                                                rd.KullanilanUrunId
                                                from frReceteDetay rd
                                                inner join frUrun u on u.Id = rd.KullanilanUrunId
                                                inner join frUrun orj on orj.Id = rd.OrjUrunId
                                                inner join frKategori ktg on ktg.Id = u.KategoriId
                                                inner join frBirim b on b.Id = orj.BirimId
                                                where b.Birim = 'Kg' and rd.OrjUrunId in (
		                                                select ur.UrunId from frUretim ur where ur.SubeId = @subeId and ur.Miktar > 0 
		                                                and ur.UrunId in (select OrjUrunId from frReceteDetay)
		                                                and ur.Tarih between @bas and @bit
		                                                union
		                                                select t.UrunId from frTepsi t where t.SubeId = @subeId and t.Miktar > 0 
		                                                and t.UrunId in (select OrjUrunId from frReceteDetay)
		                                                and t.Tarih between @bas and @bit
	                                                    )
	                                                ) as T
		                                                ) as E where (E.UretimMiktar + E.TepsiMiktar + E.KullanilanMiktar) > 0
		                                                )as Y
		                                                ) as B
		                                                group by B.OzelFiyat1, B.Kategori, B.UrunId ) as G ";
                        // Replaces the empty lstTemp with the query result; the costing loop that
                        // follows works the same way as in the incoming set.
                        lstTemp = con.Query<KategorizeOranlar>(q9, prm).ToList();
                        foreach (KategorizeOranlar item in lstTemp)
                        {
                            // Recipe cost as of today when detail rows exist, otherwise
                            // OzelFiyat1; Tutar = Maliyet * Miktar.
                            List<frReceteDetay> lstD = ListReceteDetay(con, subeId, item.UrunId, DateTime.Today);
                            if (lstD.Count > 0)
                            {
                                item.Maliyet = lstD.Sum(u => u.BirimMaliyet);
                            }
                            else
                            {
                                item.Maliyet = item.OzelFiyat1;
                            }
                            item.Tutar = item.Maliyet * item.Miktar;
                        }
                        lstKat.AddRange(lstTemp);
                    }
                    #endregion
                }
                // Merges rows by Kategori using case-sensitive string equality. The first object
                // seen for a category is kept, and later ones add into it. For example, A(Miktar
                // 10, Tutar 100) followed by A(5, 40) becomes a single A(15, 140). The lookup is a
                // linear search, so the cost grows with the square of the row count.
                List<KategorizeOranlar> lstNew = new List<KategorizeOranlar>();
                foreach (KategorizeOranlar item in lstKat)
                {
                    KategorizeOranlar find = lstNew.Where(u => u.Kategori == item.Kategori).FirstOrDefault();
                    if (find == null)
                    {
                        lstNew.Add(item);
                    }
                    else
                    {
                        find.Miktar += item.Miktar;
                        find.Tutar += item.Tutar;
                    }
                }
                // Each share is the item's part of the grand total times 100. For example, a total
                // Tutar of 200 with A at 140 gives TutarOran 70. When a total is zero or less,
                // that loop is skipped and the matching Oran fields keep whatever value they
                // already had.
                decimal tutar = lstNew.Sum(u => u.Tutar);
                decimal miktar = lstNew.Sum(u => u.Miktar);
                if (tutar > 0)
                {
                    foreach (KategorizeOranlar item in lstNew)
                    {
                        decimal calc = item.Tutar / tutar;
                        calc *= 100;
                        item.TutarOran = calc;
                    }
                }
                if (miktar > 0)
                {
                    foreach (KategorizeOranlar item in lstNew)
                    {
                        decimal calc = item.Miktar / miktar;
                        calc *= 100;
                        item.MiktarOran = calc;
                    }
                }
                // Adds an item with only Kategori set for every category in ListKateg that has no
                // row yet. This runs after the percentages, so these items take no part in the
                // totals.
                List<frKategori> lstKateg = ListKateg(con);
                foreach (frKategori item in lstKateg)
                {
                    KategorizeOranlar new_cop = lstNew.Where(u => u.Kategori == item.Kategori).FirstOrDefault();
                    if (new_cop == null)
                    {
                        KategorizeOranlar new_item = new KategorizeOranlar();
                        new_item.Kategori = item.Kategori;
                        lstNew.Add(new_item);
                    }
                }
                return lstNew;
            }
            catch (Exception ex)
            {
                // Logs the class and method name with no extra detail. The empty list returned
                // here looks the same to the caller as a range with no data.
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return new List<KategorizeOranlar>();
            }
        }
        /// <summary>
        /// Runs sp_StokHareket and sp_getKullanilanForStokEkstre with the same parameters and
        /// appends the second result after the first without sorting. The dates go in as DateTime
        /// values. commandTimeout int.MaxValue leaves both calls practically unbounded in time.
        /// </summary>
        public static List<StokEkstreModel> ListStokEkstre(SqlConnection con, DateTime bas, DateTime bit, int urunId, int subeId)
        {
            try
            {
                var p = new { d1 = bas, d2 = bit, s = subeId, u = urunId };
                List<StokEkstreModel> lstSatinAlma = con.Query<StokEkstreModel>("sp_StokHareket", p, commandType: CommandType.StoredProcedure, commandTimeout: int.MaxValue).ToList();
                List<StokEkstreModel> lstKullanilan = con.Query<StokEkstreModel>("sp_getKullanilanForStokEkstre", p, commandType: CommandType.StoredProcedure, commandTimeout: int.MaxValue).ToList();
                lstSatinAlma.AddRange(lstKullanilan);
                return lstSatinAlma;
            }
            catch (Exception ex)
            {
                // Unlike most handlers here, the log detail carries urunId and subeId so the
                // failing call can be found.
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "urunId : " + urunId.ToString() + " subeId: " + subeId.ToString());
                return new List<StokEkstreModel>();
            }
        }
        /// <summary>
        /// Lists expenses for one target Id at a branch. Cash rows come from frKasaHareket (IsGiris
        /// 0, FisTipiId 1, KaynakId = Id) and are tagged 'Nakit'. Bank rows come from
        /// frBankaHareket (Masraf 1, HedefId = Id) and are tagged 'Banka'. UNION drops exact
        /// duplicate rows, so two identical rows with the same date, amount and text appear once.
        /// </summary>
        public static List<MasrafEkstre> ListMasrafEkstre(SqlConnection con, DateTime bas, DateTime bit, int Id, int subeId)
        {
            try
            {
                string q = @"
                        select Tarih, Tutar, Aciklama, 'Nakit' as Tip from frKasaHareket where IsGiris = 0 and SubeId = @subeId and FisTipiId = 1 and KaynakId = @Id
                        and Tarih between @bas and @bit
                        union
                        select Tarih, Tutar, Aciklama, 'Banka' as Tip from frBankaHareket where Masraf = 1 and SubeId = @subeId and HedefId = @Id 
                        and Tarih between @bas and @bit";
                // bas is formatted as a date only, so it compares from midnight. bit goes through
                // Tarih.GunSonu and keeps its time part, so the inclusive BETWEEN covers the whole
                // stretch that call yields.
                var prm = new
                {
                    subeId = subeId,
                    Id = Id,
                    bas = bas.ToString("yyyy-MM-dd"),
                    bit = Tarih.GunSonu(bit).ToString("yyyy-MM-dd HH:mm:ss")
                };
                // Rows are sorted by Tarih in memory after the query, so cash and bank rows come
                // out interleaved in date order.
                List<MasrafEkstre> liste = (con.Query<MasrafEkstre>(q, prm).OrderBy(u => u.Tarih)).ToList();
                return liste;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return new List<MasrafEkstre>();
            }
        }
        public static List<SeriNoTakibiModel> RprSeriNoTakip(SqlConnection con, DateTime bas, DateTime bit, int tarihTipi) //0 tümü, 1 giriş, 2 cikiş
        {
            try
            {
                // The range is widened through Tarih.GunBasi and Tarih.GunSonu and passed as
                // DateTime values. tarihTipi is handed to sp_SeriNoTakip unchanged; by the inline
                // comment, 0 is all, 1 is entry and 2 is exit.
                var p = new { d1 = Tarih.GunBasi(bas), d2 = Tarih.GunSonu(bit), tarihTipi = tarihTipi };
                List<SeriNoTakibiModel> liste = con.Query<SeriNoTakibiModel>("sp_SeriNoTakip", p, commandType: CommandType.StoredProcedure, commandTimeout: int.MaxValue).ToList();
                return liste;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return new List<SeriNoTakibiModel>();
            }
        }
        /// <summary>
        /// Returns an empty list right away when Modul.CekSenet is off. Otherwise it loads payments
        /// made in the day-widened range on cheques with TipId 2 and DurumId 4, and turns each one
        /// into a KasaModel expense row.
        /// </summary>
        public static List<KasaModel> CekOdemelerForKasa(SqlConnection con, DateTime bas, DateTime bit)
        {
            try
            {
                List<KasaModel> lst = new List<KasaModel>();
                if (!Modul.CekSenet) return lst;
                string q = @"SELECT * FROM frCekOdeme co
                                inner join frCek c on c.Id = co.CekId
                                where co.Tarih between @bas and @bit
                                and c.TipId = 2 and c.DurumId = 4";
                var prm = new
                {
                    bas = Tarih.GunBasi(bas).ToString("yyyy-MM-dd HH:mm:ss"),
                    bit = Tarih.GunSonu(bit).ToString("yyyy-MM-dd HH:mm:ss")
                };
                List<frCekOdeme> len = con.Query<frCekOdeme>(q, prm).ToList();
                foreach (frCekOdeme item in len)
                {
                    // One CariBilgi lookup runs per payment. Payments whose BankaId yields null
                    // are skipped and produce no row.
                    frCari bnk = VT.CariBilgi(con, item.BankaId);
                    if (bnk != null)
                    {
                        // The fixed codes (FisTipiId 99, KaynakCariTip 5, HedefCariTip 90) and the
                        // texts are set the same way for every row. Tutar and SafDeger both take
                        // the payment amount.
                        var km = new KasaModel()
                        {
                            Aciklama = item.Numara + " numaralı çek ödemesi",
                            FisTipiId = 99,
                            IsGiris = false,
                            OdemeTipiId = 0,
                            KasaHareketId = 0,
                            Tutar = item.Tutar,
                            KaynakId = item.BankaId,
                            Hedef = item.Numara + " ÇEK",
                            Cari = bnk.Ad,
                            Tarih = item.Tarih,
                            GelirGider = "Gider",
                            SafDeger = item.Tutar,
                            Tip = "Çek",
                            Id = item.Id,
                            KaynakCariTip = 5,
                            HedefCariTip = 90,
                            IslemTuru = "Çıktı"
                        };
                        lst.Add(km);
                    }
                }
                // The list is built first, but only a master branch gets it back. Every other
                // branch receives an empty list.
                if (Ayar.Subem.MasterSube)
                {
                    return lst;
                }
                return new List<KasaModel>();
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return new List<KasaModel>();
            }
        }
        /// <summary>
        /// Lists cheques for branch subeId. durumId, tipId, cariId and bankaId each add a filter
        /// only when greater than 0, so 0 means any. All five values are passed as parameters
        /// either way. Durum is text derived from DurumId, where any value other than 1, 2 or 3
        /// reads 'Tahsil'. Odenen is the sum of the cheque's payments, or 0. Rows are then sorted
        /// by Numara in memory.
        /// </summary>
        public static List<frCek> ListCek(SqlConnection con, int durumId, int tipId, int cariId, int bankaId, int subeId)
        {
            try
            {
                string q = @"select
                                cek.*,
                                isnull((c.Ad),'') as CariAdi,
                                isnull((b.Ad),'') as Banka,
                                isnull((cr.Ad),'') as CiroEdilen,
                                (CASE
                                    WHEN cek.DurumId = 1 THEN 'Portföy'
                                    WHEN cek.DurumId = 2 THEN 'Ciro'
                                    WHEN cek.DurumId = 3 THEN 'İptal'
                                    ELSE 'Tahsil'
                                END) as Durum,
								isnull(((select sum(Tutar) from frCekOdeme where CekId = cek.Id)),0) as Odenen
                                from frCek cek
                                left join frCari c on c.Id = cek.CariId
                                left join frCari cr on cr.Id = cek.CiroCariId
                                left join frCari b on b.Id = cek.BankaId 
                                where cek.Id > 0 and cek.SubeId = @subeId ";
                if (durumId > 0) q += " and cek.DurumId = @durumId ";
                if (tipId > 0) q += " and cek.TipId = @tipId ";
                if (cariId > 0) q += " and cek.CariId = @cariId ";
                if (bankaId > 0) q += " and cek.BankaId = @bankaId ";
                var prm = new { subeId = subeId, durumId = durumId, tipId = tipId, cariId = cariId, bankaId = bankaId };
                List<frCek> lst = con.Query<frCek>(q, prm).ToList();
                var ls = lst.OrderBy(u => u.Numara).ToList();
                foreach (frCek item in ls)
                {
                    // KalanGun comes from the days between VadeTarih and today. TotalDays is a
                    // double turned into a string, and int.TryParse only succeeds when that string
                    // has no fraction. A midnight due date 10 days ahead gives "10" and so 10; a
                    // due date with a time part leaves resNum at 0.
                    TimeSpan ts = item.VadeTarih - DateTime.Today;
                    int resNum = 0;
                    bool res = int.TryParse(ts.TotalDays.ToString(), out resNum);
                    item.KalanGun = resNum;
                    // Due dates more than 100 years before today, such as an unset
                    // DateTime.MinValue, are forced to 0.
                    if (item.VadeTarih < DateTime.Today.AddYears(-100))
                    {
                        item.KalanGun = 0;
                    }
                    // When filtering on tipId 2, every row's AlinanTarih is replaced with
                    // Tarih.YilBasi().
                    if (tipId == 2) item.AlinanTarih = Tarih.YilBasi();
                    // Overdue cheques have negative days, for example "-3" parses to -3, and are
                    // clamped to 0, so KalanGun is never negative.
                    if (item.KalanGun < 0)
                    {
                        item.KalanGun = 0;
                    }
                }
                return ls;
            }
            catch (Exception ex)
            {
                // Logs without extra detail and returns an empty list, so a failed query and a
                // branch with no cheques look the same to the caller.
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return new List<frCek>();
            }
        }
    }
}
