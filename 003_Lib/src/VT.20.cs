/*
 * Static Dapper helpers for the partial VT class that read counts, next numbers, smallest and
 * largest ids, the last invoice number and series, and table and salon details through a
 * caller-supplied SqlConnection. Each method runs one query, or two in ToplamKateg, inside
 * try/catch. On an exception it passes the class and method name, and sometimes the query or an
 * argument, to Log.Yzdb, then returns a fallback such as 0, null, "A" or DateTime.Now, so callers
 * get no exception. CagriSorServis builds its query and hands it to Say, and MasaBilgi filters by
 * the shared Ayar.SubeId.
 */
using System;
using System.Collections.Concurrent;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using Dapper;
using System.Data;
using System.Windows.Forms;

namespace Lib
{
    public partial class VT
    {
       
        /// <summary>
        /// Counts the distinct subcategories of category ktgId that have at least one active
        /// product whose table, counter and package prices add up to more than zero. COUNT always
        /// returns one row, so the result is 0 when nothing matches, the same value returned on
        /// failure.
        /// </summary>
        public static int ToplamAltKateg(SqlConnection con, int ktgId)
        {
            try
            {
                Gelen gelen = con.Query<Gelen>(
                    string.Format(@"select count(distinct a.Id) as Veri from frAltKategori a
                                        inner join frUrun u on u.AltKategoriId = a.Id where a.KategoriId = {0} and u.Aktif = 1
                                        and (u.TezgahFiyat + u.MasaFiyat + u.PaketFiyat) > 0", ktgId)).FirstOrDefault();
                int sonuc = gelen.Veri;
                return sonuc;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return 0;
            }            
        }
        
        /// <summary>
        /// Holds a single scalar result. The queries alias their count as Veri so Dapper can map it
        /// to this property by name.
        /// </summary>
        class Gelen
        {
            public int Veri { get; set; }
        }

        /// <summary>
        /// Adds two counts: categories that have active, priced products, plus quick menus that
        /// have active products. For example, 5 categories and 2 quick menus give 7. The quick-menu
        /// query has no price condition.
        /// </summary>
        public static int ToplamKateg(SqlConnection con)
        {
            try
            {
                Gelen gelen = con.Query<Gelen>(@"SELECT count(distinct ktg.Id) as Veri FROM frKategori ktg
                                                    inner join frUrun u on u.KategoriId = ktg.Id where u.Aktif = 1 and ktg.Aktif = 1
                                                    and (u.TezgahFiyat + u.MasaFiyat + u.PaketFiyat) > 0").FirstOrDefault();
                Gelen gelen2 = con.Query<Gelen>(@"SELECT count(distinct ktg.Id) as Veri FROM frHizliMenu ktg
                                                    inner join frUrun u on u.HizliMenuId = ktg.Id where u.Aktif = 1 and ktg.Aktif = 1").FirstOrDefault();
                int sonuc = gelen.Veri + gelen2.Veri;
                return sonuc;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return 0;
            }            
        }

        /// <summary>
        /// Counts caller-log rows from midnight today through the end-of-day value that
        /// Tarih.GunSonu gives for today. Say catches its own query errors and returns 0, so this
        /// catch only sees errors raised while the query text is built.
        /// </summary>
        public static int CagriSorServis(SqlConnection con)
        {
            try
            {
                int adet = VT.Say(con, string.Format(@"select count(Id) from frCallerLog 
                where Tarih between '{0}' and '{1}'", DateTime.Today.ToString("yyyy-MM-dd"), Tarih.GunSonu(DateTime.Today).ToString("yyyy-MM-dd HH:mm:ss")));
                return adet;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return 0;
            }
        }

        /// <summary>
        /// Runs any scalar query and maps the first column of the first row to int. An empty result
        /// gives default(int), 0. The query text is logged on failure.
        /// </summary>
        public static int Say(SqlConnection con, string query)
        {
            try
            {
                int adet = con.Query<int>(query).FirstOrDefault();
                return adet;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, query);
                return 0;
            }
        }

        /// <summary>
        /// Gets the next receipt number from the SP_YeniFis stored procedure. The command timeout
        /// is int.MaxValue seconds, so the call waits for the procedure to finish. A result of 0
        /// can mean either no row or an error.
        /// </summary>
        public static int YeniFis(SqlConnection con)
        {
            try
            {
                int yeniFisNo = con.Query<int>
                    ("SP_YeniFis",
                    commandTimeout: int.MaxValue,
                    commandType: CommandType.StoredProcedure)
                    .FirstOrDefault();
                return yeniFisNo;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return 0;
            }
        }

        /// <summary>
        /// Returns the smallest Id in the given table. ISNULL turns the MIN of an empty table into
        /// 0, so an empty table and a failure return the same value.
        /// </summary>
        public static int Min(SqlConnection con, string tableName)
        {
            try
            {
                int sayi = con.Query<int>
                    (string.Format("select isnull((Min(Id)),0) from {0}", tableName)).FirstOrDefault();
                return sayi;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, tableName);
                return 0;
            }
        }

        /// <summary>
        /// Picks the first salon of type 1, ordered by SiraNo and then by Id, which settles ties
        /// between equal SiraNo values. It returns 0 when no such salon exists.
        /// </summary>
        public static int MinSalon(SqlConnection con)
        {
            try
            {
                int sayi = con.Query<int>
                    (@"select top(1) Id from frSalon where Tip = 1 order by SiraNo, Id").FirstOrDefault();
                return sayi;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return 0;
            }
        }

        /// <summary>
        /// Returns the earliest Tarih of the receipt in the given branch. With no rows, ISNULL uses
        /// the database server's GETDATE(). After an error it uses the local machine's
        /// DateTime.Now.
        /// </summary>
        public static DateTime FisMinTarih(SqlConnection con, int fisNo, int subeId)
        {
            try
            {
                DateTime tarih = con.Query<DateTime>
                    (string.Format("select isnull((Min(Tarih)), GETDATE()) from frFis where FisNo = {0} and SubeId = {1}", fisNo, subeId)).FirstOrDefault();
                return tarih;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, fisNo.ToString());
                return DateTime.Now;
            }
        }

        /// <summary>
        /// Derives the next invoice number from the newest invoice row in the branch, by Id, whose
        /// SiraNo is not empty. For example, SiraNo "57" gives 58, and no row gives the starting
        /// value 1. int.TryParse sets son to 0 when it fails, so a non-numeric SiraNo returns 0,
        /// the same value returned after an error.
        /// </summary>
        public static int SonFatNo(SqlConnection con, int subeId)
        {
            try
            {
                int son = 1;
                string sorgu = string.Format("select top(1) * from frFatura where SiraNo != '' and SubeId = {0} order by Id desc", subeId);
                frFatura cevap = con.Query<frFatura>(sorgu).FirstOrDefault();
                if (cevap != null)
                {
                    bool satanTamm = int.TryParse(cevap.SiraNo, out son);
                    if (satanTamm) son++;
                }
                return son;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return 0;
            }
        }

        /// <summary>
        /// Reads the same newest invoice row that SonFatNo reads, so the series matches the number
        /// derived there. It returns that row's SeriNo, which may be null if the column is null,
        /// and "A" when there is no row or after an error.
        /// </summary>
        public static string SonFatSeri(SqlConnection con, int subeId)
        {
            try
            {
                string seri = "A";
                string sorgu = string.Format("select top(1) * from frFatura where SiraNo != '' and SubeId = {0} order by Id desc", subeId);
                frFatura cevap = con.Query<frFatura>(sorgu).FirstOrDefault();

                if (cevap != null)
                {
                    seri = cevap.SeriNo;
                }
                return seri;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return "A";
            }
        }

        /// <summary>
        /// Returns the largest value in the given column plus one; an empty table gives 1. A
        /// failure returns 0, which a successful query can only produce when the stored maximum is
        /// -1.
        /// </summary>
        public static int Max(SqlConnection con, string tableName, string kolonAdi)
        {
            try
            {
                int sayi = con.Query<int>
                    (string.Format("select ISNULL((max({0})),0) + 1  from {1}", kolonAdi, tableName)).FirstOrDefault();
                return sayi;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return 0;
            }
        }

        public static int OgrenId(SqlConnection con, string table, string sutun, string veri)
        {
            try
            {
                int sayi = con.Query<int>
                    (string.Format("select ISNULL((Id),0) from {0} where {1} = @veri", table, sutun), new { veri = veri ?? "" }).FirstOrDefault();
                return sayi;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return 0;
            }
        }

        /// <summary>
        /// Loads the whole frMasa row by Id with no branch filter. It returns null when there is no
        /// such row or after an error.
        /// </summary>
        public static frMasa MasaBilgiEnt(SqlConnection con, int Id)
        {
            try
            {
                string sorgu = string.Format("select * from frMasa where Id = {0}", Id);
                frMasa masa = con.Query<frMasa>(sorgu).FirstOrDefault();
                return masa;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return null;
            }
        }

        /// <summary>
        /// Runs the same lookup as MasaBilgiEnt and gives the same results.
        /// </summary>
        public static frMasa MasaBilgisi(SqlConnection con, int masaId)
        {
            try
            {
                string sorgu = string.Format("select * from frMasa where Id = {0}", masaId);
                frMasa masa = con.Query<frMasa>(sorgu).FirstOrDefault();
                return masa;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return null;
            }
        }

        /// <summary>
        /// Joins the table to its salon and returns only their Masa and Salon columns. Both rows
        /// must belong to the current Ayar.SubeId, so a table from another branch gives null.
        /// </summary>
        public static MasaSalonBilgi MasaBilgi(SqlConnection con, int masaId)
        {
            try
            {
                string sorgu = string.Format(@"select Masa, Salon from frMasa m inner join frSalon s on s.Id = m.SalonId where m.Id = {0}
                                   and m.SubeId = {1} and s.SubeId = {2}", masaId, Ayar.SubeId, Ayar.SubeId);
                MasaSalonBilgi masa = con.Query<MasaSalonBilgi>(sorgu).FirstOrDefault();
                if (masa != null) return masa;
                return null;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return null;
            }
        }

        /// <summary>
        /// Receives the Masa and Salon columns of the MasaBilgi query, which Dapper maps by
        /// matching names.
        /// </summary>
        public class MasaSalonBilgi
        {
            public string Masa { get; set; }
            public string Salon { get; set; }
        }
    }
}
