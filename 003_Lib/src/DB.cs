/*
 * Writes, updates and deletes rows of the fr* SQL Server tables over an open SqlConnection that
 * the caller supplies. It uses Dapper's Query and Execute on T-SQL text built with string.Format,
 * plus a few stored procedures and parameterized statements. Most Ekle methods are upserts: an Id
 * above zero selects an UPDATE, and otherwise an INSERT runs whose trailing identity select gives
 * the returned key. The Sil methods delete or deactivate rows and clear references in related
 * tables, reading Ayar.SubeId, Ayar.OzelBarkodBaslangic and Modul.Sevkiyat as shared settings.
 * Writes to tables with a trg_ListCari_* trigger switch that trigger off around the statement and
 * then call VT.CariListYenileTek themselves, so disable, write, enable and refresh must keep that
 * order. Each public method catches every exception, passes it to Log.Yzdb and returns false, 0 or
 * an empty list instead of throwing.
 */
using Dapper;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Application = System.Windows.Forms.Application;
using MessageBox = System.Windows.Forms.MessageBox;

namespace Lib
{
    /// <summary>
    /// Static-only class with no fields, so each call depends only on its arguments, the connection
    /// it is given and the static settings Ayar.SubeId, Ayar.OzelBarkodBaslangic and
    /// Modul.Sevkiyat.
    /// </summary>
    public class DB
    {
        /// <summary>
        /// Doubles every single quote so a value can sit inside a '...' T-SQL literal: it's becomes
        /// it''s. A null argument returns null, and string.Format writes a null argument as empty
        /// text, so a '{0}' placeholder then yields ''. Non-string values are turned into text with
        /// ToString first, so the current culture decides how numbers and dates appear.
        /// </summary>
        private static string Kacis(object deger)
        {
            return deger == null ? null : deger.ToString().Replace("'", "''");
        }

        /// <summary>
        /// Runs the stored procedure SP_PaketFisDoldur with MasaId and SubeId and maps each result
        /// row to frPaketFis by column name. On any error the exception is logged and an empty list
        /// is returned, so a caller cannot tell a failure from a result with no rows.
        /// </summary>
        public static List<frPaketFis> PaketFisDoldur(SqlConnection con, int masaId, int subeId, int bolgeId)
        {
            try
            {
                // Dapper turns the properties of this anonymous object into the named parameters
                // @MasaId and @SubeId of the procedure call.
                var parameters = new
                {
                    MasaId = masaId,
                    SubeId = subeId
                };

                // A commandTimeout of int.MaxValue seconds leaves the call with no practical time
                // limit. ToList reads all rows before the method returns.
                var items = con.Query<frPaketFis>("SP_PaketFisDoldur", parameters, commandTimeout: int.MaxValue, commandType: CommandType.StoredProcedure).ToList();


                return items;
            }
            catch (Exception ex)
            {
                // GetCurrentMethod, called inside the catch, reports this method, so the log
                // receives the class name DB and the failing method's name. Every catch block in
                // this class follows this pattern.
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return new List<frPaketFis>();
            }
        }

        /// <summary>
        /// Deletes an invoice header and its lines, then detaches the receipts and, when the
        /// Sevkiyat module is on, the shipments that refer to the given seri and sira. Finally it
        /// refreshes the account list of the invoice's CariId. It returns true when no exception
        /// occurred, whatever the number of rows removed.
        /// </summary>
        public static bool FaturaSil(SqlConnection con, int id, string seri, string sira, int subeId)
        {
            try
            {
                // The invoice is read before it is deleted because its CariId is needed at the end
                // for the list refresh, and once the delete has run the row is gone.
                // FirstOrDefault gives null when no row has this Id.
                var fatu = con.Query<frFatura>(string.Format("select * from frFatura where Id = {0}", id)).FirstOrDefault();
                // Lines go first, then the header. The line delete matches on FaturaId alone,
                // while the header delete also requires subeId.
                var exsc = string.Format("delete from frFaturaDetay where FaturaId = {0}\r\n" +
                                        "                                delete from frFatura where Id = {1} and SubeId = {2}",id, id, subeId);
                // The log call is made before the delete is attempted.
                Ekle.KullaniciLog(con, Islem.Sil, "frFatura Seri : " + seri + " Sira: " + sira + " SubeId: " + subeId.ToString(), id);
                // The delete runs while trg_ListCari_frFatura_Delete is switched off, and the
                // account list is refreshed once by VT.CariListYenileTek at the end. The ENABLE
                // statement must follow the delete.
                VT.Exec(con, "ALTER TABLE frFatura DISABLE TRIGGER trg_ListCari_frFatura_Delete");

                con.Execute(exsc);

                VT.Exec(con, "ALTER TABLE frFatura ENABLE TRIGGER trg_ListCari_frFatura_Delete");
                // Receipts linked to the invoice by series and sequence are detached by blanking
                // both fields, within subeId only. The match uses the seri and sira arguments, not
                // the values of the row read above. For example, seri A and sira 12 blank every
                // frFis row of that branch with Seri 'A' and Sira '12'.
                var exsc2 = string.Format("update frFis set Seri = '', Sira = '' where Seri = '{0}' and Sira = '{1}' and SubeId = {2}",Kacis(seri), Kacis(sira), subeId);
                Ekle.KullaniciLog(con, Islem.Güncelle, "frFis Seri : " + seri + " Sira: " + sira + " SubeId: " + subeId.ToString(), id);
                var res = con.Execute(exsc2);


                // Shipment links are cleared only when the Sevkiyat module flag is on. This update
                // is not limited by branch.
                if (Modul.Sevkiyat)
                {
                    var exsc3 = string.Format("update frSevkiyat set FaturaSeri = '', FaturaSira = '' where FaturaSeri = '{0}' and FaturaSira = '{1}'",Kacis(seri), Kacis(sira));
                    var res2 = con.Execute(exsc3);

                    Ekle.KullaniciLog(con, Islem.Güncelle, "frSevkiyat Seri : " + seri + " Sira: " + sira + " SubeId: " + subeId.ToString(), id);
                }

                // No refresh runs when the invoice was not found or its CariId is not above zero.
                if (fatu != null)
                {
                    if (fatu.CariId > 0)
                    {
                        VT.CariListYenileTek(con, fatu.CariId);
                    }
                }

                // True only means that no exception occurred. It does not report how many rows
                // were deleted or updated.
                return true;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return false;
            }
        }

        /// <summary>
        /// Returns every row of the parameterless stored procedure SP_ListeleUrun mapped to
        /// frUrunList, or an empty list after a logged error.
        /// </summary>
        public static List<frUrunList> ListUrun(SqlConnection con)
        {
            try
            {
                var items = con.Query<frUrunList>("SP_ListeleUrun", null, commandTimeout: int.MaxValue, commandType: CommandType.StoredProcedure).ToList();


                return items;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return new List<frUrunList>();
            }
        }

        /// <summary>
        /// Removes everything stored under one receipt number in a single batch: the frFis lines
        /// and the linked frFisAdisyon, frFisIlave, frFisIskonto, frYeniIskonto, frPaketFis,
        /// frTabletMutfak and frOdeme rows. frTepsi rows stay but lose their FisId and FisNo link.
        /// SilEntity also calls this method for the frFis table.
        /// </summary>
        public static bool SilFis(SqlConnection con, int fisNo, int subeId)
        {
            try
            {
                // The log entry is written before the batch runs.
                Ekle.KullaniciLog(con, Islem.Sil, "frFis FisNo : " + fisNo + " SubeId: " + subeId.ToString(), fisNo);
                // Fifteen arguments fill the placeholders: {0}/{1} for frFis, {2} frTepsi, {3}
                // frFisAdisyon, {4}/{5} frFisIlave, {6}/{7} frFisIskonto, {8}/{9} frYeniIskonto,
                // {10}/{11} frPaketFis, {12} frTabletMutfak and {13}/{14} frOdeme. The frTepsi,
                // frFisAdisyon and frTabletMutfak statements match on FisNo alone. Any statement
                // added or reordered needs the argument list changed to match.
                var exsc = string.Format("delete from frFis where FisNo = {0} and SubeId = {1}\r\n                                    update frTepsi set FisId = 0, FisNo = 0 where FisNo = {2}\r\n                                    delete from frFisAdisyon where FisNo = {3} \r\n                                    delete from frFisIlave where FisNo = {4} and SubeId = {5}\r\n                                    delete from frFisIskonto where FisNo = {6} and SubeId = {7}\r\n                                    delete from frYeniIskonto where FisNo = {8} and SubeId = {9}\r\n                                    delete from frPaketFis where FisNo = {10} and SubeId = {11}\r\n                                    delete from frTabletMutfak where FisNo = {12}\r\n                                    delete from frOdeme where FisNo = {13} and SubeId = {14}\r\n                                    ", fisNo, subeId, fisNo, fisNo, fisNo, subeId, fisNo, subeId, fisNo, subeId, fisNo, subeId,fisNo,fisNo, subeId);
                // All statements go to the server as one command text. With no explicit
                // transaction, each statement commits on its own in SQL Server's autocommit mode.
                var res = con.Execute(exsc);
                // Returns true whatever the affected counts are, so a receipt number that does not
                // exist still gives true.
                return true;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return false;
            }
        }

        /// <summary>
        /// Deletes or deactivates one row chosen by table name and Id. Several tables have their
        /// own branch, and any other user table gets a soft delete that sets Aktif to 0.
        /// Branch-scoped statements use Ayar.SubeId, not an argument. The result is true only when
        /// kayit, the count recorded by the chosen branch, is above zero.
        /// </summary>
        public static bool SilEntity(SqlConnection con, string tableName, int id)
        {
            try
            {
                // kayit holds the affected-row count of the branch's main statement. It stays 0
                // when a branch skips its write.
                int kayit = 0;
                var exsc = "";
                // A product used on any receipt line of the current branch, or on any invoice
                // line, is only deactivated; an unused one is deleted. For example, 2 receipt
                // lines and 0 invoice lines give 2 > 0, so the product only gets Aktif = 0.
                if (tableName == "frUrun")
                {
                    exsc = string.Format("select count(Id) from frFis where UrunId = {0} and SubeId = {1} ", id, Ayar.SubeId);
                    var fisSayisi = con.Query<int>(exsc).FirstOrDefault();
                    var fatSayisi = con.Query<int>(string.Format("select count(Id) from frFaturaDetay where UrunId = {0}", id)).FirstOrDefault();
                    if (fisSayisi + fatSayisi > 0)
                    {
                        kayit = con.Execute(string.Format("update frUrun set Aktif = 0 where Id = {0}", id));
                    }
                    else
                    {
                        kayit = con.Execute(string.Format("delete from frUrun where Id = {0}", id));
                    }
                    // Both the delete and the deactivation are logged with the same Sil action.
                    Ekle.KullaniciLog(con, Islem.Sil, string.Format("{0} SubeId: ", tableName) + Ayar.SubeId.ToString(), id);
                }
                else if (tableName == "frIlave")
                {
                    // Extras are deleted outright, with no usage check and no branch filter.
                    exsc = string.Format("delete from {0} where Id = {1}", tableName, id);
                    kayit = con.Execute(exsc);
                    Ekle.KullaniciLog(con, Islem.Sil, string.Format("{0} SubeId: ", tableName) + Ayar.SubeId.ToString(), id);
                }
                else if (tableName == "frFatura")
                {
                    // This batch is only built here. It runs after the shipment references have
                    // been cleared below.
                    exsc = string.Format("delete from frFaturaDetay where FaturaId = {0}\r\n" +
                                        "                                delete from frFatura where Id = {1} and SubeId = {2}",id, id, Ayar.SubeId);


                    // The header is read first, limited to the current branch, to get its series
                    // and sequence before it is removed.
                    var exscS = string.Format("select * from frFatura where Id = {0} and SubeId = {1}", id, Ayar.SubeId);
                    Ekle.KullaniciLog(con, Islem.Sil, string.Format("{0} SubeId: ", tableName) + Ayar.SubeId.ToString(), id);
                    var fatura = con.Query<frFatura>(exscS).FirstOrDefault();
                    if (fatura != null)
                    {
                        // Shipment links are cleared only when both SeriNo and SiraNo are
                        // non-empty.
                        if (fatura.SeriNo != "" && fatura.SiraNo != "")
                        {
                            var exscA = string.Format("update frSevkiyat set FaturaSeri = '', FaturaSira = '' where FaturaSeri = '{0}' and FaturaSira = '{1}'",Kacis(fatura.SeriNo), Kacis(fatura.SiraNo));
                            var resA = con.Execute(exscA);

                        }
                    }
                    // This path leaves trg_ListCari_frFatura_Delete switched on and does not call
                    // VT.CariListYenileTek, unlike FaturaSil. kayit becomes the total count of the
                    // line and header deletes.
                    kayit = con.Execute(exsc);

                }
                else if (tableName == "frFaturaDetay")
                {
                    var listFat = con.Query<frFatura>(string.Format("select * from frFaturaDetay where Id = {0}", id)).ToList();
                    exsc = string.Format("delete from frFaturaDetay where Id = {0}", id);
                    kayit = con.Execute(exsc);
                    Ekle.KullaniciLog(con, Islem.Sil, string.Format("{0} SubeId: ", tableName) + Ayar.SubeId.ToString(), id);
                    if (listFat.Count == 1)
                    {
                        exsc = string.Format("delete from frFatura where Id = {0}", listFat.FirstOrDefault().Id);
                        kayit = con.Execute(exsc);
                    }
                }
                else if (tableName == "frFis")
                {
                    // The Id goes to SilFis as a receipt number (FisNo) together with Ayar.SubeId.
                    // SilFis writes its own log entry, so this branch produces two log records.
                    var res = SilFis(con, id, Ayar.SubeId);
                    if (res == true)
                    {
                        Ekle.KullaniciLog(con, Islem.Sil, "frFis", id);
                        // SilFis reports only success or failure, so a count of one is recorded to
                        // make the method return true.
                        kayit = 1;
                    }
                }
                else if (tableName == "frKasaHareket")
                {

                    exsc = string.Format("delete from frKasaHareket where Id = {0} and SubeId = {1}", id, Ayar.SubeId);
                    kayit = con.Execute(exsc);
                    Ekle.KullaniciLog(con, Islem.Sil, string.Format("{0} SubeId: ", tableName) + Ayar.SubeId.ToString(), id);
                }
                else if (tableName == "frBankaHareket")
                {
                    exsc = string.Format("delete from frBankaHareket where Id = {0} and SubeId = {1}", id, Ayar.SubeId);
                    // The movement is read before the delete because its KaynakId and HedefId are
                    // needed afterwards to refresh both sides' account lists. If it is not found,
                    // nothing is deleted and the method returns false, although the Sil log entry
                    // below is still written.
                    var banhar = VT.BankaHareketBilgi(con, id);
                    if (banhar != null)
                    {
                        // The delete runs while trg_ListCari_frBankaHareket_Delete is off. Both
                        // refreshes happen before the trigger is switched back on.
                        VT.Exec(con, "ALTER TABLE frBankaHareket DISABLE TRIGGER trg_ListCari_frBankaHareket_Delete");
                        kayit = con.Execute(exsc);
                        // Each side is refreshed only when its Id is above zero.
                        if (banhar.KaynakId > 0)
                            VT.CariListYenileTek(con, banhar.KaynakId);
                        if (banhar.HedefId > 0)
                            VT.CariListYenileTek(con, banhar.HedefId);
                        VT.Exec(con, "ALTER TABLE frBankaHareket ENABLE TRIGGER trg_ListCari_frBankaHareket_Delete");
                    }


                    Ekle.KullaniciLog(con, Islem.Sil, string.Format("{0} SubeId: ", tableName) + Ayar.SubeId.ToString(), id);
                }
                else if (tableName == "frReceteDetay")
                {
                    exsc = string.Format("delete from frReceteDetay where Id = {0}", id);
                    kayit = con.Execute(exsc);
                    Ekle.KullaniciLog(con, Islem.Sil, string.Format("{0} SubeId: ", tableName) + Ayar.SubeId.ToString(), id);
                }

                else if (tableName == "frTepsi")
                {
                    // A tray is deleted only when Bilgi.Tepsi finds it. Its barcode, rather than
                    // the branch, goes into the log text.
                    var tepsiBilgi = Bilgi.Tepsi(con, id);
                    if (tepsiBilgi != null)
                    {
                        exsc = string.Format("delete from frTepsi where Id = {0}", id);
                        kayit = con.Execute(exsc);
                        Ekle.KullaniciLog(con, Islem.Sil, string.Format("{0} ", tableName) + tepsiBilgi.Barkod, id);
                    }

                }
                else if (tableName == "frKoli")
                {
                    // The header delete is limited to the branch and the detail delete matches on
                    // KoliId. Execute returns the total rows affected by both statements, for
                    // example 1 header plus 4 details gives 5.
                    exsc = string.Format("delete from frKoli where Id = {0} and SubeId = {1}\r\n" +
                                     "                             delete from frKoliDetay where KoliId = {2}",id, Ayar.SubeId, id);
                    kayit = con.Execute(exsc);
                    Ekle.KullaniciLog(con, Islem.Sil, string.Format("{0} SubeId: ", tableName) + Ayar.SubeId.ToString(), id);
                }

                else if (tableName == "frBesinOgeTablosu")
                {
                    exsc = string.Format("delete from frBesinOgeTablosu where Id = {0}", id);
                    kayit = con.Execute(exsc);
                    Ekle.KullaniciLog(con, Islem.Sil, string.Format("{0} SubeId: ", tableName) + Ayar.SubeId.ToString(), id);
                }
                else
                {
                    // Any other name is resolved by SQL Server to the quoted schema and name of an
                    // existing user table (type 'U'); for example, frMasa in dbo gives
                    // [dbo].[frMasa]. The raw name travels only as a parameter, and only this
                    // QUOTENAME output is placed in the update text.
                    var tablo = con.Query<string>("select QUOTENAME(OBJECT_SCHEMA_NAME(OBJECT_ID(@TableName, 'U'))) + '.' + QUOTENAME(OBJECT_NAME(OBJECT_ID(@TableName, 'U')))", new { TableName = tableName }).FirstOrDefault();
                    // When no user table has that name, OBJECT_ID returns NULL and, under the
                    // default null-concatenation setting, the whole expression is NULL. The update
                    // is then skipped, kayit stays 0 and the method returns false.
                    if (!string.IsNullOrEmpty(tablo))
                    {
                        // The target table needs Id and Aktif columns. Otherwise the update throws
                        // and the catch returns false.
                        exsc = string.Format("update {0} set Aktif = 0 where Id = @Id", tablo);
                        kayit = con.Execute(exsc, new { Id = id });
                    }
                    Ekle.KullaniciLog(con, Islem.Sil, string.Format("{0} SubeId: ", tableName) + Ayar.SubeId.ToString(), id);
                }

                // True means the chosen branch recorded at least one affected row.
                return kayit > 0;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);

                return false;
            }
        }

