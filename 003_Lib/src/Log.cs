/*
 * Records application events and errors in two places: daily text files under C:\ELogs and SQL
 * Server tables written with Dapper. Each text writer appends one line to a file whose name joins
 * the current date (yyyyMMdd), Ayar.ProgramAdi and a per-topic suffix. YazGw and OkuGw instead
 * keep a single overwritten value in gw.txt. On the database side, Yzdb or YazMobil build a frLog
 * or frMobilLog from their arguments and global state, and YazDB or YazDBMobil insert the row;
 * YazDB then also writes a detailed text entry. Errors are caught everywhere and come back as a
 * false or empty result, often with the message on the console or in the text log.
 */
using Dapper;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Text;

namespace Lib
{
    public class Log
    {

        /// <summary>
        /// Appends "&lt;current-culture timestamp&gt; &lt;yazi&gt;" to that day's _Log.txt file, so
        /// a new file starts each calendar day. The folder is not created here; if C:\ELogs is
        /// missing, the constructor throws and false is returned.
        /// </summary>
        public static bool YazTxt(string yazi)
        {
            try
            {
                // Opens the file in append mode with the windows-1254 code page. Every text log in
                // this class uses the same encoding, so anything reading these files must decode
                // them with it too.
                StreamWriter sw = new StreamWriter(@"C:\ELogs\" + DateTime.Now.ToString("yyyyMMdd") +  "_" + Ayar.ProgramAdi + "_Log.txt", true, Encoding.GetEncoding("windows-1254"));
                sw.WriteLine(DateTime.Now.ToString() + " " + yazi);
                sw.Close();
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message.ToString());
                return false;
            }

        }
        /// <summary>
        /// Keeps only the latest value: the file is truncated first and yazi is then written as a
        /// single line. After YazGw("A") and YazGw("B"), the file holds just B and a newline.
        /// Unlike the daily logs, it creates C:\ELogs when needed.
        /// </summary>
        public static bool YazGw(string yazi)
        {
            try
            {
                string filePath = @"C:\ELogs\gw.txt";
                string directory = Path.GetDirectoryName(filePath);
                if (!Directory.Exists(directory))
                {
                    Directory.CreateDirectory(directory);
                }
                File.WriteAllText(filePath, string.Empty, Encoding.GetEncoding("windows-1254"));
                StreamWriter sw = new StreamWriter(@"C:\ELogs\gw.txt", true, Encoding.GetEncoding("windows-1254"));
                sw.WriteLine(yazi);
                sw.Close();
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message.ToString());
                return false;
            }

        }
        /// <summary>
        /// Reads back what YazGw stored, including the trailing newline that WriteLine added. An
        /// empty file is created only together with a missing folder. If the folder exists but
        /// gw.txt does not, the read throws and the result is "", the same as for an empty file.
        /// </summary>
        public static string OkuGw()
        {
            try
            {
                string filePath = @"C:\ELogs\gw.txt";
                string directory = Path.GetDirectoryName(filePath);
                if (!Directory.Exists(directory))
                {
                    Directory.CreateDirectory(directory);
                    File.WriteAllText(filePath, string.Empty, Encoding.GetEncoding("windows-1254"));
                }
                return File.ReadAllText(@"C:\ELogs\gw.txt", Encoding.GetEncoding("windows-1254"));
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return "";
            }

        }
        /// <summary>
        /// Follows the same pattern as YazTxt with its own file suffix. YazPaygo, YazInpos, YazHg,
        /// YazTxtServisLog, YazTeraziTxt and YazTxtKonsol below differ only in their suffix, each
        /// giving its topic a separate daily file.
        /// </summary>
        public static bool YazPavo(string yazi)
        {
            try
            {
                StreamWriter sw = new StreamWriter(@"C:\ELogs\" + DateTime.Now.ToString("yyyyMMdd") + "_" + Ayar.ProgramAdi + "_PavoLog.txt", true, Encoding.GetEncoding("windows-1254"));
                sw.WriteLine(DateTime.Now.ToString() + " " + yazi);
                sw.Close();
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message.ToString());
                return false;
            }

        }
        public static bool YazPaygo(string yazi)
        {
            try
            {
                StreamWriter sw = new StreamWriter(@"C:\ELogs\" + DateTime.Now.ToString("yyyyMMdd") + "_" + Ayar.ProgramAdi + "_PaygoLog.txt", true, Encoding.GetEncoding("windows-1254"));
                sw.WriteLine(DateTime.Now.ToString() + " " + yazi);
                sw.Close();
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message.ToString());
                return false;
            }

        }
        public static bool YazInpos(string yazi)
        {
            try
            {
                StreamWriter sw = new StreamWriter(@"C:\ELogs\" + DateTime.Now.ToString("yyyyMMdd") + "_" + Ayar.ProgramAdi + "_InposLog.txt", true, Encoding.GetEncoding("windows-1254"));
                sw.WriteLine(DateTime.Now.ToString() + " " + yazi);
                sw.Close();
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message.ToString());
                return false;
            }

        }
        /// <summary>
        /// Uses the same daily-file pattern. The name is recomputed from DateTime.Now on each call,
        /// so entries written around midnight land in two consecutive day files.
        /// </summary>
        public static bool YazHg(string yazi)
        {
            try
            {
                StreamWriter sw = new StreamWriter(@"C:\ELogs\" + DateTime.Now.ToString("yyyyMMdd") + "_" + Ayar.ProgramAdi + "_HuginLog.txt", true, Encoding.GetEncoding("windows-1254"));
                sw.WriteLine(DateTime.Now.ToString() + " " + yazi);
                sw.Close();
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message.ToString());
                return false;
            }

        }
        public static bool YazTxtServisLog(string yazi)
        {
            try
            {
                StreamWriter sw = new StreamWriter(@"C:\ELogs\" + DateTime.Now.ToString("yyyyMMdd") + "_" + Ayar.ProgramAdi + "_ServisLog.txt", true, Encoding.GetEncoding("windows-1254"));
                sw.WriteLine(DateTime.Now.ToString() + " " + yazi);
                sw.Close();
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message.ToString());
                return false;
            }

        }
        public static bool YazTeraziTxt(string yazi)
        {
            try
            {
                StreamWriter sw = new StreamWriter(@"C:\ELogs\" + DateTime.Now.ToString("yyyyMMdd") + "_" + Ayar.ProgramAdi + "_TeraziLog.txt", true, Encoding.GetEncoding("windows-1254"));
                sw.WriteLine(DateTime.Now.ToString() + " " + yazi);
                sw.Close();
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message.ToString());
                return false;
            }

        }
        /// <summary>
        /// Uses the same pattern again; like the others, it returns false instead of throwing when
        /// the file cannot be opened.
        /// </summary>
        public static bool YazTxtKonsol(string yazi)
        {
            try
            {
                StreamWriter sw = new StreamWriter(@"C:\ELogs\" + DateTime.Now.ToString("yyyyMMdd") + "_" + Ayar.ProgramAdi + "_KonsolLog.txt", true, Encoding.GetEncoding("windows-1254"));
                sw.WriteLine(DateTime.Now.ToString() + " " + yazi);
                sw.Close();
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message.ToString());
                return false;
            }

        }
        /// <summary>
        /// Writes to the daily _FaturaLog.txt without a timestamp prefix, so each call adds exactly
        /// the caller's text as one line.
        /// </summary>
        public static bool Yz(string yazi)
        {
            try
            {
                StreamWriter sw = new StreamWriter(@"C:\ELogs\" + DateTime.Now.ToString("yyyyMMdd") + "_" + Ayar.ProgramAdi + "_FaturaLog.txt", true, Encoding.GetEncoding("windows-1254"));
                // Every ordinary space becomes a no-break space (U+00A0), so "2 x Cay" is stored
                // with two no-break spaces, which windows-1254 writes as byte 0xA0. A null yazi
                // throws here and yields false.
                yazi = yazi.Replace(" ", "\u00A0");
                sw.WriteLine(yazi);
                sw.Close();
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message.ToString());
                return false;
            }
        }
        /// <summary>
        /// Inserts one mnLog row with the server's GETDATE() as Tarih and only exc.Message as text.
        /// Any failure, including a null exc, is swallowed without console or file output and
        /// reported as false.
        /// </summary>
        public static bool MnLog(SqlConnection con, Exception exc, string islem, int firmaId)
        {
            try
            {
                string q = @"INSERT INTO [dbo].[mnLog]
                                               ([Tarih]
                                               ,[Log]
                                               ,[FirmaId]
                                               ,[Islem])
                                         VALUES
                                               (GETDATE()
                                               ,@Log
                                               ,@FirmaId
                                               ,@Islem)";
                con.Execute(q, new { Log = exc.Message, FirmaId = firmaId, Islem = islem });
                return true;
            }
            catch (Exception)
            {
               return false;
            }
        }
        /// <summary>
        /// Sets LocalIp and Tarih on the passed frLog itself, so the caller's object changes, then
        /// appends a multi-line block to the daily _ErrorLog.txt.
        /// </summary>
        public static bool YazTxtDetay(frLog log)
        {
            try
            {
                log.LocalIp = Genel.LocalIpOgren();
                log.Tarih = DateTime.Now;
                // The odd-numbered placeholders receive Environment.NewLine, and the verbatim
                // literal already breaks after each field. As a result, fields are separated by an
                // extra line holding only indentation. Tarih is shown as dd.MM.yyyy HH:mm, which
                // drops the seconds.
                string yazi = string.Format(@"Detay: {0}
                                 {1} Form: {2}
                                 {3} Tarih: {4}
                                 {5} Kullanici: {6}
                                 {7} Islem: {8}
                                 {9} Exc: {10}
                                 {11} LocalIp {12}
                                 {13}
                                ",
                    log.Detay, Environment.NewLine,
                    log.Form, Environment.NewLine,
                    log.Tarih.ToString("dd.MM.yyyy HH:mm"), Environment.NewLine,
                    log.Kullanici, Environment.NewLine,
                    log.Islem, Environment.NewLine,
                    log.Exc, Environment.NewLine,
                    log.LocalIp, Environment.NewLine
                    );
                StreamWriter sw = new StreamWriter(@"C:\ELogs\" + DateTime.Now.ToString("yyyyMMdd") + "_" + Ayar.ProgramAdi + "_ErrorLog.txt", true, Encoding.GetEncoding("windows-1254"));
                // The block is preceded by a line holding the current-culture timestamp.
                sw.WriteLine(DateTime.Now + Environment.NewLine + yazi);
                sw.Close();
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message.ToString());
                return false;
            }
        }
      
