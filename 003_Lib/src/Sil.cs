/*
 * Deletes records by id from SQL Server tables through Dapper on a connection the caller supplies,
 * which these methods neither open nor dispose. Each static method builds one delete command, runs
 * it, and returns true when no exception is raised or false after passing the exception to a
 * logger. The mn-prefixed tables are scoped by a firmaId argument and logged with Log.MnLog, while
 * the fr-prefixed tables are scoped by Ayar.SubeId, read at call time, and logged with Log.Yzdb.
 * Several methods also remove dependent rows, either in one multi-statement batch or in
 * consecutive commands.
 */
using Dapper;
using System;
using System.Data.SqlClient;
using System.Reflection;

namespace Lib
{
    public class Sil
    {
        /// <summary>
        /// Matches on EpId rather than the row's own Id; for id 5 and firmaId 3 only rows with EpId
        /// 5 and FirmaId 3 go, so an EpId 5 row under firm 4 stays.
        /// </summary>
        public static bool MnUrunByEpId(SqlConnection con, int id, int firmaId)
        {
            try
            {
                string sql = "delete from mnUrun where EpId = @Id and FirmaId = @FirmaId";
                // Returns true whether the delete hit many rows or none; the affected count is not
                // checked.
                int hata = con.Execute(sql, new { Id = id, FirmaId = firmaId });
                return true;
            }
            catch (Exception ex)
            {
                // The log text joins class and method name with " - ", here "Sil - MnUrunByEpId",
                // and the firm id is passed along.
                Log.MnLog(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name + " - " + MethodBase.GetCurrentMethod().Name, firmaId);
                return false;
            }
        }

        /// <summary>
        /// Same pattern as MnUrunByEpId, keyed on EpId and FirmaId, for the option table.
        /// </summary>
        public static bool MnOpsiyonByEpId(SqlConnection con, int id, int firmaId)
        {
            try
            {
                string sql = "delete from mnOpsiyon where EpId = @Id and FirmaId = @FirmaId";
                int hata = con.Execute(sql, new { Id = id, FirmaId = firmaId });
                return true;
            }
            catch (Exception ex)
            {
                Log.MnLog(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name + " - " + MethodBase.GetCurrentMethod().Name, firmaId);
                return false;
            }
        }

        /// <summary>
        /// Removes a category and then every product in that firm whose KategoriId equals the
        /// category id.
        /// </summary>
        public static bool MnKategori(SqlConnection con, int id, int firmaId)
        {
            try
            {
                string kategoriSql = "delete from mnKategori where Id = @Id and FirmaId = @FirmaId";
                string urunSql = "delete from mnUrun where FirmaId = @FirmaId and KategoriId = @Id ";
                // The two deletes are separate commands in sequence; if the first throws, the
                // product delete is never reached and false is returned.
                int hata = con.Execute(kategoriSql, new { Id = id, FirmaId = firmaId });
                int hata2 = con.Execute(urunSql, new { Id = id, FirmaId = firmaId });
                return true;
            }
            catch (Exception ex)
            {
                Log.MnLog(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name + " - " + MethodBase.GetCurrentMethod().Name, firmaId);
                return false;
            }
        }

        /// <summary>
        /// Deletes one table row by its own Id, limited to the given firm.
        /// </summary>
        public static bool MnMasa(SqlConnection con, int id, int firmaId)
        {
            try
            {
                string sql = "delete from mnMasa where Id = @Id and FirmaId = @FirmaId";
                int hata = con.Execute(sql, new { Id = id, FirmaId = firmaId });
                return true;
            }
            catch (Exception ex)
            {
                Log.MnLog(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name + " - " + MethodBase.GetCurrentMethod().Name, firmaId);
                return false;
            }
        }

        /// <summary>
        /// Removes a hall and all tables assigned to it in the current branch, both in a single
        /// batch.
        /// </summary>
        public static bool Salon(SqlConnection con, int id)
        {
            try
            {
                string sql = @"delete from frSalon where Id = @Id and SubeId = @SubeId
                                delete from frMasa where SalonId = @Id and SubeId = @SubeId";
                // SubeId comes from the static Ayar.SubeId at the moment of the call, so the same
                // id deletes different rows depending on which branch is configured.
                int hata = con.Execute(sql, new { Id = id, SubeId = Ayar.SubeId });
                return true;
            }
            catch (Exception ex)
            {
                // Unlike the mn methods, the class and method names go to Log.Yzdb as separate
                // arguments with an empty final text.
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return false;
            }
        }