        /// <summary>
        /// Upserts a frReceteDetay row that links an original product, unit and quantity to a used
        /// product, unit and quantity. It returns t.Id on update whatever the affected count, the
        /// SCOPE_IDENTITY key on insert, and 0 after an error.
        /// </summary>
        public static int EkleReceteDetay(SqlConnection con, frReceteDetay t)
        {
            try
            {
                
                // An Id above zero is the upsert switch used throughout this class. Zero or a
                // negative Id means a new row.
                if (t.Id > 0)
                {
                    // Format.Dec supplies both quantities as SQL number text, placed without
                    // quotes.
                    var exsc = string.Format("UPDATE [dbo].[frReceteDetay]\r\n                                   SET [OrjUrunId] = {0}\r\n                                      ,[OrjBirimId] = {1}\r\n                                      ,[OrjMiktar] = {2}\r\n                                      ,[KullanilanUrunId] = {3}\r\n                                      ,[KullanilanBirimId] = {4}\r\n                                      ,[KullanilanMiktar] = {5}\r\n                                     WHERE Id = {6}",
                         t.OrjUrunId,
                         t.OrjBirimId,
                         Format.Dec(t.OrjMiktar),
                         t.KullanilanUrunId,
                         t.KullanilanBirimId,
                         Format.Dec(t.KullanilanMiktar),
                         t.Id);


                    var kayit = con.Execute(exsc);


                    return t.Id;
                }
                else
                {
                    var exsc = string.Format(@"INSERT INTO [dbo].[frReceteDetay]
                                                       ([OrjUrunId]
                                                       ,[OrjBirimId]
                                                       ,[OrjMiktar]
                                                       ,[KullanilanUrunId]
                                                       ,[KullanilanBirimId]
                                                       ,[KullanilanMiktar])
                                                 VALUES
                                                       ({0}
                                                       ,{1}
                                                       ,{2}
                                                       ,{3}
                                                       ,{4}
                                                       ,{5})
                                                    SELECT SCOPE_IDENTITY()
                                                ",
                            t.OrjUrunId,
                            t.OrjBirimId,
                            Format.Dec(t.OrjMiktar),
                            t.KullanilanUrunId,
                            t.KullanilanBirimId,
                            Format.Dec(t.KullanilanMiktar)
                            );

                    // SCOPE_IDENTITY returns a numeric value that Dapper's Query<int> maps to int.
                    // FirstOrDefault gives 0 when no row comes back.
                    int id = con.Query<int>(exsc).FirstOrDefault();

                    return id;
                }
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return 0;
            }
        }
        /// <summary>
        /// Upserts a bank movement. Only the insert path switches off
        /// trg_ListCari_frBankaHareket_Insert and refreshes the account lists of KaynakId and
        /// HedefId; the update path just writes the row.
        /// </summary>
        public static int EkleBankaHareket(SqlConnection con, frBankaHareket t)
        {
            try
            {
                if (t.Id > 0)
                {
                    // Aciklama sits in the template without quotes, so Format.Str's output is used
                    // as the whole SQL literal. Tarih is quoted in the template and written to the
                    // second. Tutar goes through Genel.Fyt and Masraf through Genel.Bit.
                    var exsc = string.Format("UPDATE [dbo].[frBankaHareket]\r\n                               SET [Tutar] = {0}\r\n                                  ,[KullaniciId] = {1}\r\n                                  ,[Aciklama] = {2}\r\n                                  ,[SubeId] ={3}\r\n                                  ,[KaynakId] = {4}\r\n                                  ,[HedefId] = {5}\r\n                                  ,[Tarih] = '{6}'\r\n                                  ,[Masraf] = {7}\r\n                             WHERE Id = {8}",
                         Genel.Fyt(t.Tutar),
                         t.KullaniciId,
                         Format.Str(t.Aciklama),
                         t.SubeId,
                         t.KaynakId,
                         t.HedefId,
                         t.Tarih.ToString("yyyy-MM-dd HH:mm:ss"),
                         Genel.Bit(t.Masraf),
                         t.Id);
                    var kayit = con.Execute(exsc);
                    return t.Id;
                }
                else
                {
                    var exsc = string.Format(@"INSERT INTO [dbo].[frBankaHareket]
                                       ([Tutar]
                                       ,[KullaniciId]
                                       ,[Aciklama]
                                       ,[SubeId]
                                       ,[KaynakId]
                                       ,[HedefId]
                                       ,[Tarih]
                                       ,[Masraf])
                                 VALUES
                                       ({0}
                                       ,{1}
                                       ,{2}
                                       ,{3}
                                       ,{4}
                                       ,{5}
                                       ,'{6}'
                                       ,{7}
                                       ) select SCOPE_IDENTITY()",
                         Genel.Fyt(t.Tutar),
                         t.KullaniciId,
                         Format.Str(t.Aciklama),
                         t.SubeId,
                         t.KaynakId,
                         t.HedefId,
                         t.Tarih.ToString("yyyy-MM-dd HH:mm:ss"),
                         Genel.Bit(t.Masraf));
                    // The insert trigger stays off while the row is written and both refreshes
                    // run. Only after that is it switched back on.
                    VT.Exec(con, "ALTER TABLE frBankaHareket DISABLE TRIGGER trg_ListCari_frBankaHareket_Insert");
                    int id = con.Query<int>(exsc).FirstOrDefault();
                    // Each side is refreshed only when its Id is above zero, the same rule used
                    // when the movement is deleted in SilEntity.
                    if (t.KaynakId > 0)
                        VT.CariListYenileTek(con, t.KaynakId);
                    if (t.HedefId > 0)
                        VT.CariListYenileTek(con, t.HedefId);
                    VT.Exec(con, "ALTER TABLE frBankaHareket ENABLE TRIGGER trg_ListCari_frBankaHareket_Insert");
                    return id;
                }
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return 0;
            }
        }

