/*
 * Static helpers on the partial class VT that run SQL against a caller-supplied SqlConnection
 * through Dapper and map the rows to model types. Most methods read lists such as logs, barcodes,
 * products, stock movements, payments and slip lines. A few write: DuzeltEslesmeyenler updates
 * frTepsi, the *Gir methods build a record and pass it to DB.EkleSayim or DB.EkleUretim, and
 * PersonelHakedisBul inserts a row when none exists. Integer and date arguments are formatted
 * straight into the SQL text. Every method catches its own exceptions, hands them to Log.Yzdb and
 * returns a fallback value (an empty list, false, null, or true in MevcutMu), so callers never see
 * the exception.
 */
using Dapper;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;

namespace Lib
{
    public partial class VT
    {
        /// <summary>
        /// Returns every frLog row with the newest (highest Id) first. On an error the result is an
        /// empty list, so an empty table and a failed query look the same to the caller.
        /// </summary>
        public static List<frLog> ListLog(SqlConnection con)
        {
            try
            {
                var sql = "select * from frLog order by Id desc";
                var liste = con.Query<frLog>(sql, null).ToList();
                return liste;
            }
            catch (Exception ex)
            {
                // MethodBase.GetCurrentMethod() supplies the declaring class name and the method
                // name for the log entry. Each catch block below follows the same pattern and then
                // returns that method's fallback value.
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name,
                                                    MethodBase.GetCurrentMethod().Name, "");
                return new List<frLog>();
            }
        }