        public static bool Masa(SqlConnection con, int id)
        {
            try
            {
                string sql = "delete from frMasa where Id = @Id and SubeId = @SubeId";
                int hata = con.Execute(sql, new { Id = id, SubeId = Ayar.SubeId });
                return true;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return false;
            }
        }

        /// <summary>
        /// Removes an account along with its bank movements, prices, invoices, opening balances,
        /// receipts and their sub-rows, earnings and shipments.
        /// </summary>
        public static bool Cari(SqlConnection con, int id)
        {
            try
            {
                // Detail rows keyed by FisNo or FaturaId are deleted before frFis and frFatura
                // because their subqueries look up those parent rows; deleting the parents first
                // would leave the subqueries empty. frCari, frCariFiyat and frPersonelHakedis are
                // matched on the id alone, the rest also on SubeId, and bank movements go whether
                // the account is source or target but only where Masraf is 0.
                string sql = @"delete from frCari where Id = @Id
                                delete from frBankaHareket where KaynakId = @Id and Masraf = 0 and SubeId = @SubeId
                                delete from frBankaHareket where HedefId = @Id and Masraf = 0 and SubeId = @SubeId
                                delete from frCariFiyat where CariId = @Id
                                delete from frFaturaDetay where FaturaId in (select Id from frFatura where CariId = @Id and SubeId = @SubeId)
                                delete from frFatura where CariId = @Id and SubeId = @SubeId
                                delete from frAcilisBakiye where CariId = @Id and SubeId = @SubeId
                                delete from frFisAdisyon where FisNo in (select FisNo from frFis where CariId = @Id and SubeId = @SubeId)
                                delete from frFisIlave where FisNo in (select FisNo from frFis where CariId = @Id and SubeId = @SubeId)
                                delete from frFisIskonto where FisNo in (select FisNo from frFis where CariId = @Id and SubeId = @SubeId) and SubeId = @SubeId
                                delete from frOdeme where FisNo in (select FisNo from frFis where CariId = @Id and SubeId = @SubeId) and SubeId = @SubeId
                                delete from frPaketFis where FisNo in (select FisNo from frFis where CariId = @Id and SubeId = @SubeId) and SubeId = @SubeId
                                delete from frFis where CariId = @Id and SubeId = @SubeId
                                delete from frPersonelHakedis where CariId = @Id
                                delete from frSevkiyat where CariId = @Id and SubeId = @SubeId";

                int hata = con.Execute(sql, new { Id = id, SubeId = Ayar.SubeId });
                return true;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return false;
            }
        }

        /// <summary>
        /// Removes a product and its barcodes, images, nutrition rows, extras, trays, production
        /// and count rows, with no branch filter.
        /// </summary>
        public static bool Urun(SqlConnection con, int id)
        {
            try
            {
                // Recipe rows are cleared both where the product owns the recipe (OrjUrunId) and
                // where it appears as an ingredient (KullanilanUrunId).
                string sql = @"delete from frUrun where Id = @Id
                                                        delete from frBarkod where UrunId = @Id
                                                        delete from frUrunResim where UrunId = @Id
                                                        delete from frBesinOgeTablosu where UrunId = @Id
                                                        delete from frFisIlave where UrunId = @Id
                                                        delete from frReceteDetay where OrjUrunId = @Id
                                                        delete from frReceteDetay where KullanilanUrunId = @Id
                                                        delete from frTepsi where UrunId = @Id
                                                        delete from frUretim where UrunId = @Id
                                                        delete from frSayim where UrunId = @Id
                                                        ";
                int hata = con.Execute(sql, new { Id = id });
                return true;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return false;
            }
        }

        /// <summary>
        /// Requires the barcode to belong to urunId; a barcode id paired with another product
        /// deletes nothing yet still returns true.
        /// </summary>
        public static bool Barkod(SqlConnection con, int id, int urunId)
        {
            try
            {
                string sql = "delete from frBarkod where Id = @Id and UrunId = @UrunId ";
                int hata = con.Execute(sql, new { Id = id, UrunId = urunId });
                return true;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return false;
            }
        }

    }
}