        /// <summary>
        /// Upserts a permission row: the name YetkiAdi for KullaniciId, with the Okuma and Yazma
        /// flags written through Genel.Bit. It returns t.Id on update and the new key on insert.
        /// </summary>
        public static int EkleYetki(SqlConnection con, frKullaniciYetki t)
        {
            try
            {
                if (t.Id > 0)
                {
                    // YetkiAdi is escaped with Kacis and quoted in the template, so a null name is
                    // stored as ''.
                    var exsc = string.Format("UPDATE [dbo].[frKullaniciYetki]\r\n                                   SET [YetkiAdi] = '{0}'\r\n                                      ,[KullaniciId] = {1}\r\n                                      ,[Okuma] = {2}\r\n                                      ,[Yazma] = {3}\r\n                                 WHERE Id = {4}",
                         Kacis(t.YetkiAdi),
                         t.KullaniciId,
                         Genel.Bit(t.Okuma),
                         Genel.Bit(t.Yazma),
                         t.Id);
                    var kayit = con.Execute(exsc);
                    return t.Id;
                }
                else
                {
                    var exsc = string.Format(@"INSERT INTO [dbo].[frKullaniciYetki]
                       ([YetkiAdi]
                       ,[KullaniciId]
                       ,[Okuma]
                       ,[Yazma])
                        VALUES
                       ('{0}'
                       ,{1}
                       ,{2}
                       ,{3} ) select SCOPE_IDENTITY()",
                         Kacis(t.YetkiAdi),
                         t.KullaniciId,
                         Genel.Bit(t.Okuma),
                         Genel.Bit(t.Yazma));
                    int id = con.Query<int>(exsc).FirstOrDefault();
                    return id;
                }
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return 0;
            }
        }
        /// <summary>
        /// Upserts an expense type. The update writes the Aktif flag from t, while a new row always
        /// starts with Aktif = 1.
        /// </summary>
        public static int EkleMasrafTipi(SqlConnection con, frMasrafTipi t)
        {
            try
            {
                if (t.Id > 0)
                {
                    // MasrafTipi is placed without quotes, so Format.Str produces the complete
                    // literal.
                    var exsc = string.Format("UPDATE [dbo].[frMasrafTipi]\r\n                           SET [MasrafTipi] = {0}\r\n                              ,[Aktif] = {1}\r\n                         WHERE Id = {2}",
                        Format.Str(t.MasrafTipi),
                        Format.Bit(t.Aktif),
                        t.Id);
                    var kayit = con.Execute(exsc);
                    return t.Id;
                }
                else
                {
                    var exsc = string.Format(@"INSERT INTO [dbo].[frMasrafTipi]
                                   ([MasrafTipi]
                                   ,[Aktif])
                             VALUES
                                   ({0}
                                   ,1) select SCOPE_IDENTITY()",
                        Format.Str(t.MasrafTipi));
                    int id = con.Query<int>(exsc).FirstOrDefault();
                    return id;
                }

            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return 0;
            }
        }
        /// <summary>
        /// Upserts a frMasa row. The update resets Genislik and Yukseklik to 0 and writes GeciciAd,
        /// Kilitli and DurumId from t. The insert leaves GeciciAd and Kilitli to their column
        /// defaults.
        /// </summary>
        public static int EkleMasa(SqlConnection con, frMasa t)
        {
            try
            {
                if (t.Id > 0)
                {
                    var exsc = string.Format("UPDATE [dbo].[frMasa]\r\n                                   SET [Masa] = {0}\r\n                                      ,[SalonId] = {1}\r\n                                      ,[Genislik] = 0\r\n                                      ,[Yukseklik] = 0\r\n                                      ,[SubeId] = {2}\r\n                                      ,[Gon] = {3}\r\n                                      ,[Aktif] = {4}\r\n                                      ,[GeciciAd] = {5}\r\n                                      ,[Kilitli] = {6}\r\n                                      ,[DurumId] = {7}\r\n                                     WHERE Id = {8}",
                         Format.Str(t.Masa),
                         t.SalonId,
                         t.SubeId,
                         Format.Bit(t.Gon),
                         Format.Bit(t.Aktif),
                         Format.Str(t.GeciciAd),
                         Format.Bit(t.Kilitli),
                         t.DurumId,
                         t.Id);
                    var kayit = con.Execute(exsc);
                    return t.Id;
                }
                else
                {
                    // {2} and {3} fill Yukseklik and SubeId. The literals 0, 0, 1 and 0 fill
                    // Genislik, Gon, Aktif and DurumId.
                    var exsc = string.Format(@"INSERT INTO [dbo].[frMasa]
                                                   ([Masa]
                                                   ,[SalonId]
                                                   ,[Genislik]
                                                   ,[Yukseklik]
                                                   ,[SubeId]
                                                   ,[Gon]
                                                   ,[Aktif]
                                                   ,[DurumId])
                                             VALUES
                                                   ({0}
                                                   ,{1}
                                                   ,0
                                                   ,{2}
                                                   ,{3}
                                                   ,0
                                                   ,1
                                                   ,0
                                                ) SELECT SCOPE_IDENTITY()",
                         Format.Str(t.Masa),
                         t.SalonId,
                         t.Yukseklik,
                         t.SubeId);
                    int id = con.Query<int>(exsc).FirstOrDefault();
                    return id;
                }

            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return 0;
            }
        }
        /// <summary>
        /// Upserts a category. A new one gets the SiraNo value that VT.Max returns for frKategori,
        /// starts active, and has no VergiKateg value.
        /// </summary>
        public static int EkleKategori(SqlConnection con, frKategori t)
        {
            try
            {
                if (t.Id > 0)
                {
                    var exsc = string.Format("UPDATE [dbo].[frKategori]\r\n                               SET [Kategori] = {0}\r\n                                  ,[SiraNo] = {1}\r\n                                  ,[Aktif] = {2}\r\n                                  ,[VergiKateg] = {3}\r\n                             WHERE Id = {4}",
                         Format.Str(t.Kategori),
                         t.SiraNo,
                         Format.Bit(t.Aktif),
                         Format.Str(t.VergiKateg),
                         t.Id);
                    var kayit = con.Execute(exsc);
                    return t.Id;
                }
                else
                {
                    var maxSira = VT.Max(con, "frKategori", "SiraNo");
                    var exsc = string.Format(@"INSERT INTO [dbo].[frKategori]
                                           ([Kategori]
                                           ,[SiraNo]
                                           ,[Aktif])
                                     VALUES
                                           (
                                              {0},
                                              {1},
                                                1
                                           )", Format.Str(t.Kategori), maxSira);
                    // The identity select is added to the INSERT text, and its value is returned
                    // as the new key. @@identity reports the last identity value created in the
                    // session.
                    int id = con.Query<int>(exsc + " select @@identity").FirstOrDefault();
                    return id;
                }
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return 0;
            }
        }
        /// <summary>
        /// Upserts a receipt discount, writing Yuzde as a bit through Format.Bit and Tutar through
        /// Genel.Fyt. A new row gets Gon = 0; the update leaves Gon unchanged.
        /// </summary>
        public static int EkleFisIskonto(SqlConnection con, frFisIskonto t)
        {
            try
            {
                if (t.Id > 0)
                {
                    var exsc = string.Format("UPDATE [dbo].[frFisIskonto]\r\n                                       SET [FisNo] = {0}\r\n                                          ,[Yuzde] = {1}\r\n                                          ,[SubeId] = {2}\r\n                                          ,[Tutar] = {3}\r\n                                     WHERE Id = {4}",
                         t.FisNo,
                         Format.Bit(t.Yuzde),
                         t.SubeId,
                         Genel.Fyt(t.Tutar),
                         t.Id);
                    var kayit = con.Execute(exsc);
                    return t.Id;
                }
                else
                {
                    var exsc = string.Format(@"INSERT INTO [dbo].[frFisIskonto]
                                           ([FisNo]
                                           ,[Yuzde]
                                           ,[SubeId]
                                           ,[Gon]
                                           ,[Tutar])
                                     VALUES
                                           ({0}
                                           ,{1}
                                           ,{2}
                                           ,0
                                           ,{3}
                                            ) SELECT SCOPE_IDENTITY()",
                         t.FisNo,
                         Format.Bit(t.Yuzde),
                         t.SubeId,
                         Genel.Fyt(t.Tutar));
                    int id = con.Query<int>(exsc).FirstOrDefault();
                    return id;
                }

            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return 0;
            }
        }
        public static int EkleUrunIlave(SqlConnection con, frIlave f)
        {
            try
            {
                string exsc = "";
                if (f.Id > 0)
                {
                    // On update Fiyat is formatted by Format.Fyt, while the insert below builds
                    // its own decimal text.
                    exsc = string.Format("UPDATE [dbo].[frIlave]\r\n                               SET [IlaveAdi] = {0}\r\n                                  ,[Fiyat] = {1}\r\n                                  ,[Sabit] = {2}\r\n                                  ,[Arti] = {3}\r\n                                  ,[Eksi] = {4}\r\n                                  ,[YaziciId] = {5}\r\n                                  ,[IlaveUrunId] = {6}\r\n                             WHERE Id = {7}",


                      Format.Str(f.IlaveAdi),
                      Format.Fyt(f.Fiyat),
                        Format.Bit(f.Sabit),
                        Format.Bit(f.Arti),
                        Format.Bit(f.Eksi),
                        f.YaziciId,
                        f.IlaveUrunId,
                      f.Id);
                    var kayit = con.Execute(exsc);
                    return kayit;
                }
                else
                {
                    // The insert writes Fiyat with ToString and then swaps the comma for a dot.
                    // Under a comma-decimal culture 12,5 becomes the SQL number 12.5.
                    exsc = string.Format(@"INSERT INTO [dbo].[frIlave]
                                       ([UrunId]
                                       ,[IlaveAdi]
                                       ,[Fiyat]
                                       ,[Sabit]
                                       ,[Arti]
                                       ,[Eksi]
                                       ,[YaziciId]
                                       ,[IlaveUrunId])
                                 VALUES
                                       ({0}
                                       ,{1}
                                       ,{2}
                                       ,{3}
                                       ,{4}
                                       ,{5}
                                       ,{6}
                                       ,{7}
                                       ) select @@identity",


                      f.UrunId,
                      Format.Str(f.IlaveAdi),
                      f.Fiyat.ToString().Replace(",", "."),
                        Format.Bit(f.Sabit),
                        Format.Bit(f.Arti),
                        Format.Bit(f.Eksi),
                        f.YaziciId,
                        f.IlaveUrunId);

                    int id = con.Query<int>(exsc).FirstOrDefault();
                    return id;
                }

            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return 0;
            }
        }
    
        /// <summary>
        /// Upserts a nutrition row whose Cinsi, Per100g and Yuzde are stored as quoted text through
        /// Kacis, so null values become ''. The update returns the affected-row count and the
        /// insert returns the new key.
        /// </summary>
        public static int EkleBesinOgeTablosu(SqlConnection con, frBesinOgeTablosu f)
        {
            try
            {
                string exsc = "";
                if (f.Id > 0)
                {
                    exsc = string.Format("UPDATE [dbo].[frBesinOgeTablosu]\r\n                               SET [UrunId] = {0}\r\n                                  ,[Cinsi] = '{1}'\r\n                                  ,[Per100g] = '{2}'\r\n                                  ,[Yuzde] = '{3}'\r\n                             WHERE Id = {4}",


                      f.UrunId,
                      Kacis(f.Cinsi),
                      Kacis(f.Per100g),
                     Kacis(f.Yuzde),
                        f.Id);
                    var kayit = con.Execute(exsc);
                    return kayit;
                }
                else
                {
                    exsc = string.Format(@"INSERT INTO [dbo].[frBesinOgeTablosu]
                                   ([UrunId]
                                   ,[Cinsi]
                                   ,[Per100g]
                                   ,[Yuzde])
                             VALUES
                                   ({0}
                                   ,'{1}'
                                   ,'{2}'
                                   ,'{3}') select @@identity",


                      f.UrunId,
                      Kacis(f.Cinsi),
                      Kacis(f.Per100g),
                      Kacis(f.Yuzde));

                    int id = con.Query<int>(exsc).FirstOrDefault();
                    return id;
                }

            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return 0;
            }
        }
        /// <summary>
        /// Upserts an extra attached to a receipt line. Gon starts at 0 on insert and is written
        /// from t on update.
        /// </summary>
        public static int EkleFisIlave(SqlConnection con, frFisIlave t)
        {
            try
            {
                if (t.Id > 0)
                {
                    // Nine arguments fill {0} to {8}. Fiyat goes through Genel.Fyt and Gon through
                    // Format.Bit.
                    var exsc = string.Format("UPDATE [dbo].[frFisIlave]\r\n                                   SET [FisId] = {0}\r\n                                      ,[FisNo] = {1}\r\n                                      ,[UrunId] = {2}\r\n                                      ,[Fiyat] = {3}\r\n                                      ,[IlaveId] = {4}\r\n                                      ,[SubeId] = {5}\r\n                                      ,[Gon] = {6}\r\n                                      ,[IlaveUrunId] = {7}\r\n                                 WHERE Id = {8}",
                         t.FisId,
                         t.FisNo,
                         t.UrunId,
                         Genel.Fyt(t.Fiyat),
                         t.IlaveId,
                         t.SubeId,
                         Format.Bit(t.Gon),
                         t.IlaveUrunId,
                         t.Id);
                    var kayit = con.Execute(exsc);
                    return t.Id;
                }
                else
                {
                    var exsc = string.Format(@"INSERT INTO [dbo].[frFisIlave]
                                   ([FisId]
                                   ,[FisNo]
                                   ,[UrunId]
                                   ,[Fiyat]
                                   ,[IlaveId]
                                   ,[SubeId]
                                   ,[Gon]
                                   ,[IlaveUrunId])
                             VALUES
                                   ({0}
                                   ,{1}
                                   ,{2}
                                   , {3}
                                   ,{4}
                                   ,{5}
                                   ,0
                                   ,{6}) SELECT SCOPE_IDENTITY()",

                        t.FisId,
                        t.FisNo,
                        t.UrunId,
                        Genel.Fyt(t.Fiyat),
                        t.IlaveId,
                        t.SubeId,
                        t.IlaveUrunId);
                    int id = con.Query<int>(exsc).FirstOrDefault();
                    return id;
                }
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return 0;
            }
        }
        /// <summary>
        /// Upserts one receipt line. When the line has an account (CariId above zero), the matching
        /// trg_ListCari_frFis trigger is switched off around the write and that account's list is
        /// refreshed afterwards. It returns t.Id on update and the SCOPE_IDENTITY key on insert.
        /// </summary>
        public static int EkleFis(SqlConnection con, frFis t)
        {
            try
            {
                // A DepoId of 0 is replaced by 1 on the caller's object before either branch, so
                // the caller sees the change. Only the insert writes DepoId.
                if (t.DepoId == 0)
                {
                    t.DepoId = 1;
                }
                if (t.Id > 0)
                {
                    // Twenty-one arguments fill {0} to {20}. Tarih goes through Format.Trh with
                    // true and is not quoted in the template, and Seri and Sira go through
                    // Format.Str.
                    var exsc = string.Format("UPDATE [dbo].[frFis]\r\n                                   SET [UrunId] = {0}\r\n                                      ,[SatisFiyat] = {1}\r\n                                      ,[FisNo] = {2}\r\n                                      ,[Miktar] = {3}\r\n                                      ,[MasaId] = {4}\r\n                                      ,[Tarih] = {5}\r\n                                      ,[GarsonId] = {6}\r\n                                      ,[KasiyerId] = {7}\r\n                                      ,[Aciklama] = {8}\r\n                                      ,[Kuver] = {9}\r\n                                      ,[Alindi] = {10}\r\n                                      ,[Ikram] = {11}\r\n                                      ,[Iptal] = {12}\r\n                                      ,[Yazdirildi] = {13}\r\n                                      ,[CariId] = {14}\r\n                                      ,[SubeId] = {15}\r\n                                      ,[Gon] = {16}\r\n                                      ,[Seri] = {17}\r\n                                      ,[Sira] = {18}\r\n                                      ,[KdvDahil] = {19}\r\n                                 WHERE Id = {20}",
                         t.UrunId,
                         Genel.Fyt(t.SatisFiyat),
                         t.FisNo,
                         Genel.Fyt(t.Miktar),
                         t.MasaId,
                         Format.Trh(t.Tarih, true),
                         t.GarsonId,
                         t.KasiyerId,
                         Format.Str(t.Aciklama),
                         t.Kuver,
                         Genel.Bit(t.Alindi),
                         Genel.Bit(t.Ikram),
                         Genel.Bit(t.Iptal),
                         Genel.Bit(t.Yazdirildi),
                         t.CariId,
                         t.SubeId,
                         Genel.Bit(t.Gon),
                         Format.Str(t.Seri),
                         Format.Str(t.Sira),
                         Genel.Bit(t.KdvDahil),
                         t.Id);
                    // Only a line with CariId above zero switches off trg_ListCari_frFis_Update. A
                    // line with no account is written with the trigger on, and the same test
                    // decides whether the trigger is switched back on and the account refreshed.
                    if (t.CariId > 0)
                    {
                        VT.Exec(con, "ALTER TABLE frFis DISABLE TRIGGER trg_ListCari_frFis_Update");
                    }
                    var kayit = con.Execute(exsc);
                    if (t.CariId > 0)
                    {
                        VT.Exec(con, "ALTER TABLE frFis ENABLE TRIGGER trg_ListCari_frFis_Update");
                        // The refresh runs after the trigger is back on, once per saved line.
                        VT.CariListYenileTek(con, t.CariId);
                    }
                    return t.Id;
                }
                else
                {
                    var exsc = string.Format(@"INSERT INTO [dbo].[frFis]
                                   ([UrunId]
                                   ,[SatisFiyat]
                                   ,[FisNo]
                                   ,[Miktar]
                                   ,[MasaId]
                                   ,[Tarih]
                                   ,[GarsonId]
                                   ,[KasiyerId]
                                   ,[Aciklama]
                                   ,[Kuver]
                                   ,[Alindi]
                                   ,[Ikram]
                                   ,[Iptal]
                                   ,[Yazdirildi]
                                   ,[CariId]
                                   ,[SubeId]
                                   ,[Gon]
                                   ,[Seri]
                                   ,[Sira]
                                   ,[KdvDahil]
                                   ,[DepoId])
                             VALUES
                                   ({0}
                                   ,{1}
                                   ,{2}
                                   ,{3}
                                   ,{4}
                                   ,{5}
                                   ,{6}
                                   ,{7}
                                   ,{8}
                                   ,{9}
                                   ,{10}
                                   ,{11}
                                   ,{12}
                                   ,{13}
                                   ,{14}
                                   ,{15}
                                   ,{16}
                                   ,{17}
                                   ,{18}
                                   ,{19}
                                   ,{20}
                                   ) select SCOPE_IDENTITY()",
                         t.UrunId,
                         Genel.Fyt(t.SatisFiyat),
                         t.FisNo,
                         Genel.Fyt(t.Miktar),
                         t.MasaId,
                         Format.Trh(t.Tarih, true),
                         t.GarsonId,
                         t.KasiyerId,
                         Format.Str(t.Aciklama),
                         t.Kuver,
                         Genel.Bit(t.Alindi),
                         Genel.Bit(t.Ikram),
                         Genel.Bit(t.Iptal),
                         Genel.Bit(t.Yazdirildi),
                         t.CariId,
                         t.SubeId,
                         Genel.Bit(t.Gon),
                         Format.Str(t.Seri),
                         Format.Str(t.Sira),
                         Genel.Bit(t.KdvDahil),
                         t.DepoId);
                    // Same rule as the update: the insert trigger is switched off, and the account
                    // refreshed afterwards, only for a line with an account.
                    if (t.CariId > 0)
                    {
                        VT.Exec(con, "ALTER TABLE frFis DISABLE TRIGGER trg_ListCari_frFis_Insert");
                    }
                    int id = con.Query<int>(exsc).FirstOrDefault();
                    if (t.CariId > 0)
                    {
                        VT.Exec(con, "ALTER TABLE frFis ENABLE TRIGGER trg_ListCari_frFis_Insert");
                        VT.CariListYenileTek(con, t.CariId);
                    }
                    return id;
                }
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return 0;
            }
        }
        /// <summary>
        /// Upserts a payment row with Tutar through Genel.Fyt and Gon through Genel.Bit. Tarih is
        /// written in the form yyyy-MM-dd HH:mm:ss, so fractions of a second are dropped. No
        /// trigger or account refresh is involved.
        /// </summary>
        public static int EkleOdeme(SqlConnection con, frOdeme t)
        {
            try
            {
                if (t.Id > 0)
                {
                    var exsc = string.Format("UPDATE [dbo].[frOdeme]\r\n                                   SET [OdemeTipiId] = {0}\r\n                                      ,[Tutar] = {1}\r\n                                      ,[Tarih] = '{2}'\r\n                                      ,[FisNo] = {3}\r\n                                      ,[DovizTipiId] = {4}\r\n                                      ,[SubeId] = {5}\r\n                                      ,[Gon] = {6}\r\n                                      ,[CariId] = {7}\r\n                                 WHERE Id = {8}",
                         t.OdemeTipiId,
                         Genel.Fyt(t.Tutar),
                         t.Tarih.ToString("yyyy-MM-dd HH:mm:ss"),
                         t.FisNo,
                         t.DovizTipiId,
                         t.SubeId,
                         Genel.Bit(t.Gon),
                         t.CariId,
                         t.Id);
                    var kayit = con.Execute(exsc);
                    return t.Id;
                }
                else
                {
                    var exsc = string.Format(@"INSERT INTO [dbo].[frOdeme]
                                   ([OdemeTipiId]
                                   ,[Tutar]
                                   ,[Tarih]
                                   ,[FisNo]
                                   ,[DovizTipiId]
                                   ,[SubeId]
                                   ,[Gon]
                                   ,[CariId])
                             VALUES
                                   ({0}
                                   ,{1}
                                   ,'{2}'
                                   ,{3}
                                   ,{4}
                                   ,{5}
                                   ,{6}
                                   ,{7}) select SCOPE_IDENTITY()",
                         t.OdemeTipiId,
                         Genel.Fyt(t.Tutar),
                         t.Tarih.ToString("yyyy-MM-dd HH:mm:ss"),
                         t.FisNo,
                         t.DovizTipiId,
                         t.SubeId,
                         Genel.Bit(t.Gon),
                         t.CariId);
                    int id = con.Query<int>(exsc).FirstOrDefault();
                    return id;
                }

            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return 0;
            }
        }
        /// <summary>
        /// Upserts a stock count. A DepoId of 0 is changed to 1 on the caller's object, and only
        /// the day of Tarih is kept: the format ends in the literal text 23:59:00, so any time on a
        /// day is stored as that day at 23:59:00.
        /// </summary>
        public static int EkleSayim(SqlConnection con, frSayim t)
        {
            try
            {
                if (t.DepoId == 0)
                {
                    t.DepoId = 1;
                }
                if (t.Id > 0)
                {
                    var exsc = string.Format("UPDATE [dbo].[frSayim]\r\n                                               SET [UrunId] = {0}\r\n                                                  ,[EskiMiktar] = {1}\r\n                                                  ,[YeniMiktar] = {2}\r\n                                                  ,[Tarih] = '{3}'\r\n                                                  ,[SubeId] = {4}\r\n                                                  ,[DepoId] = {5}\r\n                                             WHERE Id = {6}",
                         t.UrunId,
                         Format.Dec(t.EskiMiktar),
                         Format.Dec(t.YeniMiktar),
                         t.Tarih.ToString("yyyy-MM-dd 23:59:00"),
                         t.SubeId,
                         t.DepoId,
                         t.Id);
                    var kayit = con.Execute(exsc);
                    return t.Id;
                }
                else
                {
                    var exsc = string.Format(@"INSERT INTO [dbo].[frSayim]
                                                   ([UrunId]
                                                   ,[EskiMiktar]
                                                   ,[YeniMiktar]
                                                   ,[Tarih]
                                                   ,[SubeId]
                                                   ,[DepoId])
                                             VALUES
                                                   ({0}
                                                   ,{1}
                                                   ,{2}
                                                   ,'{3}'
                                                   ,{4}
                                                   ,{5}
                                                   ) select SCOPE_IDENTITY()",
                         t.UrunId,
                         Format.Dec(t.EskiMiktar),
                         Format.Dec(t.YeniMiktar),
                         t.Tarih.ToString("yyyy-MM-dd 23:59:00"),
                         t.SubeId,
                         t.DepoId);
                    int id = con.Execute(exsc);
                    return id;
                }

            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return 0;
            }
        }
        /// <summary>
        /// Upserts a production record, with amounts through Format.Dec and Tarih through
        /// Format.Trh with true. Only the update writes Gon.
        /// </summary>
        public static int EkleUretim(SqlConnection con, frUretim t)
        {
            try
            {
                if (t.Id > 0)
                {
                    var exsc = string.Format("UPDATE [dbo].[frUretim]\r\n                                       SET [Tarih] = {0}\r\n                                          ,[UrunId] = {1}\r\n                                          ,[Miktar] = {2}\r\n                                          ,[Fire] = {3}\r\n                                          ,[OlusturanId] = {4}\r\n                                          ,[Personel] = {5}\r\n                                          ,[Kalan] = {6}\r\n                                          ,[SubeId] = {7}\r\n                                          ,[Gon] = {8}\r\n                                     WHERE Id = {9}",
                         Format.Trh(t.Tarih, true),
                         t.UrunId,
                         Format.Dec(t.Miktar),
                         Format.Dec(t.Fire),
                         t.OlusturanId,
                         Format.Dec(t.Personel),
                         Format.Dec(t.Kalan),
                         t.SubeId,
                         Format.Bit(t.Gon),
                         t.Id);
                    var kayit = con.Execute(exsc);
                    return t.Id;
                }
                else
                {
                    var exsc = string.Format(@"INSERT INTO [dbo].[frUretim]
                                                           ([Tarih]
                                                           ,[UrunId]
                                                           ,[Miktar]
                                                           ,[Fire]
                                                           ,[OlusturanId]
                                                           ,[Personel]
                                                           ,[Kalan]
                                                           ,[SubeId])
                                                     VALUES
                                                           ({0}
                                                           ,{1}
                                                           ,{2}
                                                           ,{3}
                                                           ,{4}
                                                           ,{5}
                                                           ,{6}
                                                           ,{7}
                                                   ) select SCOPE_IDENTITY()",
                         Format.Trh(t.Tarih, true),
                         t.UrunId,
                         Format.Dec(t.Miktar),
                         Format.Dec(t.Fire),
                         t.OlusturanId,
                         Format.Dec(t.Personel),
                         Format.Dec(t.Kalan),
                         t.SubeId);
                    int id = con.Execute(exsc);
                    return id;
                }

            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return 0;
            }
        }
        /// <summary>
        /// Upserts a price for an account, keyed by the pair CariId and UrunId rather than by Id.
        /// It looks the pair up, then either updates that row or inserts a new one. The update path
        /// returns t.Id, which is whatever the caller set and may be 0.
        /// </summary>
        public static int EkleCariFiyat(SqlConnection con, frCariFiyat t)
        {
            try
            {

                // Only whether the row exists matters here; none of tempFiyat's fields are used.
                var tempFiyat = con.Query<frCariFiyat>(string.Format(@"select * from frCariFiyat where CariId = {0} and UrunId = {1}", t.CariId, t.UrunId)).FirstOrDefault();
                string exsc = "";
                if (tempFiyat != null)
                {
                    //update
                    exsc = string.Format("UPDATE [dbo].[frCariFiyat]\r\n                                   SET [CariId] = {0}\r\n                                      ,[UrunId] = {1}\r\n                                      ,[Fiyat] = {2}\r\n                                      ,[KdvDahil] = {3}\r\n                                     WHERE CariId = {4} and UrunId = {5}",
                         t.CariId,
                         t.UrunId,
                         Format.Dec(t.Fiyat),
                         Format.Bit(t.KdvDahil),
                         t.CariId,
                         t.UrunId);
                    var kayit1 = con.Execute(exsc);
                    return t.Id;
                }
                else
                {
                    // insert
                    exsc = string.Format(@"INSERT INTO [dbo].[frCariFiyat]
                                       ([CariId]
                                       ,[UrunId]
                                       ,[Fiyat]
                                       ,[KdvDahil])
                                 VALUES
                                       ({0}
                                       ,{1}
                                       ,{2}
                                       ,{3}) select SCOPE_IDENTITY()",
                         t.CariId,
                         t.UrunId,
                         Format.Dec(t.Fiyat),
                         Format.Bit(t.KdvDahil));
                    int id = con.Execute(exsc);
                    return id;
                }



            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return 0;
            }
        }
        /// <summary>
        /// A new package order (Id exactly 0) goes through the stored procedure SP_EklePaketFis via
        /// VT.ExecProcInt, and that int result is returned. Any other Id, negative ones included,
        /// takes the UPDATE path and returns t.Id.
        /// </summary>
        public static int EklePaketFis(SqlConnection con, frPaketFis t)
        {
            try
            {
                if (t.Id == 0)
                {
                    // The insert takes SubeId from Ayar.SubeId, not t.SubeId, and sends neither
                    // FisNo nor Gon. The update writes both of those as well as t.SubeId.
                    var parameters = new
                    {

                        SiparisNot = t.SiparisNot,


                        CariId = t.CariId,

                        OdemeTipiId = t.OdemeTipiId,


                        PaketciId = t.PaketciId,

                        SubeId = Ayar.SubeId,


                        GonderimSaatId = t.GonderimSaatId,


                        GonderimTarihi = t.GonderimTarihi,

                        GelAl = t.GelAl,


                        Gonderildi = t.Gonderildi
                    };
                    int id = VT.ExecProcInt(con, "SP_EklePaketFis", parameters);
                    return id;
                }
                else
                {
                    // Twelve arguments fill {0} to {11}. GonderimTarihi goes through Format.Trh
                    // with true, and the three flags go through Format.Bit.
                    var exsc = string.Format("UPDATE [dbo].[frPaketFis]\r\n                                           SET [FisNo] = {0}\r\n                                              ,[SiparisNot] = {1}\r\n                                              ,[CariId] = {2}\r\n                                              ,[OdemeTipiId] = {3}\r\n                                              ,[PaketciId] = {4}\r\n                                              ,[SubeId] = {5}\r\n                                              ,[Gon] = {6}\r\n                                              ,[GonderimSaatId] = {7}\r\n                                              ,[GonderimTarihi] = {8}\r\n                                              ,[GelAl] = {9}\r\n                                              ,[Gonderildi] = {10}\r\n                                         WHERE ID = {11}",



                                t.FisNo,
                             Format.Str(t.SiparisNot),


                              t.CariId,

                              t.OdemeTipiId,


                              t.PaketciId,

                              t.SubeId,


                              Format.Bit(t.Gon),

                              t.GonderimSaatId,


                              Format.Trh(t.GonderimTarihi, true),

                              Format.Bit(t.GelAl),


                              Format.Bit(t.Gonderildi),

                          t.Id);


                    var kayit = con.Execute(exsc);
                    return t.Id;
                }

            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return 0;
            }
        }
        public static int EkleCari(SqlConnection con, frCari t)
        {
            try
            {
                // A null WebSifre is replaced by an empty string on the caller's object before any
                // SQL is built.
                if (t.WebSifre == null) { t.WebSifre = ""; }
                int kayit = 0;

                if (t.Id > 0)
                {
                    // Maas and RiskLimiti are wrapped in quotes around Format.Fyt output, while
                    // the Format.Str values are placed bare. The 44 arguments {0} to {43} must
                    // stay in line with the SET list.
                    var exsc = string.Format(@"UPDATE [dbo].[frCari]
                                           SET [Ad] = {0}
                                              ,[Kod] = {1}
                                              ,[Unvan] = {2}
                                              ,[VD] = {3}
                                              ,[VN] = {4}
                                              ,[FaturaAdresi] = {5}
                                              ,[IrsaliyeAdresi] = {6}
                                              ,[Il] = {7}
                                              ,[Ilce] = {8}
                                              ,[Gsm1] = {9}
                                              ,[Gsm2] = {10}
                                              ,[Gsm3] = {11}
                                              ,[Tel1] = {12}
                                              ,[Tel2] = {13}
                                              ,[Tel3] = {14}
                                              ,[Mail1] = {15}
                                              ,[Mail2] = {16}
                                              ,[Mail3] = {17}
                                              ,[Web] = {18}
                                              ,[Iban] = {19}
                                              ,[SubeKodu] = {20}
                                              ,[SubeAdi] = {21}
                                              ,[HesapNo] = {22}
                                              ,[Yetkili] = {23}
                                              ,[KullaniciAdi] = {24}
                                              ,[Parola] = {25}
                                              ,[Tip] = {26}
                                              ,[Aktif] = {27}
                                              ,[Adres] = {28}
                                              ,[SiraNo] = {29}
                                              ,[UstCari] = {30}
                                              ,[PosOdemeTipi] = {31}
                                              ,[EkFiyatTipi] = {32}
                                              ,[TicaretSicilNo] = {33}
                                              ,[MersisNo] = {34}
                                              ,[VergiTipi] = {35}
                                              ,[Maas] = '{36}'
                                              ,[MaasHesabi] = {37}
                                              ,[Plaka] = {38}
                                              ,[RiskLimiti] = '{39}'
                                              ,[SubeId] = {40}
                                              ,[WebSifre] = {41}
                                              ,[YazarkasayaGonderme] = {42}
                                     WHERE Id = {43}",
                     Format.Str(t.Ad),
                     Format.Str(t.Kod),
                     Format.Str(t.Unvan),
                     Format.Str(t.VD),
                     Format.Str(t.VN),
                     Format.Str(t.FaturaAdresi),
                     Format.Str(t.IrsaliyeAdresi),
                     Format.Str(t.Il),
                     Format.Str(t.Ilce),
                     Format.Str(t.Gsm1),
                     Format.Str(t.Gsm2),
                     Format.Str(t.Gsm3),
                     Format.Str(t.Tel1),
                     Format.Str(t.Tel2),
                     Format.Str(t.Tel3),
                     Format.Str(t.Mail1),
                     Format.Str(t.Mail2),
                     Format.Str(t.Mail3),
                     Format.Str(t.Web),
                     Format.Str(t.Iban),
                     Format.Str(t.SubeKodu),
                     Format.Str(t.SubeAdi),
                     Format.Str(t.HesapNo),
                     Format.Str(t.Yetkili),
                     Format.Str(t.KullaniciAdi),
                     Format.Str(t.Parola),
                     t.Tip,
                     Format.Bit(t.Aktif),
                     Format.Str(t.Adres),
                     t.SiraNo,
                     t.UstCari,
                     Format.Bit(t.PosOdemeTipi),
                     t.EkFiyatTipi,
                     Format.Str(t.TicaretSicilNo),
                     Format.Str(t.MersisNo),
                     t.VergiTipi,
                     Format.Fyt(t.Maas),
                     Format.Bit(t.MaasHesabi),
                     Format.Str(t.Plaka),
                     Format.Fyt(t.RiskLimiti),
                     t.SubeId,
                     Format.Str(t.WebSifre),
                     Format.Bit(t.YazarkasayaGonderme),
                     t.Id
                         );
                    kayit = con.Execute(exsc);
                    // Zero affected rows, for example an Id that matches no account, returns 0 and
                    // writes no log entry.
                    if (kayit > 0)
                    {
                        Ekle.KullaniciLog(con, t.Id>0?Islem.Güncelle: Islem.Ekle, "frCari", t.Id);
                        return t.Id;
                    }
                    else
                    {
                        return 0;
                    }

                }
                else
                {
                    // The VALUES list holds a literal 1 for Aktif between {26} Tip and {27} Adres,
                    // so every placeholder from Adres onwards is one lower than in the update.
                    // There are 42 arguments, {0} to {41}.
                    var exsc = string.Format(@"INSERT INTO [dbo].[frCari]
                                                       ([Ad]
                                                       ,[Kod]
                                                       ,[Unvan]
                                                       ,[VD]
                                                       ,[VN]
                                                       ,[FaturaAdresi]
                                                       ,[IrsaliyeAdresi]
                                                       ,[Il]
                                                       ,[Ilce]
                                                       ,[Gsm1]
                                                       ,[Gsm2]
                                                       ,[Gsm3]
                                                       ,[Tel1]
                                                       ,[Tel2]
                                                       ,[Tel3]
                                                       ,[Mail1]
                                                       ,[Mail2]
                                                       ,[Mail3]
                                                       ,[Web]
                                                       ,[Iban]
                                                       ,[SubeKodu]
                                                       ,[SubeAdi]
                                                       ,[HesapNo]
                                                       ,[Yetkili]
                                                       ,[KullaniciAdi]
                                                       ,[Parola]
                                                       ,[Tip]
                                                       ,[Aktif]
                                                       ,[Adres]
                                                       ,[SiraNo]
                                                       ,[UstCari]
                                                       ,[PosOdemeTipi]
                                                       ,[EkFiyatTipi]
                                                       ,[TicaretSicilNo]
                                                       ,[MersisNo]
                                                       ,[VergiTipi]
                                                       ,[Maas]
                                                       ,[MaasHesabi]
                                                       ,[Plaka]
                                                       ,[RiskLimiti]
                                                       ,[SubeId]
                                                       ,[WebSifre]
                                                       ,[YazarkasayaGonderme])
                                                 VALUES
                                                       ({0}
                                                       ,{1}
                                                       ,{2}
                                                       ,{3}
                                                       ,{4}
                                                       ,{5}
                                                       ,{6}
                                                       ,{7}
                                                       ,{8}
                                                       ,{9}
                                                       ,{10}
                                                       ,{11}
                                                        ,{12}
                                                        ,{13}
                                                        ,{14}
                                                        ,{15}
                                                        ,{16}
                                                        ,{17}
                                                        ,{18}
                                                        ,{19}
                                                        ,{20}
                                                        ,{21}
                                                        ,{22}
                                                        ,{23}
                                                        ,{24}
                                                        ,{25}
                                                        ,{26}
                                                        ,1
                                                        ,{27}
                                                        ,{28}
                                                        ,{29}
                                                        ,{30}
                                                        ,{31}
                                                        ,{32}
                                                        ,{33}
                                                        ,{34}
                                                        ,'{35}'
                                                        ,{36}
                                                        ,{37}
                                                        ,'{38}'
                                                        ,{39}
                                                        ,{40}
                                                        ,{41}
                                                        )
                                               select @@IDENTITY",
                     Format.Str(t.Ad),
                     Format.Str(t.Kod),
                     Format.Str(t.Unvan),
                     Format.Str(t.VD),
                     Format.Str(t.VN),
                     Format.Str(t.FaturaAdresi),
                     Format.Str(t.IrsaliyeAdresi),
                     Format.Str(t.Il),
                     Format.Str(t.Ilce),
                     Format.Str(t.Gsm1),
                     Format.Str(t.Gsm2),
                     Format.Str(t.Gsm3),
                     Format.Str(t.Tel1),
                     Format.Str(t.Tel2),
                     Format.Str(t.Tel3),
                     Format.Str(t.Mail1),
                     Format.Str(t.Mail2),
                     Format.Str(t.Mail3),
                     Format.Str(t.Web),
                     Format.Str(t.Iban),
                     Format.Str(t.SubeKodu),
                     Format.Str(t.SubeAdi),
                     Format.Str(t.HesapNo),
                     Format.Str(t.Yetkili),
                     Format.Str(t.KullaniciAdi),
                     Format.Str(t.Parola),
                     t.Tip,
                     Format.Str(t.Adres),
                     t.SiraNo,
                     t.UstCari,
                     Format.Bit(t.PosOdemeTipi),
                     t.EkFiyatTipi,
                     Format.Str(t.TicaretSicilNo),
                     Format.Str(t.MersisNo),
                     t.VergiTipi,
                     Format.Fyt(t.Maas),
                     Format.Bit(t.MaasHesabi),
                     Format.Str(t.Plaka),
                     Format.Fyt(t.RiskLimiti),
                     t.SubeId,
                     Format.Str(t.WebSifre),
                     Format.Bit(t.YazarkasayaGonderme)
                         );
                    // The @@IDENTITY key is both the returned value and the Id written to the log.
                    kayit = con.Query<int>(exsc).FirstOrDefault();
                    Ekle.KullaniciLog(con, t.Id > 0 ? Islem.Güncelle : Islem.Ekle, "frCari", kayit);

                }

                return kayit;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return 0;
            }
        }
        /// <summary>
        /// Inserts a unit conversion (product, two units and a factor) and has no update path.
        /// Katsayi is written with ToString and then the comma is swapped for a dot, so 2,5 becomes
        /// 2.5.
        /// </summary>
        public static int EkleBirimCevirme(SqlConnection con, frBirimCevirme t)
        {
            try
            {
                var exsc = string.Format(@"INSERT INTO [dbo].[frBirimCevirme]
                                                       ([UrunId]
                                                       ,[Birim1]
                                                       ,[Birim2]
                                                       ,[Katsayi])
                                                 VALUES
                                                       ({0}
                                                       ,{1}
                                                       ,{2}
                                                       ,{3}) select SCOPE_IDENTITY()",
                     t.UrunId,
                     t.Birim1,
                     t.Birim2,
                     t.Katsayi.ToString().Replace(",", "."));
                int kayit = con.Execute(exsc);
                return kayit;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return 0;
            }
        }
        /// <summary>
        /// Upserts a cash movement. Both branches switch off their trg_ListCari_frKasaHareket
        /// trigger around the write, then refresh the account lists for KaynakId and OdemeTipiId
        /// without the above-zero checks used elsewhere. Gon is set to 0 by the update as well as
        /// the insert.
        /// </summary>
        public static int EkleKasaHareket(SqlConnection con, frKasaHareket t)
        {
            try
            {
                if (t.Id > 0)
                {
                    // Aciklama is upper-cased first, so a null Aciklama throws and the catch
                    // returns 0. ToUpper follows the current culture, so under Turkish settings i
                    // becomes İ.
                    var exsc = string.Format("UPDATE [dbo].[frKasaHareket]\r\n                               SET [Tarih] = {0}\r\n                                  ,[KullaniciId] = {1}\r\n                                  ,[Tutar] = {2}\r\n                                  ,[Aciklama] = {3}\r\n                                  ,[OdemeTipiId] = {4}\r\n                                  ,[IsGiris] = {5}\r\n                                  ,[FisTipiId] = {6}\r\n                                  ,[KaynakId] = {7}\r\n                                  ,[SubeId] = {8}\r\n                                  ,[Gon] = 0\r\n                             WHERE Id = {9}",
                         Format.Trh(t.Tarih, true),
                         t.KullaniciId,
                         Format.Dec(t.Tutar),
                         Format.Str(t.Aciklama.ToUpper()),
                         t.OdemeTipiId,
                         Format.Bit(t.IsGiris),
                         t.FisTipiId,
                         t.KaynakId,
                         t.SubeId,
                         t.Id);
                    // The update trigger is off only for the Execute call; both refreshes run
                    // after it is switched back on.
                    VT.Exec(con, "ALTER TABLE frKasaHareket DISABLE TRIGGER trg_ListCari_frKasaHareket_Update");
                    var kayit = con.Execute(exsc);
                    VT.Exec(con, "ALTER TABLE frKasaHareket ENABLE TRIGGER trg_ListCari_frKasaHareket_Update");
                    VT.CariListYenileTek(con, t.KaynakId);
                    VT.CariListYenileTek(con, t.OdemeTipiId);
                    return t.Id;
                }
                else
                {
                    var exsc = string.Format(@"INSERT INTO [dbo].[frKasaHareket]
                                               ([Tarih]
                                               ,[KullaniciId]
                                               ,[Tutar]
                                               ,[Aciklama]
                                               ,[OdemeTipiId]
                                               ,[IsGiris]
                                               ,[FisTipiId]
                                               ,[KaynakId]
                                               ,[SubeId]
                                               ,[Gon])
                                         VALUES
                                               ({0}
                                               ,{1}
                                               ,{2}
                                               ,{3}
                                               ,{4}
                                               ,{5}
                                               ,{6}
                                               ,{7}
                                               ,{8}
                                               ,0
                                                ) SELECT SCOPE_IDENTITY()",
                     Format.Trh(t.Tarih, true),
                         t.KullaniciId,
                         Format.Dec(t.Tutar),
                         Format.Str(t.Aciklama.ToUpper()),
                         t.OdemeTipiId,
                         Format.Bit(t.IsGiris),
                         t.FisTipiId,
                         t.KaynakId,
                         t.SubeId);
                    // The insert trigger is off while the row and its identity are written. The
                    // two refreshes follow once it is back on.
                    VT.Exec(con, "ALTER TABLE frKasaHareket DISABLE TRIGGER trg_ListCari_frKasaHareket_Insert");
                    int id = con.Query<int>(exsc).FirstOrDefault();
                    VT.Exec(con, "ALTER TABLE frKasaHareket ENABLE TRIGGER trg_ListCari_frKasaHareket_Insert");
                    VT.CariListYenileTek(con, t.KaynakId);
                    VT.CariListYenileTek(con, t.OdemeTipiId);
                    return id;
                }
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return 0;
            }
        }
        /// <summary>
        /// Upserts a tare entry. Miktar is Format.Dec output wrapped in quotes, and a new entry
        /// starts active.
        /// </summary>
        public static int EkleDara(SqlConnection con, frDara t)
        {
            try
            {
                if (t.Id > 0)
                {
                    var exsc = string.Format("UPDATE [dbo].[frDara]\r\n                                   SET [Dara] = '{0}'\r\n                                      ,[Miktar] = '{1}'\r\n                                      ,[Aktif] = {2}\r\n                                 WHERE Id = {3}",
                         Kacis(t.Dara),
                         Format.Dec(t.Miktar),
                         Format.Bit(t.Aktif),
                         t.Id);
                    var kayit = con.Execute(exsc);
                    return t.Id;
                }
                else
                {
                    var exsc = string.Format(@"INSERT INTO [dbo].[frDara]
                                           ([Dara]
                                           ,[Miktar]
                                           ,[Aktif])
                                     VALUES
                                           ('{0}'
                                           ,'{1}'
                                           ,1
                                            ) select SCOPE_IDENTITY()",
                     Kacis(t.Dara),
                         Format.Dec(t.Miktar));
                    int id = con.Query<int>(exsc).FirstOrDefault();
                    return id;
                }
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return 0;
            }
        }
        /// <summary>
        /// Upserts a cheque. The three dates use Format.Trh with false, Tutar is Format.Dec output
        /// in quotes, the bank and drawer texts go through Kacis, and Numara is placed without
        /// quotes.
        /// </summary>
        public static int EkleCek(SqlConnection con, frCek t)
        {
            try
            {
                if (t.Id > 0)
                {
                    var exsc = string.Format("UPDATE [dbo].[frCek]\r\n                               SET [DurumId] = {0}\r\n                                  ,[TipId] = {1}\r\n                                  ,[CariId] = {2}\r\n                                  ,[BankaId] = {3}\r\n                                  ,[VadeTarih] = {4}\r\n                                  ,[CiroTarih] = {5}\r\n                                  ,[Tutar] = '{6}'\r\n                                  ,[Keside] = '{7}'\r\n                                  ,[Numara] = {8}\r\n                                  ,[AlinanBanka] = '{9}'\r\n                                  ,[AlinanSube] = '{10}'\r\n                                  ,[CiroCariId] = {11}\r\n                                  ,[AlinanTarih] = {12}\r\n                                  ,[SubeId] = {13}\r\n                                 WHERE Id = {14}",
                         t.DurumId,
                         t.TipId,
                         t.CariId,
                         t.BankaId,
                         Format.Trh(t.VadeTarih, false),
                         Format.Trh(t.CiroTarih, false),
                         Format.Dec(t.Tutar),
                         Kacis(t.Keside),
                         t.Numara,
                         Kacis(t.AlinanBanka),
                         Kacis(t.AlinanSube),
                         t.CiroCariId,
                         Format.Trh(t.AlinanTarih, false),
                         t.SubeId,
                         t.Id);
                    var kayit = con.Execute(exsc);
                    return t.Id;
                }
                else
                {
                    var exsc = string.Format(@"INSERT INTO [dbo].[frCek]
                                           ([DurumId]
                                           ,[TipId]
                                           ,[CariId]
                                           ,[BankaId]
                                           ,[VadeTarih]
                                           ,[CiroTarih]
                                           ,[Tutar]
                                           ,[Keside]
                                           ,[Numara]
                                           ,[AlinanBanka]
                                           ,[AlinanSube]
                                           ,[CiroCariId]
                                           ,[AlinanTarih]
                                           ,[SubeId])
                                     VALUES
                                           ({0}
                                           ,{1}
                                           ,{2}
                                           ,{3}
                                           ,{4}
                                           ,{5}
                                           ,'{6}'
                                           ,'{7}'
                                           ,{8}
                                           ,'{9}'
                                           ,'{10}'
                                           ,{11}
                                           ,{12}
                                           ,{13}
                                           )
                                            SELECT SCOPE_IDENTITY()",
                     t.DurumId,
                         t.TipId,
                         t.CariId,
                         t.BankaId,
                         Format.Trh(t.VadeTarih, false),
                         Format.Trh(t.CiroTarih, false),
                         Format.Dec(t.Tutar),
                         Kacis(t.Keside),
                         t.Numara,
                         Kacis(t.AlinanBanka),
                         Kacis(t.AlinanSube),
                         t.CiroCariId,
                         Format.Trh(t.AlinanTarih, false),
                         t.SubeId);
                    int id = con.Query<int>(exsc).FirstOrDefault();
                    return id;
                }
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return 0;
            }
        }
        /// <summary>
        /// Upserts a cheque payment. The update always sets Taksit to 0, while the insert writes
        /// t.Taksit.
        /// </summary>
        public static int EkleCekOdeme(SqlConnection con, frCekOdeme t)
        {
            try
            {
                if (t.Id > 0)
                {
                    var exsc = string.Format("UPDATE [dbo].[frCekOdeme]\r\n                                   SET [CekId] = {0}\r\n                                      ,[Tutar] = '{1}'\r\n                                      ,[Tarih] = {2}\r\n                                      ,[Taksit] = 0\r\n                                 WHERE Id = {3}",
                         t.CekId,
                         Format.Dec(t.Tutar),
                         Format.Trh(t.Tarih, false),

                         t.Id);
                    var kayit = con.Execute(exsc);
                    return t.Id;
                }
                else
                {
                    var exsc = string.Format(@"INSERT INTO [dbo].[frCekOdeme]
                                           ([CekId]
                                           ,[Tutar]
                                           ,[Tarih]
                                           ,[Taksit])
                                     VALUES
                                           ({0}
                                           ,'{1}'
                                           ,{2}
                                           ,{3}
                                           )
                                            SELECT SCOPE_IDENTITY()",
                     t.CekId,
                         Format.Dec(t.Tutar),
                         Format.Trh(t.Tarih, false),
                         t.Taksit

                         );
                    int id = con.Query<int>(exsc).FirstOrDefault();
                    return id;
                }
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return 0;
            }
        }
        /// <summary>
        /// Update only: a menu with an Id above zero is written and its Id returned. Any other Id
        /// returns 0 without touching the database.
        /// </summary>
        public static int EkleMenu(SqlConnection con, frMenu t)
        {
            try
            {
                if (t.Id > 0)
                {
                    var exsc = string.Format("UPDATE [dbo].[frMenu]\r\n                                   SET [Menu] = '{0}'\r\n                                      ,[UserId] = {1}\r\n                                      ,[Durum] = {2}\r\n                                 WHERE Id = {3}",
                        Kacis(t.Menu),
                        t.UserId,
                        Format.Bit(t.Durum),
                        t.Id);
                    var kayit = con.Execute(exsc);
                    return t.Id;
                }

                return 0;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return 0;
            }
        }
        /// <summary>
        /// Rewrites the balances of an existing frListCari row matched on CariId and SubeId and
        /// returns the affected-row count. No insert is made, so a pair with no row returns 0.
        /// </summary>
        public static int EkleListCari(SqlConnection con, frListCari t)
        {
            try
            {
                var exsc = string.Format("UPDATE [dbo].[frListCari]\r\n                                   SET [CariId] = {0}\r\n                                      ,[Bakiye] = '{1}'\r\n                                      ,[BorcBakiye] = '{2}'\r\n                                      ,[AlacakBakiye] = '{3}'\r\n                                      ,[SubeId] = {4}\r\n                                 WHERE CariId = {5} and SubeId = {6}",
                     t.CariId,
                     Format.Dec(t.Bakiye),
                     Format.Dec(t.BorcBakiye),
                     Format.Dec(t.AlacakBakiye),
                     t.SubeId,
                     t.CariId,
                     t.SubeId);
                int kayit = con.Execute(exsc);
                return kayit;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return 0;
            }
        }
        /// <summary>
        /// Upserts a subcategory. A new one gets the SiraNo value that VT.Max returns for
        /// frAltKategori and starts active.
        /// </summary>
        public static int EkleAltKategori(SqlConnection con, frAltKategori t)
        {
            try
            {
                if (t.Id > 0)
                {
                    var exsc = string.Format("UPDATE [dbo].[frAltKategori]\r\n                                   SET [AltKategori] = '{0}'\r\n                                      ,[KategoriId] = {1}\r\n                                      ,[SiraNo] = {2}\r\n                                      ,[Aktif] = {3}\r\n                                 WHERE Id = {4}",
                     Kacis(t.AltKategori),
                     t.KategoriId,
                     t.SiraNo,
                     Format.Bit(t.Aktif),
                     t.Id);
                    var kayit = con.Execute(exsc);
                    return t.Id;
                }
                else
                {
                    var maxSira = VT.Max(con, "frAltKategori", "SiraNo");
                    var exsc = string.Format(@"INSERT INTO [dbo].[frAltKategori]
                                           ([AltKategori]
                                           ,[KategoriId]
                                           ,[SiraNo]
                                           ,[Aktif])
                                     VALUES
                                           ('{0}'
                                           ,{1}
                                           ,{2}
                                           ,1) SELECT SCOPE_IDENTITY()",
                     Kacis(t.AltKategori),
                     t.KategoriId,
                     maxSira);
                    int id = con.Query<int>(exsc).FirstOrDefault();
                    return id;
                }
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return 0;
            }
        }
        /// <summary>
        /// Upserts a tax rate. A new rate starts active, and the update can change both Oran and
        /// Aktif.
        /// </summary>
        public static int EkleKdv(SqlConnection con, frKdv t)
        {
            try
            {
                if (t.Id > 0)
                {
                    var exsc = string.Format(@"UPDATE [dbo].[frKdv]
                                           SET [Oran] = {0}
                                              ,[Aktif] = {1}
                                         WHERE Id = {2}", t.Oran, Format.Bit(t.Aktif), t.Id);
                    var kayit = con.Execute(exsc);
                    return t.Id;
                }
                else
                {
                    var exsc = string.Format(@"INSERT INTO [dbo].[frKdv]
                                           ([Oran]
                                           ,[Aktif])
                                     VALUES
                                           ({0}
                                           ,1) SELECT SCOPE_IDENTITY()",
                     t.Oran);
                    int id = con.Query<int>(exsc).FirstOrDefault();
                    return id;
                }
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return 0;
            }
        }
        /// <summary>
        /// Upserts a shelf. Unlike the other simple lookups, the insert takes Aktif from t instead
        /// of fixing it at 1.
        /// </summary>
        public static int EkleRaf(SqlConnection con, frRaf t)
        {
            try
            {
                if (t.Id > 0)
                {
                    var exsc = string.Format(@"UPDATE [dbo].[frRaf]
                                    SET [RafAdi] = '{0}'
                                      ,[Aktif] = {1}
                                 WHERE Id = {2}", Kacis(t.RafAdi), Format.Bit(t.Aktif), t.Id);
                    var kayit = con.Execute(exsc);
                    return t.Id;
                }
                else
                {
                    var exsc = string.Format(@"INSERT INTO [dbo].[frRaf]
                                           ([RafAdi]
                                           ,[Aktif])
                                     VALUES
                                           ('{0}'
                                           ,{1}
                                           )
                                        SELECT SCOPE_IDENTITY()",
                     Kacis(t.RafAdi),
                     Format.Bit(t.Aktif));
                    int id = con.Query<int>(exsc).FirstOrDefault();
                    return id;
                }
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return 0;
            }
        }
        /// <summary>
        /// Upserts a service entry whose name goes through Kacis. New entries start active.
        /// </summary>
        public static int EklePlasiyerServis(SqlConnection con, frPlasiyerServis t)
        {
            try
            {
                if (t.Id > 0)
                {
                    var exsc = string.Format(@"UPDATE [dbo].[frPlasiyerServis]
                                    SET [Servis] = '{0}'
                                      ,[Aktif] = {1}
                                 WHERE Id = {2}", Kacis(t.Servis), Format.Bit(t.Aktif), t.Id);
                    var kayit = con.Execute(exsc);
                    return t.Id;
                }
                else
                {
                    var exsc = string.Format(@"INSERT INTO [dbo].[frPlasiyerServis]
                                               ([Servis]
                                               ,[Aktif])
                                         VALUES
                                               ('{0}'
                                               ,1)
                                        SELECT SCOPE_IDENTITY()",
                     Kacis(t.Servis));
                    int id = con.Query<int>(exsc).FirstOrDefault();
                    return id;
                }
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return 0;
            }
        }
        /// <summary>
        /// Inserts when Id is exactly 0, storing Tarih to the second, the escaped Telefon and Aktif
        /// = 1, and returns the new key. Any other Id only rewrites Aktif and returns the
        /// affected-row count, not the Id.
        /// </summary>
        public static int EkleCallerLog(SqlConnection con, frCallerLog t)
        {
            try
            {
                if (t.Id == 0)
                {
                    //insert
                    var exsc = string.Format(@"INSERT INTO [dbo].[frCallerLog]
                                       ([Tarih]
                                       ,[Telefon]
                                       ,[Aktif])
                                 VALUES
                                       ('{0}'
                                       ,'{1}'
                                       ,1) SELECT SCOPE_IDENTITY()",
                     t.Tarih.ToString("yyyy-MM-dd HH:mm:ss"),
                     Kacis(t.Telefon));
                    int id = con.Query<int>(exsc).FirstOrDefault();
                    return id;
                }
                else
                {
                    var exsc = string.Format("UPDATE [dbo].[frCallerLog]\r\n                                   SET [Aktif] = {0}\r\n                                 WHERE Id = {1}",
                        Format.Bit(t.Aktif),
                        t.Id);
                    int kayit = con.Execute(exsc);
                    return kayit;
                }


            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return 0;
            }
        }
        /// <summary>
        /// Upserts a box header. Tarih keeps only its date part through the yyyy-MM-dd format, and
        /// the barcode goes through Kacis.
        /// </summary>
        public static int EkleKoli(SqlConnection con, frKoli t)
        {
            try
            {
                if (t.Id > 0)
                {
                    var exsc = string.Format("UPDATE [dbo].[frKoli]\r\n                                   SET [Barkod] = '{0}'\r\n                                      ,[DepoId] = {1}\r\n                                      ,[SubeId] = {2}\r\n                                      ,[Tarih] = '{3}'\r\n                                 WHERE Id = {4}",
                         Kacis(t.Barkod),
                         t.DepoId,
                         t.SubeId,
                         t.Tarih.ToString("yyyy-MM-dd"),
                         t.Id);
                    int kayit = con.Execute(exsc);
                    return t.Id;

                }
                else
                {
                    var exsc = string.Format(@"INSERT INTO [dbo].[frKoli]
                                       ([Barkod]
                                       ,[DepoId]
                                       ,[SubeId]
                                       ,[Tarih])
                                 VALUES
                                       ('{0}'
                                       ,{1}
                                       ,{2}
                                       ,'{3}'
                                        ) SELECT SCOPE_IDENTITY()",
                     Kacis(t.Barkod),
                     t.DepoId,
                     t.SubeId,
                     t.Tarih.ToString("yyyy-MM-dd"));
                    int id = con.Query<int>(exsc).FirstOrDefault();

                    return id;
                }


            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return 0;
            }
        }
        /// <summary>
        /// Links a tray to a box. An update rewrites both ids. A new link first looks for a row
        /// with the same TepsiId and KoliId and returns its Id instead of inserting again, so
        /// repeated calls with one pair return the same key.
        /// </summary>
        public static int EkleKoliDetay(SqlConnection con, frKoliDetay t)
        {
            try
            {
                if (t.Id > 0)
                {
                    var exsc = string.Format(@"UPDATE [dbo].[frKoliDetay]
                                       SET [KoliId] = {0}
                                          ,[TepsiId] = {1}
                                            WHERE Id = {2}",
                         t.KoliId,
                         t.TepsiId,
                         t.Id);
                    var kayit = con.Execute(exsc);
                    return t.Id;

                }
                else
                {

                    //insert
                    var exsc = string.Format(@"select * from frKoliDetay where TepsiId = {0} and KoliId = {1}", t.TepsiId, t.KoliId);
                    frKoliDetay bulunan = con.Query<frKoliDetay>(exsc).FirstOrDefault();
                    if (bulunan == null)
                    {
                        string exp = string.Format(@"INSERT INTO [dbo].[frKoliDetay]
                                       ([KoliId]
                                       ,[TepsiId])
                                 VALUES
                                       ({0}
                                       ,{1}) SELECT SCOPE_IDENTITY()",
                         t.KoliId,
                         t.TepsiId);
                        int id = con.Query<int>(exp).FirstOrDefault();
                        return id;
                    }
                    else
                    {
                        return bulunan.Id;
                    }
                }


            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return 0;
            }
        }
        /// <summary>
        /// Upserts a tray. SKT and Tarih are stored as dates without a time, Miktar goes through
        /// Format.Dec and the barcode is escaped by Kacis.
        /// </summary>
        public static int EkleTepsi(SqlConnection con, frTepsi t)
        {
            try
            {
                if (t.Id > 0)
                {
                    // Twelve arguments fill {0} to {11}. The FisId and FisNo written here are the
                    // fields that SilFis resets to 0.
                    var exsc = string.Format("UPDATE [dbo].[frTepsi]\r\n                                   SET [UrunId] = {0}\r\n                                      ,[BirimId] = {1}\r\n                                      ,[Miktar] = {2}\r\n                                      ,[Barkod] = '{3}'\r\n                                      ,[SKT] = '{4}'\r\n                                      ,[DepoId] = {5}\r\n                                      ,[SubeId] = {6}\r\n                                      ,[Tarih] = '{7}'\r\n                                      ,[FisId] = {8}\r\n                                      ,[FisNo] = {9}\r\n                                      ,[Ihracat] = {10}\r\n                                 WHERE Id = {11}",
                         t.UrunId,
                         t.BirimId,
                         Format.Dec(t.Miktar),
                         Kacis(t.Barkod),
                         t.SKT.ToString("yyyy-MM-dd"),
                         t.DepoId,
                         t.SubeId,
                         t.Tarih.ToString("yyyy-MM-dd"),
                         t.FisId,
                         t.FisNo,
                         Format.Bit(t.Ihracat),
                         t.Id);
                    var kayit = con.Execute(exsc);
                    return t.Id;

                }
                else
                {
                    var exsc = string.Format(@"INSERT INTO [dbo].[frTepsi]
                                           ([UrunId]
                                           ,[BirimId]
                                           ,[Miktar]
                                           ,[Barkod]
                                           ,[SKT]
                                           ,[DepoId]
                                           ,[SubeId]
                                           ,[Tarih]
                                           ,[FisId]
                                           ,[FisNo]
                                           ,[Ihracat])
                                     VALUES
                                           ({0}
                                           ,{1}
                                           ,{2}
                                           ,'{3}'
                                           ,'{4}'
                                           ,{5}
                                           ,{6}
                                           ,'{7}'
                                           ,{8}
                                           ,{9}
                                           ,{10}
                                            ) SELECT SCOPE_IDENTITY()",
                     t.UrunId,
                         t.BirimId,
                         Format.Dec(t.Miktar),
                         Kacis(t.Barkod),
                         t.SKT.ToString("yyyy-MM-dd"),
                         t.DepoId,
                         t.SubeId,
                         t.Tarih.ToString("yyyy-MM-dd"),
                         t.FisId,
                         t.FisNo,
                         Format.Bit(t.Ihracat));
                    int id = con.Query<int>(exsc).FirstOrDefault();

                    return id;
                }


            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return 0;
            }
        }
        /// <summary>
        /// Upserts a hall. A new one starts with Gon 0, and the update writes Gon from t.
        /// </summary>
        public static int EkleSalon(SqlConnection con, frSalon t)
        {
            try
            {
                if (t.Id > 0)
                {
                    var exsc = string.Format("UPDATE [dbo].[frSalon]\r\n                                   SET [Salon] = '{0}'\r\n                                      ,[Tip] = {1}\r\n                                      ,[SiraNo] = {2}\r\n                                      ,[SubeId] = {3}\r\n                                      ,[Gon] = {4}\r\n                                 WHERE Id = {5}",
                         Kacis(t.Salon),
                         t.Tip,
                         t.SiraNo,
                         t.SubeId,
                         Format.Bit(t.Gon),
                         t.Id);
                    var kayit = con.Execute(exsc);
                    return t.Id;
                }
                else
                {
                    var exsc = string.Format(@"INSERT INTO [dbo].[frSalon]
                                               ([Salon]
                                               ,[Tip]
                                               ,[SiraNo]
                                               ,[SubeId]
                                               ,[Gon])
                                         VALUES
                                               ('{0}'
                                               ,{1}
                                               ,{2}
                                               ,{3}
                                               ,0) select SCOPE_IDENTITY()",
                     Kacis(t.Salon),
                     t.Tip,
                     t.SiraNo,
                     t.SubeId);
                    int id = con.Query<int>(exsc).FirstOrDefault();
                    return id;
                }
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return 0;
            }
        }
        /// <summary>
        /// Upserts a unit. A new unit starts active, and its name goes through Kacis.
        /// </summary>
        public static int EkleBirim(SqlConnection con, frBirim t)
        {
            try
            {
                if (t.Id > 0)
                {
                    var exsc = string.Format(@"UPDATE [dbo].[frBirim]
                                   SET [Birim] = '{0}'
                                      ,[Aktif] = {1}
                                 WHERE Id = {2}", Kacis(t.Birim), Format.Bit(t.Aktif), t.Id);
                    var kayit = con.Execute(exsc);
                    return t.Id;
                }
                else
                {
                    var exsc = string.Format(@"INSERT INTO [dbo].[frBirim]
                                           ([Birim]
                                           ,[Aktif])
                                     VALUES
                                           ('{0}'
                                           ,1) SELECT SCOPE_IDENTITY()",
                     Kacis(t.Birim));
                    int id = con.Query<int>(exsc).FirstOrDefault();
                    return id;
                }
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return 0;
            }
        }
        /// <summary>
        /// Insert only: every call adds a printer row with the escaped name, Aktif 1 and an empty
        /// YaziciYolu, and returns the new key. t.Id is not read.
        /// </summary>
        public static int EkleYazici(SqlConnection con, frYazici t)
        {
            try
            {
                var exsc = string.Format(@"INSERT INTO [dbo].[frYazici]
                                       ([YaziciAdi]
                                       ,[Aktif]
                                       ,[YaziciYolu])
                                 VALUES
                                       ('{0}'
                                       ,1
                                       ,'') SELECT SCOPE_IDENTITY()",
                 Kacis(t.YaziciAdi));
                int id = con.Query<int>(exsc).FirstOrDefault();
                return id;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return 0;
            }
        }
        /// <summary>
        /// Inserts when Id is exactly 0 and updates otherwise, returning the new key or t.Id. Tarih
        /// is stored as a date, and the three amounts are Format.Fyt output wrapped in quotes.
        /// </summary>
        public static int EklePersonelHakedis(SqlConnection con, frPersonelHakedis t)
        {
            try
            {
                if (t.Id == 0)
                {
                    var exsc = string.Format(@"INSERT INTO [dbo].[frPersonelHakedis]
                                       ([Tarih]
                                       ,[AyId]
                                       ,[CariId]
                                       ,[Tahakkuk]
                                       ,[Odeme]
                                       ,[BankaId]
                                       ,[BankaOdeme])
                                 VALUES
                                       ('{0}'
                                       ,{1}
                                       ,{2}
                                       ,'{3}'
                                       ,'{4}'
                                       ,{5}
                                       ,'{6}') select SCOPE_IDENTITY()",
                     t.Tarih.ToString("yyyy-MM-dd"),
                     t.AyId,
                     t.CariId,
                     Format.Fyt(t.Tahakkuk),
                     Format.Fyt(t.Odeme),
                     t.BankaId,
                     Format.Fyt(t.BankaOdeme));
                    int id = con.Query<int>(exsc).FirstOrDefault();
                    return id;
                }
                else
                {
                    var exsc = string.Format("UPDATE [dbo].[frPersonelHakedis]\r\n                               SET [Tarih] = '{0}'\r\n                                  ,[AyId] = {1}\r\n                                  ,[CariId] = {2}\r\n                                  ,[Tahakkuk] = '{3}'  \r\n                                  ,[Odeme] = '{4}'\r\n                                  ,[BankaId] = {5}\r\n                                  ,[BankaOdeme] = '{6}'\r\n                                 WHERE Id = {7}",
                 t.Tarih.ToString("yyyy-MM-dd"),
                 t.AyId,
                 t.CariId,
                 Format.Fyt(t.Tahakkuk),
                 Format.Fyt(t.Odeme),
                 t.BankaId,
                 Format.Fyt(t.BankaOdeme),
                 t.Id);
                    int kayit = con.Execute(exsc);
                    return t.Id;
                }





            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return 0;
            }
        }
        /// <summary>
        /// Upserts a received e-invoice record with every value quoted, Tutar included. Text goes
        /// through Kacis, so null fields are stored as ''. An Id of exactly 0 inserts; any other Id
        /// updates.
        /// </summary>
        public static int EkleGelenEfat(SqlConnection con, frGelenEfat t)
        {
            try
            {
                if (t.Id == 0)
                {
                    var exsc = string.Format(@"INSERT INTO [dbo].[frGelenEfat]
                                               ([GuidNo]
                                               ,[FatNo]
                                               ,[DurumAciklama]
                                               ,[DurumKodu]
                                               ,[Tarih]
                                               ,[Cari]
                                               ,[Tutar]
                                               ,[Pk]
                                               ,[KaynakVN]
                                               ,[HedefVN])
                                         VALUES
                                               ('{0}'
                                               ,'{1}'
                                               ,'{2}'
                                               ,'{3}'
                                               ,'{4}'
                                               ,'{5}'
                                               ,'{6}'
                                               ,'{7}'
                                               ,'{8}'
                                               ,'{9}') select SCOPE_IDENTITY()",
                     Kacis(t.GuidNo),
                     Kacis(t.FatNo),
                     Kacis(t.DurumAciklama),
                     Kacis(t.DurumKodu),
                     t.Tarih.ToString("yyyy-MM-dd"),
                     Kacis(t.Cari),
                     Format.Fyt(t.Tutar),
                     Kacis(t.Pk),
                     Kacis(t.KaynakVN),
                     Kacis(t.HedefVN));
                    int id = con.Query<int>(exsc).FirstOrDefault();

                    return id;
                }
                else
                {
                    var exsc = string.Format(@"UPDATE [dbo].[frGelenEfat]
                           SET [GuidNo] = '{0}'
                              ,[FatNo] = '{1}'
                              ,[DurumAciklama] = '{2}'
                              ,[DurumKodu] = '{3}'
                              ,[Tarih] = '{4}'
                              ,[Cari] = '{5}'
                              ,[Tutar] = '{6}'
                              ,[Pk] = '{7}'
                              ,[KaynakVN] = '{8}'
                              ,[HedefVN] = '{9}'
                                 WHERE Id = {10}",

                     Kacis(t.GuidNo),
                     Kacis(t.FatNo),
                     Kacis(t.DurumAciklama),
                     Kacis(t.DurumKodu),
                     t.Tarih.ToString("yyyy-MM-dd"),
                     Kacis(t.Cari),
                     Format.Fyt(t.Tutar),
                     Kacis(t.Pk),
                     Kacis(t.KaynakVN),
                     Kacis(t.HedefVN),



                     t.Id); int kayit = con.Execute(exsc);
                    return t.Id;
                }



            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return 0;
            }
        }
        /// <summary>
        /// For a new barcode (Id 0), the text is first looked up with VT.BarkodBilgi. If it exists,
        /// that row is moved to t.UrunId and its Id returned, so one barcode text is never stored
        /// twice through this path. A non-zero Id updates that row directly.
        /// </summary>
        public static int EkleBarkod(SqlConnection con, frBarkod t)
        {
            try
            {
                if (t.Id == 0)
                {
                    // The lookup goes by barcode text alone, so a barcode owned by another product
                    // is taken over by t.UrunId.
                    var bilgi = VT.BarkodBilgi(con, t.Barkod);
                    if (bilgi == null)
                    {
                        var exsc = string.Format(@"INSERT INTO [dbo].[frBarkod]
                                               ([UrunId]
                                               ,[Barkod])
                                         VALUES
                                               ({0}
                                               ,'{1}') select SCOPE_IDENTITY()",
                         t.UrunId,
                         Kacis(t.Barkod));
                        int id = con.Query<int>(exsc).FirstOrDefault();
                        return id;
                    }
                    else
                    {
                        var exsc = string.Format("update frBarkod set Barkod = '{0}', UrunId = {1} where Id = {2}", Kacis(t.Barkod), t.UrunId, bilgi.Id);
                        var kayit = con.Execute(exsc);
                        return bilgi.Id;
                    }
                }
                else
                {
                    var exsc = string.Format(@"UPDATE [dbo].[frBarkod]
                                   SET [UrunId] = {0}
                                      ,[Barkod] = '{1}'
                                 WHERE Id = {2}",
                     t.UrunId,
                     Kacis(t.Barkod),
                     t.Id);
                    int kayit = con.Execute(exsc);
                    return t.Id;
                }
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return 0;
            }
        }
        /// <summary>
        /// Adds a barcode to a product unless it is treated as already present. It returns true in
        /// every case without an exception, so true does not mean a row was inserted.
        /// </summary>
        public static bool BarkodEkle(SqlConnection con, int urunId, string barkod)
        {
            try
            {
                // A null barkod gives '' in this query but then throws at StartsWith, and the
                // catch turns that into false.
                var bil = string.Format("select * from frBarkod where UrunId = {0} and Barkod = '{1}'", urunId, Kacis(barkod));
                var bilgi = con.Query<frBarkod>(bil).FirstOrDefault();
                // The exact product and barcode pair already exists, so nothing is inserted.
                if (bilgi != null)
                {
                    return true;
                }

                //kartla dolawrsa ve barkod oluşturmaktan geliyorsa kontrol sağlayalım
                if (barkod.StartsWith(Ayar.OzelBarkodBaslangic))
                {
                    // For a barcode that starts with Ayar.OzelBarkodBaslangic, any barcode of this
                    // product with the same prefix counts as present. For example, with prefix P,
                    // adding P123 to a product that already has P999 returns true and inserts
                    // nothing.
                    var bil1 = string.Format("select * from frBarkod where UrunId = {0} and Barkod like '{1}%'", urunId, Ayar.OzelBarkodBaslangic);
                    var bilgi2 = con.Query<frBarkod>(bil1).FirstOrDefault();
                    if (bilgi2 != null)
                    {
                        return true;
                    }
                }
                var exsc = string.Format(@"INSERT INTO [dbo].[frBarkod]
                                               ([UrunId]
                                               ,[Barkod])
                                         VALUES
                                               ({0}
                                               ,'{1}')",
                     urunId,
                     Kacis(barkod));
                // The affected count is not checked; reaching this point returns true.
                int kayit = con.Execute(exsc);


                return true;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return false;
            }

        }
        /// <summary>
        /// Adds each non-empty barcode in barkodlar that the product does not yet have, comparing
        /// against the list that VT.UrunBarkodlari returned once at the start. Convert.ToInt32
        /// throws OverflowException for an urunId above int.MaxValue, which leads to false before
        /// any insert.
        /// </summary>
        public static bool BarkodlariCak(SqlConnection con, long urunId, List<string> barkodlar)
        {
            try
            {
                var barkodListesi = VT.UrunBarkodlari(con, Convert.ToInt32(urunId));
                foreach (var item in barkodlar)
                {
                    if (item.Length > 0)
                    {
                        // Matching uses C# string ==, an ordinal, case-sensitive comparison, so
                        // abc and ABC count as different barcodes.
                        var barkodBul = barkodListesi.Where(u => u.Barkod == item).FirstOrDefault();
                        if (barkodBul == null)
                        {
                            var exsc = string.Format(@"INSERT INTO [dbo].[frBarkod]
                                               ([UrunId]
                                               ,[Barkod])
                                         VALUES
                                               ({0}
                                               ,'{1}')",
                        urunId,
                        Kacis(item));
                            // Each insert commits on its own. If a later item throws, the earlier
                            // inserts remain while the method returns false.
                            con.Execute(exsc);
                        }
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return false;
            }
        }
        public static int EkleKullanici(SqlConnection con, frKullanici t)
        {
            try
            {
                // Both dates start as the unquoted SQL NULL and are replaced by quoted text only
                // when they pass their checks.
                string girTarih = "NULL";
                string cikTarih = "NULL";
                // A start date is kept only if it is later than 60 years before today.
                // DateTime.MinValue, the value of an unset DateTime, fails and is stored as NULL.
                // The HH:mm:00 format sets the seconds to zero.
                if (t.GirisTarihi > DateTime.Today.AddYears(-60))
                {
                    girTarih = string.Format("'{0}'", t.GirisTarihi.ToString("yyyy-MM-dd HH:mm:00"));
                }
                // An end date is kept only if it is later than three years after today. Any
                // earlier value, an unset one included, is stored as NULL.
                if (t.CikisTarihi > DateTime.Today.AddYears(3))
                {
                    cikTarih = string.Format("'{0}'", t.CikisTarihi.ToString("yyyy-MM-dd HH:mm:00"));
                }
                int kaydi = 0;
                if (t.Id > 0)
                {
                    // Twenty-seven arguments fill {0} to {26}. GirisTarihi and CikisTarihi, {12}
                    // and {13}, are unquoted in the template because girTarih and cikTarih already
                    // carry their own quotes or are NULL.
                    var exsc = string.Format("UPDATE [dbo].[frKullanici]\r\n                                           SET [Ad] = '{0}'\r\n                                              ,[Parola] = '{1}'\r\n                                              ,[YetkiTipi] = {2}\r\n                                              ,[Aktif] = {3}\r\n                                              ,[AcilisForm] = {4}\r\n                                              ,[DilTercih] = {5}\r\n                                              ,[SubeId] = {6}\r\n                                              ,[KartNo] = '{7}'\r\n                                              ,[IptalSuresi] = {8}\r\n                                              ,[Maas] = {9}\r\n                                              ,[MaasTipi] = {10}\r\n                                              ,[Gorevi] = '{11}'\r\n                                              ,[GirisTarihi] = {12}\r\n                                              ,[CikisTarihi] = {13}\r\n                                              ,[IzinGunu] = {14}\r\n                                              ,[Telefon] = '{15}'\r\n                                              ,[Gsm] = '{16}'\r\n                                              ,[Mail] = '{17}'\r\n                                              ,[Adres] = '{18}'\r\n                                              ,[TcNo] = '{19}'\r\n                                              ,[SigortaNo] = '{20}'\r\n                                              ,[BedenOlcusu] = '{21}'\r\n                                              ,[AyakOlcusu] = '{22}'\r\n                                              ,[Aciklama] = '{23}'\r\n                                              ,[IskontoLimiti] = {24}\r\n                                              ,[IptalEdemez] = {25}\r\n                                     WHERE Id = {26}",
                         Kacis(t.Ad),
                         Kacis(t.Parola),
                         t.YetkiTipi,
                         Format.Bit(t.Aktif),
                         t.AcilisForm,
                         t.DilTercih,
                         t.SubeId,
                         Kacis(t.KartNo),
                         t.IptalSuresi,
                         Format.Dec(t.Maas),
                         t.MaasTipi,
                         Kacis(t.Gorevi),
                         girTarih,
                         cikTarih,
                         t.IzinGunu,
                         Kacis(t.Telefon),
                         Kacis(t.Gsm),
                         Kacis(t.Mail),
                         Kacis(t.Adres),
                         Kacis(t.TcNo),
                         Kacis(t.SigortaNo),
                         Kacis(t.BedenOlcusu),
                         Kacis(t.AyakOlcusu),
                         Kacis(t.Aciklama),
                         t.IskontoLimiti,
                         Format.Bit(t.IptalEdemez),
                         t.Id);
                    kaydi = con.Execute(exsc);
                    // An Id that matches no row gives 0 rather than the Id.
                    return kaydi > 0 ? t.Id : 0;
                }

                else
                {
                    // Twenty-six arguments fill {0} to {25}, in the same order as the update
                    // without Id.
                    var exsc = string.Format(@"INSERT INTO [dbo].[frKullanici]
                                               ([Ad]
                                               ,[Parola]
                                               ,[YetkiTipi]
                                               ,[Aktif]
                                               ,[AcilisForm]
                                               ,[DilTercih]
                                               ,[SubeId]
                                               ,[KartNo]
                                               ,[IptalSuresi]
                                               ,[Maas]
                                               ,[MaasTipi]
                                               ,[Gorevi]
                                               ,[GirisTarihi]
                                               ,[CikisTarihi]
                                               ,[IzinGunu]
                                               ,[Telefon]
                                               ,[Gsm]
                                               ,[Mail]
                                               ,[Adres]
                                               ,[TcNo]
                                               ,[SigortaNo]
                                               ,[BedenOlcusu]
                                               ,[AyakOlcusu]
                                               ,[Aciklama]
                                               ,[IskontoLimiti]
                                               ,[IptalEdemez])
                                         VALUES
                                               ('{0}'
                                               ,'{1}'
                                               ,{2}
                                               ,{3}
                                               ,{4}
                                               ,{5}
                                               ,{6}
                                               ,'{7}'
                                               ,{8}
                                               ,{9}
                                               ,{10}
                                               ,'{11}'
                                               ,{12}
                                               ,{13}
                                               ,{14}
                                               ,'{15}'
                                               ,'{16}'
                                               ,'{17}'
                                               ,'{18}'
                                               ,'{19}'
                                               ,'{20}'
                                               ,'{21}'
                                               ,'{22}'
                                               ,'{23}'
                                               ,{24}
                                               ,{25}
                                               ) select @@IDENTITY",
                     Kacis(t.Ad),
                     Kacis(t.Parola),
                     t.YetkiTipi,
                     Format.Bit(t.Aktif),
                     t.AcilisForm,
                     t.DilTercih,
                     t.SubeId,
                     Kacis(t.KartNo),
                     t.IptalSuresi,
                     Format.Dec(t.Maas),
                     t.MaasTipi,
                     Kacis(t.Gorevi),
                     girTarih,
                     cikTarih,
                     t.IzinGunu,
                     Kacis(t.Telefon),
                     Kacis(t.Gsm),
                     Kacis(t.Mail),
                     Kacis(t.Adres),
                     Kacis(t.TcNo),
                     Kacis(t.SigortaNo),
                     Kacis(t.BedenOlcusu),
                     Kacis(t.AyakOlcusu),
                     Kacis(t.Aciklama),
                     t.IskontoLimiti,
                     Format.Bit(t.IptalEdemez));
                    kaydi = con.Query<int>(exsc).FirstOrDefault();

                }






                return kaydi;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return 0;
            }
        }
        /// <summary>
        /// Maintains the frPlasiyerSira row for a PlasiyerId and CariId pair and returns the
        /// affected-row count. With edit false it only adds a missing pair, with SiraNo 0 and only
        /// for a plasiyerId above zero. With edit true, secili false deletes the pair and secili
        /// true inserts it with siraNo or updates the existing rows.
        /// </summary>
        public static int EklePlasiyerSira(SqlConnection con, int plasiyerId, int cariId, int siraNo, bool secili, bool edit)
        {
            try
            {
                int kaydi = 0;
                // The existing rows for the pair are read once, and both modes branch on whether
                // this list is empty.
                var list = con.Query<frPlasiyerSira>(string.Format("select * from frPlasiyerSira where CariId = {0} and plasiyerId = {1}", cariId, plasiyerId)).ToList();
                if (!edit)
                {


                    if (list.Count == 0)
                    {
                        if (plasiyerId > 0)
                        {
                            var exsc = string.Format(@"INSERT INTO [dbo].[frPlasiyerSira]
                                               ([PlasiyerId]
                                               ,[CariId]
                                               ,[SiraNo])
                                         VALUES
                                               ({0}
                                               ,{1}
                                               ,0)",
                         plasiyerId,
                         cariId);
                            kaydi = con.Execute(exsc);
                        }
                    }

                }
                else
                {
                    if (!secili)
                    {
                        // The delete goes through VT.Exec and kaydi is not assigned, so this path
                        // returns 0 even when a row was removed.
                        VT.Exec(con, string.Format("delete from frPlasiyerSira where CariId = {0} and PlasiyerId = {1}", cariId, plasiyerId));
                    }
                    else
                    {
                        if (list.Count == 0)
                        {
                            var exsc = string.Format(@"INSERT INTO [dbo].[frPlasiyerSira]
                                               ([PlasiyerId]
                                               ,[CariId]
                                               ,[SiraNo])
                                         VALUES
                                               ({0}
                                               ,{1}
                                               ,{2})",
                         plasiyerId,
                         cariId, siraNo);
                            kaydi = con.Execute(exsc);
                        }
                        else
                        {
                            // The update matches on the pair and writes the same pair back, so it
                            // only changes SiraNo.
                            var exsc = string.Format("UPDATE [dbo].[frPlasiyerSira]\r\n                                           SET [PlasiyerId] = {0}\r\n                                              ,[CariId] = {1}\r\n                                              ,[SiraNo] = {2}\r\n                                         WHERE CariId = {3} and PlasiyerId = {4}",

                         plasiyerId,
                         cariId,
                         siraNo, cariId, plasiyerId);
                            kaydi = con.Execute(exsc);
                        }
                    }
                }


                return kaydi;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return 0;
            }
        }
        /// <summary>
        /// Upserts a product. The update returns t.Id only when a row changed, and the insert
        /// returns the SCOPE_IDENTITY key. Both write a KullaniciLog entry.
        /// </summary>
        public static int EkleUrun(SqlConnection con, frUrun t)
        {
            try
            {
                int kaydi = 0;
                // A Kisim or SatisDepoId of 0 is replaced by 1 on the caller's object before
                // either branch.
                if (t.Kisim == 0) { t.Kisim = 1; }
                if (t.SatisDepoId == 0) { t.SatisDepoId = 1; }
                if (t.Id > 0)
                {
                    // Fifty-nine arguments fill {0} to {58}. The last four (SatisDepoId, Renk,
                    // BardakBarkod and Id) share one line of the argument list, which matters when
                    // a column is added or removed.
                    var exsc = string.Format(@"UPDATE [dbo].[frUrun]
                                       SET [UrunAdi] = {0}
                                          ,[TezgahFiyat] = {1}
                                          ,[MasaFiyat] = {2}
                                          ,[PaketFiyat] = {3}
                                          ,[OzelFiyat1] = {4}
                                          ,[OzelFiyat2] = {5}
                                          ,[OzelFiyat3] = {6}
                                          ,[KategoriId] = {7}
                                          ,[AltKategoriId] = {8}
                                          ,[BirimId] = {9}
                                          ,[Aktif] = {10}
                                          ,[Pos] = {11}
                                          ,[YaziciId] = {12}
                                          ,[KdvId] = {13}
                                          ,[Tipi] = {14}
                                          ,[UrunKodu] = {15}
                                          ,[SiraNo] = {16}
                                          ,[MinSeviye] = {17}
                                          ,[MaxSeviye] = {18}
                                          ,[TeraziGrup] = {19}
                                          ,[Tartim] = {20}
                                          ,[PluNo] = {21}
                                          ,[Sevkiyat] = {22}
                                          ,[SevkiyatFiyati] = {23}
                                          ,[Uretim] = {24}
                                          ,[HizliMenuId] = {25}
                                          ,[RafOmru] = {26}
                                          ,[KatSayi] = {27}
                                          ,[PisirmeFiresi] = {28}
                                          ,[EkFiyat1] = {29}
                                          ,[EkFiyat2] = {30}
                                          ,[EkFiyat3] = {31}
                                          ,[EkFiyat4] = {32}
                                          ,[EkFiyat5] = {33}
                                          ,[EkFiyat6] = {34}
                                          ,[SatistaMiktarSor] = {35}
                                          ,[AramadaGizle] = {36}
                                          ,[SaklamaDerecesi] = {37}
                                          ,[PisirmeFiresiSube] =  {38}
                                          ,[SatistanUretim] =  {39}
                                          ,[UrunAdiEng] =  {40}
                                          ,[BarkoddaGizle] = {41}
                                          ,[Gs1] = {42}
                                          ,[Icindekiler] = {43}
                                          ,[AlerjiUyarisi] = {44}
                                          ,[DepolamaKosullari] = {45}
                                          ,[TuketimOnerisi] = {46}
                                          ,[Per] = {47}
                                          ,[GDAPer] = {48}
                                          ,[BesinOgeBaslik] = {49}
                                          ,[Tarif] = {50}
                                          ,[IlaveZorunlu] = {51}
                                          ,[Kisim] = {52}
                                          ,[QRAciklama] = {53}
                                          ,[QRGorunmesin] = {54}
                                          ,[SatisDepoId] = {55}
                                          ,[Renk] = {56}
                                          ,[BardakBarkod] = {57}
                                     WHERE Id = {58}",
                         Format.Str(t.UrunAdi),
                         Format.Fyt(t.TezgahFiyat),
                         Format.Fyt(t.MasaFiyat),
                         Format.Fyt(t.PaketFiyat),
                         Format.Fyt(t.OzelFiyat1),
                         Format.Fyt(t.OzelFiyat2),
                         Format.Fyt(t.OzelFiyat3),
                         t.KategoriId,
                         t.AltKategoriId,
                         t.BirimId,
                         Format.Bit(t.Aktif),
                         Format.Bit(t.Pos),
                         t.YaziciId,
                         t.KdvId,
                         t.Tipi,
                         Format.Str(t.UrunKodu),
                         t.SiraNo,
                         Format.Fyt(t.MinSeviye),
                         Format.Fyt(t.MaxSeviye),
                         t.TeraziGrup,
                         Format.Bit(t.Tartim),
                         t.PluNo,
                         Format.Bit(t.Sevkiyat),
                         Format.Fyt(t.SevkiyatFiyati),
                         Format.Bit(t.Uretim),
                         t.HizliMenuId,
                         t.RafOmru,
                         Format.Fyt(t.KatSayi),
                         Format.Fyt(t.PisirmeFiresi),
                         Format.Fyt(t.EkFiyat1),
                         Format.Fyt(t.EkFiyat2),
                         Format.Fyt(t.EkFiyat3),
                         Format.Fyt(t.EkFiyat4),
                         Format.Fyt(t.EkFiyat5),
                         Format.Fyt(t.EkFiyat6),
                         Format.Bit(t.SatistaMiktarSor),
                         Format.Bit(t.AramadaGizle),
                         t.SaklamaDerecesi,
                         Format.Fyt(t.PisirmeFiresiSube),
                         Format.Bit(t.SatistanUretim),
                         Format.Str(t.UrunAdiEng),
                         Format.Bit(t.BarkoddaGizle),
                         Format.Str(t.Gs1),
                         Format.Str(t.Icindekiler),
                         Format.Str(t.AlerjiUyarisi),
                         Format.Str(t.DepolamaKosullari),
                         Format.Str(t.TuketimOnerisi),
                         Format.Str(t.Per),
                         Format.Str(t.GDAPer),
                         Format.Str(t.BesinOgeBaslik),
                         Format.Str(t.Tarif),
                         Format.Bit(t.IlaveZorunlu),
                         t.Kisim,
                         Format.Str(t.QRAciklama),
                         Format.Bit(t.QRGorunmesin),

                        t.SatisDepoId, Format.Str(t.Renk), Format.Bit(t.BardakBarkod), t.Id);


                    kaydi = con.Execute(exsc);
                    // The Güncelle log entry is written even when the update changed no row.
                    Ekle.KullaniciLog(con, Islem.Güncelle, "frUrun", t.Id);
                    return kaydi > 0 ? t.Id : 0;
                }
                else
                {
                    // Fifty-eight arguments fill {0} to {57}, in the same order as the update
                    // without Id.
                    var exsc = string.Format(@"INSERT INTO [dbo].[frUrun]
                                               ([UrunAdi]
                                               ,[TezgahFiyat]
                                               ,[MasaFiyat]
                                               ,[PaketFiyat]
                                               ,[OzelFiyat1]
                                               ,[OzelFiyat2]
                                               ,[OzelFiyat3]
                                               ,[KategoriId]
                                               ,[AltKategoriId]
                                               ,[BirimId]
                                               ,[Aktif]
                                               ,[Pos]
                                               ,[YaziciId]
                                               ,[KdvId]
                                               ,[Tipi]
                                               ,[UrunKodu]
                                               ,[SiraNo]
                                               ,[MinSeviye]
                                               ,[MaxSeviye]
                                               ,[TeraziGrup]
                                               ,[Tartim]
                                               ,[PluNo]
                                               ,[Sevkiyat]
                                               ,[SevkiyatFiyati]
                                               ,[Uretim]
                                               ,[HizliMenuId]
                                               ,[RafOmru]
                                               ,[KatSayi]
                                               ,[PisirmeFiresi]
                                               ,[EkFiyat1]
                                               ,[EkFiyat2]
                                               ,[EkFiyat3]
                                               ,[EkFiyat4]
                                               ,[EkFiyat5]
                                               ,[EkFiyat6]
                                               ,[SatistaMiktarSor]
                                               ,[AramadaGizle]
                                               ,[SaklamaDerecesi]
                                               ,[PisirmeFiresiSube]
                                               ,[SatistanUretim]
                                               ,[UrunAdiEng]
                                               ,[BarkoddaGizle]
                                               ,[Gs1]
                                               ,[Icindekiler]
                                               ,[AlerjiUyarisi]
                                               ,[DepolamaKosullari]
                                               ,[TuketimOnerisi]
                                               ,[Per]
                                               ,[GDAPer]
                                               ,[BesinOgeBaslik]
                                               ,[Tarif]
                                               ,[IlaveZorunlu]
                                               ,[Kisim]
                                               ,[QRAciklama]
                                               ,[QRGorunmesin]
                                               ,[SatisDepoId]
                                               ,[Renk]
                                               ,[BardakBarkod]
                                                )
                                         VALUES
                                               ({0}
                                               ,{1}
                                               ,{2}
                                               ,{3}
                                               ,{4}
                                               ,{5}
                                               ,{6}
                                               ,{7}
                                               ,{8}
                                               ,{9}
                                               ,{10}
                                               ,{11}
                                               ,{12}
                                               ,{13}
                                               ,{14}
                                               ,{15}
                                               ,{16}
                                               ,{17}
                                               ,{18}
                                               ,{19}
                                               ,{20}
                                               ,{21}
                                               ,{22}
                                               ,{23}
                                               ,{24}
                                               ,{25}
                                               ,{26}
                                               ,{27}
                                               ,{28}
                                               ,{29}
                                               ,{30}
                                               ,{31}
                                               ,{32}
                                               ,{33}
                                               ,{34}
                                               ,{35}
                                               ,{36}
                                               ,{37}
                                               ,{38}
                                               ,{39}
                                               ,{40}
                                               ,{41}
                                               ,{42}
                                               ,{43}
                                               ,{44}
                                               ,{45}
                                               ,{46}
                                               ,{47}
                                               ,{48}
                                               ,{49}
                                               ,{50}
                                               ,{51}
                                               ,{52}
                                               ,{53}
                                               ,{54}
                                               ,{55}
                                               ,{56}
                                               ,{57}
                                               )
                                               select SCOPE_IDENTITY()",
                         Format.Str(t.UrunAdi),
                         Format.Fyt(t.TezgahFiyat),
                         Format.Fyt(t.MasaFiyat),
                         Format.Fyt(t.PaketFiyat),
                         Format.Fyt(t.OzelFiyat1),
                         Format.Fyt(t.OzelFiyat2),
                         Format.Fyt(t.OzelFiyat3),
                         t.KategoriId,
                         t.AltKategoriId,
                         t.BirimId,
                         Format.Bit(t.Aktif),
                         Format.Bit(t.Pos),
                         t.YaziciId,
                         t.KdvId,
                         t.Tipi,
                         Format.Str(t.UrunKodu),
                         t.SiraNo,
                         Format.Fyt(t.MinSeviye),
                         Format.Fyt(t.MaxSeviye),
                         t.TeraziGrup,
                         Format.Bit(t.Tartim),
                         t.PluNo,
                         Format.Bit(t.Sevkiyat),
                         Format.Fyt(t.SevkiyatFiyati),
                         Format.Bit(t.Uretim),
                         t.HizliMenuId,
                         t.RafOmru,
                         Format.Fyt(t.KatSayi),
                         Format.Fyt(t.PisirmeFiresi),
                         Format.Fyt(t.EkFiyat1),
                         Format.Fyt(t.EkFiyat2),
                         Format.Fyt(t.EkFiyat3),
                         Format.Fyt(t.EkFiyat4),
                         Format.Fyt(t.EkFiyat5),
                         Format.Fyt(t.EkFiyat6),
                         Format.Bit(t.SatistaMiktarSor),
                         Format.Bit(t.AramadaGizle),
                         t.SaklamaDerecesi,
                         Format.Fyt(t.PisirmeFiresiSube),
                         Format.Bit(t.SatistanUretim),
                         Format.Str(t.UrunAdiEng),
                         Format.Bit(t.BarkoddaGizle),
                         Format.Str(t.Gs1),
                         Format.Str(t.Icindekiler),
                         Format.Str(t.AlerjiUyarisi),
                         Format.Str(t.DepolamaKosullari),
                         Format.Str(t.TuketimOnerisi),
                         Format.Str(t.Per),
                         Format.Str(t.GDAPer),
                         Format.Str(t.BesinOgeBaslik),
                         Format.Str(t.Tarif),
                         Format.Bit(t.IlaveZorunlu),
                         t.Kisim,
                         Format.Str(t.QRAciklama),
                         Format.Bit(t.QRGorunmesin),

                         t.SatisDepoId, Format.Str(t.Renk), Format.Bit(t.BardakBarkod));


                    kaydi = con.Query<int>(exsc).FirstOrDefault();
                    // The log records the new key, or 0 when no identity came back.
                    Ekle.KullaniciLog(con, Islem.Ekle, "frUrun", kaydi);
                    return kaydi;
                }
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return 0;
            }
        }
        /// <summary>
        /// Saves an invoice header with its lines and returns the header Id, or 0 after an error.
        /// Both trg_ListCari_frFatura triggers stay off for the whole save. VT.CariListYenileTek
        /// then refreshes the account once after they are switched back on.
        /// </summary>
        public static int EkleFatura(SqlConnection con, frFatura t, List<frFaturaDetay> satirlar)
        {
            try
            {
                int fatId = 0;
                // For Tip 1, each line first sets its product's OzelFiyat1 to the line Fiyat and
                // OzelFiyat3 to the tax-inclusive unit price KdvliTutar / Miktar; for example, 118
                // over a quantity of 2 gives 59. These product updates run before the invoice is
                // written and are not undone if a later step fails.
                if (t.Tip == 1)
                {
                    foreach (var item in satirlar)
                    {
                        var fiyatKdvli = item.KdvliTutar / item.Miktar;
                        var exec = string.Format(@"update frUrun set OzelFiyat1 = {0} where Id = {1}
                                          update frUrun set OzelFiyat3 = {2} where Id = {3}",
                            Format.Dec(item.Fiyat),
                            item.UrunId,
                            Format.Dec(fiyatKdvli),
                            item.UrunId);
                        con.Execute(exec);
                    }
                }

                // Both triggers stay off through the header write, the line writes and the CariId
                // update. They are switched back on just before the single account refresh.
                VT.Exec(con, "ALTER TABLE frFatura DISABLE TRIGGER trg_ListCari_frFatura_Insert");
                VT.Exec(con, "ALTER TABLE frFatura DISABLE TRIGGER trg_ListCari_frFatura_Update");

                if (t.Id > 0)
                {
                    // The stored invoice is read before it is overwritten, so receipts still
                    // carrying its old SeriNo and SiraNo can be moved to the new pair within
                    // t.SubeId. If the invoice is not found, no receipt is changed.
                    var eskiFatura = VT.FaturaBilgi(con, t.Id);
                    if (eskiFatura != null)
                    {
                        var exsc = string.Format("update frFis set Seri = '{0}', Sira = '{1}' where Seri = '{2}' and Sira = '{3}' and SubeId = {4}", Kacis(t.SeriNo), Kacis(t.SiraNo), Kacis(eskiFatura.SeriNo), Kacis(eskiFatura.SiraNo), t.SubeId);
                        var res = con.Execute(exsc);
                    }

                    // fatId receives the affected-row count here, while this branch returns t.Id.
                    fatId = con.Execute(string.Format(@"UPDATE [dbo].[frFatura]
                                       SET [CariId] = {0}
                                          ,[Tip] ={1}
                                          ,[ToplamTutar] = {2}
                                          ,[Tarih] = '{3}'
                                          ,[SeriNo] = '{4}'
                                          ,[SiraNo] = '{5}'
                                          ,[VadeTarihi] = '{6}'
                                          ,[KdvDahil] = {7}
                                          ,[GecikmeIslet] = {8}
                                          ,[OlusturanId] = {9}
                                          ,[Iade] = {10}
                                          ,[EvrakTipi] = {11}
                                          ,[Sevk] = {12}
                                          ,[DipIsk] = {13}
                                          ,[SubeId] = {14}
                                          ,[Gon] = {15}
                                          ,[FaturaText] = '{16}'
                                          ,[Aciklama] = '{17}'
                                          ,[Elektronik] = {18}
                                          ,[GuidNo] = '{19}'
                                          ,[Zarf] = '{20}'
                                          ,[XmlYol] = '{21}'
                                          ,[PdfYol] = '{22}'
                                     WHERE Id = {23}",
                         t.CariId,
                         t.Tip,
                         Format.Dec(t.ToplamTutar),
                         t.Tarih.ToString("yyyy-MM-dd HH:mm:ss"),
                         Kacis(t.SeriNo),
                         Kacis(t.SiraNo),
                         t.VadeTarihi.ToString("yyyy-MM-dd"),
                         Format.Bit(t.KdvDahil),
                         Format.Bit(t.GecikmeIslet),
                         t.OlusturanId,
                         Format.Bit(t.Iade),
                         t.EvrakTipi,
                         Format.Bit(t.Sevk),
                         t.DipIsk,
                         t.SubeId,
                         Format.Bit(t.Gon),
                         Kacis(t.FaturaText),
                         Kacis(t.Aciklama),
                         Format.Bit(t.Elektronik),
                         Kacis(t.GuidNo),
                         Kacis(t.Zarf),
                         Kacis(t.XmlYol),
                         Kacis(t.PdfYol),
                         t.Id));
                    // Each line gets FaturaId set on the caller's object and is saved by
                    // EkleFaturaDetay: lines with an Id above zero are updated and the rest
                    // inserted. The returned line Ids are not used, and lines missing from
                    // satirlar are left as they are.
                    foreach (var item in satirlar)
                    {
                        item.FaturaId = t.Id;
                        var detId = EkleFaturaDetay(con, item);
                    }

                    var exscFatCari = string.Format("update frFatura set CariId = {0} where Id = {1}", t.CariId, t.Id);
                    var resFatCari = con.Execute(exscFatCari);
                    VT.Exec(con, "ALTER TABLE frFatura ENABLE TRIGGER trg_ListCari_frFatura_Insert");
                    VT.Exec(con, "ALTER TABLE frFatura ENABLE TRIGGER trg_ListCari_frFatura_Update");
                    VT.CariListYenileTek(con, t.CariId);

                    return t.Id;
                }
                else
                {
                    // Twenty-three arguments fill {0} to {22}. ToplamTutar is written with
                    // ToString and a comma-to-dot swap, while the update above uses Format.Dec.
                    var exsc = string.Format(@"INSERT INTO [dbo].[frFatura]
                                               ([CariId]
                                               ,[Tip]
                                               ,[ToplamTutar]
                                               ,[Tarih]
                                               ,[SeriNo]
                                               ,[SiraNo]
                                               ,[VadeTarihi]
                                               ,[KdvDahil]
                                               ,[GecikmeIslet]
                                               ,[OlusturanId]
                                               ,[Iade]
                                               ,[EvrakTipi]
                                               ,[Sevk]
                                               ,[DipIsk]
                                               ,[SubeId]
                                               ,[Gon]
                                               ,[FaturaText]
                                               ,[Aciklama]
                                               ,[Elektronik]
                                               ,[GuidNo]
                                               ,[Zarf]
                                               ,[XmlYol]
                                               ,[PdfYol])
                                         VALUES
                                               ({0}
                                               ,{1}
                                               ,{2}
                                               ,'{3}'
                                               ,'{4}'
                                               ,'{5}'
                                               ,'{6}'
                                               ,{7}
                                               ,{8}
                                               ,{9}
                                               ,{10}
                                               ,{11}
                                               ,{12}
                                               ,{13}
                                               ,{14}
                                               ,{15}
                                               ,'{16}'
                                               ,'{17}'
                                               ,{18}
                                               ,'{19}'
                                               ,'{20}'
                                               ,'{21}'
                                               ,'{22}'
                                               )
                                               select @@IDENTITY",
                         t.CariId,
                         t.Tip,
                         t.ToplamTutar.ToString().Replace(",", "."),
                         t.Tarih.ToString("yyyy-MM-dd HH:mm:ss"),
                         Kacis(t.SeriNo),
                         Kacis(t.SiraNo),
                         t.VadeTarihi.ToString("yyyy-MM-dd"),
                         Format.Bit(t.KdvDahil),
                         Format.Bit(t.GecikmeIslet),
                         t.OlusturanId,
                         Format.Bit(t.Iade),
                         t.EvrakTipi,
                         Format.Bit(t.Sevk),
                         t.DipIsk,
                         t.SubeId,
                         Format.Bit(t.Gon),
                         Kacis(t.FaturaText),
                         Kacis(t.Aciklama),
                         Format.Bit(t.Elektronik),
                         Kacis(t.GuidNo),
                         Kacis(t.Zarf),
                         Kacis(t.XmlYol),
                         Kacis(t.PdfYol));
                    // This is the @@IDENTITY of the new header. When it is 0 no lines are saved,
                    // yet the CariId update, trigger re-enable and refresh below still run.
                    fatId = con.Query<int>(exsc).FirstOrDefault();
                    if (fatId > 0)
                    {
                        foreach (var item in satirlar)
                        {
                            // Each line is copied into a new frFaturaDetay, so EkleFaturaDetay
                            // takes its insert path and FaturaId points at the new header. Fields
                            // not listed, such as RafId, keep their C# defaults, and the caller's
                            // objects are not changed.
                            var det = new frFaturaDetay
                            {
                                BirimId = item.BirimId,
                                FaturaId = fatId,
                                Fiyat = item.Fiyat,
                                Miktar = item.Miktar,
                                UrunId = item.UrunId,
                                Isk1 = item.Isk1,
                                Isk2 = item.Isk2,
                                Isk3 = item.Isk3,
                                TepsiBarkod = item.TepsiBarkod,
                                KoliBarkod = item.KoliBarkod,
                                Parca = item.Parca,
                                AlisFatId = item.AlisFatId,
                                KdvOran = item.KdvOran,
                                Aciklama = item.Aciklama,
                                DepoId = item.DepoId
                            };
                            EkleFaturaDetay(con, det);
                        }
                    }
                    var exscFatCari = string.Format("update frFatura set CariId = {0} where Id = {1}", t.CariId, fatId);
                    var resFatCari = con.Execute(exscFatCari);
                    VT.Exec(con, "ALTER TABLE frFatura ENABLE TRIGGER trg_ListCari_frFatura_Insert");
                    VT.Exec(con, "ALTER TABLE frFatura ENABLE TRIGGER trg_ListCari_frFatura_Update");
                    VT.CariListYenileTek(con, t.CariId);

                    return fatId;
                }
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return 0;
            }
        }

        public static int EkleFaturaTS(SqlConnection con, frFatura t, List<frFaturaDetay> satirlar)
        {
            try
            {
                int fatId = 0;
                var exsc = string.Format(@"INSERT INTO [dbo].[frFatura]
                                               ([CariId]
                                               ,[Tip]
                                               ,[ToplamTutar]
                                               ,[Tarih]
                                               ,[SeriNo]
                                               ,[SiraNo]
                                               ,[VadeTarihi]
                                               ,[KdvDahil]
                                               ,[GecikmeIslet]
                                               ,[OlusturanId]
                                               ,[Iade]
                                               ,[EvrakTipi]
                                               ,[Sevk]
                                               ,[DipIsk]
                                               ,[SubeId]
                                               ,[Gon]
                                               ,[FaturaText]
                                               ,[Aciklama]
                                               ,[Elektronik]
                                               ,[GuidNo]
                                               ,[Zarf]
                                               ,[XmlYol]
                                               ,[PdfYol])
                                         VALUES
                                               ({0}
                                               ,{1}
                                               ,{2}
                                               ,'{3}'
                                               ,'{4}'
                                               ,'{5}'
                                               ,'{6}'
                                               ,{7}
                                               ,{8}
                                               ,{9}
                                               ,{10}
                                               ,{11}
                                               ,{12}
                                               ,{13}
                                               ,{14}
                                               ,{15}
                                               ,'{16}'
                                               ,'{17}'
                                               ,{18}
                                               ,'{19}'
                                               ,'{20}'
                                               ,'{21}'
                                               ,'{22}'
                                               )
                                               select @@IDENTITY",
                     t.CariId,
                     t.Tip,
                     t.ToplamTutar.ToString().Replace(",", "."),
                     t.Tarih.ToString("yyyy-MM-dd HH:mm:ss"),
                     Kacis(t.SeriNo),
                     Kacis(t.SiraNo),
                     t.VadeTarihi.ToString("yyyy-MM-dd"),
                     Format.Bit(t.KdvDahil),
                     Format.Bit(t.GecikmeIslet),
                     t.OlusturanId,
                     Format.Bit(t.Iade),
                     t.EvrakTipi,
                     Format.Bit(t.Sevk),
                     t.DipIsk,
                     t.SubeId,
                     Format.Bit(t.Gon),
                     Kacis(t.FaturaText),
                     Kacis(t.Aciklama),
                     Format.Bit(t.Elektronik),
                     Kacis(t.GuidNo),
                     Kacis(t.Zarf),
                     Kacis(t.XmlYol),
                     Kacis(t.PdfYol));
                fatId = con.Query<int>(exsc).FirstOrDefault();
                if (fatId > 0)
                {
                    foreach (var item in satirlar)
                    {
                        // The copy leaves Aciklama, DepoId and RafId at their C# defaults, because
                        // only the listed fields are taken from each input line.
                        var det = new frFaturaDetay
                        {
                            BirimId = item.BirimId,
                            FaturaId = fatId,
                            Fiyat = item.Fiyat,
                            Miktar = item.Miktar,
                            UrunId = item.UrunId,
                            Isk1 = item.Isk1,
                            Isk2 = item.Isk2,
                            Isk3 = item.Isk3,
                            TepsiBarkod = item.TepsiBarkod,
                            KoliBarkod = item.KoliBarkod,
                            Parca = item.Parca,
                            AlisFatId = item.AlisFatId,
                            KdvOran = item.KdvOran
                        };
                        EkleFaturaDetay(con, det);
                    }
                }

                return fatId;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return 0;
            }
        }

        /// <summary>
        /// Sends every field, Id included, to the stored procedure iu_frSevkiyat as named
        /// parameters and returns the first int of its first result row. It returns 0 when the
        /// procedure returns no row or the call fails.
        /// </summary>
        public static int EkleSevkiyat(SqlConnection con, frSevkiyat t)
        {
            try
            {
                int id = 0;
                var parameters = new
                {
                    Id = t.Id,
                    Tarih = t.Tarih,
                    CariId = t.CariId,
                    PlasiyerId = t.PlasiyerId,
                    ServisId = t.ServisId,
                    UrunId = t.UrunId,
                    KdvDurumu = t.KdvDurumu,
                    Fiyat = t.Fiyat,
                    Miktar = t.Miktar,
                    Iade = t.Iade,
                    Tahsilat = t.Tahsilat,
                    IrsaliyeSeri = t.IrsaliyeSeri,
                    IrsaliyeSira = t.IrsaliyeSira,
                    FaturaSeri = t.FaturaSeri,
                    FaturaSira = t.FaturaSira,
                    CekTahsilat = t.CekTahsilat,
                    BankaTahsilat = t.BankaTahsilat,
                    SubeId = t.SubeId

                };

                id = con.Query<int>("iu_frSevkiyat", parameters, commandTimeout: int.MaxValue, commandType: CommandType.StoredProcedure).FirstOrDefault();

                return id;

            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return 0;
            }

        }

        /// <summary>
        /// Upserts one invoice line, with text through Format.Str and amounts through Format.Dec.
        /// It is called for each line by EkleFatura and EkleFaturaTS, and returns t.Id on update
        /// and the SCOPE_IDENTITY key on insert.
        /// </summary>
        public static int EkleFaturaDetay(SqlConnection con, frFaturaDetay t)
        {
            try
            {
                int kaydi = 0;

                if (t.Id > 0)
                {
                    // Seventeen arguments fill {0} to {16}. TepsiBarkod and KoliBarkod go through
                    // Format.Str and are placed without quotes.
                    var exsc = string.Format(@"UPDATE [dbo].[frFaturaDetay]
                                       SET [FaturaId] = {0}
                                          ,[UrunId] = {1}
                                          ,[Fiyat] = {2}
                                          ,[BirimId] = {3}
                                          ,[Miktar] = {4}
                                          ,[Aciklama] = {5}
                                          ,[DepoId] = {6}
                                          ,[RafId] = {7}
                                          ,[Isk1] = {8}
                                          ,[Isk2] = {9}
                                          ,[Isk3] = {10}
                                          ,[TepsiBarkod] = {11}
                                          ,[KoliBarkod] = {12}
                                          ,[Parca] = {13}
                                          ,[AlisFatId] = {14}
                                          ,[KdvOran] = {15}
                                     WHERE Id = {16}",
                         t.FaturaId,
                         t.UrunId,
                         Format.Dec(t.Fiyat),
                     t.BirimId,
                     Format.Dec(t.Miktar),
                     Format.Str(t.Aciklama),
                     t.DepoId,
                     t.RafId,
                         Format.Dec(t.Isk1),
                         Format.Dec(t.Isk2),
                         Format.Dec(t.Isk3),
                         Format.Str(t.TepsiBarkod),
                         Format.Str(t.KoliBarkod),
                         t.Parca,
                         t.AlisFatId,
                         t.KdvOran,

                         t.Id);
                    kaydi = con.Execute(exsc);
                    return t.Id;
                }
                else
                {
                    var exsc = string.Format(@"INSERT INTO [dbo].[frFaturaDetay]
                                                   ([FaturaId]
                                                   ,[UrunId]
                                                   ,[Fiyat]
                                                   ,[BirimId]
                                                   ,[Miktar]
                                                   ,[Aciklama]
                                                   ,[DepoId]
                                                   ,[RafId]
                                                   ,[Isk1]
                                                   ,[Isk2]
                                                   ,[Isk3]
                                                   ,[TepsiBarkod]
                                                   ,[KoliBarkod]
                                                   ,[Parca]
                                                   ,[AlisFatId]
                                                   ,[KdvOran])
                                             VALUES
                                                   ({0}
                                                   ,{1}
                                                   ,{2}
                                                   ,{3}
                                                   ,{4}
                                                   ,{5}
                                                   ,{6}
                                                   ,{7}
                                                   ,{8}
                                                   ,{9}
                                                   ,{10}
                                                   ,{11}
                                                   ,{12}
                                                   ,{13}
                                                   ,{14}
                                                   ,{15}
                                                    )
                                               select SCOPE_IDENTITY()",
                         t.FaturaId,
                         t.UrunId,
                         Format.Dec(t.Fiyat),
                         t.BirimId,
                         Format.Dec(t.Miktar),
                         Format.Str(t.Aciklama),
                         t.DepoId,
                         t.RafId,
                         Format.Dec(t.Isk1),
                         Format.Dec(t.Isk2),
                         Format.Dec(t.Isk3),
                         Format.Str(t.TepsiBarkod),
                         Format.Str(t.KoliBarkod),
                         t.Parca,
                         t.AlisFatId,
                         t.KdvOran);
                    kaydi = con.Query<int>(exsc).FirstOrDefault();
                    return kaydi;
                }


            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return 0;
            }
        }





        /// <summary>
        /// Saves a currency and its rate (the constants screen); returns its Id.
        /// </summary>
        public static int EkleDoviz(SqlConnection con, frDoviz t)
        {
            try
            {
                // Unlike the rest of the class, values travel as Dapper parameters, so no escaping
                // or decimal formatting is done here. A null Simge is stored as an empty string.
                if (t.Id > 0)
                {
                    con.Execute("update frDoviz set Tipi = @Tipi, Kur = @Kur, Aktif = @Aktif, SiraNo = @SiraNo, VarsayilanKur = @VarsayilanKur, Simge = @Simge where Id = @Id",
                        new { t.Tipi, t.Kur, t.Aktif, t.SiraNo, t.VarsayilanKur, Simge = t.Simge ?? "", t.Id });
                    return t.Id;
                }
                // A new currency always starts with Aktif 1 and VarsayilanKur 0. cast(... as int)
                // turns the identity value into an int before Query<int> reads it, and
                // FirstOrDefault gives 0 if no row returns.
                return con.Query<int>("insert into frDoviz (Tipi, Kur, Aktif, SiraNo, VarsayilanKur, Simge) values (@Tipi, @Kur, 1, @SiraNo, 0, @Simge) select cast(scope_identity() as int)",
                    new { t.Tipi, t.Kur, t.SiraNo, Simge = t.Simge ?? "" }).FirstOrDefault();
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return 0;
            }
        }
    }


}
