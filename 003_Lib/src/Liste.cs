/*
 * Reads lists of rows from SQL Server through Dapper's Query extension and shapes them for
 * screens, reports and mobile clients, with one static method per list. Most methods build the SQL
 * text, run it on the caller's connection, and let Dapper map each column to the property of the
 * same name. Many then go over each row to fill display strings, labels or totals, and several
 * issue one more query per returned row through another method here or a VT helper. Most methods
 * catch any exception, pass it with their type and method name to Log.Yzdb, and return an empty
 * list. The language-table methods return an empty list without logging, PaketGonderimRaporModel
 * returns null, and TestEnder lets the exception reach its caller.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using Dapper;

namespace Lib
{
    /// <summary>
    /// Has only static methods and no fields, so it keeps no state of its own between calls.
    /// Besides the passed connection, PaketGonderimExcel, both PaketGonderimSatir overloads, Fatura
    /// and UrunlerMobil read the static Ayar.SubeId as their branch filter instead of taking it as
    /// a parameter.
    /// </summary>
    public class Liste
    {
        /// <summary>
        /// Returns the frAndroidCallerLog rows for one firmaId that have Aktif = 1 and Alindi = 0.
        /// The id is written into the SQL text by String.Format rather than sent as a parameter.
        /// </summary>
        public static List<frAndroidCallerLog> AndroidCallerLog(SqlConnection con, int firmaId)
        {
            try
            {
                string sql = "select * from frAndroidCallerLog where Aktif = 1 and FirmaId = {0} and Alindi = 0";
                sql = String.Format(sql, firmaId);
                List<frAndroidCallerLog> list = con.Query<frAndroidCallerLog>(sql).ToList();
                return list;
            }
            catch (Exception ex)
            {
                // MethodBase.GetCurrentMethod() is evaluated inside this method's catch, so the
                // names handed to Log.Yzdb are Liste and AndroidCallerLog. The same call pattern
                // in the other handlers reports each handler's own method.
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                // On failure the result is an empty list, never null. Callers can iterate it
                // without a null check, but they cannot tell a failed query from one that found no
                // rows.
                return new List<frAndroidCallerLog>();
            }
        }

        /// <summary>
        /// Returns every frPavo row with Aktif = 1, with no other filter and no ORDER BY, so the
        /// row order is whatever the server returns.
        /// </summary>
        public static List<frPavo> Pavo(SqlConnection con)
        {
            try
            {
                string sql = "select * from frPavo where Aktif = 1";
                List<frPavo> list = con.Query<frPavo>(sql).ToList();
                return list;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return new List<frPavo>();
            }
        }

        /// <summary>
        /// Lists payments in a date range together with the branch name, the customer name, the
        /// payment type name and the number of frFis lines on the same receipt. The inner join on
        /// SubeId drops payments whose branch has no frCari row. The left joins keep payments with
        /// no customer or type, and ISNULL turns those into '' and 'Nakit'.
        /// </summary>
        public static List<Odemeler> Odemeler(SqlConnection con, DateTime bas, DateTime bit)
        {
            try
            {
                string sql = @"select
                                o.*, 
                                s.Ad as SubeAdi,
                                isnull((c.Ad),'') as CariAdi,
                                isnull((ot.Ad),'Nakit') as OdemeTipi,
                                (select count(Id) from frFis where SubeId = o.SubeId and FisNo = o.FisNo) as FisSatirSayisi
                                from frOdeme o
                                inner join frCari s on s.Id = o.SubeId
                                left join frCari c on c.Id = o.CariId
                                left join frCari ot on ot.Id = o.OdemeTipiId
                                where o.Tarih between {0} and {1}";

                // bas passes through Tarih.GunBasi and bit through Tarih.GunSonu before
                // Format.Trh. Unlike the methods that quote ToString output, this SQL adds no
                // quotes around the placeholders, so the text Format.Trh returns for true is
                // inserted exactly as produced.
                sql = String.Format(sql, Format.Trh(Tarih.GunBasi(bas), true), Format.Trh(Tarih.GunSonu(bit), true));
                List<Odemeler> list = con.Query<Odemeler>(sql).ToList();
                return list;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return new List<Odemeler>();
            }
        }

        /// <summary>
        /// Returns the QR order rows for one table (masaId) that are neither approved (Onaylandi =
        /// 0) nor cancelled (Vazgecildi = 0), each with its product name and unit. The inner joins
        /// drop rows whose product or the product's unit has no matching row.
        /// </summary>
        public static List<frQRSiparis> QRSiparis(SqlConnection con, int masaId)
        {
            try
            {
                string sql = @"select q.*, u.UrunAdi, b.Birim from frQRSiparis q 
                              inner join frUrun u on u.Id = q.UrunId
                              inner join frBirim b on b.Id = u.BirimId
                              where q.MasaId = {0} and q.Onaylandi = 0 and q.Vazgecildi = 0";

                sql = String.Format(sql, masaId);
                List<frQRSiparis> list = con.Query<frQRSiparis>(sql).ToList();
                // Any non-empty Aciklama is appended to the product name in parentheses, so
                // UrunAdi "Tea" with Aciklama "no sugar" becomes "Tea (no sugar)". The change
                // exists only in the returned objects; nothing is written back to the database.
                foreach (frQRSiparis item in list)
                {
                    if (string.IsNullOrEmpty(item.Aciklama) == false)
                    {
                        if (item.Aciklama != "")
                        {
                            item.UrunAdi += string.Format(" ({0})", item.Aciklama);
                        }
                    }
                }
                return list;
            }
            catch (Exception ex)
            {
                // This handler is the only one here that also passes extra text to Log.Yzdb: the
                // table id, e.g. "masaId : 12".
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "masaId : " + masaId);
                return new List<frQRSiparis>();
            }
        }

        /// <summary>
        /// Reads all of frZMobil with no filter. It is the one method here without a try/catch, so
        /// a failing query throws to the caller instead of producing an empty list.
        /// </summary>
        public static List<frZMobil> TestEnder(SqlConnection con)
        {
            string sql = "select * from frZMobil";
            List <frZMobil> list = con.Query<frZMobil>(sql).ToList();
            return list;
        }

        /// <summary>
        /// Returns every frAzposDil row. On any exception it returns an empty list without calling
        /// Log.Yzdb, so a failure here leaves no log entry from this method.
        /// </summary>
        public static List<frAzposDil> AzposDil(SqlConnection con)
        {
            try
            {
                string sql = "select * from frAzposDil";
                List<frAzposDil> list = con.Query<frAzposDil>(sql).ToList();
                return list;
            }
            catch (Exception)
            {
                return new List<frAzposDil>();
            }
        }

        /// <summary>
        /// Returns every frDalvoLinDil row. As with AzposDil, a failure yields an empty list and is
        /// not passed to Log.Yzdb.
        /// </summary>
        public static List<frDalvoLinDil> DalvoLinDil(SqlConnection con)
        {
            try
            {
                string sql = "select * from frDalvoLinDil";
                List<frDalvoLinDil> list = con.Query<frDalvoLinDil>(sql).ToList();
                return list;
            }
            catch (Exception)
            {
                return new List<frDalvoLinDil>();
            }
        }

        /// <summary>
        /// Returns every frEpDil row. It follows the same rule: a failure yields an empty list with
        /// no log call.
        /// </summary>
        public static List<frEpDil> EpDil(SqlConnection con)
        {
            try
            {
                string sql = "select * from frEpDil";
                List<frEpDil> list = con.Query<frEpDil>(sql).ToList();
                return list;
            }
            catch (Exception)
            {
                return new List<frEpDil>();
            }
        }

        /// <summary>
        /// This overload also fills snc on each row with the text for the language code dil. snc
        /// starts from the tr column and switches only when dil is az, en, ru or ar and that column
        /// is not null or empty.
        /// </summary>
        public static List<frDalvoLinDil> DalvoLinDil(SqlConnection con,string dil)
        {
            try
            {
                string sql = "select * from frDalvoLinDil";
                List<frDalvoLinDil> list = con.Query<frDalvoLinDil>(sql).ToList();
                foreach (frDalvoLinDil item in list)
                {
                    // Example: dil "en" with an empty en column keeps the tr text, and dil "de" or
                    // null matches no check and also keeps tr. Since dil can equal only one code,
                    // at most one of the following checks changes snc.
                    item.snc = item.tr;
                    if (dil == "az" && !string.IsNullOrEmpty(item.az)) item.snc = item.az;
                    if (dil == "en" && !string.IsNullOrEmpty(item.en)) item.snc = item.en;
                    if (dil == "ru" && !string.IsNullOrEmpty(item.ru)) item.snc = item.ru; 
                    if (dil == "ar" && !string.IsNullOrEmpty(item.ar)) item.snc = item.ar; 
                }
                return list;
            }
            catch (Exception)
            {
                return new List<frDalvoLinDil>();
            }
        }

        /// <summary>
        /// Same pattern as the DalvoLinDil overload, but here az is the fallback and tr, en, ru and
        /// ar are the alternatives.
        /// </summary>
        public static List<frAzposDil> AzposDil(SqlConnection con, string dil)
        {
            try
            {
                string sql = "select * from frAzposDil";
                List<frAzposDil> list = con.Query<frAzposDil>(sql).ToList();
                foreach (frAzposDil item in list)
                {
                    // Example: dil "tr" with a filled tr column gives the tr text; dil "az" or any
                    // unlisted code keeps az. An empty az column stays empty unless another
                    // language is requested and present.
                    item.snc = item.az;
                    if (dil == "tr" && !string.IsNullOrEmpty(item.tr)) item.snc = item.tr;
                    if (dil == "en" && !string.IsNullOrEmpty(item.en)) item.snc = item.en;
                    if (dil == "ru" && !string.IsNullOrEmpty(item.ru)) item.snc = item.ru;
                    if (dil == "ar" && !string.IsNullOrEmpty(item.ar)) item.snc = item.ar; 
                }
                return list;
            }
            catch (Exception)
            {
                return new List<frAzposDil>();
            }
        }

        /// <summary>
        /// Lists the active products with their id, name, TezgahFiyat as Fiyat, and category name.
        /// The inner join drops products whose KategoriId has no frKategori row.
        /// </summary>
        public static List<frZUrunler> UrunlerMobil(SqlConnection con)
        {
            try
            {
                string sql = @"select
                            u.Id as UrunId,
                            u.UrunAdi,
                            u.TezgahFiyat as Fiyat,
                            k.Kategori
                            from frUrun u 
                            inner join frKategori k on k.Id = u.KategoriId
                            where u.Aktif = 1";
                List<frZUrunler> list = con.Query<frZUrunler>(sql).ToList();
                foreach (frZUrunler urn in list)
                {
                    // Makes one VT.ListStokSay call per product, with the current time, the
                    // literal 1, Ayar.SubeId and the product id, so the work grows with the number
                    // of active products. Stok takes EskiMiktar from the first returned entry. If
                    // the call returns null or an empty list, or its first entry is null, Stok
                    // keeps its initial value.
                    List<StokModel> stokModel = VT.ListStokSay(con, DateTime.Now, 1, Ayar.SubeId, urn.UrunId);
                    if (stokModel != null)
                    {
                        if (stokModel.Count > 0)
                        {
                            if (stokModel.FirstOrDefault() != null)
                            {
                                urn.Stok = stokModel.FirstOrDefault().EskiMiktar;
                            }
                        }
                    }
                }
                return list;
            }
            catch (Exception exx)
            {
                Log.Yzdb(con, exx, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return new List<frZUrunler>();
            }
        }

        /// <summary>
        /// Returns the receipt lines that match both fisNo and subeId. A receipt with the same
        /// FisNo in another branch is excluded.
        /// </summary>
        public static List<frFis> FisDetayByFisNo(SqlConnection con, int fisNo, int subeId)
        {
            try
            {
                string sql = "select * from frFis where FisNo = {0} and SubeId = {1}";
                sql = String.Format(sql, fisNo, subeId);
                List<frFis> list = con.Query<frFis>(sql).ToList();
                return list;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return new List<frFis>();
            }
        }

        /// <summary>
        /// Returns every frTyz row, with no filter or ordering.
        /// </summary>
        public static List<frTyz> Tyz(SqlConnection con)
        {
            try
            {
                string sql = "select * from frTyz";
                List<frTyz> list = con.Query<frTyz>(sql).ToList();
                return list;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return new List<frTyz>();
            }
        }

        /// <summary>
        /// Builds a delivery report for a period with three lists from PaketGonderimSatir. Each
        /// PaketGonderimSatir call catches its own exceptions and returns an empty list, so a
        /// failing query gives an empty section rather than a null model. This method returns null
        /// only when an exception reaches its own catch.
        /// </summary>
        public static PaketGonderimRaporModel PaketGonderimRaporModel(SqlConnection con, DateTime bas, DateTime bit)
        {
            try
            {
                PaketGonderimRaporModel model = new PaketGonderimRaporModel
                {
                    Bas = bas,
                    Bit = bit
                };
                // The gelAl overload runs once with true and once with false. The three-argument
                // overload, which has no GelAl condition at all, fills Toplamlar. Each call
                // repeats the full set of queries for the period.
                model.GelAlSatirlar = PaketGonderimSatir(con, bas, bit, true);
                model.PaketSatirlar = PaketGonderimSatir(con, bas, bit, false);
                model.Toplamlar = PaketGonderimSatir(con, bas, bit);
                return model;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return null;
            }
        }

        /// <summary>
        /// Lists the delivery orders of Ayar.SubeId whose GonderimTarihi lies in the range, and
        /// keeps only those with nothing paid. Each row carries the region from frMasa.Masa, the
        /// customer's phones, name and address, the type, the payment method, and the paid and
        /// total amounts. The inner joins drop orders whose customer or PaketciId has no matching
        /// row, and pf.FisNo &gt; 0 skips orders without a receipt number.
        /// </summary>
        public static List<PaketGonderimExcel> PaketGonderimExcel(SqlConnection con, DateTime bas, DateTime bit)
        {
            try
            {
                List<PaketGonderimExcel> lst = new List<PaketGonderimExcel>();
                string sql = @"select
                                    pf.FisNo,
                                    m.Masa as Bolge,
                                    c.Gsm1, c.Gsm2,
                                    c.Ad as Musteri,
                                    c.Adres,
                                    '' as Urun,
                                    (
                                    case 
                                    when pf.GelAl = 1 then 'GEL-AL'
                                    else 'PAKET'
                                    END
                                    ) as Tipi,
                                    pf.GonderimTarihi,
                                    pf.SiparisNot,
                                    (CASE
                                        WHEN pf.OdemeTipiId = 0 THEN 'NAKİT'
                                        ELSE isnull(((SELECT Ad from frCari where Id = pf.OdemeTipiId)),'NAKİT')
                                    END) as OdemeSekli,
                                    isnull(((select isnull((sum(Tutar)),0) from frOdeme where SubeId = {0} and FisNo = pf.FisNo)),0) as Odenen,
                                    isnull(((select sum(Miktar * SatisFiyat) from frFis where SubeId = {1} and FisNo = pf.FisNo)),0) as Tutar
                                    from frPaketFis pf
                                    inner join frCari c on c.Id = pf.CariId
                                    inner join frMasa m on m.Id = pf.PaketciId
                                    where m.SubeId = {2} and pf.SubeId = {3} and pf.FisNo > 0
                                    and pf.GonderimTarihi between '{4}' and '{5}'";
                // Ayar.SubeId fills four placeholders. bas and bit are formatted as "yyyy-MM-dd
                // HH:mm:ss", quoted in the SQL, and used exactly as given, so the caller decides
                // whether the range covers whole days.
                sql = String.Format(sql, Ayar.SubeId, Ayar.SubeId, Ayar.SubeId, Ayar.SubeId, bas.ToString("yyyy-MM-dd HH:mm:ss"), bit.ToString("yyyy-MM-dd HH:mm:ss"));
                List<PaketGonderimExcel> list = con.Query<PaketGonderimExcel>(sql).ToList();
                foreach (PaketGonderimExcel item in list)
                {
                    // Only orders whose Odenen sum is exactly 0 are copied to the result. Rows
                    // with any payment total, including a negative one, are dropped, and the
                    // skipped rows are never given Tarih or Urun.
                    if (item.Odenen == 0)
                    {
                        item.Tarih = item.GonderimTarihi.ToString("dd.MM.yyyy");
                        // Runs one extra query per kept order, joining each frFis line with its
                        // product name for the Urun text.
                        string sqlUrun = string.Format(@"select f.Miktar, u.UrunAdi from frFis f
                                        inner join frUrun u on u.Id = f.UrunId
                                        where f.FisNo = {0}", item.FisNo);
                        List<PaketGonderimExcelUrunSatir> satirUrunler = con.Query<PaketGonderimExcelUrunSatir>(sqlUrun).ToList();
                        foreach (PaketGonderimExcelUrunSatir urun in satirUrunler)
                        {
                            // Urun starts as the empty string selected by the SQL's '' column and
                            // grows by "quantity name - " for each line. In a culture that uses a
                            // comma as the decimal separator, "n3" turns 2 into "2,000", which the
                            // Replace shortens to "2", while 1.5 stays "1,500". Two lines might
                            // give "2 Soup - 1,500 Bread - ", with the trailing separator kept.
                            item.Urun += urun.Miktar.ToString("n3").Replace(",000", "") + " " + urun.UrunAdi + " - ";
                        }
                        lst.Add(item);
                    }
                }
                return lst;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return new List<PaketGonderimExcel>();
            }
        }

        /// <summary>
        /// Sums product quantities over the unpaid delivery orders of one type (pf.GelAl matched to
        /// gelAl) in the range, and returns one row per product name ordered by quantity.
        /// </summary>
        public static List<PaketGonderimRaporSatir> PaketGonderimSatir(SqlConnection con, DateTime bas, DateTime bit, bool gelAl)
        {
            try
            {
                List<PaketGonderimRaporSatir> list = new List<PaketGonderimRaporSatir>();
                List<PaketGonderimRaporSatir> raw = new List<PaketGonderimRaporSatir>();
                // The inner select computes Odenen for each order from frOdeme rows of the same
                // branch, and the outer select keeps only the FisNo values where Odenen = 0. The
                // joins on frCari and frMasa drop orders whose CariId or PaketciId has no matching
                // row.
                string sql = @"select T.FisNo from (
                                            select
                                            pf.FisNo,
                                            isnull(((select isnull((sum(Tutar)),0) from frOdeme where SubeId = {0} and FisNo = pf.FisNo)),0) as Odenen
                                            from frPaketFis pf 
                                            inner join frCari c on c.Id = pf.CariId
                                            inner join frMasa m on m.Id = pf.PaketciId
                                            where pf.GonderimTarihi between '{1}' and '{2}' and pf.FisNo > 0  and pf.GelAl = {3}
                                            and pf.SubeId = {4}
                                            ) as T where T.Odenen = 0";

                // gelAl.Bit() supplies the value compared with pf.GelAl. Ayar.SubeId is used both
                // for the payment sum and for the order filter, and the dates are quoted and used
                // as given.
                sql = String.Format(sql, Ayar.SubeId, bas.ToString("yyyy-MM-dd HH:mm:ss"), bit.ToString("yyyy-MM-dd HH:mm:ss"), gelAl.Bit(), Ayar.SubeId);
                List<int> satirlar = con.Query<int>(sql).ToList();
                foreach (int item in satirlar)
                {
                    // Only lines with Iptal = 0 and Miktar > 0 are fetched, so cancelled lines and
                    // zero or negative quantities never reach the totals. This runs one query per
                    // order number found above.
                    string sql2 = @"select u.UrunAdi, f.Miktar from frFis f 
                                            inner join frUrun u on u.Id = f.UrunId
                                            where f.FisNo = {0} and f.SubeId = {1} and f.Iptal = 0 and f.Miktar > 0";
                    sql2 = string.Format(sql2, item, Ayar.SubeId);
                    List<PaketGonderimRaporSatir> urunler = con.Query<PaketGonderimRaporSatir>(sql2).ToList();
                    raw.AddRange(urunler);
                }
                // Rows are merged by exact UrunAdi. The first row for a name is kept and later
                // quantities are added into it, so raw [A 2, B 1, A 3] becomes [A 5, B 1]. Each
                // raw row scans the merged list, so the work grows with the number of rows times
                // the number of distinct names.
                foreach (PaketGonderimRaporSatir item in raw)
                {
                    PaketGonderimRaporSatir aynisi = list.Where(u => u.UrunAdi == item.UrunAdi).FirstOrDefault();
                    if (aynisi == null)
                    {
                        list.Add(item);
                    }
                    else
                    {
                        aynisi.Miktar += item.Miktar;
                    }
                }
                foreach (PaketGonderimRaporSatir item in list)
                {
                    // MiktarStr is set only after merging, so it shows the summed quantity. It
                    // uses the same "n3" and ",000" trimming as PaketGonderimExcel.
                    item.MiktarStr = item.Miktar.ToString("n3").Replace(",000", "");
                }
                // Rows are sorted from the largest quantity down. OrderByDescending is stable, so
                // equal quantities keep the order in which their names first appeared.
                List<PaketGonderimRaporSatir> lst = list.OrderByDescending(u => u.Miktar).ToList();
                return lst;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return new List<PaketGonderimRaporSatir>();
            }
        }

        /// <summary>
        /// Takes the same steps as the gelAl overload, except that the SQL has no pf.GelAl
        /// condition, so orders of every type are counted together. The two copies share no code,
        /// so a change to one does not reach the other.
        /// </summary>
        public static List<PaketGonderimRaporSatir> PaketGonderimSatir(SqlConnection con, DateTime bas, DateTime bit)
        {
            try
            {
                List<PaketGonderimRaporSatir> list = new List<PaketGonderimRaporSatir>();
                List<PaketGonderimRaporSatir> raw = new List<PaketGonderimRaporSatir>();
                string sql = @"select T.FisNo from (
                                            select
                                            pf.FisNo,
                                            isnull(((select isnull((sum(Tutar)),0) from frOdeme where SubeId = {0} and FisNo = pf.FisNo)),0) as Odenen
                                            from frPaketFis pf 
                                            inner join frCari c on c.Id = pf.CariId
                                            inner join frMasa m on m.Id = pf.PaketciId
                                            where pf.GonderimTarihi between '{1}' and '{2}' and pf.FisNo > 0
                                            and pf.SubeId = {3}
                                            ) as T where T.Odenen = 0";
                // Ayar.SubeId goes into the first and last placeholders, and the dates are
                // formatted and quoted as in the gelAl overload.
                sql = String.Format(sql, Ayar.SubeId, bas.ToString("yyyy-MM-dd HH:mm:ss"), bit.ToString("yyyy-MM-dd HH:mm:ss"), Ayar.SubeId);
                List<int> satirlar = con.Query<int>(sql).ToList();
                foreach (int item in satirlar)
                {
                    string sql2 = @"select u.UrunAdi, f.Miktar from frFis f 
                                            inner join frUrun u on u.Id = f.UrunId
                                            where f.FisNo = {0} and f.SubeId = {1} and f.Iptal = 0 and f.Miktar > 0";
                    sql2 = string.Format(sql2, item, Ayar.SubeId);
                    List<PaketGonderimRaporSatir> urunler = con.Query<PaketGonderimRaporSatir>(sql2).ToList();
                    raw.AddRange(urunler);
                }
                foreach (PaketGonderimRaporSatir item in raw)
                {
                    PaketGonderimRaporSatir aynisi = list.Where(u => u.UrunAdi == item.UrunAdi).FirstOrDefault();
                    if (aynisi == null)
                    {
                        list.Add(item);
                    }
                    else
                    {
                        aynisi.Miktar += item.Miktar;
                    }
                }
                foreach (PaketGonderimRaporSatir item in list)
                {
                    item.MiktarStr = item.Miktar.ToString("n3").Replace(",000", "");
                }
                List<PaketGonderimRaporSatir> lst = list.OrderByDescending(u => u.Miktar).ToList();
                return lst;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return new List<PaketGonderimRaporSatir>();
            }
        }

        /// <summary>
        /// Lists the invoices of Ayar.SubeId with the customer name. For each invoice it recomputes
        /// the VAT and totals from its detail lines and fills the due-day count and the text
        /// labels.
        /// </summary>
        public static List<FaturaListeModel> Fatura(SqlConnection con, DateTime bas, DateTime bit, bool tarihArasi,int evrakTipi, int tip)
        {
            try
            {
                string sql = @"select f.*, c.Ad as CariAdi from frFatura f
                                    inner join frCari c on c.Id = f.CariId
                                    where f.SubeId = {0} ";
                // Filters are appended to the base SQL: the date range when tarihArasi is true,
                // EvrakTipi when evrakTipi > 0, and Tip when tip > 0, so 0 or a negative value
                // means no filter on that column. The range end is bit.GunSonu(), while bas is
                // used as given.
                sql = string.Format(sql, Ayar.SubeId);
                if (tarihArasi) sql += string.Format(" and f.Tarih between '{0}' and '{1}' ", bas.ToString("yyyy-MM-dd HH:mm:ss"), bit.GunSonu().ToString("yyyy-MM-dd HH:mm:ss"));
                if (evrakTipi > 0) sql += string.Format(" and f.EvrakTipi = {0} ", evrakTipi);
                 if (tip > 0) sql += string.Format(" and f.Tip = {0} ", tip);
                List<FaturaListeModel> list = con.Query<FaturaListeModel>(sql).ToList();
                foreach (FaturaListeModel item in list)
                {
                    // Calls VT.FaturaDuzenle once per invoice, so the work grows with the number
                    // of invoices found. The totals below come only from its FaturaDetayList.
                    FaturaDetayDuzen duzen = VT.FaturaDuzenle(con, item.Id);
                    decimal kdv = 0;
                    decimal toplam = 0;
                    decimal kdvsiz = 0;
                    // KdvTutari is summed for every invoice. For an invoice that is not KdvDahil,
                    // with lines (KdvliTutar 118, KdvTutari 18) and (59, 9), the result is kdv 27,
                    // toplam 177 and kdvsiz 150. For a KdvDahil invoice, toplam sums Tutar and
                    // kdvsiz stays 0.
                    foreach (frFaturaDetay item2 in duzen.FaturaDetayList)
                    {
                        kdv += item2.KdvTutari;
                        if (!item.KdvDahil)
                        {
                            toplam += item2.KdvliTutar;
                            kdvsiz += (item2.KdvliTutar - item2.KdvTutari);
                        }
                        else
                        {
                            toplam += item2.Tutar;
                        }
                    }
                    item.Kdv = kdv;
                    item.KdvliTutar = toplam;
                    // ToplamTutar is replaced only for invoices that are not KdvDahil. For
                    // KdvDahil invoices it keeps the value loaded from frFatura.
                    if (!item.KdvDahil)
                    {
                        item.ToplamTutar = kdvsiz;
                    }
                    // GunSayisi is set only when VadeTarihi is later than 100 days before today.
                    // It counts whole days from today to the due date, so a date due in 5 days
                    // gives 5 and one 10 days overdue gives -10; TimeSpan.Days drops any
                    // fractional day. Older or unset due dates leave GunSayisi unchanged.
                    if (item.VadeTarihi > DateTime.Today.AddDays(-100))
                    {
                        item.GunSayisi = (item.VadeTarihi - DateTime.Today).Days;
                    }
                    // Tip 1 is labeled "Alış" and every other Tip, including 0, "Satış". EvrakTipi
                    // values other than 1, 2 and 3 leave EvrakTipiAciklama unchanged.
                    item.GirisCikisTipi = item.Tip == 1 ? "Alış" : "Satış";
                    if (item.EvrakTipi == 1) item.EvrakTipiAciklama = "Fiş";
                    if (item.EvrakTipi == 2) item.EvrakTipiAciklama = "İrsaliye";
                    if (item.EvrakTipi == 3) item.EvrakTipiAciklama = "Fatura";
                }
                return list;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return new List<FaturaListeModel>();
            }
        }

        /// <summary>
        /// Finds the tables in one salon whose Masa text equals masa, using Dapper parameters. A
        /// null masa is sent as "", so it matches only tables with an empty name. Several matches
        /// are all returned, and no match gives an empty list.
        /// </summary>
        public static List<frMasa> MasaByName(SqlConnection con,int salonId,string masa)
        {
            try
            {
                string sql = "select * from frMasa where SalonId = @salonId and Masa = @masa";
                List<frMasa> list = con.Query<frMasa>(sql, new { salonId, masa = masa ?? "" }).ToList();
                return list;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return new List<frMasa>();
            }
        }

        /// <summary>
        /// Lists the frApiFirma rows, newest Id first. It fills the upper-cased company name, the
        /// last-update time and its relative text, and the license end date with the days left.
        /// </summary>
        public static List<frApiFirma> ApiFirma(SqlConnection con,bool azpos)
        {
            try
            {
                string sql = "select * from frApiFirma";
                if (azpos)
                {
                    // With azpos true, the base SQL is replaced by one that keeps rows whose
                    // SqlParola contains azpos anywhere, through LIKE with % on both sides. The
                    // ORDER BY is appended in both cases.
                    sql = "select * from frApiFirma where SqlParola like '%azpos%'";
                }
                sql += " order by Id desc";
                List<frApiFirma> list = con.Query<frApiFirma>(sql).ToList();
                foreach (frApiFirma item in list)
                {
                    // ToUpper follows the current culture's casing rules, so the same name can
                    // upper-case differently under another culture.
                    item.FirmaAdi = item.FirmaAdi.ToUpper();
                    item.strSonGuncelleme = item.SonGuncelleme.ToString("dd.MM.yyyy HH:mm");
                    // The relative-time text comes from Genel.azposSonGuncelleme when azpos is
                    // true and from Genel.SonGuncelleme otherwise.
                    item.strSonGuncellemeFark = azpos ? Genel.azposSonGuncelleme(item.SonGuncelleme) : Genel.SonGuncelleme(item.SonGuncelleme);
                    item.strLicBitisFark = "";
                    // The license end fields are filled only when LicBitis is after the fixed
                    // cutoff date in the code. The day count casts TotalDays to int, which
                    // truncates toward zero: 10.75 days ahead gives "10 gün", 0.5 days past gives
                    // "0 gün", and 3.2 days past gives "-3 gün".
                    if (item.LicBitis > new DateTime(2024, 1, 1))
                    {
                        item.strLicBitis = item.LicBitis.ToString("dd.MM.yyyy");
                        TimeSpan span = (item.LicBitis - DateTime.Today);
                        int days = (int)span.TotalDays;
                        item.strLicBitisFark = days.ToString() + " gün";
                    }
                    // Rows that skipped the branch above end with strLicBitis set to "" instead of
                    // null. strLicBitisFark is already "" for them.
                    if (string.IsNullOrEmpty(item.strLicBitis))
                    {
                        item.strLicBitis = "";
                    }
                }
                return list;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return new List<frApiFirma>();
            }
        }

        /// <summary>
        /// Returns the frLisans rows whose KullaniciId equals the fixed value in the query, newest
        /// Id first, with a running number and two formatted dates.
        /// </summary>
        public static List<frLisans> azposLisanslar(SqlConnection con)
        {
            try
            {
                string sql = "select * from frLisans where KullaniciId = 3 order by Id desc";
                List<frLisans> list = con.Query<frLisans>(sql).ToList();
                // SiraNo counts down from the row count. With rows in descending Id order, the
                // newest gets the highest number and the oldest gets 1; four rows get 4, 3, 2, 1.
                int siraNo = list.Count;
                foreach (frLisans item in list)
                {
                    item.SiraNo = siraNo;
                    siraNo--;
                    item.strTarih = item.Tarih.ToString("dd.MM.yyyy");
                    item.strSkt = item.SKT.ToString("dd.MM.yyyy");
                }
                return list;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return new List<frLisans>();
            }
        }

        /// <summary>
        /// Takes only the two newest frLisans rows for any user and numbers them the same way, 2
        /// then 1, or just 1 when a single row exists.
        /// </summary>
        public static List<frLisans> dalvolinLisanslar(SqlConnection con)
        {
            try
            {
                string sql = "select top(2) * from frLisans order by Id desc";
                List<frLisans> list = con.Query<frLisans>(sql).ToList();
                int siraNo = list.Count;
                foreach (frLisans item in list)
                {
                    item.SiraNo = siraNo;
                    siraNo--;
                    item.strTarih = item.Tarih.ToString("dd.MM.yyyy");
                    item.strSkt = item.SKT.ToString("dd.MM.yyyy");
                }
                return list;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return new List<frLisans>();
            }
        }

        /// <summary>
        /// Returns the licenses whose owning frLisansKullanici row has the given Parola, sent as a
        /// parameter. A null parola is sent as "".
        /// </summary>
        public static List<frLisans> Lisanslar(SqlConnection con, string parola)
        {
            try
            {
                string sql = @"select l.* from frLisans l
                            inner join frLisansKullanici lk on lk.Id = l.KullaniciId
                            where lk.Parola = @parola";
                List<frLisans> list = con.Query<frLisans>(sql, new { parola = parola ?? "" }).ToList();
                return list;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return new List<frLisans>();
            }
        }

        /// <summary>
        /// Returns every frOpsiyon row for one product id, with no ordering.
        /// </summary>
        public static List<frOpsiyon> Opsiyon(SqlConnection con, int urunId)
        {
            try
            {
                string sql = @"select * from frOpsiyon where UrunId = {0}";
                sql = string.Format(sql, urunId);
                List<frOpsiyon> list = con.Query<frOpsiyon>(sql).ToList();
                return list;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return new List<frOpsiyon>();
            }
        }

        /// <summary>
        /// bas and bit go to Format.Trh directly, without the GunBasi/GunSonu step that Odemeler
        /// applies, so the range on SilinmeTarihi is exactly what the caller passes.
        /// </summary>
        public static List<frFisTemps> SilinenFis(SqlConnection con, DateTime bas, DateTime bit)
        {
            try
            {
                string sql = "select * from frFisTemps where SilinmeTarihi between {0} and {1}";
                sql = String.Format(sql, Format.Trh(bas, true), Format.Trh(bit, true));
                List<frFisTemps> list = con.Query<frFisTemps>(sql).ToList();
                return list;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return new List<frFisTemps>();
            }
        }

        /// <summary>
        /// Returns every statement row for one customer in one branch, with no date filter and no
        /// opening-balance line.
        /// </summary>
        public static List<frCariEkstre> CariEkstre(SqlConnection con, int cariId, int subeId)
        {
            try
            {
                string sql = "select * from frCariEkstre where CariId = {0} and SubeId = {1}";
                sql = String.Format(sql, cariId, subeId);
                List<frCariEkstre> list = con.Query<frCariEkstre>(sql).ToList();
                return list;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return new List<frCariEkstre>();
            }
        }

        /// <summary>
        /// Returns every invoiced-statement row for one customer in one branch, with no date filter
        /// and no opening-balance line.
        /// </summary>
        public static List<frCariFaturaliEkstre> CariFaturaliEkstre(SqlConnection con, int cariId, int subeId)
        {
            try
            {
                string sql = "select * from frCariFaturaliEkstre where CariId = {0} and SubeId = {1}";
                sql = String.Format(sql, cariId, subeId);
                List<frCariFaturaliEkstre> list = con.Query<frCariFaturaliEkstre>(sql).ToList();
                return list;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return new List<frCariFaturaliEkstre>();
            }
        }

        /// <summary>
        /// Builds an invoiced statement for a date range. The last row dated before bas supplies an
        /// opening line, and the rows with Tarih after bas up to and including bit follow it.
        /// </summary>
        public static List<frCariFaturaliEkstre> CariFaturaliEkstre(SqlConnection con, int cariId, int subeId, DateTime bas, DateTime bit)
        {
            try
            {
                string sql = "select * from frCariFaturaliEkstre where CariId = {0} and SubeId = {1} and Tarih < '{2}'";
                sql = String.Format(sql, cariId, subeId, bas.ToString("yyyy-MM-dd HH:mm:ss"));
                List<frCariFaturaliEkstre> satirlar = con.Query<frCariFaturaliEkstre>(sql).ToList();
                decimal oncekiBorc = 0;
                decimal oncekiAlacak = 0;
                decimal oncekiTahsilat = 0;
                decimal oncekiOdeme = 0;
                decimal bakiye = 0;
                if (satirlar != null)
                {
                    if (satirlar.Count > 0)
                    {
                        // The carried Bakiye, AlisTutari, Odeme, Tahsilat and SatisTutari are
                        // taken as they stand on the last row the first query returns. They are
                        // not summed over the earlier rows.
                        frCariFaturaliEkstre onceki = satirlar.LastOrDefault();
                        if (onceki !=  null)
                        {
                            bakiye = onceki.Bakiye;
                            oncekiBorc = onceki.AlisTutari;
                            oncekiOdeme = onceki.Odeme;
                            oncekiTahsilat = onceki.Tahsilat;
                            oncekiAlacak = onceki.SatisTutari;
                        }
                    }
                }
                string sql2 = "select * from frCariFaturaliEkstre where CariId = {0} and SubeId = {1} and Tarih > '{2}' and Tarih <= '{3}'";
                sql2 = String.Format(sql2, cariId, subeId, bas.ToString("yyyy-MM-dd HH:mm:ss"), bit.ToString("yyyy-MM-dd HH:mm:ss"));
                List<frCariFaturaliEkstre> liste = con.Query<frCariFaturaliEkstre>(sql2).ToList();
                // The opening row is added only when the five carried values do not add up to
                // zero. With no earlier rows, or an earlier row of all zeros, the result holds
                // only the in-range rows.
                if ((oncekiAlacak + oncekiTahsilat + oncekiOdeme + oncekiBorc + bakiye) != 0)
                {
                    frCariFaturaliEkstre onceki = new frCariFaturaliEkstre
                    {
                        Bakiye = bakiye,
                        Aciklama = "Açılış Bakiyesi " + bas.ToString("dd.MM.yyyy"),
                        CariId = cariId,
                        SubeId = subeId,
                        Tarih = bas,
                        Id = 0,
                        SatisTutari = oncekiAlacak,
                        AlisTutari = oncekiBorc,
                        Odeme = oncekiOdeme,
                        Tahsilat = oncekiTahsilat
                    };
                    liste.Add(onceki);
                }
                // Sorting by Id puts the opening row, whose Id is 0, ahead of any stored row with
                // a positive Id. The in-range rows then follow in Id order, not Tarih order.
                List<frCariFaturaliEkstre> lst = liste.OrderBy(u => u.Id).ToList();
                return lst;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return new List<frCariFaturaliEkstre>();
            }
        }

        /// <summary>
        /// Same range statement as the CariFaturaliEkstre overload, but on frCariEkstre, carrying
        /// Borc, Alacak and Bakiye from the last row before bas.
        /// </summary>
        public static List<frCariEkstre> CariEkstre(SqlConnection con, int cariId, int subeId, DateTime bas, DateTime bit)
        {
            try
            {
                string sql = "select * from frCariEkstre where CariId = {0} and SubeId = {1} and Tarih < '{2}'";
                sql = String.Format(sql, cariId, subeId, bas.ToString("yyyy-MM-dd HH:mm:ss"));
                List<frCariEkstre> satirlar = con.Query<frCariEkstre>(sql).ToList();
                decimal oncekiBorc = 0;
                decimal oncekiAlacak = 0;
                decimal oncekiBakiye = 0;
                if (satirlar != null)
                {
                    if (satirlar.Count > 0)
                    {
                        frCariEkstre onceki = satirlar.LastOrDefault();
                        if (onceki != null)
                        {
                            oncekiBorc = onceki.Borc;
                            oncekiAlacak = onceki.Alacak;
                            oncekiBakiye = onceki.Bakiye;
                        }
                    }
                }
                string sql2 = "select * from frCariEkstre where CariId = {0} and SubeId = {1} and Tarih > '{2}' and Tarih <= '{3}'";
                sql2 = String.Format(sql2, cariId, subeId, bas.ToString("yyyy-MM-dd HH:mm:ss"), bit.ToString("yyyy-MM-dd HH:mm:ss"));
                List<frCariEkstre> liste = con.Query<frCariEkstre>(sql2).ToList();
                // Unlike CariFaturaliEkstre, the opening row is always added, even when every
                // carried value is zero, so a successful call returns at least one row.
                frCariEkstre onceki2 = new frCariEkstre
                {
                    Alacak = oncekiAlacak,
                    Borc = oncekiBorc,
                    Bakiye = oncekiBakiye,
                    Aciklama = "Açılış Bakiyesi " + bas.ToString("dd.MM.yyyy"),
                    CariId = cariId,
                    SubeId = subeId,
                    Tarih = bas,
                    Id = 0
                };
                liste.Add(onceki2);
                List<frCariEkstre> lst = liste.OrderBy(u => u.Id).ToList();
                return lst;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return new List<frCariEkstre>();
            }
        }

        /// <summary>
        /// Lists the user log entries, newest first, with the branch and user names. The inner
        /// joins drop entries whose SubeId or KullaniciId has no matching row.
        /// </summary>
        public static List<KullaniciHareketleri> KullaniciHareketleri(SqlConnection con)
        {
            try
            {
                string sql = @"select
                                kl.*, sb.Ad as Sube,
                                k.Ad as Kullanici
                                from frKullaniciLog kl
                                inner join frCari sb on sb.Id = kl.SubeId
                                inner join frKullanici k on k.Id = kl.KullaniciId
                                order by Tarih desc";
                List<KullaniciHareketleri> list = con.Query<KullaniciHareketleri>(sql).ToList();
                return list;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return new List<KullaniciHareketleri>();
            }
        }

        public static List<frGidenEfat> eFatura(SqlConnection con)
        {
            try
            {
                // The Elektronik = 1 test sits in the inner join's ON clause, which filters rows
                // the same way a WHERE would for an inner join. Only the listed columns are
                // selected, and c.Ad maps to Cari.
                string sql = @"select f.Id,  f.Tarih, f.Tutar, f.FatNo, c.Ad as Cari from frFatura f
                                    inner join frCari c on c.Id = f.CariId and f.Elektronik = 1 order by Id desc";
                List<frGidenEfat> list = con.Query<frGidenEfat>(sql).ToList();
                return list;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return new List<frGidenEfat>();
            }
        }

        public static List<frLog> LogForGon(SqlConnection con)
        {
            try
            {
                // Gon = 0 alone would not match NULL in SQL, so the IS NULL test is needed to
                // include rows where Gon was never set.
                string sql = "select * from frLog where (Gon = 0 or Gon IS NULL)";
                List<frLog> list = con.Query<frLog>(sql).ToList();
                return list;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return new List<frLog>();
            }
        }

        public static List<frListCariMobil> CariMobil(SqlConnection con)
        {
            try
            {
                // frListCari supplies the balances and frCari the id, type and name of active
                // customers. A customer with several frListCari rows, for example one per SubeId,
                // appears once per row.
                string sql = @"select
                                    c.Id as CariId,
                                    c.Tip as TipId,
                                    c.Ad as CariAdi,
                                    lc.Bakiye,
                                    lc.BorcBakiye,
                                    lc.AlacakBakiye,
                                    lc.SubeId
                                    from frListCari lc
                                    inner join frCari c on c.Id = lc.CariId
                                    where c.Aktif = 1";

                List<frListCariMobil> list = con.Query<frListCariMobil>(sql).ToList();
                foreach (frListCariMobil item in list)
                {
                    // Maps the numeric type to a label. A TipId with no branch here, such as 3 or
                    // 6, leaves Tip at whatever value a new object starts with, since the SQL
                    // selects no Tip column.
                    if (item.TipId == 1) item.Tip = "Tedarikçi";
                    if (item.TipId == 2) item.Tip = "Perakende";
                    if (item.TipId == 4) item.Tip = "Bayi";
                    if (item.TipId == 5) item.Tip = "Banka";
                    if (item.TipId == 7) item.Tip = "Şube";
                    if (item.TipId == 8) item.Tip = "Personel";
                }
                return list;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return new List<frListCariMobil>();
            }
        }

        /// <summary>
        /// Turns one branch's cash movements for a date into mobile list rows with a time, an
        /// amount text, an icon and a colour, and tags each row with firmaId.
        /// </summary>
        public static List<frListKasaMobil> KasaMobil(SqlConnection con, int subeId, int firmaId, DateTime tarih)
        {
            try
            {
                List<MobilKasa> lst = new List<MobilKasa>();
                // If VT.KasaDetayCek returns null, or its KasaHareketleri is null, no rows are
                // built and the method returns an empty list.
                KasaDetay detayCek = VT.KasaDetayCek(con, tarih, subeId);
                if (detayCek != null)
                {
                    if (detayCek.KasaHareketleri != null)
                    {
                        int sira = 0;
                        // Movements are ordered by Tarih, and sira numbers them from 1 in that
                        // order.
                        foreach (KasaModel kasa in detayCek.KasaHareketleri.OrderBy(u => u.Tarih).ToList())
                        {
                            sira++;
                            // These defaults stay for any GelirGider value other than "Gelir",
                            // "Gider" or "Virman".
                            string icon = "random";
                            string renk = "#ff3414";
                            string aciklama = "";
                            if (!string.IsNullOrEmpty(kasa.Aciklama))
                            {
                                aciklama = kasa.Aciklama;
                            }
                            // "Gelir" rows are green with a right arrow, and "Gider" rows red with
                            // a left arrow. Banka, Çek and, for Gider, Banka Masraf types switch
                            // to their own icon names while keeping the colour.
                            if (kasa.GelirGider == "Gelir")
                            {
                                icon = "arrow-circle-right";
                                renk = "green";
                                if (kasa.Tip == "Banka") { icon = "bankagelir"; }
                                if (kasa.Tip == "Çek") { icon = "cekgelir"; }
                            }
                            if (kasa.GelirGider == "Gider")
                            {
                                icon = "arrow-circle-left";
                                renk = "#ff3414";
                                if (kasa.Tip == "Banka") { icon = "bankagider"; }
                                if (kasa.Tip == "Banka Masraf") { icon = "bankamasraf"; }
                                if (kasa.Tip == "Çek") { icon = "cekgider"; }
                            }
                            if (kasa.GelirGider == "Virman")
                            {
                                icon = "random";
                                renk = "gold";
                            }

                            // Saat is "" for a movement stamped exactly at midnight and "HH:mm-"
                            // otherwise, e.g. "14:05-". TutarString is the amount in "n2" followed
                            // by " ₺".
                            MobilKasa muhasebeKasa = new MobilKasa
                            {
                                Sira = sira,
                                Saat = kasa.Tarih.ToString("HH:mm") == "00:00" ? "" : kasa.Tarih.ToString("HH:mm") + "-",
                                TutarString = kasa.Tutar.ToString("n2") + " ₺",
                                GGTip = kasa.GelirGider,
                                ParaTipi = kasa.Tip,
                                Kaynak = kasa.Cari,
                                Hedef = kasa.Hedef,
                                icon = icon,
                                renk = renk,
                                Aciklama = aciklama,
                                Tarih = kasa.Tarih,
                                Tutar = kasa.Tutar
                            };
                            lst.Add(muhasebeKasa);
                        }
                    }
                }
                List<frListKasaMobil> lstKasa = new List<frListKasaMobil>();
                // The second pass copies each MobilKasa into an frListKasaMobil and adds FirmaId.
                // Sira is kept; the intermediate list is not returned.
                foreach (MobilKasa item in lst)
                {
                    frListKasaMobil entKasa = new frListKasaMobil
                    {
                        Kaynak = item.Kaynak,
                        Sira = item.Sira,
                        Tarih = item.Tarih,
                        GGTip = item.GGTip,
                        FirmaId = firmaId,
                        Tutar = item.Tutar,
                        TutarString = item.TutarString,
                        Saat = item.Saat,
                        renk = item.renk,
                        ParaTipi = item.ParaTipi,
                        Aciklama = item.Aciklama,
                        Hedef = item.Hedef,
                        icon = item.icon,
                        
                    };
                    lstKasa.Add(entKasa);
                }
                List<frListKasaMobil> lstK = lstKasa;
                return lstK;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return new List<frListKasaMobil>();
            }
        }

        /// <summary>
        /// Builds the mobile asset list: one row per type-5 account from VT.ListCari with a
        /// non-zero balance, plus a "NAKİT KASA" row for today's cash. Each row gets a share of the
        /// total positive balance, a running number and an icon.
        /// </summary>
        public static List<frListVarliklar> VarliklarMobil(SqlConnection con, int subeId, int firmaId)
        {
            try
            {
                List<MobilVarlik> lst = new List<MobilVarlik>();
                decimal kasaBakiye = 0;
                KasaDetay detayCek = VT.KasaDetayCek(con, DateTime.Today, subeId);
                if (detayCek != null) kasaBakiye = detayCek.gunBakiye;
                // Accounts with a zero Bakiye are left out, while negative balances stay in the
                // list.
                List<frCari> cari = VT.ListCari(con, 5).Where(u => u.Bakiye != 0).ToList();
                foreach (frCari item in cari)
                {
                    item.BakiyeString = item.Bakiye.ToString("n2") + " ₺";
                }
                // The cash row uses Id 0, which later marks it for Sira 0 and the "coins" icon.
                // Its balance is today's gunBakiye, or 0 when KasaDetayCek returns null.
                frCari kendi = new frCari
                {
                    Id = 0,
                    Ad = "NAKİT KASA",
                    Bakiye = kasaBakiye,
                    BakiyeString = kasaBakiye.ToString("n2") + " ₺",
                    SiraNo = 0
                };
                cari.Add(kendi);
                int siraNo = 1;
                // The share base is the sum of positive balances only, so negative balances
                // neither add to it nor get a share.
                decimal yuzdelik = cari.Where(u => u.Bakiye > 0).Sum(u => u.Bakiye);
                // Example: balances 600, cash 300, 100 and -50 give a base of 1000. In descending
                // order, the 600 row gets Sira 2 and 60%, cash gets Sira 0 and 30%, the 100 row
                // gets Sira 4 and 10%, and the -50 row gets Sira 5 and "0". siraNo rises for the
                // cash row too, so numbering starts at 2 and skips the cash row's slot.
                foreach (frCari item in cari.OrderByDescending(u => u.Bakiye).ToList())
                {
                    siraNo++;
                    string yuzde = "0";
                    string yuzdeStr = "0";
                    if (yuzdelik > 0)
                    {
                        if (item.Bakiye > 0)
                        {
                            // The share is rounded to two places and kept between 0 and 100. Yuzde
                            // shows it with no decimals and YuzdeStr with two, so 33.33 becomes
                            // "33" and "33.33" in an invariant-like culture.
                            decimal raw = Math.Round((decimal)(item.Bakiye / yuzdelik * 100), 2);
                            if (raw > 100)
                            {
                                raw = 100;
                            }
                            if (raw < 0)
                            {
                                raw = 0;
                            }
                            yuzde = raw.ToString("n0");
                            yuzdeStr = raw.ToString("n2");
                        }
                    }
                    MobilVarlik enty = new MobilVarlik
                    {
                        Ad = item.Ad,
                        Sira = item.Id == 0 ? 0 : siraNo,
                        BakiyeStr = item.BakiyeString,
                        icon = item.Id == 0 ? "coins" : "university",
                        Yuzde = yuzde,
                        YuzdeStr = yuzdeStr,
                        Bakiye = item.Bakiye
                    };
                    lst.Add(enty);
                }
                // A name longer than 23 characters is cut to its first 21 characters plus "...",
                // so a 30-character name becomes 24 characters long. Names of exactly 23
                // characters are kept as they are.
                foreach (MobilVarlik item in lst)
                {
                    if (item.Ad.Length > 23)
                    {
                        item.Ad = item.Ad.Substring(0, 21) + "...";
                    }
                }
                List<frListVarliklar> lista = new List<frListVarliklar>();
                // The final pass copies each MobilVarlik into an frListVarliklar and adds FirmaId,
                // keeping the descending balance order.
                foreach (MobilVarlik item in lst)
                {
                    frListVarliklar ent = new frListVarliklar
                    {
                        Ad = item.Ad,
                        Sira = item.Sira,
                        Bakiye = item.Bakiye,
                        BakiyeStr = item.BakiyeStr,
                        YuzdeStr = item.YuzdeStr,
                        FirmaId = firmaId,
                        icon = item.icon,
                        Yuzde = item.Yuzde
                    };
                    lista.Add(ent);
                }
                List<frListVarliklar> lst2 = lista;
                return lst2;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return new List<frListVarliklar>();
            }
        }

        /// <summary>
        /// Lists the tasks for FirmaId = id, newest first, with formatted dates, the relative time
        /// since completion, and a label for the task type.
        /// </summary>
        public static List<frGorev> dalvolinGorev(SqlConnection con, int id)
        {
            try
            {
                string sql = "select * from frGorev where FirmaId = {0} order by Id desc";
                sql = string.Format(sql, id);
                List<frGorev> list = con.Query<frGorev>(sql).ToList();
                foreach (frGorev item in list)
                {
                    item.strTarih = item.Tarih.ToString("dd.MM.yyyy");
                    // A YapilisTarihi before the fixed cutoff date in the code gives an empty
                    // strYapilisTarihi, and only dates after it get the relative text. A value
                    // exactly at the cutoff gets a formatted date but an empty
                    // strYapilisTarihiFark.
                    item.strYapilisTarihi = item.YapilisTarihi < new DateTime(2000, 1, 1) ? "" : item.YapilisTarihi.ToString("dd.MM.yyyy HH:mm");
                    item.strYapilisTarihiFark = "";
                    if (item.YapilisTarihi > new DateTime(2000, 1, 1))
                    {
                        item.strYapilisTarihiFark = Genel.SonGuncelleme(item.YapilisTarihi);
                    }
                    // Tip values other than the four listed leave strTip unchanged.
                    if (item.Tip == "LicKapat") item.strTip = "Lisans Kapat";
                    if (item.Tip == "LicAc") item.strTip = "Lisans Aç";
                    if (item.Tip == "Uyari") item.strTip = "Uyarı";
                    if (item.Tip == "KullaniciSil") item.strTip = "Kullanıcı Sil";
                }
                return list;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return new List<frGorev>();
            }
        }

        /// <summary>
        /// Same as dalvolinGorev, except that it uses the azpos relative-time text and labels
        /// LicKapat as "Lisans Bağla".
        /// </summary>
        public static List<frGorev> azposGorev(SqlConnection con, int id)
        {
            try
            {
                string sql = "select * from frGorev where FirmaId = {0} order by Id desc";
                sql = string.Format(sql, id);
                List<frGorev> list = con.Query<frGorev>(sql).ToList();
                foreach (frGorev item in list)
                {
                    item.strTarih = item.Tarih.ToString("dd.MM.yyyy");
                    item.strYapilisTarihi = item.YapilisTarihi < new DateTime(2000, 1, 1) ? "" : item.YapilisTarihi.ToString("dd.MM.yyyy HH:mm");
                    item.strYapilisTarihiFark = "";
                    if (item.YapilisTarihi > new DateTime(2000, 1, 1))
                    {
                        item.strYapilisTarihiFark = Genel.azposSonGuncelleme(item.YapilisTarihi);
                    }
                    if (item.Tip == "LicKapat") item.strTip = "Lisans Bağla";
                    if (item.Tip == "LicAc") item.strTip = "Lisans Aç";
                    if (item.Tip == "Uyari") item.strTip = "Uyarı";
                    if (item.Tip == "KullaniciSil") item.strTip = "Kullanıcı Sil";
                }
                return list;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return new List<frGorev>();
            }
        }

        /// <summary>
        /// Returns the tasks not yet done (Yapildi = 0) for one DataAdi, which is sent as a
        /// parameter, with null sent as "".
        /// </summary>
        public static List<frGorev> Gorev(SqlConnection con, string dataAdi)
        {
            try
            {
                string sql = "select * from frGorev where Yapildi = 0 and DataAdi = @dataAdi";
                List<frGorev> list = con.Query<frGorev>(sql, new { dataAdi = dataAdi ?? "" }).ToList();
                return list;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return new List<frGorev>();
            }
        }

        /// <summary>
        /// Returns one notification when id &gt; 0, or all of them otherwise, each with its detail
        /// rows attached.
        /// </summary>
        public static List<frBktsGelenBildirim> BktsGelenBildirim(SqlConnection con,int id)
        {
            try
            {
                string sql = "select * from frBktsGelenBildirim ";
                if (id > 0)
                {
                    sql += string.Format(" where Id = {0} ", id);
                }
                List<frBktsGelenBildirim> list = con.Query<frBktsGelenBildirim>(sql).ToList();
                foreach (frBktsGelenBildirim item in list)
                {
                    // Makes one BktsGelenBildirimDetay call per notification. That method catches
                    // its own exceptions, so a failing detail query leaves Detaylar empty for that
                    // notification instead of failing the whole list.
                    List<frBktsGelenBildirimDetay> liste = BktsGelenBildirimDetay(con, item.Id);
                    item.Detaylar = liste;
                }
                return list;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return new List<frBktsGelenBildirim>();
            }
        }

        /// <summary>
        /// Returns every wbReferanslar row, with no filter or ordering.
        /// </summary>
        public static List<wbReferanslar> WebReferanslar(SqlConnection con)
        {
            try
            {
                string sql = "select * from wbReferanslar";
                List<wbReferanslar> list = con.Query<wbReferanslar>(sql).ToList();
                return list;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return new List<wbReferanslar>();
            }
        }

        /// <summary>
        /// Returns the active frGonderimSaat rows for one branch.
        /// </summary>
        public static List<frGonderimSaat> GonderimSaat(SqlConnection con, int subeId)
        {
            try
            {
                string sql = "select * from frGonderimSaat where Aktif = 1 and SubeId = {0}";
                sql = string.Format(sql, subeId);
                List<frGonderimSaat> list = con.Query<frGonderimSaat>(sql).ToList();
                return list;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return new List<frGonderimSaat>();
            }
        }

        /// <summary>
        /// Lists the branch-specific prices with the branch, product, category and sub-category
        /// names. The inner joins drop prices whose branch or product has no row, and the left
        /// joins keep products without a category and return null names for them.
        /// </summary>
        public static List<frSubeFiyat> SubeFiyat(SqlConnection con)
        {
            try
            {
                string sql = @"select
                                sf.*,
                                c.Ad as SubeAdi,
                                u.UrunAdi,
                                u.UrunKodu,
                                ktg.Kategori,
                                aktg.AltKategori
                                from frSubeFiyat sf
                                inner join frCari c on c.Id = sf.SubeId
                                inner join frUrun u on u.Id = sf.UrunId
                                left join frKategori ktg on ktg.Id = u.KategoriId
                                left join frAltKategori aktg on aktg.Id = u.AltKategoriId";
                List<frSubeFiyat> list = con.Query<frSubeFiyat>(sql).ToList();
                return list;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return new List<frSubeFiyat>();
            }
        }

        /// <summary>
        /// Returns the detail rows of one notification, matched on GelenBildirimId, with no
        /// ordering.
        /// </summary>
        public static List<frBktsGelenBildirimDetay> BktsGelenBildirimDetay(SqlConnection con, int bildirimId)
        {
            try
            {
                string sql = "select * from frBktsGelenBildirimDetay where GelenBildirimId = {0}";
                sql = string.Format(sql, bildirimId);
                List<frBktsGelenBildirimDetay> list = con.Query<frBktsGelenBildirimDetay>(sql).ToList();
                return list;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return new List<frBktsGelenBildirimDetay>();
            }
        }
    }
}
