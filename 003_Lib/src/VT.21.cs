/*
 * Static Dapper helpers over an open SqlConnection. Each public method runs one query, statement
 * or stored procedure inside a try block. On an exception it logs through Log.Yzdb with the class
 * name, the method name and a detail string, then returns a neutral value (false, 0, "", null or
 * an empty list) rather than throwing. Single-row lookups share Bul and list reads share Listele,
 * and both log under the name of the public method that called them. Branch-scoped methods read
 * Ayar.SubeId and Ayar.Subem when they are called. ParamYaz and CariListYenileTek each try an
 * update first and insert only when it affected no row.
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
        /// Runs a statement with no parameters and a command timeout of int.MaxValue seconds. True
        /// means only that nothing threw; it says nothing about how many rows changed.
        /// </summary>
        public static bool Exec(SqlConnection con, string sql)
        {
            try
            {
                con.Execute(sql, null, null, int.MaxValue);
                return true;
            }
            catch (Exception ex)
            {
                // The full SQL text is passed as the log detail, so the failing statement can be
                // seen in the log.
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, sql);
                return false;
            }
        }

        /// <summary>
        /// The first column of the first row as an int; NULL, no row or an error gives 0.
        /// </summary>
        public static int ExecInt(SqlConnection con, string sql)
        {
            try
            {
                // ExecuteScalar gives null when the query returns no row, and `?? 0` turns that
                // into 0. A value Convert.ToInt32 cannot handle throws and also ends as 0 through
                // the catch, so 0 can also mean a failure.
                return Convert.ToInt32(con.ExecuteScalar(sql, null, null, int.MaxValue) ?? 0);
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, sql);
                return 0;
            }
        }

        /// <summary>
        /// Only a return value of exactly 1 from Bilgi.BaglantiTest counts as a working connection;
        /// every other value gives false.
        /// </summary>
        public static bool Test(SqlConnection con)
        {
            return Bilgi.BaglantiTest(con) == 1;
        }

        /// <summary>
        /// The answer stored for a parameter in frAyar; a missing parameter gives "".
        /// </summary>
        public static string ParamCek(SqlConnection con, string ayarAdi)
        {
            try
            {
                // A row whose Cevap is NULL also gives "", just as a missing row does. If several
                // rows share an AyarAdi, the first one returned is used.
                return con.Query<string>("select Cevap from frAyar where AyarAdi = @AyarAdi", new { AyarAdi = ayarAdi }).FirstOrDefault() ?? "";
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ayarAdi);
                return "";
            }
        }

        public static bool ParamYaz(SqlConnection con, string ayarAdi, string cevap)
        {
            try
            {
                var p = new { AyarAdi = ayarAdi, Cevap = cevap };
                // This is an upsert keyed on AyarAdi: the insert runs only when the update touched
                // 0 rows. A null cevap is stored as given.
                if (con.Execute("update frAyar set Cevap = @Cevap where AyarAdi = @AyarAdi", p) == 0)
                    con.Execute("insert into frAyar (AyarAdi, Cevap) values (@AyarAdi, @Cevap)", p);
                return true;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ayarAdi);
                return false;
            }
        }

        /// <summary>
        /// Writes the branch's frListCari row of one account from dbo.getCariBakiye, the balance the
        /// trg_ListCari_* triggers keep when they are on: a positive balance is a debit (BorcBakiye),
        /// a negative one a credit (AlacakBakiye). Retail sales (no account) have no row.
        /// </summary>
        public static bool CariListYenileTek(SqlConnection con, int cariId)
        {
            // A zero or negative id returns false without opening a command, so callers cannot
            // tell this case apart from a database error.
            if (cariId <= 0) return false;
            try
            {
                // Bas (Tarih.Ezel()) to 9999-12-31 covers every date, so the result is the
                // all-time balance. SubeKod falls back to "" when Ayar.Subem or its Kod is null.
                var p = new { CariId = cariId, SubeId = Ayar.SubeId, SubeKod = Ayar.Subem == null ? "" : Ayar.Subem.Kod ?? "", Bas = Tarih.Ezel(), Bit = new DateTime(9999, 12, 31) };
                // FirstOrDefault gives 0 when the function returns no row, and a zero balance is
                // then written.
                decimal bakiye = con.Query<decimal>("select dbo.getCariBakiye(@CariId, @Bas, @Bit, @SubeId, @SubeKod, 1)", p).FirstOrDefault();
                // Example: a balance of 150 gives BorcBakiye 150 and AlacakBakiye 0; -40 gives
                // BorcBakiye 0 and AlacakBakiye 40; 0 leaves both at 0.
                var satir = new { p.CariId, p.SubeId, Bakiye = bakiye, BorcBakiye = bakiye > 0 ? bakiye : 0, AlacakBakiye = bakiye < 0 ? -bakiye : 0 };
                // The row is keyed on CariId and SubeId together, so each branch keeps its own row
                // for the same account.
                if (con.Execute("update frListCari set Bakiye = @Bakiye, BorcBakiye = @BorcBakiye, AlacakBakiye = @AlacakBakiye where CariId = @CariId and SubeId = @SubeId", satir) == 0)
                    con.Execute("insert into frListCari (CariId, SubeId, Bakiye, BorcBakiye, AlacakBakiye) values (@CariId, @SubeId, @Bakiye, @BorcBakiye, @AlacakBakiye)", satir);
                return true;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, cariId.ToString());
                return false;
            }
        }

        /// <summary>
        /// Returns null both when no frKdv row has this Id and when the query fails.
        /// </summary>
        public static frKdv KdvBilgi(SqlConnection con, int kdvId)
        {
            return Bul<frKdv>(con, "select * from frKdv where Id = @Id", new { Id = kdvId });
        }

        /// <summary>
        /// Looks the tax row up by its rate instead of its Id; if several rows share a rate, the
        /// first one returned is used.
        /// </summary>
        public static frKdv KdvBilgiWithOran(SqlConnection con, int oran)
        {
            return Bul<frKdv>(con, "select * from frKdv where Oran = @Oran", new { Oran = oran });
        }

        public static frBirim BirimBilgi(SqlConnection con, int birimId)
        {
            return Bul<frBirim>(con, "select * from frBirim where Id = @Id", new { Id = birimId });
        }

        /// <summary>
        /// Looks the unit up by its name; it gives null when no row matches, just like the Id
        /// overload.
        /// </summary>
        public static frBirim BirimBilgi(SqlConnection con, string birim)
        {
            return Bul<frBirim>(con, "select * from frBirim where Birim = @Birim", new { Birim = birim });
        }

        public static frKategori KategoriBilgi(SqlConnection con, string kategori)
        {
            return Bul<frKategori>(con, "select * from frKategori where Kategori = @Kategori", new { Kategori = kategori });
        }

        public static frBarkod BarkodBilgi(SqlConnection con, string barkod)
        {
            return Bul<frBarkod>(con, "select * from frBarkod where Barkod = @Barkod", new { Barkod = barkod });
        }

        /// <summary>
        /// An empty list comes back both for a product with no barcodes and for a failed query.
        /// </summary>
        public static List<frBarkod> UrunBarkodlari(SqlConnection con, int urunId)
        {
            try
            {
                return con.Query<frBarkod>("select * from frBarkod where UrunId = @UrunId", new { UrunId = urunId }).ToList();
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return new List<frBarkod>();
            }
        }

        /// <summary>
        /// The product a barcode belongs to, with its unit name.
        /// </summary>
        public static frUrun BarkodCek(SqlConnection con, string barkod)
        {
            // The inner join requires the barcode row to exist. The left join keeps products that
            // have no unit, with Birim left null.
            const string sql = @"select u.*, b.Birim from frUrun u
                                    inner join frBarkod bk on bk.UrunId = u.Id
                                    left join frBirim b on b.Id = u.BirimId
                                    where bk.Barkod = @Barkod";
            var urun = Bul<frUrun>(con, sql, new { Barkod = barkod });
            // A scale label (a 13-digit special barcode) names its product in its first seven
            // characters; the weight or count after them is read by the sale (frmSatis.UrunSat).
            if (urun == null && Ayar.OzelBarkodKullanimi && barkod.Length == 13 && barkod.StartsWith(Ayar.OzelBarkodBaslangic ?? ""))
                urun = Bul<frUrun>(con, sql, new { Barkod = barkod.Substring(0, 7) });
            // Null when neither the full barcode nor, where it applies, its seven-character prefix
            // matched a product.
            return urun;
        }

        /// <summary>
        /// Because the product is left-joined, a tray with no product still comes back, with
        /// UrunAdi null and TezgahFiyat 0. When the tray sits in several boxes, top(1) picks one of
        /// them.
        /// </summary>
        public static frTepsi BarkodCekTepsi(SqlConnection con, string barkod)
        {
            // Koli is the barcode of the box the tray is packed in ("" when it is in none).
            return Bul<frTepsi>(con, @"select t.*, u.UrunAdi, isnull(u.TezgahFiyat, 0) as TezgahFiyat,
                                    isnull((select top(1) k.Barkod from frKoliDetay kd inner join frKoli k on k.Id = kd.KoliId
                                        where kd.TepsiId = t.Id), '') as Koli
                                    from frTepsi t
                                    left join frUrun u on u.Id = t.UrunId
                                    where t.Barkod = @Barkod", new { Barkod = barkod });
        }

        /// <summary>
        /// Null when no cheque has this Id or when the query fails.
        /// </summary>
        public static frCek CekBilgi(SqlConnection con, int cekId)
        {
            return Bul<frCek>(con, "select * from frCek where Id = @Id", new { Id = cekId });
        }

        /// <summary>
        /// Only printers with Aktif = 1 are returned; on an error the list is empty.
        /// </summary>
        public static List<frYazici> YazicilarCek(SqlConnection con)
        {
            try
            {
                return con.Query<frYazici>("select * from frYazici where Aktif = 1").ToList();
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return new List<frYazici>();
            }
        }

        /// <summary>
        /// Puts the receipt on hold through sp_FisiBeklet, with the salesperson's name when one was
        /// picked.
        /// </summary>
        public static bool ExecFisiBeklet(SqlConnection con, int fisNo, int cariId, string plasiyer)
        {
            try
            {
                // Calls the stored procedure by name with an int.MaxValue command timeout. A null
                // plasiyer is sent as "", and the branch comes from Ayar.SubeId.
                con.Execute("sp_FisiBeklet", new { FisNo = fisNo, CariId = cariId, Plasiyer = plasiyer ?? "", SubeId = Ayar.SubeId }, null, int.MaxValue, CommandType.StoredProcedure);
                return true;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, fisNo.ToString());
                return false;
            }
        }

        /// <summary>
        /// The note of a receipt line is its Aciklama, which the kitchen slip prints.
        /// </summary>
        public static bool FiseNotEkle(SqlConnection con, int fisId, string not)
        {
            try
            {
                // True only when a receipt with this Id in the current branch was updated. An Id
                // from another branch gives false. A null note clears Aciklama to "".
                return con.Execute("update frFis set Aciklama = @Not where Id = @Id and SubeId = @SubeId", new { Not = not ?? "", Id = fisId, SubeId = Ayar.SubeId }) > 0;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, fisId.ToString());
                return false;
            }
        }

        /// <summary>
        /// The class constraint lets the method return null when there is no row or on error.
        /// StackFrame(1) puts the calling method's name, such as KdvBilgi, into the log instead of
        /// Bul.
        /// </summary>
        static T Bul<T>(SqlConnection con, string sql, object p) where T : class
        {
            try
            {
                return con.Query<T>(sql, p).FirstOrDefault();
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, typeof(VT).Name, new System.Diagnostics.StackFrame(1).GetMethod().Name, "");
                return null;
            }
        }

        /// <summary>
        /// Only depots with Aktif = 1 are returned.
        /// </summary>
        public static List<frDepo> ListDepo(SqlConnection con)
        {
            return Listele<frDepo>(con, "select * from frDepo where Aktif = 1");
        }

        /// <summary>
        /// Every active quick menu, with or without products (HizliMenuKategDoldur gives only those
        /// with products).
        /// </summary>
        public static List<frHizliMenu> ListHizliMenu(SqlConnection con)
        {
            // The sorting happens in memory after the fetch. OrderBy is stable, so menus with the
            // same SiraNo keep the order the query returned them in.
            return Listele<frHizliMenu>(con, "select * from frHizliMenu where Aktif = 1").OrderBy(u => u.SiraNo).ToList();
        }

        /// <summary>
        /// Unlike Bul, this helper has no class constraint, so it also works for value types.
        /// Failures log under the caller's name through StackFrame(1) and return an empty list.
        /// </summary>
        static List<T> Listele<T>(SqlConnection con, string sql)
        {
            try
            {
                return con.Query<T>(sql).ToList();
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, typeof(VT).Name, new System.Diagnostics.StackFrame(1).GetMethod().Name, "");
                return new List<T>();
            }
        }
    }
}