        /// <summary>
        /// Builds a frLog from the exception and the global Ayar and Login state, then hands it to
        /// YazDB. Apostrophes are removed from the message and from detay, Kullanici is 0 when no
        /// user is logged in, and SubeAdi stays empty when Ayar.Subem is null. It returns true even
        /// if YazDB reported false. A failure while building the entry, such as a null exc or
        /// detay, goes to the text log with a "Log Yzdb - " prefix.
        /// </summary>
        public static bool Yzdb(SqlConnection con, Exception exc, string form, string islem, string detay = "")
        {
            try
            {
                string subeAdi = "";
                if (Ayar.Subem != null)
                {
                    subeAdi = Ayar.Subem.Ad;
                }
                frLog log = new frLog()
                {
                    Exc = exc.Message.Replace("'", ""),
                    FirmaAdi = Ayar.Firma,
                    Form = form,
                    Islem = islem,
                    Kullanici = Login.Kullanicim != null ? Login.Kullanicim.Id : 0,
                    Detay = detay.Replace("'", ""),
                    SubeId = Ayar.SubeId,
                    SubeAdi = subeAdi
                };
                YazDB(con, log);
                return true;
            }
            catch (Exception ex)
            {
                YazTxt("Log Yzdb - " + ex.Message.ToString());
                return false;
            }
        }