        /// <summary>
        /// Returns the SMS log rows for one CariId, newest first. The int is written into the SQL
        /// text, so cariId 0 matches only rows stored with CariId 0; it does not mean all rows.
        /// </summary>
        public static List<frSmsLog> ListSmsLog(SqlConnection con, int cariId)
        {
            try
            {
                var sql = string.Format("select * from frSmsLog where CariId = {0} order by Id desc", cariId);
                var liste = con.Query<frSmsLog>(sql, null).ToList();
                return liste;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name,
                                                    MethodBase.GetCurrentMethod().Name, "");
                return new List<frSmsLog>();
            }
        }

        /// <summary>
        /// Finds frTepsi rows in SubeId 1 that still have FisId and FisNo at 0 and whose Barkod
        /// equals the Aciklama of a frFis row in SubeId 1 starting with '66'. It then copies that
        /// slip's Id and FisNo into the tepsi row. It returns true even when no row matched.
        /// </summary>
        public static bool DuzeltEslesmeyenler(SqlConnection con)
        {
            try
            {
                // The join compares text, so a barcode that matches several frFis rows gives
                // several result rows for the same TepsiId. Each of those rows runs its own
                // update, and the last one processed decides the stored values.
                var sql = @"select
                                t.Id as TepsiId,
                                t.Tarih as UretimTarihi,
                                t.Barkod as TepsiBarkod,
                                f.FisNo as FisNo,
                                f.Id as FisId,
                                f.Tarih as FisTarih
                                from frTepsi t
                                inner join frFis f on f.Aciklama = t.Barkod
                                where f.Aciklama like '66%'
                                and t.FisId = 0 and t.FisNo = 0 and t.SubeId = 1 and f.SubeId = 1
                                ";
                // TepsiId and FisId are selected here, unlike in ListEslesmeyenler, because the
                // update statement needs both of them.
                var liste = con.Query<Eslesmeyenler>(sql, null).ToList();
                // Each update runs as a separate statement with no transaction. If one fails, the
                // earlier updates stay in place, the loop stops, and the method returns false
                // after logging.
                foreach (var item in liste)
                {
                    sql = string.Format("update frTepsi set FisId = {0}, FisNo = {1} where Id = {2}", item.FisId, item.FisNo, item.TepsiId);
                    con.Execute(sql, null);
                }
                return true;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name,
                                                    MethodBase.GetCurrentMethod().Name, "");
                return false;
            }
        }

        /// <summary>
        /// Selects the same candidate rows that DuzeltEslesmeyenler updates, without changing
        /// anything. The Id columns are not selected, so TepsiId and FisId keep their default
        /// values in the returned objects.
        /// </summary>
        public static List<Eslesmeyenler> ListEslesmeyenler(SqlConnection con)
        {
            try
            {
                var sql = @"select
                                t.Tarih as UretimTarihi,
                                t.Barkod as TepsiBarkod,
                                f.FisNo as FisNo,
                                f.Tarih as FisTarih
                                from frTepsi t
                                inner join frFis f on f.Aciklama = t.Barkod
                                where f.Aciklama like '66%'
                                and t.FisId = 0 and t.FisNo = 0 and t.SubeId = 1 and f.SubeId = 1
                                ";
                var liste = con.Query<Eslesmeyenler>(sql, null).ToList();
                return liste;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name,
                                                    MethodBase.GetCurrentMethod().Name, "");
                return new List<Eslesmeyenler>();
            }
        }

        /// <summary>
        /// Returns the frFis lines of one branch, with the product name, whose FisNo has at least
        /// one frOdeme payment in that branch on the day of tarih. The time of day in tarih is
        /// ignored: the range runs from the date written as yyyy-MM-dd, which SQL reads as
        /// midnight, up to the same date at 23:59:59. The inner join drops lines whose UrunId has
        /// no frUrun row.
        /// </summary>
        public static List<frFis> OdemeKarsilastir(SqlConnection con, DateTime tarih, int subeId)
        {
            try
            {
                var sql = string.Format(@"select 
                            f.*,
                            u.UrunAdi
                            from frFis f 
                            inner join frUrun u on u.Id = f.UrunId
                            where f.FisNo in (
                            select 
                            distinct FisNo
                            from frOdeme where Tarih between '{0}' and '{1}'
                            and SubeId = {2}
                            ) and SubeId = {3}", tarih.ToString("yyyy-MM-dd"), tarih.ToString("yyyy-MM-dd 23:59:59"), subeId, subeId);
                var liste = con.Query<frFis>(sql, null).ToList();
                return liste;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name,
                                                    MethodBase.GetCurrentMethod().Name, "");
                return new List<frFis>();
            }
        }

        public static List<frAltKategori> ListAltKateg(SqlConnection con, int kategId)
        {
            try
            {
                // Only active subcategories are returned. If kategId is 0 or negative, no category
                // filter is added and all active subcategories come back. The query has no ORDER
                // BY, so the row order is not fixed.
                var sql = "select * from frAltKategori where Aktif = 1 ";
                if (kategId > 0)
                    sql += string.Format(" and KategoriId = {0}", kategId);
                var liste = con.Query<frAltKategori>(sql, null).ToList();
                return liste;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name,
                                                    MethodBase.GetCurrentMethod().Name, "");
                return new List<frAltKategori>();
            }
        }

        /// <summary>
        /// Combines production rows (frUretim) and count rows (frSayim) for one product and branch.
        /// Each side fills its own columns and puts 0 in the other side's columns. A caller can
        /// therefore tell the two kinds apart by which Id is non-zero: a production row has SayimId
        /// 0, and a count row has UretimId 0 and FireMiktar 0.
        /// </summary>
        public static List<StokDetay> ListStokDetay(SqlConnection con, int subeId, int urunId, DateTime bas, DateTime bit)
        {
            try
            {
                // The date placeholders have no quotes around them, unlike the other queries in
                // this file, so the text returned by Format.Trh is placed into the SQL exactly as
                // it is. The end bound is built with the extra argument true. UNION, rather than
                // UNION ALL, merges rows that are identical in every column, and the result has no
                // ORDER BY.
                var sql = string.Format(@"select
                                ur.Id as UretimId,
                                0 as SayimId,
                                ur.Miktar as UretimMiktar,
                                0 as SayimMiktar,
                                ur.Fire as FireMiktar,
                                ur.Tarih,
                                u.UrunAdi
                                from frUretim ur
                                inner join frUrun u on u.Id = ur.UrunId
                                where ur.SubeId = {0} and ur.UrunId = {1} 
                                and ur.Tarih between {2} and {3}
                                union
                                select
                                0 as UretimId,
                                sa.Id as SayimId,
                                0 as UretimMiktar,
                                sa.YeniMiktar as SayimMiktar,
                                0 as FireMiktar,
                                sa.Tarih,
                                u.UrunAdi
                                from frSayim sa
                                inner join frUrun u on u.Id = sa.UrunId
                                where sa.SubeId = {4} and sa.UrunId = {5} 
                                and sa.Tarih between {6} and {7}", subeId, urunId, Format.Trh(bas), Format.Trh(bit, true), subeId, urunId, Format.Trh(bas), Format.Trh(bit, true));
                var liste = con.Query<StokDetay>(sql, null).ToList();
                return liste;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name,
                                                    MethodBase.GetCurrentMethod().Name, "");
                return new List<StokDetay>();
            }
        }

        public static List<BarkodListeModel> ListBarkodAll(SqlConnection con, int umTip, int apTip)
        {
            try
            {
                var pr = new { umTip = umTip, apTip = apTip };
                // commandTimeout is given in seconds, and int.MaxValue seconds means the call in
                // practice waits as long as the procedure runs. Dapper turns the properties of pr
                // into the procedure parameters @umTip and @apTip.
                var list = con.Query<BarkodListeModel>("sp_ListBarkodAll", pr, commandTimeout: int.MaxValue, commandType: CommandType.StoredProcedure).ToList();
                return list;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name,
                                                    MethodBase.GetCurrentMethod().Name, "");
                return new List<BarkodListeModel>();
            }
        }

        public static List<frBarkod> ListBarkod(SqlConnection con, int urunId)
        {
            try
            {
                // Returns all barcode rows for one product, or an empty list when there are none.
                var sql = string.Format("select * from frBarkod where UrunId = {0}", urunId);
                var liste = con.Query<frBarkod>(sql, null).ToList();
                return liste;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name,
                                                    MethodBase.GetCurrentMethod().Name, "");
                return new List<frBarkod>();
            }
        }

        public static List<frUrun> AltKategUrunDoldur(SqlConnection con, int altKategId)
        {
            try
            {
                var pr = new { altKategId = altKategId };
                // The procedure's rows are sorted by SiraNo in memory. LINQ OrderBy is stable, so
                // products with equal SiraNo keep the order the procedure returned them in.
                var liste = con.Query<frUrun>("SP_AltKategUrunDoldur", pr, commandTimeout: int.MaxValue, commandType: CommandType.StoredProcedure).OrderBy(u => u.SiraNo).ToList();
                return liste;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name,
                                                    MethodBase.GetCurrentMethod().Name, "");
                return new List<frUrun>();
            }
        }

        /// <summary>
        /// When hizli is false, ktgId is passed to SP_KategUrunDoldur and the rows are sorted by
        /// SiraNo in memory. When hizli is true, ktgId is used as a HizliMenuId instead, and only
        /// products with Aktif = 1 and Pos = 1 are returned, sorted by SQL. Those two filters apply
        /// only in the hizli branch.
        /// </summary>
        public static List<frUrun> KategUrunDoldur(SqlConnection con, int ktgId, bool hizli)
        {
            try
            {
                var pr = new { ktgId = ktgId };
                var liste = new List<frUrun>();
                if(!hizli)
                {
                    liste = con.Query<frUrun>("SP_KategUrunDoldur", pr, commandTimeout: int.MaxValue, commandType: CommandType.StoredProcedure).OrderBy(u => u.SiraNo).ToList();
                }
                else
                {
                    var sql = string.Format(@"select * from frUrun where HizliMenuId = {0} and Aktif = 1 and Pos = 1 order by SiraNo", ktgId);
                    liste = con.Query<frUrun>(sql, null).ToList();
                }
                
                return liste;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name,
                                                    MethodBase.GetCurrentMethod().Name, "");
                return new List<frUrun>();
            }
        }

        /// <summary>
        /// Builds one frSayim from the arguments and passes it to DB.EkleSayim. DepoId is 0 unless
        /// sayimDepoId is given. The method returns true whenever no exception is thrown.
        /// </summary>
        public static bool SayimGir(SqlConnection con, DateTime tarih, decimal eskiMik, decimal mik, int urunId,
                                                 bool sil, int subeId, int sayimDepoId = 0)
        {
            try
            {
                frSayim say = new frSayim();
                say.EskiMiktar = eskiMik;
                say.Tarih = tarih;
                say.YeniMiktar = mik;
                say.UrunId = urunId;
                say.SubeId = subeId;
                say.DepoId = sayimDepoId;
                DB.EkleSayim(con, say);
                return true;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name,
                                                        MethodBase.GetCurrentMethod().Name, "");
                return false;
            }
        }

        /// <summary>
        /// Creates a frUretim in which only Miktar carries the quantity; Fire, Personel and Kalan
        /// are 0. No existing row is looked up, so every call passes a fresh record to
        /// DB.EkleUretim.
        /// </summary>
        public static bool UretimGir(SqlConnection con, DateTime tarih, decimal mik, int urunId,
                                                bool sil, int subeId)
        {
            try
            {
                frUretim ur = new frUretim();
                ur.Fire = 0;
                ur.Miktar = mik;
                ur.Personel = 0;
                ur.Kalan = 0;
                // Login.Kullanicim must be set before this runs. If it is null, reading Id throws,
                // the exception is logged, and the method returns false without passing anything
                // on.
                ur.OlusturanId = Login.Kullanicim.Id;
                ur.Tarih = tarih;
                ur.UrunId = urunId;
                ur.SubeId = subeId;
                DB.EkleUretim(con, ur);
                return true;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name,
                                                        MethodBase.GetCurrentMethod().Name, "");
                return false;
            }
        }

        /// <summary>
        /// Keeps at most one Personel entry per day, product and branch. If a matching row exists
        /// and sil is false, the row's Id is copied into the new record before it goes to
        /// DB.EkleUretim. If a row exists and sil is true, matching rows are deleted. If no row
        /// exists, a new record is passed on when sil is false, and nothing happens when sil is
        /// true.
        /// </summary>
        public static bool PersonelGir(SqlConnection con, DateTime tarih, decimal mik, int urunId,
                                                 bool sil, int subeId)
        {
            try
            {
                frUretim ur = new frUretim();
                ur.Fire = 0;
                ur.Miktar = 0;
                ur.Kalan = 0;
                ur.Personel = mik;
                ur.OlusturanId = Login.Kullanicim.Id;
                ur.Tarih = tarih;
                ur.UrunId = urunId;
                ur.SubeId = subeId;
                // Tarih is compared with the date written as yyyy-MM-dd, so only rows stored at
                // exactly midnight are found. A row saved from a tarih that carried a time of day
                // is not found here, and that case is handled as if no row existed.
                var sql = string.Format("select * from frUretim where Tarih = '{0}' and UrunId = {1} and Personel > 0 and SubeId = {2}", tarih.ToString("yyyy-MM-dd"), urunId, subeId);
                var say = con.Query<frUretim>(sql, null).FirstOrDefault();
                if (say != null)
                {
                    ur.Id = say.Id;
                    if (!sil)
                    {
                        int id = DB.EkleUretim(con, ur);
                    }
                    else
                    {
                        // The delete removes every row matching the day, product and branch with
                        // Personel > 0, not only the row whose Id was found above.
                        var sqlx = string.Format("delete from frUretim where UrunId = {0} and Tarih = '{1}' and Personel > 0 and SubeId = {2}", urunId, tarih.ToString("yyyy-MM-dd"), subeId);
                        Exec(con, sqlx);
                    }
                }
                else
                {
                    if (!sil)
                    {
                        DB.EkleUretim(con, ur);
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name,
                                                        MethodBase.GetCurrentMethod().Name, "");
                return false;
            }
        }

        /// <summary>
        /// Same pattern as UretimGir, except that the quantity goes into Fire. There is no lookup,
        /// so each call passes a new record to DB.EkleUretim.
        /// </summary>
        public static bool FireGir(SqlConnection con, DateTime tarih, decimal mik, int urunId,
                                                 bool sil, int subeId)
        {
            try
            {
                frUretim ur = new frUretim();
                ur.Fire = mik;
                ur.Kalan = 0;
                ur.Miktar = 0;
                ur.Personel = 0;
                ur.OlusturanId = Login.Kullanicim.Id;
                ur.Tarih = tarih;
                ur.UrunId = urunId;
                ur.SubeId = subeId;
                DB.EkleUretim(con, ur);
                return true;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name,
                                                        MethodBase.GetCurrentMethod().Name, "");
                return false;
            }
        }

        /// <summary>
        /// Mirrors PersonelGir but uses the Kalan column. An existing Kalan row for the same day,
        /// product and branch is reused by Id, or is deleted when sil is true. When sil is true and
        /// no row exists, nothing is done.
        /// </summary>
        public static bool KalanGir(SqlConnection con, DateTime tarih, decimal mik, int urunId,
                                                 bool sil, int subeId)
        {
            try
            {
                frUretim ur = new frUretim();
                ur.Fire = 0;
                ur.Miktar = 0;
                ur.Personel = 0;
                ur.Kalan = mik;
                ur.OlusturanId = Login.Kullanicim.Id;
                ur.Tarih = tarih;
                ur.UrunId = urunId;
                ur.SubeId = subeId;
                var sql = string.Format("select * from frUretim where Tarih = '{0}' and UrunId = {1} and Kalan > 0 and SubeId = {2}", tarih.ToString("yyyy-MM-dd"), urunId, subeId);
                var say = con.Query<frUretim>(sql, null).FirstOrDefault();
                if (say != null)
                {
                    ur.Id = say.Id;
                    if (!sil)
                    {
                        DB.EkleUretim(con, ur);
                    }
                    else
                    {
                        var sqlx = string.Format("delete from frUretim where UrunId = {0} and Tarih = '{1}' and Kalan > 0 and SubeId = {2}", urunId, tarih.ToString("yyyy-MM-dd"), subeId);
                        Exec(con, sqlx);
                    }
                }
                else
                {
                    if (!sil)
                    {
                        DB.EkleUretim(con, ur);
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name,
                                                        MethodBase.GetCurrentMethod().Name, "");
                return false;
            }
        }

        public static List<frAltKategori> AltKategDoldur(SqlConnection con, object param)
        {
            try
            {
                // param is passed to Dapper unchanged, so its property names become the
                // procedure's parameter names. The caller must therefore build it with the names
                // SP_AltKategDoldur expects.
                var liste = con.Query<frAltKategori>("SP_AltKategDoldur", param, commandTimeout: int.MaxValue, commandType: CommandType.StoredProcedure).ToList();
                return liste;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name,
                                                    MethodBase.GetCurrentMethod().Name, "");
                return new List<frAltKategori>();
            }
        }

        /// <summary>
        /// Converts the amount tutar into each active currency, ordered by SiraNo. Tutar is tutar
        /// divided by Kur, and Toplam is the same value minus indirim. For example, with tutar 100,
        /// Kur 4 and indirim 5, the result is Tutar 25 and Toplam 20. The discount is subtracted
        /// after conversion, so it is taken in each currency's own units.
        /// </summary>
        public static List<frDoviz> ListeleKur(SqlConnection con, decimal indirim, decimal tutar)
        {
            try
            {
                var sql = "select * from frDoviz where Aktif = 1 order by SiraNo";
                var list = con.Query<frDoviz>(sql, null).ToList();
                var dvz = new List<frDoviz>();
                foreach (frDoviz d in list)
                {
                    d.Indirim = indirim;
                    // When Kur is 1, Kur * tutar gives the same value as the division. When Kur is
                    // 0, the decimal division throws DivideByZeroException, which is caught, so
                    // the whole call returns an empty list.
                    d.Tutar = d.Kur == 1 ? d.Kur * tutar : tutar / d.Kur;
                    d.Toplam = d.Kur == 1 ? d.Kur * tutar : tutar / d.Kur;
                    d.Toplam -= indirim;
                    dvz.Add(d);
                }
                return dvz;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name,
                                                    MethodBase.GetCurrentMethod().Name, "");
                return new List<frDoviz>();
            }
        }

        /// <summary>
        /// Checks whether the amount mik settles slip fisNo: the expected total is the sum of the
        /// SatisBilgi line amounts minus the IskontoSor discount. If fisNo is 0 or negative, the
        /// method returns false without querying.
        /// </summary>
        public static bool ParcaliKontrol(SqlConnection con, int fisNo, decimal mik, int cariId, int subeId)
        {
            try
            {
                if (fisNo > 0)
                {
                    decimal tut = 0; decimal isk = 0;
                    var sfis = SatisBilgi(con, fisNo, cariId, subeId, false);
                    isk = IskontoSor(con, fisNo, subeId);
                    // If SatisBilgi returns null, tut stays 0 and the total becomes the negative
                    // of the discount.
                    if (sfis != null)
                        tut = sfis.Sum(u => u.Tutar);
                    var ofis = OdenenBilgi(con, fisNo, subeId);
                    var top = tut - isk;
                    // For example, with line total 120 and discount 20, top is 100. When cariId is
                    // positive, mik 150 or 100 returns true and mik 90 returns false; the second
                    // test is always reached with mik < top. When cariId is 0 or less, only mik
                    // exactly equal to 100 returns true.
                    if (cariId > 0)
                    {
                        if (mik >= top)
                            return true;
                        if (mik <= top)
                            return false;
                    }
                    else
                    {
                        if (mik == top)
                            return true;
                        else
                            return false;
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name,
                                                    MethodBase.GetCurrentMethod().Name, "");
                return false;
            }
        }

        public static List<MutfakTakipModel> MutfakSiparisleriCek(SqlConnection con, string yazdirmaYeri)
        {
            try
            {
                // The branch comes from Ayar.SubeId, not from an argument. No commandTimeout is
                // given, so the SqlCommand default of 30 seconds applies, unlike the other
                // procedure calls in this file.
                var pr = new { yazdirmaYeri = yazdirmaYeri, subeId = Ayar.SubeId };
                var liste = con.Query<MutfakTakipModel>("sp_MutfakSiparisleri", pr, commandType: CommandType.StoredProcedure).ToList();
                return liste;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name,
                                                    MethodBase.GetCurrentMethod().Name, "");
                return new List<MutfakTakipModel>();
            }
        }

        public static bool MevcutMu(SqlConnection con, string table, string sutun, string deger)
        {
            try
            {
                // The table and column names are placed into the SQL text, and only the value is
                // sent as the parameter @deger. The table must have an Id column for count(Id) to
                // run.
                var sql = string.Format("select count(Id) from {0} where {1} = @deger", table, sutun);
                var count = con.Query<int>(sql, new { deger = deger }).FirstOrDefault();
                if (count > 0)
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name,
                                                    MethodBase.GetCurrentMethod().Name, "");
                // On any error this returns true, so a failed check reports the value as already
                // present. A caller that treats true as a duplicate will therefore block the
                // operation instead of going ahead with it.
                return true;
            }
        }

        public static List<frOdeme> OdenenBilgi(SqlConnection con, int fisNo, int subeId)
        {
            try
            {
                // Returns every payment of a slip in the branch. OdemeTipi is taken from the
                // frCari name joined on OdemeTipiId, or is 'Nakit' when no cari row matches. Doviz
                // is always returned as an empty string.
                var sql = string.Format(@"select 
                                    o.*, '' as Doviz,
                                    isnull((c.Ad),'Nakit') as OdemeTipi
                                    from frOdeme o 
                                    left join frCari c on c.Id = o.OdemeTipiId 
                                where o.FisNo = {0} and o.SubeId = {1}", fisNo, subeId);
                var liste = con.Query<frOdeme>(sql, null).ToList();
                // For each payment with a positive CariId, CariBilgi is called once, and a
                // non-empty Ad overwrites the OdemeTipi set by the query. A slip with many such
                // payments therefore makes one extra lookup per payment.
                foreach (frOdeme item in liste)
                {
                    if (item.CariId > 0)
                    {
                        var cari = CariBilgi(con, item.CariId);
                        if (cari != null)
                        {
                            if (!string.IsNullOrEmpty(cari.Ad))
                            {
                                item.OdemeTipi = cari.Ad;
                            }
                        }
                    }
                }
                return liste;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name,
                                                    MethodBase.GetCurrentMethod().Name, "");
                return new List<frOdeme>();
            }
        }

        /// <summary>
        /// Get-or-create: returns the frPersonelHakedis row for a CariId and day, or inserts one
        /// with zero Odeme and Tahakkuk and AyId set to the month number 1 to 12. After the insert,
        /// the same query is run again so that the returned row is the stored one, including its
        /// database Id.
        /// </summary>
        public static frPersonelHakedis PersonelHakedisBul(SqlConnection con, int cariId, DateTime trh)
        {
            try
            {
                var sql = string.Format("select * from frPersonelHakedis where CariId = {0} and Tarih = '{1}'", cariId, trh.ToString("yyyy-MM-dd"));
                var hakedis = con.Query<frPersonelHakedis>(sql, null).FirstOrDefault();
                if (hakedis == null)
                {
                    frPersonelHakedis htkdis = new frPersonelHakedis();
                    htkdis.AyId = trh.Month;
                    htkdis.CariId = cariId;
                    htkdis.Odeme = 0;
                    htkdis.Tahakkuk = 0;
                    htkdis.Tarih = trh;
                    DB.EklePersonelHakedis(con, htkdis);
                    // The query matches only rows stored at midnight, while the inserted row
                    // stores trh as given. If trh carries a time of day, this re-query finds
                    // nothing and null is returned.
                    hakedis = con.Query<frPersonelHakedis>(sql, null).FirstOrDefault();

                    return hakedis;
                }
                else
                    return hakedis;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name,
                                                    MethodBase.GetCurrentMethod().Name, "");
                return null;
            }
        }

        public static List<frPersonelHakedis> ListPersonelHakedis(SqlConnection con, DateTime bas, DateTime bit, int cariId)
        {
            try
            {
                // The start bound is Tarih.GunBasi(bas) written as a date only, and the end bound
                // is Tarih.GunSonu(bit) written with its time.
                var sql = string.Format("select * from frPersonelHakedis where CariId = {0} and Tarih between '{1}' and '{2}'",
                                                                cariId, Tarih.GunBasi(bas).ToString("yyyy-MM-dd"), Tarih.GunSonu(bit).ToString("yyyy-MM-dd HH:mm:ss"));
                if (cariId == 0)
                {
                    // When cariId is 0, the exact text "CariId = 0 and" that string.Format
                    // produced is removed. This leaves only the date filter, so rows for every
                    // CariId in the range are returned.
                    sql = sql.Replace(string.Format("CariId = {0} and", cariId), "");
                }
                var liste = con.Query<frPersonelHakedis>(sql, null).ToList();
                return liste;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name,
                                                    MethodBase.GetCurrentMethod().Name, "");
                return new List<frPersonelHakedis>();
            }
        }

        public static List<frFis> ListPosFatura(SqlConnection con, DateTime bas, DateTime bit, int subeId, int cariId)
        {
            try
            {

                // Returns the sale lines of one branch and cari in the range, with product name,
                // unit, unit Id and KDV rate. Lines that are cancelled (Iptal), marked Ikram, have
                // a non-positive Miktar, or have a non-empty Seri or Sira are excluded. Because
                // NULL = '' is not true in SQL, rows with a NULL Seri or Sira are also excluded.
                // The inner joins drop lines whose product has no frBirim or frKdv row.
                var sql = string.Format(@"select f.*, u.UrunAdi, b.Birim, k.Oran as KdvOran, b.Id as BirimId from frFis f 
inner join frUrun u on u.Id = f.UrunId
inner join frBirim b on b.Id = u.BirimId
inner join frKdv k on k.Id = u.KdvId
where f.SubeId = {0}  
and f.Tarih between '{1}' and '{2}'
and f.CariId = {3} and f.Seri = '' and f.Sira = '' and f.Iptal = 0 and f.Ikram = 0 and f.Miktar > 0 ",
                               subeId, Tarih.GunBasi(bas).ToString("yyyy-MM-dd HH:mm:ss"), Tarih.GunSonu(bit).ToString("yyyy-MM-dd HH:mm:ss"), cariId);

                var liste = con.Query<frFis>(sql, null).ToList();
                return liste;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name,
                                                    MethodBase.GetCurrentMethod().Name, "");
                return new List<frFis>();
            }
        }
    }
}
