/*
 * Builds report figures for one branch (subeId) over a start and end time window by querying SQL
 * Server through Dapper. Most methods either call a stored procedure with parameters k1, k2 and
 * subeId, or run inline SQL against frKasaHareket or frOdeme, and map the rows to report types.
 * Some then work on the rows in memory: they merge duplicate keys, compute percentage shares,
 * sort, or add open-table totals. Most public methods catch every exception, pass it to Log.Yzdb
 * with the class and method name, and return zero, null or an empty list, so callers get a neutral
 * value instead of an exception. The methods share no state; IstatistikProc calls VeresiyeToplam,
 * which calls VeresiyeDetaylar.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using Newtonsoft.Json;
using System.Data;
using Dapper;
using System.Reflection;

namespace Lib
{
    /// <summary>
    /// Static and stateless: each method receives the connection and the filter values it needs, so
    /// calls can be made in any order.
    /// </summary>
    public static class RaporModel
    {

        /// <summary>
        /// Returns a single decimal sum from sp_SatisOdemeYeriTpl for the window and branch,
        /// filtered by the payment place. The enum is sent as its integer value.
        /// </summary>
        static public decimal SatisOdemeYeriToplam(SqlConnection con, DateTime bas, DateTime bit, SatisOdemeYeri yer, int subeId)
        {
            try
            {

                // The dates go to the procedure as DateTime values, not as formatted strings as in
                // the inline-SQL methods below.
                var p = new
                {
                    k1 = bas,
                    k2 = bit,
                    subeId = subeId,
                    yerid = (int)yer
                };

                // A timeout of int.MaxValue seconds means a slow procedure is never cut off on the
                // client side. FirstOrDefault yields 0 if the procedure returns no row.
                var item = con.Query<decimal>("sp_SatisOdemeYeriTpl", p,
                    commandTimeout: int.MaxValue, commandType: CommandType.StoredProcedure).FirstOrDefault();

                return item;

            }
            catch (Exception ex)
            { Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ""); return decimal.Zero; }
        }

        /// <summary>
        /// Returns the extra-amount rows from sp_IlaveTutar for the window and branch, one model
        /// per row. On failure it returns an empty list, not null.
        /// </summary>
        static public List<IlaveTutarModel> IlaveHesapla(SqlConnection con, DateTime bas, DateTime bit, int subeId)
        {
            try
            {

                var p = new
                {
                    k1 = bas,
                    k2 = bit,
                    subeId = subeId
                };

                var item = con.Query<IlaveTutarModel>("sp_IlaveTutar", p,
                    commandTimeout: int.MaxValue, commandType: CommandType.StoredProcedure).ToList();

                return item;

            }
            catch (Exception ex)
            { Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ""); return new List<IlaveTutarModel>(); }
        }

        /// <summary>
        /// Runs the given SQL as is and builds a new list in which each row carries only a
        /// recomputed SatisTutar. The other fields of the source rows are not copied.
        /// </summary>
        private static List<SatisIskontolu> satisTirasla(SqlConnection con, string str)
        {
            List<SatisIskontolu> lst = new List<SatisIskontolu>();
            var q = con.Query<SatisIskontolu>(str).ToList();
            foreach (var item in q)
            {
                SatisIskontolu sa = new SatisIskontolu();

                // The branches are checked in order. A positive amount discount wins over a
                // percentage discount, and both need a positive SatisTutar.
                if (item.TutarIskonto > decimal.Zero && item.SatisTutar > decimal.Zero)
                {
                    sa.SatisTutar = item.TutarIskonto;
                }
                else
                    if (item.YuzdeIskonto > decimal.Zero && item.SatisTutar > decimal.Zero)
                    {
                        // The percentage discount is taken from the sale amount. Example:
                        // SatisTutar 250 with YuzdeIskonto 10 gives 250 / 100 * 10 = 25, so the
                        // stored amount is 225.
                        decimal iskonto = item.SatisTutar / 100 * item.YuzdeIskonto;
                        sa.SatisTutar = item.SatisTutar - iskonto;
                    }
                    else
                        sa.SatisTutar = item.SatisTutar;

                lst.Add(sa);
            }
            return lst.ToList();
        }

        /// <summary>
        /// Lists expense lines (FisTipiId 1, IsGiris 0) from the cash movements. Each line carries
        /// the name of the user who entered it, its description and its amount.
        /// </summary>
        static public List<rprMasrafDetaylar> MasrafDetaylar(SqlConnection con, DateTime bas, DateTime bit, int subeId)
        {
            try
            {
                // The inner join drops any movement whose KullaniciId has no matching frKullanici
                // row. BETWEEN includes both ends of the window.
                string str = @"select k.Ad as Kullanici, kh.Aciklama, kh.Tutar from frKasaHareket kh
                                inner join frKullanici k on k.Id = kh.KullaniciId
                                where kh.FisTipiId = 1 and IsGiris = 0
                                and kh.Tarih between @k1 and @k2
                                and kh.SubeId = @subeId";

                // The dates are sent as "yyyy-MM-dd HH:mm:ss" strings, so fractions of a second
                // are dropped and the server has to convert the text back to a date.
                var p = new
                {
                    k1 = bas.ToString("yyyy-MM-dd HH:mm:ss"),
                    k2 = bit.ToString("yyyy-MM-dd HH:mm:ss"),
                    subeId = subeId
                };

                var m = con.Query<rprMasrafDetaylar>(str, p).ToList();

                return m;



            }
            catch (Exception ex)
            { Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ""); return new List<rprMasrafDetaylar>(); }

        }


        /// <summary>
        /// Lists incoming current-account movements (IsGiris 1, FisTipiId 2) that have a source
        /// account (KaynakId &gt; 0). Each row is joined to frCari to get the account name.
        /// </summary>
        static public List<ZCariGelirler> CariGelirler(SqlConnection con, DateTime bas, DateTime bit, int subeId)
        {
            try
            {
                string str = @"select
                                kh.Tarih, kh.Tutar, kh.Aciklama, c.Ad as CariAdi
                                from frKasaHareket kh
                                inner join frCari c on c.Id = kh.KaynakId
                                where kh.IsGiris = 1 and kh.FisTipiId = 2 and kh.SubeId = @subeId
                                and kh.Tarih between @k1 and @k2
                                and kh.KaynakId > 0";
                // The same second-precision string format as MasrafDetaylar, so the two reports
                // cut the window at the same bounds.
                var p = new
                {
                    k1 = bas.ToString("yyyy-MM-dd HH:mm:ss"),
                    k2 = bit.ToString("yyyy-MM-dd HH:mm:ss"),
                    subeId = subeId
                };
                var m = con.Query<ZCariGelirler>(str, p).ToList();

                return m;


            }
            catch (Exception ex)
            { Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ""); return new List<ZCariGelirler>(); }

        }


        /// <summary>
        /// Sums current-account cash movements (FisTipiId 2) for the branch and window. gelir
        /// selects incoming (IsGiris 1) or outgoing (IsGiris 0) entries, and nakit selects payment
        /// type 0 or any type above 0.
        /// </summary>
        static public decimal CariGG(SqlConnection con, DateTime bas, DateTime bit, int subeId, bool gelir, bool nakit)
        {
            try
            {
                // Only the fixed text "1" or "0" is placed into the SQL. The branch and the dates
                // stay as parameters. ISNULL turns an empty match into 0 instead of NULL.
                string str = string.Format(@"select isnull((sum(Tutar)),0) from frKasaHareket 
                                where IsGiris = {0} and FisTipiId = 2 and SubeId = @subeId
                                and Tarih between @k1 and @k2 ", gelir ? "1" : "0");
                // The payment-type filter is always appended, so every call is limited to either
                // cash (OdemeTipiId 0) or non-cash rows. Example: gelir true and nakit false sums
                // incoming entries with OdemeTipiId > 0.
                if (nakit)
                {
                    str += " and OdemeTipiId = 0";
                }
                else
                    str += " and OdemeTipiId > 0";

                var p = new
                {
                    k1 = bas.ToString("yyyy-MM-dd HH:mm:ss"),
                    k2 = bit.ToString("yyyy-MM-dd HH:mm:ss"),
                    subeId = subeId
                };

                var m = con.Query<decimal>(str, p).FirstOrDefault();
                return (decimal)m;

            }
            catch (Exception ex)
            { Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ""); return decimal.Zero; }

        }





        /// <summary>
        /// Sums payments from frOdeme for the branch and window, either cash (OdemeTipiId 0) or
        /// card (OdemeTipiId &gt; 0). The rows can also be limited to walk-in sales or account
        /// sales.
        /// </summary>
        static public decimal SatisOdemeTipiToplam(SqlConnection con, DateTime bas, DateTime bit, SatisOdemeTuru tur, int subeId, bool perakendeKontrol, bool perakende)
        {
            try
            {
                decimal toplam = decimal.Zero;
                string q = "";
                // Unlike the other inline queries, the bounds are formatted only to the minute. A
                // window ending at 23:59:45 is sent as 23:59, so the query covers only up to the
                // start of that minute.
                var p = new
                {
                    k1 = bas.ToString("yyyy-MM-dd HH:mm"),
                    k2 = bit.ToString("yyyy-MM-dd HH:mm"),
                    subeId = subeId
                };
                if (tur == SatisOdemeTuru.Nakit)
                {
                    // Payments are first summed per receipt (FisNo), and then those per-receipt
                    // sums are added up. The grand total equals the plain sum of the matching
                    // payment rows.
                    q = @"select isnull((sum(E.Toplam)),0) from (
                            select  isnull(((T.Tutar)),0) as Toplam, isnull(((T.Iskonto)),0) as Iskonto from (
                                select isnull((sum(o.Tutar)),0) as Tutar,
                            (select isnull((sum(i.Tutar)),0) from frFisIskonto i where i.Tutar > 0 and i.SubeId = @subeId and i.FisNo = o.FisNo) as Iskonto      
                            from frOdeme o
                            where o.SubeId = @subeId and Tarih between @k1 and @k2
                            and o.OdemeTipiId = 0";

                    // The walk-in filter applies only when perakendeKontrol is true. perakende
                    // then chooses rows with no account (CariId 0) or rows with an account (CariId
                    // > 0). When perakendeKontrol is false, both kinds are counted.
                    if (perakendeKontrol)
                    {
                        if (perakende)
                        {
                            q += " and o.CariId = 0 ";
                        }
                        else
                            q += " and o.CariId > 0 ";

                    }

                    // The GROUP BY and the closing of the nested selects are appended after the
                    // optional filter, so the filter stays inside the WHERE clause.
                    q += " group by o.FisNo ) as T ) as E";
                }

                // The card query marks the filter position with the #cari# token. The token is
                // replaced with a filter or with an empty string on every path, so the token never
                // reaches SQL Server.
                if (tur == SatisOdemeTuru.KrediKarti)
                {
                    q = @"select isnull((sum(E.Toplam)),0) from (
                                select  isnull(((T.Tutar)),0) as Toplam from (
                                select isnull((sum(o.Tutar)),0) as Tutar   
                                from frOdeme o
                                where o.SubeId = @subeId and Tarih between @k1 and @k2 
                                and o.OdemeTipiId > 0  #cari#  group by o.FisNo ) as T ) as E";
                    if (perakendeKontrol)
                    {
                        if (perakende)
                        {
                            q = q.Replace("#cari#", " and o.CariId = 0 ");
                        }
                        else
                        {
                            q = q.Replace("#cari#", " and o.CariId > 0 ");
                        }

                    }
                    else
                    {
                        q = q.Replace("#cari#", "");
                    }
                }





                // FirstOrDefault gives 0 if no row comes back. The outer ISNULL already makes an
                // empty match return 0.
                toplam = con.Query<decimal>(q, p).FirstOrDefault();
                return toplam;


            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name,
                    MethodBase.GetCurrentMethod().Name, "");
                return decimal.Zero;
            }
        }


        /// <summary>
        /// Loads the daily summary row from sp_ZDetaylar and adds three live figures to it: the
        /// count of open tables, their unpaid balance, and the credit-sale total for the window. It
        /// returns null if the procedure yields no row or anything fails.
        /// </summary>
        static public rprIstatistik IstatistikProc(SqlConnection con, DateTime bas, DateTime bit, int subeId)
        {
            try
            {
                var p = new
                {
                    k1 = bas,
                    k2 = bit,
                    subeId = subeId
                };

                var dd = con.Query<rprIstatistik>("sp_ZDetaylar", p,
                    commandTimeout: int.MaxValue, commandType: CommandType.StoredProcedure).ToList();

                if (dd != null)
                {
                    if (dd.Count > 0)
                    {
                        // Only the first row returned by the procedure is used. Any further rows
                        // are ignored.
                        rprIstatistik item = dd.FirstOrDefault();
                        if (item != null)
                        {
                            decimal fatMasaToplam;
                            fatMasaToplam = decimal.Zero;



                            int kacMasaVar = 0;
                            // Hall type 1 is passed to VT.Salonlar. Each hall returned is then
                            // walked table by table through VT.Masalar.
                            var s1 = new
                            {
                                salId = 1,  //sadece masalar
                                sube = subeId
                            };
                            var dbSlonlar = VT.Salonlar(con, s1);
                            foreach (var dbSalon in dbSlonlar)
                            {


                                var dbMasalar = VT.Masalar(con, subeId, dbSalon.Id);
                                foreach (var masa in dbMasalar)
                                {
                                    // The balance is added for every table, but a table is counted
                                    // as open only when its receipt total is above zero. Example:
                                    // tables with FisTutar/Odenen 100/40 and 0/0 add 60 + 0 = 60
                                    // and a count of 1.
                                    decimal tutar = masa.FisTutar - masa.Odenen;
                                    if (masa.FisTutar > decimal.Zero)
                                        kacMasaVar++;
                                    fatMasaToplam += tutar;
                                }

                            }
                            //paket servis
                            if (Modul.Paket)
                            {
                                var s2 = new
                                {
                                    salId = 2,
                                    sube = subeId
                                };
                                var dbSlonlar2 = VT.Salonlar(con, s2);
                                foreach (var dbSalon in dbSlonlar2)
                                {

                                    var dbMasalar = VT.Masalar(con, subeId, dbSalon.Id);
                                    foreach (var masa in dbMasalar)
                                    {
                                        decimal tutar = masa.FisTutar - masa.Odenen;
                                        if (masa.FisTutar > decimal.Zero)
                                            kacMasaVar++;
                                        fatMasaToplam += tutar;
                                    }

                                }
                            }

                            item.AcikMasaPaket = kacMasaVar;
                            item.AcikMasaPaketTutar = fatMasaToplam;
                            // This makes another database round trip through VeresiyeDetaylar. If
                            // that call fails, it logs and gives an empty list, so the total here
                            // becomes 0 instead of the whole summary failing.
                            item.VeresiyeToplam = VeresiyeToplam(con, bas, bit, subeId);
                            return item;
                        }
                    }
                }

                return null;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return null;

            }
        }

        /// <summary>
        /// Returns category turnover for the window: rows with the same category are merged, each
        /// category gets a percentage share of the total, and active categories get their
        /// subcategory breakdown. The list is sorted by amount, largest first.
        /// </summary>
        static public List<KategSatisToplam> KategoriCirolar(SqlConnection con, DateTime bas, DateTime bit, string tipi, int subeId)
        {
            try
            {
                var p = new
                {
                    k1 = bas,
                    k2 = bit,
                    subeId = subeId,
                    tip = tipi
                };

                var dd = con.Query<KategSatisToplam>("sp_KategoriCiroDetaylar", p,
                    commandTimeout: int.MaxValue, commandType: CommandType.StoredProcedure).ToList();
                List<KategSatisToplam> lstCirolar = new List<KategSatisToplam>();
                decimal genelTutar = decimal.Zero;
                if (dd != null)
                {
                    if (dd.Count > 0)
                    {
                        // Merging is done by category name. The first row for a name is kept and
                        // later rows add their Tutar to it, so that first row object is changed in
                        // place.
                        foreach (var item in dd)
                        {
                            //mükerrer kayýtlarý kaldýr
                            KategSatisToplam lstKArama = lstCirolar.Where(u => u.Kategori == item.Kategori).FirstOrDefault();

                            if (lstKArama != null)
                            {
                                var kk = lstKArama;
                                kk.Tutar += item.Tutar;
                            }
                            else
                                lstCirolar.Add(item);

                        }

                        // Shares are computed only when the total is positive, which avoids
                        // dividing by zero. Example: categories at 300 and 900 give a total of
                        // 1200 and shares of 25 and 75.
                        genelTutar = lstCirolar.Sum(u => u.Tutar);
                        if (genelTutar > decimal.Zero)
                        {
                            foreach (var item in lstCirolar)
                            {
                                decimal yutuz = item.Tutar / genelTutar;
                                yutuz *= 100;
                                item.Yuzde = yutuz;
                            }
                        }
                    }
                }
                // Subcategories are looked up by matching the category name against active
                // categories only. A category with no active match keeps whatever
                // AltKategToplamlar value the mapped row already had.
                var kategoriler = VT.ListKateg(con).Where(u => u.Aktif).ToList();
                foreach (var item in lstCirolar)
                {
                    var kategori = kategoriler.Where(u => u.Kategori == item.Kategori).FirstOrDefault();
                    if (kategori != null)
                    {
                        var pp = new
                        {
                            k1 = bas,
                            k2 = bit,
                            subeId = subeId,
                            katId = kategori.Id
                        };
                        // Runs one stored-procedure call per matched category, sending that
                        // category's Id. The subcategory rows are sorted by amount, largest first.
                        var dd3 = con.Query<AltKategSatisToplam>("sp_AltKategoriCiroDetaylar", pp,
                                   commandTimeout: int.MaxValue, commandType: CommandType.StoredProcedure).ToList();
                        item.AltKategToplamlar = dd3.OrderByDescending(u => u.Tutar).ToList();
                    }
                }
                // The categories are sorted after the shares are set, so the order does not change
                // the percentages.
                return (lstCirolar.OrderByDescending(u => u.Tutar).ToList());

            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return new List<KategSatisToplam>();

            }
        }

        /// <summary>
        /// Returns the turnover per payment type from sp_rprodemeTipleriCirolar exactly as the rows
        /// come back, with no extra processing in memory.
        /// </summary>
        static public List<rprCiroOdemeTipleri> OdemeTipleriCirolar(SqlConnection con, DateTime bas, DateTime bit, int subeId)
        {
            try
            {
                var p = new
                {
                    k1 = bas,
                    k2 = bit,
                    subeId = subeId
                };

                var dd = con.Query<rprCiroOdemeTipleri>("sp_rprodemeTipleriCirolar", p,
                    commandTimeout: int.MaxValue, commandType: CommandType.StoredProcedure).ToList();

                return dd;

            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name,
                    MethodBase.GetCurrentMethod().Name, "");

                return new List<rprCiroOdemeTipleri>();

            }

        }

        /// <summary>
        /// Returns the credit-sale detail rows for the window and branch. VeresiyeToplam builds its
        /// total from these rows.
        /// </summary>
        static public List<rprVeresiyeDetaylar> VeresiyeDetaylar(SqlConnection con, DateTime bas, DateTime bit, int subeId)
        {
            try
            {
                var p = new
                {
                    k1 = bas,
                    k2 = bit,
                    subeId = subeId
                };

                var dd = con.Query<rprVeresiyeDetaylar>("sp_rprVeresiyeDetaylar", p,
                    commandTimeout: int.MaxValue, commandType: CommandType.StoredProcedure).ToList();

                return dd;

            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name,
                    MethodBase.GetCurrentMethod().Name, "");

                return new List<rprVeresiyeDetaylar>();

            }

        }

        /// <summary>
        /// Uses the same row type as the credit-sale report, but its rows come from
        /// sp_rprTransferDetaylar.
        /// </summary>
        static public List<rprVeresiyeDetaylar> TransferDetaylar(SqlConnection con, DateTime bas, DateTime bit, int subeId)
        {
            try
            {
                var p = new
                {
                    k1 = bas,
                    k2 = bit,
                    subeId = subeId
                };

                var dd = con.Query<rprVeresiyeDetaylar>("sp_rprTransferDetaylar", p,
                    commandTimeout: int.MaxValue, commandType: CommandType.StoredProcedure).ToList();

                return dd;

            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name,
                    MethodBase.GetCurrentMethod().Name, "");

                return new List<rprVeresiyeDetaylar>();

            }

        }

        /// <summary>
        /// Also maps to rprVeresiyeDetaylar, with rows from sp_rprCariTransferDetaylar, so the
        /// three detail reports can share one display shape.
        /// </summary>
        static public List<rprVeresiyeDetaylar> CariTransferDetaylar(SqlConnection con, DateTime bas, DateTime bit, int subeId)
        {
            try
            {
                var p = new
                {
                    k1 = bas,
                    k2 = bit,
                    subeId = subeId
                };

                var dd = con.Query<rprVeresiyeDetaylar>("sp_rprCariTransferDetaylar", p,
                    commandTimeout: int.MaxValue, commandType: CommandType.StoredProcedure).ToList();

                return dd;

            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name,
                    MethodBase.GetCurrentMethod().Name, "");

                return new List<rprVeresiyeDetaylar>();

            }

        }

        /// <summary>
        /// Has no try/catch of its own because VeresiyeDetaylar already returns an empty list on
        /// failure. In that case the sum here is 0.
        /// </summary>
        static public decimal VeresiyeToplam(SqlConnection con, DateTime bas, DateTime bit, int subeId)
        {
            decimal sum = decimal.Zero;
            sum = VeresiyeDetaylar(con, bas, bit, subeId).Sum(u => u.Tutar);
            return sum;
        }

        /// <summary>
        /// Returns the cancellation detail rows from sp_rprIptalDetaylar unchanged. On failure it
        /// returns an empty list.
        /// </summary>
        static public List<rprIptalDetaylar> IptalDetaylar(SqlConnection con, DateTime bas, DateTime bit, int subeId)
        {
            try
            {
                var p = new
                {
                    k1 = bas,
                    k2 = bit,
                    subeId = subeId
                };

                var dd = con.Query<rprIptalDetaylar>("sp_rprIptalDetaylar", p,
                    commandTimeout: int.MaxValue, commandType: CommandType.StoredProcedure).ToList();

                return dd;

            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name,
                    MethodBase.GetCurrentMethod().Name, "");

                return new List<rprIptalDetaylar>();

            }
        }

        /// <summary>
        /// Returns the complimentary-item detail rows from sp_rprIkramDetaylar unchanged. On
        /// failure it returns an empty list.
        /// </summary>
        static public List<rprIkramDetaylar> IkramDetaylar(SqlConnection con, DateTime bas, DateTime bit, int subeId)
        {
            try
            {
                var p = new
                {
                    k1 = bas,
                    k2 = bit,
                    subeId = subeId
                };

                var dd = con.Query<rprIkramDetaylar>("sp_rprIkramDetaylar", p,
                    commandTimeout: int.MaxValue, commandType: CommandType.StoredProcedure).ToList();

                return dd;

            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name,
                    MethodBase.GetCurrentMethod().Name, "");

                return new List<rprIkramDetaylar>();

            }
        }

        /// <summary>
        /// Returns the per-waiter rows from sp_rprGarsonDetaylar, sorted by Tutar with the largest
        /// first.
        /// </summary>
        static public List<rprGarsonDetaylar> GarsonDetaylar(SqlConnection con, DateTime bas, DateTime bit, int subeId)
        {
            try
            {
                var p = new
                {
                    k1 = bas,
                    k2 = bit,
                    subeId = subeId
                };

                var dd = con.Query<rprGarsonDetaylar>("sp_rprGarsonDetaylar", p,
                    commandTimeout: int.MaxValue, commandType: CommandType.StoredProcedure).ToList();

                return dd.OrderByDescending(u => u.Tutar).ToList();

            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name,
                    MethodBase.GetCurrentMethod().Name, "");

                return new List<rprGarsonDetaylar>();

            }
        }

        /// <summary>
        /// Merges the product sales rows by product name, summing both amount and quantity, and
        /// sorts the result by quantity with the most first. Example: two "Tea" rows of 3 units/30
        /// and 2 units/20 become one row of 5 units/50.
        /// </summary>
        static public List<rprUrunSatisDetaylar> UrunSatisDetay(SqlConnection con, DateTime bas, DateTime bit, int subeId)
        {
            try
            {
                var p = new
                {
                    k1 = bas,
                    k2 = bit,
                    subeId = subeId
                };

                var dd = con.Query<rprUrunSatisDetaylar>("sp_UrunSatisDetay", p,
                    commandTimeout: int.MaxValue, commandType: CommandType.StoredProcedure).ToList();
                var dd2 = new List<rprUrunSatisDetaylar>();
                foreach (var item in dd)
                {
                    // The lookup is a linear search of the list built so far, so merging takes
                    // time proportional to rows times distinct products. The name comparison is
                    // exact and case-sensitive.
                    rprUrunSatisDetaylar s = dd2.Where(u => u.UrunAdi == item.UrunAdi).FirstOrDefault();
                    if (s == null)
                        dd2.Add(item);
                    else
                    {
                        // The first row kept for a product is changed in place. Later duplicates
                        // only add their amounts to it and are then dropped.
                        var ff = s;
                        ff.Tutar += item.Tutar;
                        ff.Miktar += item.Miktar;
                    }
                }
                dd2 = dd2.OrderByDescending(u => u.Miktar).ToList();
                return dd2;

            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name,
                    MethodBase.GetCurrentMethod().Name, "");

                return new List<rprUrunSatisDetaylar>();

            }
        }



    }

}