        /// <summary>
        /// Inserts into lcLog using the customer and terminal ids given by the caller rather than
        /// global state, stamped with the server's GETDATE(). Unlike Yzdb, it keeps apostrophes,
        /// and failures return false without any output.
        /// </summary>
        public static bool LcYaz(SqlConnection con, Exception exc, string form, string islem, string detay, int musteriId, int terminalId)
        {
            try
            {
                string q = @"INSERT INTO [dbo].[lcLog]
                               ([Detay]
                               ,[Form]
                               ,[Tarih]
                               ,[Islem]
                               ,[Exc]
                               ,[MusteriId]
                               ,[TerminalId])
                         VALUES
                               (@Detay
                               ,@Form
                               ,GETDATE()
                               ,@Islem
                               ,@Exc
                               ,@MusteriId
                               ,@TerminalId)";
                con.Execute(q, new
                {
                    Detay = detay,
                    Form = form,
                    Islem = islem,
                    Exc = exc.Message,
                    MusteriId = musteriId,
                    TerminalId = terminalId
                });
                return true;
            }
            catch (Exception)
            {
               return false;
            }
        }
        /// <summary>
        /// Builds a frMobilLog from explicit firm and branch arguments rather than from Ayar; names
        /// default to empty and ids to 0. The row goes through the connection returned by
        /// dbHelper().conLog(). The result is true once YazDBMobil returns, whatever it returned.
        /// </summary>
        public static bool YazMobil(SqlConnection con, Exception exc,string detay, string form, string islem, string firmaAdi = "", string subeAdi = "", int firmaId = 0, int subeId = 0)
        {
            try
            {
                frMobilLog log = new frMobilLog()
                {
                    Exc = exc.Message.Replace("'", ""),
                    FirmaAdi = firmaAdi,
                    Form = form,
                    Islem = islem,
                    Detay = detay.Replace("'", ""),
                    SubeId = subeId,
                    FirmaId = firmaId,
                    SubeAdi = subeAdi
                };
                YazDBMobil(new dbHelper().conLog(), log);
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message.ToString());
                return false;
            }
        }
        /// <summary>
        /// Overload for entries without an exception: Exc is stored as an empty string, and
        /// everything else matches the overload above.
        /// </summary>
        public static bool YazMobil(SqlConnection con, string detay, string form, string islem, string firmaAdi = "", string subeAdi = "", int firmaId = 0, int subeId = 0)
        {
            try
            {
                frMobilLog log = new frMobilLog()
                {
                    Exc = "",
                    FirmaAdi = firmaAdi,
                    Form = form,
                    Islem = islem,
                    Detay =  detay.Replace("'", ""),
                    SubeId = subeId,
                    FirmaId = firmaId,
                    SubeAdi = subeAdi
                };
                YazDBMobil(new dbHelper().conLog(), log);
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message.ToString());
                return false;
            }
        }

        /// <summary>
        /// Execute returns the affected row count, so a plain single-row insert gives 1 and
        /// therefore true. A count of 0 gives false, and so does any exception, which also writes
        /// its message to the console.
        /// </summary>
        public static bool YazDBMobil(SqlConnection con, frMobilLog log)
        {
            try
            {
                string q = @"INSERT INTO [dbo].[frMobilLog]
                                       ([Tarih]
                                       ,[FirmaId]
                                       ,[SubeId]
                                       ,[FirmaAdi]
                                       ,[SubeAdi]
                                       ,[Detay]
                                       ,[Islem]
                                       ,[Form]
                                       ,[Exc])
                                 VALUES
                                       (GETDATE()
                                       ,@FirmaId
                                       ,@SubeId
                                       ,@FirmaAdi
                                       ,@SubeAdi
                                       ,@Detay
                                       ,@Islem
                                       ,@Form
                                       ,@Exc)";
                int key = con.Execute(q, new
                {
                    FirmaId = log.FirmaId,
                    SubeId = log.SubeId,
                    FirmaAdi = log.FirmaAdi,
                    SubeAdi = log.SubeAdi,
                    Detay = log.Detay,
                    Islem = log.Islem,
                    Form = log.Form,
                    Exc = log.Exc
                });
                return key > 0;

            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message.ToString());
                return false;
            }
        }
        /// <summary>
        /// Same as the Yzdb that takes an exception, except that Exc is stored as an empty string
        /// and detay has no default.
        /// </summary>
        public static bool Yzdb(SqlConnection con, string form, string islem, string detay)
        {
            try
            {
                string subeAdi = "";
                if (Ayar.Subem != null)
                {
                    subeAdi = Ayar.Subem.Ad;
                }
                frLog log = new frLog()
                {
                    Exc = "",
                    FirmaAdi = Ayar.Firma,
                    Form = form,
                    Islem = islem,
                    Kullanici = Login.Kullanicim != null ? Login.Kullanicim.Id : 0,
                    Detay = detay.Replace("'", ""),
                    SubeId = Ayar.SubeId,
                    SubeAdi = subeAdi
                };
                YazDB(con, log);
                return true;
            }
            catch (Exception ex)
            {
                YazTxt("Log Yzdb - " + ex.Message.ToString());
                return false;
            }
        }
        /// <summary>
        /// Copies each line of receipt fisNo in branch subeId, as returned by
        /// Liste.FisDetayByFisNo, into a frFisTemps record through Ekle.FisTemps. Each copy records
        /// where and by whom the removal was done. True means at least one line was copied; a fisNo
        /// of 0 or below, or a receipt with no lines, gives false.
        /// </summary>
        public static bool FisSil(SqlConnection con, int fisNo, int subeId, string tip, string kullaniciAdi)
        {
            try
            {
                int insertCount = 0;
                if (fisNo > 0)
                {
                    List<frFis> fisler = Liste.FisDetayByFisNo(con, fisNo, subeId);

                    
                    foreach (var item in fisler)
                    {
                        // The inner joins require the product and its unit, while room, table,
                        // waiter and account are optional and fall back to ''. SalonMasa joins
                        // room and table with a space, so room "Bahce" and table "5" give "Bahce
                        // 5", and a line with neither gives " ".
                        string q = $@"select
                                    f.Id as FisId,
                                    f.FisNo,
                                    (CASE
                                        WHEN f.SatisFiyat = 0 THEN isnull(((select TezgahFiyat from frUrun where Id = f.UrunId)),0)
                                        ELSE f.SatisFiyat
                                    END) as Fiyat,
                                    f.SatisFiyat as Fiyat,
                                    u.UrunAdi,
                                    b.Birim,
                                    f.Miktar,
                                    f.Aciklama,
                                    f.Ikram,
                                    f.Iptal,
                                    f.Yazdirildi,
                                    isnull(((isnull((s.Salon),'') + ' ' + isnull((m.Masa),''))),'') as SalonMasa,
                                    f.Tarih as SiparisTarihi,
                                    isnull((g.Ad),'') as GarsonAdi,
                                    isnull((c.Ad),'') as CariAdi
                                    from frFis f
                                    inner join frUrun u on u.Id = f.UrunId
                                    inner join frBirim b on b.Id = u.BirimId
                                    left join frMasa m on m.Id = f.MasaId
                                    left join frSalon s on s.Id = m.SalonId
                                    left join frKullanici g on g.Id = f.GarsonId
                                    left join frCari c on c.Id = f.CariId
                                    where f.Id = {item.Id}";

                        // When the query returns no row, f is null and the next line throws. The
                        // catch then reports false even though earlier lines may already have been
                        // copied.
                        frFisTemps f = con.Query<frFisTemps>(q).FirstOrDefault();
                        // Each copy is stamped with this machine's IP, computer name and Windows
                        // user, plus the cashier name and tip passed in.
                        f.LocalIp = Genel.LocalIpOgren();
                        f.PcAdi = Genel.BilgisayarAdiOgren();
                        f.PcKullanici = Environment.UserName;
                        f.SilenKasiyer = kullaniciAdi;
                        f.Tipi = tip;
                        // Id is cleared before the call to Ekle.FisTemps; the query carries the
                        // source line's Id in FisId.
                        f.Id = 0;
                        Ekle.FisTemps(con,f);
                        insertCount++;


                    }

                }
                if (insertCount > 0)
                {
                    return true;
                }
                return false;
               
            }
            catch (Exception ex)
            {

                YazTxt("Log Yzdb - " + ex.Message.ToString());
                return false;
            }
        }
        /// <summary>
        /// Stamps log with this machine's IP and the current time, which changes the caller's
        /// object. It then inserts the entry into frLog with Gon set to 0 and mirrors it to the
        /// text error log. Tarih is sent as a "yyyy-MM-dd HH:mm:ss" string, so seconds are kept and
        /// fractions of a second are dropped. True requires at least one affected row.
        /// </summary>
        public static bool YazDB(SqlConnection con, frLog log)
        {
            try
            {
                log.LocalIp = Genel.LocalIpOgren();
                log.Tarih = DateTime.Now;
                    string q =
                     @"INSERT INTO [dbo].[frLog]
                                       ([Detay]
                                       ,[Form]
                                       ,[Tarih]
                                       ,[Kullanici]
                                       ,[Islem]
                                       ,[Exc]
                                       ,[FirmaAdi]
                                       ,[LocalIp]
                                       ,[SubeId]
                                       ,[SubeAdi]
                                       ,[Gon])
                                 VALUES
                                       (@Detay
                                       ,@Form
                                       ,@Tarih
                                       ,@Kullanici
                                       ,@Islem
                                       ,@Exc
                                       ,@FirmaAdi
                                       ,@LocalIp
                                       ,@SubeId
                                       ,@SubeAdi
                                       ,0
                                )";
                int key = con.Execute(q, new
                {
                    Detay = log.Detay,
                    Form = log.Form,
                    Tarih = log.Tarih.ToString("yyyy-MM-dd HH:mm:ss"),
                    Kullanici = log.Kullanici,
                    Islem = log.Islem,
                    Exc = log.Exc,
                    FirmaAdi = log.FirmaAdi,
                    LocalIp = log.LocalIp,
                    SubeId = log.SubeId,
                    SubeAdi = log.SubeAdi
                });
                // The text copy is written only after the insert has succeeded. If Execute throws,
                // the catch records just the exception message with YazTxt.
                YazTxtDetay(log);
                if (key > 0)
                {
                    return true;
                }
                return false;


            }
            catch (Exception ex)
            {
                YazTxt(ex.Message.ToString());
                return false;
            }
        }
       
    }
}
