/*
 * Writes three kinds of row with SQL run through Dapper on the SqlConnection passed in. KasaDevir
 * and AcilisBakiye look up an existing row by a key, then update the first match or insert a row
 * when none is found. SmsLog chooses by the Id already on its argument. Inserts end with SELECT
 * SCOPE_IDENTITY() so the new identity comes back in the same batch. Every method catches any
 * exception, hands it to Log.Yzdb with the class and method names, and returns 0.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Data.SqlClient;
using Dapper;
namespace Lib
{
    public class EU
    {
        /// <summary>
        /// Matches frKasaDevir on trh's date text (yyyy-MM-dd) and t.SubeId, but stores t.Tarih
        /// with its time of day, so trh only picks the row. Returns the new identity after an
        /// insert and t.Id after an update.
        /// </summary>
        public static int KasaDevir(SqlConnection con, frKasaDevir t, DateTime trh)
        {
            try
            {
                var q = $"select * from frKasaDevir where Tarih = '{trh.ToString("yyyy-MM-dd")}' and SubeId = {t.SubeId}";
                // Null here means no row for that day and branch, which leads to the insert.
                frKasaDevir kd = con.Query<frKasaDevir>(q).FirstOrDefault();
                if (kd == null)
                {
                    var sql = $@"INSERT INTO [dbo].[frKasaDevir]
                                       ([Tarih]
                                       ,[NakitGelir]
                                       ,[NakitGider]
                                       ,[BankaGelir]
                                       ,[BankaGider]
                                       ,[SubeId])
                                 VALUES
                                       ('{t.Tarih.ToString("yyyy-MM-dd HH:mm:ss")}'
                                       ,{t.NakitGelir.Dec()}
                                       ,{t.NakitGider.Dec()}
                                       ,{t.BankaGelir.Dec()}
                                       ,{t.BankaGider.Dec()}
                                       ,{t.SubeId}
                                        ) SELECT SCOPE_IDENTITY()";
                    // Query<int> reads the SCOPE_IDENTITY value; FirstOrDefault gives 0 if nothing
                    // comes back.
                    int id = con.Query<int>(sql).FirstOrDefault();
                    return id;
                }
                else
                {
                    // The row is addressed by kd.Id from the lookup, and every column, SubeId
                    // included, is overwritten from t.
                    var sql = $@"UPDATE [dbo].[frKasaDevir]
                                   SET [Tarih] = '{t.Tarih.ToString("yyyy-MM-dd HH:mm:ss")}'
                                      ,[NakitGelir] = {t.NakitGelir.Dec()}
                                      ,[NakitGider] = {t.NakitGider.Dec()}
                                      ,[BankaGelir] = {t.BankaGelir.Dec()}
                                      ,[BankaGider] = {t.BankaGider.Dec()}
                                      ,[SubeId] = {t.SubeId}
                                 WHERE Id = {kd.Id}";
                    int result = con.Execute(sql);
                    return t.Id;
                }
            }
            catch (Exception e)
            {
                // MethodBase.GetCurrentMethod() supplies EU and the method name, so the log entry
                // names its source without hard-coded text.
                Log.Yzdb(con, e, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return 0;
            }
        }

        /// <summary>
        /// Updates the first frAcilisBakiye row for the CariId and SubeId pair by its Id, or
        /// inserts one when none exists. Returns the new identity, the existing row's Id, or 0 on
        /// any exception.
        /// </summary>
        public static int AcilisBakiye(SqlConnection con, int subeId, int cariId, decimal acilisBorc, decimal acilisAlacak)
        {
            try
            {
                // Both amounts are stored as magnitudes: -250.50 becomes 250.50 and 0 stays 0, so
                // the sign never moves an amount between AcilisBorc and AcilisAlacak.
                if (acilisBorc < 0)
                {
                    acilisBorc *= -1;
                }
                if (acilisAlacak < 0)
                {
                    acilisAlacak *= -1;
                }

                var q = $"select * from frAcilisBakiye where CariId = {cariId} and SubeId = {subeId}";
                frAcilisBakiye ab = con.Query<frAcilisBakiye>(q).FirstOrDefault();
                if (ab == null)
                {
                    var sql = $@"INSERT INTO [dbo].[frAcilisBakiye]
                                   ([SubeId]
                                   ,[CariId]
                                   ,[AcilisBorc]
                                   ,[AcilisAlacak])
                             VALUES
                                   ({subeId}
                                   ,{cariId}
                                   ,{acilisBorc.Dec()}
                                   ,{acilisAlacak.Dec()}
                                                ) SELECT SCOPE_IDENTITY()";
                    // The insert sits between VT.Exec calls whose ALTER TABLE statements disable
                    // and then re-enable trg_ListCari_frAcilisBakiye_Insert, and
                    // VT.CariListYenileTek is called for cariId afterwards. Keep the disable
                    // before the insert and the enable after it.
                    VT.Exec(con, "ALTER TABLE frAcilisBakiye DISABLE TRIGGER trg_ListCari_frAcilisBakiye_Insert");
                    int result = con.Query<int>(sql).FirstOrDefault();
                    VT.Exec(con, "ALTER TABLE frAcilisBakiye ENABLE TRIGGER trg_ListCari_frAcilisBakiye_Insert");
                    VT.CariListYenileTek(con, cariId);
                    return result;
                }
                else
                {
                    var sql = $@"UPDATE [dbo].[frAcilisBakiye]
                                   SET [SubeId] = {subeId}
                                      ,[CariId] = {cariId}
                                      ,[AcilisBorc] = {acilisBorc.Dec()}
                                      ,[AcilisAlacak] = {acilisAlacak.Dec()}
                                 WHERE Id = {ab.Id}";
                    // Same wrapping as the insert, this time around the _Update trigger.
                    VT.Exec(con, "ALTER TABLE frAcilisBakiye DISABLE TRIGGER trg_ListCari_frAcilisBakiye_Update");
                    int result = con.Execute(sql);
                    VT.Exec(con, "ALTER TABLE frAcilisBakiye ENABLE TRIGGER trg_ListCari_frAcilisBakiye_Update");
                    VT.CariListYenileTek(con, cariId);
                    return ab.Id;
                }
            }
            catch (Exception e)
            {
                Log.Yzdb(con, e, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return 0;
            }
        }

        /// <summary>
        /// A t.Id above 0 updates that row and returns t.Id, even when no row has that Id; 0 or
        /// less inserts a row and returns the new identity. Values go in as Dapper parameters. A
        /// null t.Mesaj throws inside the try, so it is logged and the method gives 0.
        /// </summary>
        public static int SmsLog(SqlConnection con, frSmsLog t)
        {
            try
            {
                if (t.Id > 0)
                {
                    var sql = @"UPDATE [dbo].[frSmsLog]
                               SET [Tarih] = @Tarih
                                  ,[CariId] = @CariId
                                  ,[Telefon] = @Telefon
                                  ,[Mesaj] = @Mesaj
                                  ,[Iletildi] = @Iletildi
                                  ,[KullaniciId] = @KullaniciId
                                  ,[SmsKimlik] = @SmsKimlik
                                  ,[Tipi] = @Tipi
                                     WHERE Id = @Id";
                    // Null Telefon, SmsKimlik and Tipi are sent as empty strings, Tarih as
                    // yyyy-MM-dd HH:mm:ss text, and Mesaj without single quotes, so it's becomes
                    // its. The insert below applies the same rules.
                    int result = con.Execute(sql, new
                    {
                        Tarih = t.Tarih.ToString("yyyy-MM-dd HH:mm:ss"),
                        CariId = t.CariId,
                        Telefon = t.Telefon ?? "",
                        Mesaj = t.Mesaj.Replace("'", ""),
                        Iletildi = t.Iletildi,
                        KullaniciId = t.KullaniciId,
                        SmsKimlik = t.SmsKimlik ?? "",
                        Tipi = t.Tipi ?? "",
                        Id = t.Id
                    });
                    return t.Id;
                }
                else
                {
                    var sql = @"INSERT INTO [dbo].[frSmsLog]
                                               ([Tarih]
                                               ,[CariId]
                                               ,[Telefon]
                                               ,[Mesaj]
                                               ,[Iletildi]
                                               ,[KullaniciId]
                                               ,[SmsKimlik]
                                               ,[Tipi])
                                         VALUES
                                               (@Tarih
                                               ,@CariId
                                               ,@Telefon
                                               ,@Mesaj
                                               ,@Iletildi
                                               ,@KullaniciId
                                               ,@SmsKimlik
                                               ,@Tipi
                                                )
                                                    SELECT SCOPE_IDENTITY()";
                    int result = con.Query<int>(sql, new
                    {
                        Tarih = t.Tarih.ToString("yyyy-MM-dd HH:mm:ss"),
                        CariId = t.CariId,
                        Telefon = t.Telefon ?? "",
                        Mesaj = t.Mesaj.Replace("'", ""),
                        Iletildi = t.Iletildi,
                        KullaniciId = t.KullaniciId,
                        SmsKimlik = t.SmsKimlik ?? "",
                        Tipi = t.Tipi ?? ""
                    }).FirstOrDefault();
                    return result;
                }
            }
            catch (Exception e)
            {
                Log.Yzdb(con, e, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return 0;
            }
        }
    }
}
