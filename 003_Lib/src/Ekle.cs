/*
 * Saves single records to SQL Server tables through Dapper over a caller-supplied SqlConnection,
 * with one static method per table that takes an entity and returns an int Id. Most methods are
 * Id-keyed upserts: a positive t.Id runs an UPDATE and returns t.Id, otherwise an INSERT runs in
 * the same batch as SELECT SCOPE_IDENTITY() and the new identity is returned. Others only insert,
 * and a few first look for an existing row by a key column and then skip it or reuse its Id.
 * Values mostly reach the SQL text through string.Format and the Format or Genel helpers, while a
 * handful of methods bind Dapper parameters instead. Every method catches all exceptions and
 * returns 0, so 0 covers a failure, an empty result and a skipped duplicate alike.
 */
using Dapper;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;

namespace Lib
{
    /// <summary>
    /// Static-only class with no fields, so each call depends on its arguments alone, except
    /// KullaniciLog, which also reads the static Login.Kullanicim and Ayar.SubeId. The save methods
    /// do not call each other, apart from Cari calling KullaniciLog.
    /// </summary>
    public class Ekle
    {
        /// <summary>
        /// Inserts one row into frYKSLog and returns its new identity. A record that already
        /// carries a positive Id is treated as saved and its Id is returned with no database round
        /// trip, so this method never updates a row. Any exception is swallowed without logging and
        /// yields 0.
        /// </summary>
        public static int YKSLog(SqlConnection con, frYKSLog t)
        {
            try
            {
                // This guard makes a second call with the same object harmless once its Id has
                // been set to the value returned earlier: the Id comes back and no duplicate row
                // is inserted.
                if (t.Id > 0)
                {
                    return t.Id;
                }

                // Twelve placeholders fill twelve columns in the listed order. FirmaId is passed
                // as a plain number, while every other value goes through a Format helper (Trh for
                // the date, Dec for the four amounts, Str for the texts) whose output is placed
                // into the statement exactly as returned. Adding a column means extending both
                // lists and keeping each {n} aligned with the argument at the same position.
                string sql = string.Format(@"INSERT INTO [dbo].[frYKSLog]
                                                   ([Tarih]
                                                   ,[Model]
                                                   ,[Nakit]
                                                   ,[Kart]
                                                   ,[Iskonto]
                                                   ,[AlinanNakit]
                                                   ,[Istek]
                                                   ,[Md5]
                                                   ,[Satirlar]
                                                   ,[ProgramAdi]
                                                   ,[FirmaId]
                                                   ,[DataAdi])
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
                                                    ) SELECT SCOPE_IDENTITY()",
                                                    Format.Trh(t.Tarih), Format.Str(t.Model), Format.Dec(t.Nakit), Format.Dec(t.Kart),
                Format.Dec(t.Iskonto), Format.Dec(t.AlinanNakit), Format.Str(t.Istek), Format.Str(t.Md5),
                Format.Str(t.Satirlar), Format.Str(t.ProgramAdi), t.FirmaId, Format.Str(t.DataAdi));

                // SELECT SCOPE_IDENTITY() runs in the same batch and scope as the INSERT, so the
                // single value read here is the identity created by this statement and not one
                // produced by another session or by a trigger. FirstOrDefault turns an empty
                // result into 0.
                int s = con.Query<int>(sql).FirstOrDefault();
                return s;
            }
            catch (Exception)
            {
                // No logging here, so a failed insert is visible to the caller only as the 0
                // return.
                return 0;
            }
        }

        /// <summary>
        /// Inserts a caller row in which only FirmaId and Telefon come from t; Aktif starts at 1,
        /// Alindi at 0 and Tarih is the server clock from GETDATE(), so any Tarih set on t is
        /// ignored. Like YKSLog, it returns an existing positive Id unchanged and turns errors into
        /// an unlogged 0.
        /// </summary>
        public static int AndroidCallerLog(SqlConnection con, frAndroidCallerLog t)
        {
            try
            {
                if (t.Id > 0)
                {
                    return t.Id;
                }

                // Only two placeholders vary; the three literal values are the same for every row
                // this method writes, so {0} is FirmaId and {1} the formatted phone text.
                string sql = string.Format(@"INSERT INTO [dbo].[frAndroidCallerLog]
                                                   ([Aktif]
                                                   ,[Tarih]
                                                   ,[FirmaId]
                                                   ,[Telefon]
                                                   ,[Alindi])
                                             VALUES
                                                   (1
                                                   ,GETDATE()
                                                   ,{0}
                                                   ,{1}
                                                   ,0
                                                   ) SELECT SCOPE_IDENTITY()",
                                                   t.FirmaId, Format.Str(t.Telefon));

                // Returns the identity of the new row, or 0 when the batch yields no row.
                int s = con.Query<int>(sql).FirstOrDefault();
                return s;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// Saves a lcMusteri row as an upsert keyed on Id: a positive Id rewrites the eight data
        /// columns of that row, anything else inserts a new active row. Failures are written
        /// through Log.LcYaz, the logger this file uses for the lc tables and the hardware
        /// snapshot, rather than Log.Yzdb.
        /// </summary>
        public static int LcMusteri(SqlConnection con, lcMusteri t)
        {
            try
            {
                if (t.Id > 0)
                {
                    // The UPDATE writes Aktif and KayitTarihi from t, so a caller that loaded the
                    // row, changed one field and saved it back keeps those values, while one that
                    // builds a fresh object overwrites them with whatever t holds. Placeholders
                    // {0} to {7} are the data columns and {8} is the Id in the WHERE clause.
                    string sql = string.Format(@"UPDATE [dbo].[lcMusteri]
                                       SET [Aktif] = {0}
                                          ,[BayiId] = {1}
                                          ,[KayitTarihi] = {2}
                                          ,[FirmaAdi] = {3}
                                          ,[Yetkili] = {4}
                                          ,[Telefon] = {5}
                                          ,[Sehir] = {6}
                                          ,[Adres] = {7}
                                 WHERE Id = {8}", Format.Bit(t.Aktif), t.BayiId, Format.Trh(t.KayitTarihi), Format.Str(t.FirmaAdi),
                  Format.Str(t.Yetkili), Format.Str(t.Telefon), Format.Str(t.Sehir), Format.Str(t.Adres), t.Id);

                    // The affected-row count is not inspected; t.Id is returned whether zero or
                    // one row matched the WHERE clause.
                    int result = con.Execute(sql);
                    return t.Id;
                }

                // The insert differs from the update: Aktif is the literal 1 and KayitTarihi is
                // GETDATE(), so t.Aktif and t.KayitTarihi are ignored for new rows. Because those
                // two columns take no argument, the placeholders renumber from {0} at BayiId and
                // end at {5} for Adres.
                string sql2 = string.Format(@"INSERT INTO [dbo].[lcMusteri]
                                                   ([Aktif]
                                                   ,[BayiId]
                                                   ,[KayitTarihi]
                                                   ,[FirmaAdi]
                                                   ,[Yetkili]
                                                   ,[Telefon]
                                                   ,[Sehir]
                                                   ,[Adres])
                                             VALUES
                                                   (1
                                                   ,{0}
                                                   ,GETDATE()
                                                   ,{1}
                                                   ,{2}
                                                   ,{3}
                                                   ,{4}
                                                   ,{5}
                                                   ) SELECT SCOPE_IDENTITY()",
                  t.BayiId, Format.Str(t.FirmaAdi), Format.Str(t.Yetkili),Format.Str(t.Telefon),Format.Str(t.Sehir), Format.Str(t.Adres)
                  );

                // Returns the new identity; 0 here can also mean the catch below ran.
                int s2 = con.Query<int>(sql2).FirstOrDefault();
                return s2;
            }
            catch (Exception ex)
            {
                // The logger receives the exception plus the declaring type name and method name
                // read by reflection, which here are Ekle and LcMusteri, followed by an empty text
                // and two zeros. The same call shape is used by every LcYaz site in this file.
                Log.LcYaz(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "", 0, 0);
                return 0;
            }
        }

        /// <summary>
        /// Inserts one hardware snapshot row of thirty columns and returns its identity. There is
        /// no Id check and no lookup, so every call adds a new row, even when all thirty values
        /// match an existing one.
        /// </summary>
        public static int LisansDonanim(SqlConnection con, frLisansDonanim t)
        {
            try
            {
                // Of the thirty values only ApiFirmaId and LisansId go in as raw numbers and Tarih
                // goes through Format.Trh; the other twenty-seven pass through Format.Str,
                // including counts and sizes such as CPUCekirdek, RAMMiktar and HDDBoyut.
                // Placeholders run {0} to {29} in column order, with ApiFirmaId at {19}, Tarih at
                // {20} and LisansId at {26}.
                string sql = string.Format(@"INSERT INTO [dbo].[frLisansDonanim]
                           ([CPUAdi]
                           ,[CPUCekirdek]
                           ,[CPUId]
                           ,[RAMMiktar]
                           ,[RAMUretici]
                           ,[HDDModel]
                           ,[HDDBoyut]
                           ,[HDDTuru]
                           ,[HDDSeri]
                           ,[GPUAdi]
                           ,[GPUMiktar]
                           ,[MAINUretici]
                           ,[MAINModel]
                           ,[MAINSeri]
                           ,[OSModel]
                           ,[OSSurum]
                           ,[BIOSSeri]
                           ,[MACAdres]
                           ,[WINUUID]
                           ,[ApiFirmaId]
                           ,[Tarih]
                           ,[SqlData]
                           ,[PcAdi]
                           ,[PcKullanici]
                           ,[SqlYol]
                           ,[LisansNo]
                           ,[LisansId]
                           ,[WelnezaKod]
                           ,[Bayi]
                           ,[CSerial]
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
                           )
                    SELECT SCOPE_IDENTITY()",
                Format.Str(t.CPUAdi), Format.Str(t.CPUCekirdek), Format.Str(t.CPUId), Format.Str(t.RAMMiktar), Format.Str(t.RAMUretici), Format.Str(t.HDDModel), Format.Str(t.HDDBoyut), Format.Str(t.HDDTuru), Format.Str(t.HDDSeri), Format.Str(t.GPUAdi), Format.Str(t.GPUMiktar), Format.Str(t.MAINUretici), Format.Str(t.MAINModel), Format.Str(t.MAINSeri), Format.Str(t.OSModel), Format.Str(t.OSSurum), Format.Str(t.BIOSSeri), Format.Str(t.MACAdres), Format.Str(t.WINUUID), t.ApiFirmaId, Format.Trh(t.Tarih), Format.Str(t.SqlData), Format.Str(t.PcAdi), Format.Str(t.PcKullanici), Format.Str(t.SqlYol), Format.Str(t.LisansNo), t.LisansId, Format.Str(t.WelnezaKod), Format.Str(t.Bayi), Format.Str(t.CSerial)
                );
                // Returns the new identity, or 0 for an empty result.
                int sonuc = con.Query<int>(sql).FirstOrDefault();
                return sonuc;
            }
            catch (Exception ex)
            {
                // Failures are logged through Log.LcYaz with this method's name before 0 is
                // returned.
                Log.LcYaz(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "", 0, 0);
                return 0;
            }
        }

        /// <summary>
        /// Upsert for a two-column table: a positive Id updates Aktif and Ad, otherwise a new row
        /// is inserted with Aktif fixed at 1 and only Ad taken from t. Errors are reported through
        /// Log.Yzdb, which takes two arguments fewer than the LcYaz calls above.
        /// </summary>
        public static int IptalSebep(SqlConnection con, frIptalSebep t)
        {
            try
            {

                if (t.Id > 0)
                {

                    // Both columns are rewritten from t, so deactivating a row is done through
                    // this branch with t.Aktif set accordingly.
                    string sql = string.Format(@"UPDATE [dbo].[frIptalSebep]
                                           SET [Aktif] = {0}
                                              ,[Ad] = {1}
                                     WHERE Id = {2}", Format.Bit(t.Aktif), Format.Str(t.Ad), t.Id);

                    // Returns t.Id even when the WHERE clause matched nothing, so callers cannot
                    // use the result to detect a missing row.
                    int result = con.Execute(sql);
                    return t.Id;
                }

                // With Aktif a literal, the only placeholder is {0} for Ad; a new row cannot be
                // created inactive through this method.
                string sql2 = string.Format(@"INSERT INTO [dbo].[frIptalSebep]
                                                   ([Aktif]
                                                   ,[Ad])
                                             VALUES
                                                   (1
                                                   ,{0}
                                                   ) SELECT SCOPE_IDENTITY()",
                  Format.Str(t.Ad));

                // The identity of the new row, or 0 for an empty result.
                int s2 = con.Query<int>(sql2).FirstOrDefault();
                return s2;
            }
            catch (Exception ex)
            {
                // Logs the exception with type name Ekle and this method's name, then the method
                // returns 0.
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return 0;
            }
        }

        /// <summary>
        /// The same two-column upsert as IptalSebep, written against frIkramSebep; the two methods
        /// are separate copies, so a column change in one table must be made in its own method.
        /// </summary>
        public static int IkramSebep(SqlConnection con, frIkramSebep t)
        {
            try
            {

                if (t.Id > 0)
                {

                    // Placeholders {0} and {1} are Aktif and Ad; {2} is the row Id in the WHERE
                    // clause.
                    string sql = string.Format(@"UPDATE [dbo].[frIkramSebep]
                                           SET [Aktif] = {0}
                                              ,[Ad] = {1}
                                     WHERE Id = {2}", Format.Bit(t.Aktif), Format.Str(t.Ad), t.Id);

                    // The result count is unused; t.Id is returned regardless of how many rows
                    // changed.
                    int result = con.Execute(sql);
                    return t.Id;
                }

                // New rows always start with Aktif 1 and take only Ad from t.
                string sql2 = string.Format(@"INSERT INTO [dbo].[frIkramSebep]
                                                   ([Aktif]
                                                   ,[Ad])
                                             VALUES
                                                   (1
                                                   ,{0}
                                                   ) SELECT SCOPE_IDENTITY()",
              Format.Str(t.Ad));

                // Returns the new identity, or 0 for an empty result.
                int s2 = con.Query<int>(sql2).FirstOrDefault();
                return s2;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return 0;
            }
        }



        /// <summary>
        /// Upserts a frYeniIskonto row keyed on Id. FisNo, KullaniciId, Oran and SubeId go in as
        /// raw numbers and Tutar through Format.Dec; Tarih is taken from t on update but replaced
        /// by GETDATE() on insert.
        /// </summary>
        public static int YeniIskonto(SqlConnection con, frYeniIskonto t)
        {
            try
            {

                if (t.Id > 0)
                {

                    // Oran is formatted by string.Format itself rather than by a Format helper, so
                    // its SQL text is the default string conversion of its value, while Tutar
                    // beside it goes through Format.Dec.
                    string sql = string.Format(@"UPDATE [dbo].[frYeniIskonto]
                                           SET [FisNo] = {0}
                                              ,[KullaniciId] = {1}
                                              ,[Tarih] = {2}
                                              ,[Tutar] = {3}
                                              ,[Oran] = {4}
                                              ,[SubeId] = {5}
                                     WHERE Id = {6}", t.FisNo, t.KullaniciId, Format.Trh(t.Tarih), Format.Dec(t.Tutar), t.Oran, t.SubeId, t.Id);

                    // The affected-row count is not checked; t.Id comes back either way.
                    int result = con.Execute(sql);
                    return t.Id;
                }

                // Six columns but five placeholders: Tarih is the literal GETDATE(), so {2}, {3}
                // and {4} map to Tutar, Oran and SubeId.
                string sql2 = string.Format(@"INSERT INTO [dbo].[frYeniIskonto]
                                                   ([FisNo]
                                                   ,[KullaniciId]
                                                   ,[Tarih]
                                                   ,[Tutar]
                                                   ,[Oran]
                                                   ,[SubeId])
                                             VALUES
                                                   ({0}
                                                   ,{1}
                                                   ,GETDATE()
                                                   ,{2}
                                                   ,{3}
                                                   ,{4}
                                                   ) SELECT SCOPE_IDENTITY()",
             t.FisNo, t.KullaniciId, Format.Dec(t.Tutar), t.Oran, t.SubeId);

                // Returns the new identity, or 0 for an empty result.
                int s2 = con.Query<int>(sql2).FirstOrDefault();
                return s2;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return 0;
            }
        }

        /// <summary>
        /// Upserts a terminal row linked to a customer through MusteriId. New rows start with Aktif
        /// 1, the update branch writes Aktif from t, and both branches report failures through
        /// Log.LcYaz.
        /// </summary>
        public static int LcTerminal(SqlConnection con, lcTerminal t)
        {
            try
            {

                if (t.Id > 0)
                {

                    // Property and column names differ in one place: t.LocalIp feeds the LocalIP
                    // column. Placeholders {0} to {8} are the data columns and {9} is the Id.
                    string sql = string.Format(@"UPDATE [dbo].[lcTerminal]
                                               SET [Aktif] = {0}
                                                  ,[MusteriId] = {1}
                                                  ,[Ad] = {2}
                                                  ,[IslemciNo] = {3}
                                                  ,[AnakartNo] = {4}
                                                  ,[HddNo] = {5}
                                                  ,[Anydesk] = {6}
                                                  ,[LocalIP] = {7}
                                                  ,[Aciklama] = {8}
                                 WHERE Id = {9}", Format.Bit(t.Aktif), t.MusteriId, Format.Str(t.Ad), Format.Str(t.IslemciNo), Format.Str(t.AnakartNo),
                                 Format.Str(t.HddNo), Format.Str(t.Anydesk), Format.Str(t.LocalIp), Format.Str(t.Aciklama), t.Id);

                    // The count of updated rows is discarded and t.Id is returned.
                    int result = con.Execute(sql);
                    return t.Id;
                }

                // With Aktif a literal, the eight placeholders start at MusteriId as {0} and end
                // at Aciklama as {7}.
                string sql2 = string.Format(@"INSERT INTO [dbo].[lcTerminal]
                                                   ([Aktif]
                                                   ,[MusteriId]
                                                   ,[Ad]
                                                   ,[IslemciNo]
                                                   ,[AnakartNo]
                                                   ,[HddNo]
                                                   ,[Anydesk]
                                                   ,[LocalIP]
                                                   ,[Aciklama])
                                             VALUES
                                                   (1
                                                   ,{0}
                                                   ,{1}
                                                   ,{2}
                                                   ,{3}
                                                   ,{4}
                                                   ,{5}
                                                   ,{6}
                                                   ,{7}
                                                   ) SELECT SCOPE_IDENTITY()",
                  t.MusteriId, Format.Str(t.Ad), Format.Str(t.IslemciNo), Format.Str(t.AnakartNo),Format.Str(t.HddNo), Format.Str(t.Anydesk), Format.Str(t.LocalIp), Format.Str(t.Aciklama)
                  );

                // Returns the new identity, or 0 for an empty result.
                int s2 = con.Query<int>(sql2).FirstOrDefault();
                return s2;
            }
            catch (Exception ex)
            {
                Log.LcYaz(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "", 0, 0);
                return 0;
            }
        }

        /// <summary>
        /// Upserts a licence row tied to a terminal through TerminalId. Unlike the customer and
        /// terminal inserts, both dates, VerilenTarih and BitisTarihi, come from t on insert as
        /// well as on update; only Aktif is fixed at 1 for new rows.
        /// </summary>
        public static int LcLisans(SqlConnection con, lcLisans t)
        {
            try
            {
                if (t.Id > 0)
                {
                    // Tipi is passed as a raw value while IlkNumara goes through Format.Str, so
                    // each must stay matched to its column's SQL type; {6} is the Id in the WHERE
                    // clause.
                    string sql = string.Format(@"UPDATE [dbo].[lcLisans]
                                           SET [Aktif] = {0}
                                              ,[VerilenTarih] = {1}
                                              ,[TerminalId] = {2}
                                              ,[BitisTarihi] = {3}
                                              ,[Tipi] = {4}
                                              ,[IlkNumara] = {5}
                                 WHERE Id = {6}", Format.Bit(t.Aktif), Format.Trh(t.VerilenTarih), t.TerminalId, Format.Trh(t.BitisTarihi), t.Tipi,
                                 Format.Str(t.IlkNumara), t.Id);

                    // The affected-row count is not inspected; t.Id is returned.
                    int result = con.Execute(sql);
                    return t.Id;
                }

                // Five placeholders for six columns: {0} VerilenTarih, {1} TerminalId, {2}
                // BitisTarihi, {3} Tipi, {4} IlkNumara, with Aktif the literal 1.
                string sql2 = string.Format(@"INSERT INTO [dbo].[lcLisans]
                                                   ([Aktif]
                                                   ,[VerilenTarih]
                                                   ,[TerminalId]
                                                   ,[BitisTarihi]
                                                   ,[Tipi]
                                                   ,[IlkNumara])
                                             VALUES
                                                   (1
                                                   ,{0}
                                                   ,{1}
                                                   ,{2}
                                                   ,{3}
                                                   ,{4}
                                                   ) SELECT SCOPE_IDENTITY()",
                  Format.Trh(t.VerilenTarih), t.TerminalId, Format.Trh(t.BitisTarihi), t.Tipi, Format.Str(t.IlkNumara)
                  );

                // Returns the new identity, or 0 for an empty result.
                int s2 = con.Query<int>(sql2).FirstOrDefault();
                return s2;
            }
            catch (Exception ex)
            {
                Log.LcYaz(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "", 0, 0);
                return 0;
            }
        }

        /// <summary>
        /// Upserts a movement row for a licence, identified by LisansId, with a Tip text. On insert
        /// Tarih is the server time from GETDATE(); on update it is rewritten from t.
        /// </summary>
        public static int LcLisansHareket(SqlConnection con, lcLisansHareket t)
        {
            try
            {
                if (t.Id > 0)
                {
                    // All three data columns come from t, so an update can also move the row to
                    // another LisansId.
                    string sql = string.Format(@"UPDATE [dbo].[lcLisansHareket]
                                           SET [LisansId] = {0}
                                              ,[Tarih] = {1}
                                              ,[Tip] = {2}
                                 WHERE Id = {3}", t.LisansId, Format.Trh(t.Tarih), Format.Str(t.Tip), t.Id);

                    int result = con.Execute(sql);
                    return t.Id;
                }

                // Tarih sits between the two placeholders as GETDATE(), so {1} here is Tip, not a
                // date.
                string sql2 = string.Format(@"INSERT INTO [dbo].[lcLisansHareket]
                                                   ([LisansId]
                                                   ,[Tarih]
                                                   ,[Tip])
                                             VALUES
                                                   ({0}
                                                   ,GETDATE()
                                                   ,{1}
                                                   ) SELECT SCOPE_IDENTITY()",
                t.LisansId, Format.Str(t.Tip)
                  );

                // Returns the new identity, or 0 for an empty result.
                int s2 = con.Query<int>(sql2).FirstOrDefault();
                return s2;
            }
            catch (Exception ex)
            {
                Log.LcYaz(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "", 0, 0);
                return 0;
            }
        }

        /// <summary>
        /// Saves a row of five text columns named az, tr, ru, en and ar. A positive Id updates all
        /// five; otherwise the az value is looked up first and a new row is inserted only if no row
        /// has that az, so az serves as the uniqueness key for inserts.
        /// </summary>
        public static int AzposDil(SqlConnection con, frAzposDil t)
        {
            try
            {

                if (t.Id > 0)
                {

                    // Every column is rewritten from t, including az, so an update can change the
                    // key value that the insert branch checks.
                    string sql = string.Format(@"UPDATE [dbo].[frAzposDil]
                                   SET [az] = {0}
                                      ,[tr] = {1}
                                      ,[ru] = {2}
                                      ,[en] = {3}
                                      ,[ar] = {4}
                                 WHERE Id = {5}", Format.Str(t.az), Format.Str(t.tr), Format.Str(t.ru), Format.Str(t.en), Format.Str(t.ar), t.Id);

                    int result = con.Execute(sql);
                    return t.Id;
                }

                // The lookup compares az only; the other four columns play no part in deciding
                // whether to insert.
                string sql2 = string.Format(@"select * from frAzPosDil where az = {0}", Format.Str(t.az));

                // The found row is read only to test for existence; none of its fields is used.
                var tdb = con.Query<frAzposDil>(sql2).FirstOrDefault();

                if (tdb == null)
                {

                    // Placeholders {0} to {4} follow the column order az, tr, ru, en, ar.
                    string sql3 = string.Format(@"INSERT INTO [dbo].[frAzposDil]
                                                   ([az]
                                                   ,[tr]
                                                   ,[ru]
                                                   ,[en]
                                                   ,[ar])
                                             VALUES
                                                   ({0}
                                                   ,{1}
                                                   ,{2}
                                                   ,{3}
                                                   ,{4}
                                                   ) SELECT SCOPE_IDENTITY()", Format.Str(t.az), Format.Str(t.tr),

                                             Format.Str(t.ru), Format.Str(t.en), Format.Str(t.ar));

                    // Returns the new identity, or 0 for an empty result.
                    int s3 = con.Query<int>(sql3).FirstOrDefault();
                    return s3;

                }
                else
                {
                    // An existing az returns 0, the same value the catch returns, and the existing
                    // row's Id is not returned. For example, saving a new object whose az equals a
                    // stored row's az writes nothing and yields 0, even if its other four columns
                    // differ.
                    return 0;
                }


            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return 0;
            }
        }

        /// <summary>
        /// Same five-column shape as the method above, but on frDalvoLinDil and with tr rather than
        /// az as the value checked before inserting.
        /// </summary>
        public static int DalvoLinDil(SqlConnection con, frDalvoLinDil t)
        {
            try
            {

                if (t.Id > 0)
                {

                    // A positive Id rewrites all five columns from t; {5} is the Id.
                    string sql = string.Format(@"UPDATE [dbo].[frDalvoLinDil]
                                   SET [az] = {0}
                                      ,[tr] = {1}
                                      ,[ru] = {2}
                                      ,[en] = {3}
                                      ,[ar] = {4}
                                 WHERE Id = {5}", Format.Str(t.az), Format.Str(t.tr), Format.Str(t.ru), Format.Str(t.en), Format.Str(t.ar), t.Id);

                    // The affected-row count is discarded and t.Id is returned.
                    int result = con.Execute(sql);
                    return t.Id;
                }

                // The duplicate check is on tr: two rows here may share an az value as long as
                // their tr differs, the reverse of the rule in the previous method.
                string sql2 = string.Format(@"select * from frDalvoLinDil where tr = {0}", Format.Str(t.tr));

                // The row is fetched only so its existence can be tested.
                var tdb = con.Query<frDalvoLinDil>(sql2).FirstOrDefault();

                if (tdb == null)
                {

                    // Column and placeholder order is az, tr, ru, en, ar, {0} to {4}.
                    string sql3 = string.Format(@"INSERT INTO [dbo].[frDalvoLinDil]
                                                   ([az]
                                                   ,[tr]
                                                   ,[ru]
                                                   ,[en]
                                                   ,[ar])
                                             VALUES
                                                   ({0}
                                                   ,{1}
                                                   ,{2}
                                                   ,{3}
                                                   ,{4}
                                                   ) SELECT SCOPE_IDENTITY()", Format.Str(t.az), Format.Str(t.tr),

                                             Format.Str(t.ru), Format.Str(t.en), Format.Str(t.ar));

                    // Returns the new identity, or 0 for an empty result.
                    int s3 = con.Query<int>(sql3).FirstOrDefault();
                    return s3;

                }
                else
                {
                    // A matching tr writes nothing and returns 0, indistinguishable from a
                    // failure.
                    return 0;
                }


            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return 0;
            }
        }

        /// <summary>
        /// Upserts a row of eleven text columns on frEpDil. A positive Id updates all of them;
        /// otherwise a row with the same tr blocks the insert and 0 is returned.
        /// </summary>
        public static int EpDil(SqlConnection con, frEpDil t)
        {
            try
            {

                if (t.Id > 0)
                {

                    // Placeholders {0} to {10} follow the column order tr, en, de, fr, it, nl, ru,
                    // pl, az, ar, es, and {11} is the Id. This order differs from the five-column
                    // tables above, where az comes first.
                    string sql = string.Format(@"UPDATE [dbo].[frEpDil]
                                       SET [tr] = {0}
                                          ,[en] = {1}
                                          ,[de] = {2}
                                          ,[fr] = {3}
                                          ,[it] = {4}
                                          ,[nl] = {5}
                                          ,[ru] = {6}
                                          ,[pl] = {7}
                                          ,[az] = {8}
                                          ,[ar] = {9}
                                          ,[es] = {10}
                                 WHERE Id = {11}", Format.Str(t.tr), Format.Str(t.en), Format.Str(t.de), Format.Str(t.fr),
                   Format.Str(t.it), Format.Str(t.nl), Format.Str(t.ru), Format.Str(t.pl), Format.Str(t.az), Format.Str(t.ar), Format.Str(t.es), t.Id);


                    // The affected-row count is not used; t.Id is returned.
                    int result = con.Execute(sql);
                    return t.Id;
                }

                // As in the previous method, tr alone decides whether a row is new.
                string sql2 = string.Format(@"select * from frEpDil where tr = {0}", Format.Str(t.tr));

                var tdb = con.Query<frEpDil>(sql2).FirstOrDefault();

                if (tdb == null)
                {

                    // Eleven placeholders in the same column order as the update, all passed
                    // through Format.Str.
                    string sql3 = string.Format(@"INSERT INTO [dbo].[frEpDil]
                                                       ([tr]
                                                       ,[en]
                                                       ,[de]
                                                       ,[fr]
                                                       ,[it]
                                                       ,[nl]
                                                       ,[ru]
                                                       ,[pl]
                                                       ,[az]
                                                       ,[ar]
                                                       ,[es])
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
                                                       ) SELECT SCOPE_IDENTITY()", Format.Str(t.tr), Format.Str(t.en), Format.Str(t.de), Format.Str(t.fr), Format.Str(t.it),

                                             Format.Str(t.nl), Format.Str(t.ru), Format.Str(t.pl), Format.Str(t.az), Format.Str(t.ar), Format.Str(t.es));

                    // Returns the new identity, or 0 for an empty result.
                    int s3 = con.Query<int>(sql3).FirstOrDefault();
                    return s3;

                }
                else
                {
                    // An existing tr returns 0, the same value as a failure, so callers cannot
                    // tell the two apart from the result.
                    return 0;
                }


            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return 0;
            }
        }

        /// <summary>
        /// Insert-only report row carrying FirmaId and a Bas/Bit pair. There is no Id check, so
        /// saving the same object twice stores two rows with distinct identities.
        /// </summary>
        public static int ZMasalarSatis(SqlConnection con, frZMasalarSatis t)
        {
            try
            {

                // Sayi is raw, Masa goes through Format.Str and Toplam through Format.Dec; Bas and
                // Bit both go through Format.Trh.
                string sql2 = string.Format(@"INSERT INTO [dbo].[frZMasalarSatis]
                                           ([FirmaId]
                                           ,[Bas]
                                           ,[Bit]
                                           ,[Sayi]
                                           ,[Masa]
                                           ,[Toplam])
                                     VALUES
                                           ({0}
                                           ,{1}
                                           ,{2}
                                           ,{3}
                                           ,{4}
                                           ,{5}
                                           ) SELECT SCOPE_IDENTITY()",
                    t.FirmaId, Format.Trh(t.Bas), Format.Trh(t.Bit), t.Sayi, Format.Str(t.Masa), Format.Dec(t.Toplam));

                // Returns the new identity, or 0 for an empty result.
                int s2 = con.Query<int>(sql2).FirstOrDefault();
                return s2;
            }
            catch (Exception ex)
            {
                // Failures are logged through Log.Yzdb before 0 is returned.
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return 0;
            }
        }

        /// <summary>
        /// Insert-only row whose method name drops the Mobil suffix of the table it writes,
        /// frZPaketciRaporuMobil, and of its entity type.
        /// </summary>
        public static int ZPaketciRaporu(SqlConnection con, frZPaketciRaporuMobil t)
        {
            try
            {

                // Eight columns and eight placeholders in order; the three amounts Tutar, Nakit
                // and Kart share Format.Dec, while Sayi is raw and Paketci is text.
                string sql2 = string.Format(@"INSERT INTO [dbo].[frZPaketciRaporuMobil]
                                               ([FirmaId]
                                               ,[Bas]
                                               ,[Bit]
                                               ,[Sayi]
                                               ,[Tutar]
                                               ,[Nakit]
                                               ,[Kart]
                                               ,[Paketci])
                                         VALUES
                                               ({0}
                                               ,{1}
                                               ,{2}
                                               ,{3}
                                               ,{4}
                                               ,{5}
                                               ,{6}
                                               ,{7}
                                               ) SELECT SCOPE_IDENTITY()",
                    t.FirmaId, Format.Trh(t.Bas), Format.Trh(t.Bit), t.Sayi, Format.Dec(t.Tutar), Format.Dec(t.Nakit),
                    Format.Dec(t.Kart), Format.Str(t.Paketci));

                // Returns the new identity, or 0 for an empty result.
                int s2 = con.Query<int>(sql2).FirstOrDefault();
                return s2;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return 0;
            }
        }

        /// <summary>
        /// Insert-only stock-movement row for FirmaId within a Bas/Bit pair, with no duplicate
        /// check.
        /// </summary>
        public static int ZStokHareket(SqlConnection con, frZStokHareket t)
        {
            try
            {

                // Tip and UrunAdi are text, while Miktar goes through Format.Dec so it can carry a
                // fraction; {0} to {5} follow the column order.
                string sql2 = string.Format(@"INSERT INTO [dbo].[frZStokHareket]
                                           ([FirmaId]
                                           ,[Bas]
                                           ,[Bit]
                                           ,[Tip]
                                           ,[UrunAdi]
                                           ,[Miktar])
                                     VALUES
                                           ({0}
                                           ,{1}
                                           ,{2}
                                           ,{3}
                                           ,{4}
                                           ,{5}
                                           ) SELECT SCOPE_IDENTITY()",
                    t.FirmaId, Format.Trh(t.Bas), Format.Trh(t.Bit), Format.Str(t.Tip), Format.Str(t.UrunAdi), Format.Dec(t.Miktar));

                // Returns the new identity, or 0 for an empty result.
                int s2 = con.Query<int>(sql2).FirstOrDefault();
                return s2;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return 0;
            }
        }

        /// <summary>
        /// Insert-only product row for FirmaId; unlike the other Z tables, it has no Bas or Bit
        /// column.
        /// </summary>
        public static int ZUrunler(SqlConnection con, frZUrunler t)
        {
            try
            {

                // Fiyat and Stok both go through Format.Dec, and UrunAdi and Kategori through
                // Format.Str.
                string sql2 = string.Format(@"INSERT INTO [dbo].[frZUrunler]
                                       ([FirmaId]
                                       ,[UrunAdi]
                                       ,[Fiyat]
                                       ,[Kategori]
                                       ,[Stok])
                                 VALUES
                                       ({0}
                                       ,{1}
                                       ,{2}
                                       ,{3}
                                       ,{4}
                                       ) SELECT SCOPE_IDENTITY()",
                    t.FirmaId, Format.Str(t.UrunAdi), Format.Dec(t.Fiyat), Format.Str(t.Kategori), Format.Dec(t.Stok));

                // Returns the new identity, or 0 for an empty result.
                int s2 = con.Query<int>(sql2).FirstOrDefault();
                return s2;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return 0;
            }
        }

        /// <summary>
        /// Copies one receipt line into frFisTemps, with the current server time as SilinmeTarihi.
        /// A positive Id short-circuits and is returned as is, so no existing row is ever changed
        /// here.
        /// </summary>
        public static int FisTemps(SqlConnection con, frFisTemps t)
        {
            try
            {
                // Same guard as YKSLog: a line already holding an Id is reported back without a
                // query.
                if (t.Id > 0)
                {
                    return t.Id;
                }

                // Twenty columns but nineteen placeholders: SilinmeTarihi is GETDATE(), sitting
                // between {7} for SiparisTarihi and {8} for GarsonAdi. Inserting a column before
                // it means renumbering every later index. The three flags Ikram, Iptal and
                // Yazdirildi go through Format.Bit, and FisId and FisNo are raw numbers.
                string sql = string.Format(@"INSERT INTO [dbo].[frFisTemps]
                                                   ([FisId]
                                                   ,[FisNo]
                                                   ,[Fiyat]
                                                   ,[UrunAdi]
                                                   ,[Birim]
                                                   ,[Miktar]
                                                   ,[SalonMasa]
                                                   ,[SiparisTarihi]
                                                   ,[SilinmeTarihi]
                                                   ,[GarsonAdi]
                                                   ,[SilenKasiyer]
                                                   ,[Aciklama]
                                                   ,[Ikram]
                                                   ,[Iptal]
                                                   ,[Yazdirildi]
                                                   ,[CariAdi]
                                                   ,[Tipi]
                                                   ,[PcAdi]
                                                   ,[LocalIp]
                                                   ,[PcKullanici])
                                             VALUES
                                                   ({0}
                                                   ,{1}
                                                   ,{2}
                                                   ,{3}
                                                   ,{4}
                                                   ,{5}
                                                   ,{6}
                                                   ,{7}
                                                   ,GETDATE()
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
                                                   ) SELECT SCOPE_IDENTITY()", t.FisId, t.FisNo, Format.Dec(t.Fiyat), Format.Str(t.UrunAdi), Format.Str(t.Birim), Format.Dec(t.Miktar), Format.Str(t.SalonMasa),
                                                   Format.Trh(t.SiparisTarihi), Format.Str(t.GarsonAdi), Format.Str(t.SilenKasiyer), Format.Str(t.Aciklama), Format.Bit(t.Ikram), Format.Bit(t.Iptal),
                                                   Format.Bit(t.Yazdirildi), Format.Str(t.CariAdi), Format.Str(t.Tipi), Format.Str(t.PcAdi), Format.Str(t.LocalIp), Format.Str(t.PcKullanici));

                // Returns the new identity, or 0 for an empty result.
                int s = con.Query<int>(sql).FirstOrDefault();
                return s;
            }
            catch (Exception ex)
            {
                // Failures are logged through Log.Yzdb, unlike the other short-circuiting inserts,
                // which return 0 silently.
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return 0;
            }
        }

        /// <summary>
        /// Upserts a frTyz row of nineteen text columns, all passed through Format.Str. After
        /// MrkAd, MrkKod and MrkTip, the columns come in Ad/Kod pairs, and the UPDATE and INSERT
        /// argument lists are the same apart from the trailing t.Id.
        /// </summary>
        public static int Tyz(SqlConnection con, frTyz t)
        {
            try
            {

                if (t.Id > 0)
                {

                    // Placeholders {0} to {18} map to the nineteen columns in order and {19} to
                    // the Id in the WHERE clause.
                    string sql = string.Format(@"UPDATE [dbo].[frTyz]
                                           SET [MrkAd] = {0}
                                              ,[MrkKod] = {1}
                                              ,[MrkTip] = {2}
                                              ,[AlsAd] = {3}
                                              ,[AlsKod] = {4}
                                              ,[HtyAd] = {5}
                                              ,[HtyKod] = {6}
                                              ,[BstAd] = {7}
                                              ,[BstKod] = {8}
                                              ,[GzeAd] = {9}
                                              ,[GzeKod] = {10}
                                              ,[AtaAd] = {11}
                                              ,[AtaKod] = {12}
                                              ,[AdlAd] = {13}
                                              ,[AdlKod] = {14}
                                              ,[KsyAd] = {15}
                                              ,[KsyKod] = {16}
                                              ,[BarAd] = {17}
                                              ,[BarKod] = {18}
                                 WHERE Id = {19}", Format.Str(t.MrkAd), Format.Str(t.MrkKod), Format.Str(t.MrkTip), Format.Str(t.AlsAd), Format.Str(t.AlsKod), Format.Str(t.HtyAd),
                 Format.Str(t.HtyKod), Format.Str(t.BstAd), Format.Str(t.BstKod), Format.Str(t.GzeAd), Format.Str(t.GzeKod), Format.Str(t.AtaAd), Format.Str(t.AtaKod), Format.Str(t.AdlAd),
                 Format.Str(t.AdlKod), Format.Str(t.KsyAd), Format.Str(t.KsyKod), Format.Str(t.BarAd), Format.Str(t.BarKod), t.Id);

                    // The affected-row count is unused; t.Id is returned.
                    int result = con.Execute(sql);
                    return t.Id;
                }

                // Nothing is defaulted on insert: all nineteen values come from t, in the same
                // order as the update.
                string sql2 = string.Format(@"INSERT INTO [dbo].[frTyz]
                                                   ([MrkAd]
                                                   ,[MrkKod]
                                                   ,[MrkTip]
                                                   ,[AlsAd]
                                                   ,[AlsKod]
                                                   ,[HtyAd]
                                                   ,[HtyKod]
                                                   ,[BstAd]
                                                   ,[BstKod]
                                                   ,[GzeAd]
                                                   ,[GzeKod]
                                                   ,[AtaAd]
                                                   ,[AtaKod]
                                                   ,[AdlAd]
                                                   ,[AdlKod]
                                                   ,[KsyAd]
                                                   ,[KsyKod]
                                                   ,[BarAd]
                                                   ,[BarKod])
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
                                                   ) SELECT SCOPE_IDENTITY()", Format.Str(t.MrkAd), Format.Str(t.MrkKod), Format.Str(t.MrkTip), Format.Str(t.AlsAd), Format.Str(t.AlsKod), Format.Str(t.HtyAd),
                 Format.Str(t.HtyKod), Format.Str(t.BstAd), Format.Str(t.BstKod), Format.Str(t.GzeAd), Format.Str(t.GzeKod), Format.Str(t.AtaAd), Format.Str(t.AtaKod), Format.Str(t.AdlAd),
                 Format.Str(t.AdlKod), Format.Str(t.KsyAd), Format.Str(t.KsyKod), Format.Str(t.BarAd), Format.Str(t.BarKod));


                // Returns the new identity, or 0 for an empty result.
                int s2 = con.Query<int>(sql2).FirstOrDefault();
                return s2;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return 0;
            }
        }

        /// <summary>
        /// Upserts an option attached to a product through UrunId, with a name, a price and SiraNo.
        /// Both branches write the same four columns from t, so nothing is defaulted on insert.
        /// </summary>
        public static int Opsiyon(SqlConnection con, frOpsiyon t)
        {
            try
            {

                if (t.Id > 0)
                {

                    // SiraNo and UrunId are raw numbers and Fiyat goes through Format.Dec; {4} is
                    // the Id.
                    string sql = string.Format(@"UPDATE [dbo].[frOpsiyon]
                                       SET [UrunId] = {0}
                                          ,[OpsiyonAdi] = {1}
                                          ,[Fiyat] = {2}
                                          ,[SiraNo] = {3}
                                 WHERE Id = {4}", t.UrunId, Format.Str(t.OpsiyonAdi), Format.Dec(t.Fiyat), t.SiraNo, t.Id);

                    // t.Id is returned whether or not a row matched.
                    int result = con.Execute(sql);
                    return t.Id;
                }

                // Four placeholders in column order, with no literal columns.
                string sql2 = string.Format(@"INSERT INTO [dbo].[frOpsiyon]
                                                   ([UrunId]
                                                   ,[OpsiyonAdi]
                                                   ,[Fiyat]
                                                   ,[SiraNo])
                                             VALUES
                                                   ({0}
                                                   ,{1}
                                                   ,{2}
                                                   ,{3}
                                                   ) SELECT SCOPE_IDENTITY()", t.UrunId, Format.Str(t.OpsiyonAdi), Format.Dec(t.Fiyat), t.SiraNo);

                // Returns the new identity, or 0 for an empty result.
                int s2 = con.Query<int>(sql2).FirstOrDefault();
                return s2;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return 0;
            }
        }

        /// <summary>
        /// Upserts an order line for a table (MasaId) and a product (UrunId). New rows are written
        /// with Onaylandi and Vazgecildi both 0 and without OnayTarih, whatever t holds; the update
        /// branch writes those three columns from t.
        /// </summary>
        public static int QRSiparis(SqlConnection con, frQRSiparis t)
        {
            try
            {

                if (t.Id > 0)
                {

                    // Miktar is passed raw, the two flags go through Format.Bit and both dates
                    // through Format.Trh; {8} is the Id.
                    string sql = string.Format(@"UPDATE [dbo].[frQrSiparis]
                                               SET [MasaId] = {0}
                                                  ,[UrunId] = {1}
                                                  ,[Aciklama] = {2}
                                                  ,[Miktar] = {3}
                                                  ,[Onaylandi] = {4}
                                                  ,[Vazgecildi] = {5}
                                                  ,[Tarih] = {6}
                                                  ,[OnayTarih] = {7}
                                 WHERE Id = {8}", t.MasaId, t.UrunId, Format.Str(t.Aciklama), t.Miktar, Format.Bit(t.Onaylandi), Format.Bit(t.Vazgecildi), Format.Trh(t.Tarih),
                                                  Format.Trh(t.OnayTarih), t.Id);

                    // The affected-row count is not checked and t.Id is returned.
                    int result = con.Execute(sql);
                    return t.Id;
                }

                // OnayTarih is absent from the insert column list, so new rows receive whatever
                // the table supplies for an omitted column. Placeholders {0} to {3} precede the
                // two literal zeros and {4} is Tarih.
                string sql2 = string.Format(@"INSERT INTO [dbo].[frQrSiparis]
                                                   ([MasaId]
                                                   ,[UrunId]
                                                   ,[Aciklama]
                                                   ,[Miktar]
                                                   ,[Onaylandi]
                                                   ,[Vazgecildi]
                                                   ,[Tarih])
                                             VALUES
                                                   ({0}
                                                   ,{1}
                                                   ,{2}
                                                   ,{3}
                                                   ,0
                                                   ,0
                                                   ,{4}
                                                   ) SELECT SCOPE_IDENTITY()", t.MasaId, t.UrunId, Format.Str(t.Aciklama), t.Miktar, Format.Trh(t.Tarih));

                // Returns the new identity, or 0 for an empty result.
                int s2 = con.Query<int>(sql2).FirstOrDefault();
                return s2;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return 0;
            }
        }

        /// <summary>
        /// Writes an audit row recording that the logged-in user performed islem on row id of table
        /// tablo. It writes only when Login.Kullanicim is set and its LocalIp, PcAdi and
        /// PcKullanici are all non-empty; otherwise it returns 0 without touching the database.
        /// </summary>
        public static int KullaniciLog(SqlConnection con, Islem islem, string tablo, int id)
        {
            try
            {
                // The nested checks act as one condition; failing any of the four reaches the
                // final return 0.
                if (Login.Kullanicim != null)
                {
                    if (!string.IsNullOrEmpty(Login.Kullanicim.LocalIp))
                    {
                        if (!string.IsNullOrEmpty(Login.Kullanicim.PcAdi))
                        {
                            if (!string.IsNullOrEmpty(Login.Kullanicim.PcKullanici))
                            {
                                // The frKullaniciLog object only gathers the values; they are read
                                // back out of it into the format arguments below, and the object
                                // itself is not passed to Dapper.
                                frKullaniciLog t = new frKullaniciLog
                                {
                                    Islem = islem.ToString(),
                                    KullaniciId = Login.Kullanicim.Id,
                                    LocalIp = Login.Kullanicim.LocalIp,
                                    PcAdi = Login.Kullanicim.PcAdi,
                                    PcKullanici = Login.Kullanicim.PcKullanici,
                                    Tablo = tablo,
                                    TabloId = id
                                };

                                // Unlike most inserts here, this batch has no SELECT
                                // SCOPE_IDENTITY(), and SubeId comes from the static Ayar.SubeId
                                // rather than from the user object. Islem is stored as the enum
                                // member's name from ToString(), for example the text Ekle for
                                // Islem.Ekle.
                                string sql = string.Format(@"INSERT INTO [dbo].[frKullaniciLog]
                                       ([KullaniciId]
                                       ,[Tablo]
                                       ,[Islem]
                                       ,[Tarih]
                                       ,[LocalIp]
                                       ,[TabloId]
                                       ,[PcAdi]
                                       ,[PcKullanici]
                                       ,[SubeId])
                                 VALUES
                                       ({0}
                                       ,{1}
                                       ,{2}
                                       ,GETDATE()
                                       ,{3}
                                       ,{4}
                                       ,{5}
                                       ,{6}
                                       ,{7}
                                       )", t.KullaniciId, Format.Str(t.Tablo), Format.Str(t.Islem), Format.Str(t.LocalIp),
                                     t.TabloId, Format.Str(t.PcAdi), Format.Str(t.PcKullanici), Ayar.SubeId);

                                // Execute returns the affected-row count, so a successful write
                                // yields 1, not the new log row's identity.
                                int result = con.Execute(sql);
                                return result;
                            }
                        }
                    }
                }
                // Reached when there is no logged-in user or one of the three machine fields is
                // empty.
                return 0;


            }
            catch (Exception ex)
            {
                // Failures are logged through Log.Yzdb with this method's name before 0 is
                // returned.
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return 0;
            }


        }

        /// <summary>
        /// Saves a frCari record through the stored procedure sp_EkleCari, passing ent itself so
        /// Dapper maps its public properties to procedure parameters by name, and then records an
        /// audit row through KullaniciLog.
        /// </summary>
        public static int Cari(SqlConnection con, frCari ent)
        {
            try
            {
                // The arguments after ent are no transaction, buffering on, a command timeout of
                // int.MaxValue seconds so the client never times the call out in practice, and the
                // stored-procedure command type. The first value of the procedure's first result
                // set is taken as the saved Id.
                int s2 = con.Query<int>("sp_EkleCari", ent, null, true, int.MaxValue, System.Data.CommandType.StoredProcedure).FirstOrDefault();

                // The audit action comes from the Id the caller passed in, not from the result:
                // ent.Id 7 logs Guncelle with table frCari and the returned Id, while ent.Id 0
                // logs Ekle. The audit runs after the save, and its own 0 on failure is ignored.
                KullaniciLog(con, ent.Id > 0 ? Islem.Guncelle : Islem.Ekle, "frCari", s2);

                // The procedure's result is returned even if the audit row was skipped.
                return s2;
            }
            catch (Exception ex)
            {
                // A failure in the procedure or in the audit call ends here; when the procedure
                // fails, no audit row is attempted.
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return 0;
            }
        }

        /// <summary>
        /// Insert-only row of a total per Garson for FirmaId within a Bas/Bit pair.
        /// </summary>
        public static int ZGarsonFaiz(SqlConnection con, frZGarsonFaiz t)
        {
            try
            {

                // Bas and Bit come first here, before FirmaId, unlike ZMasalarSatis; {0} to {4}
                // follow this column order.
                string sql2 = string.Format(@"INSERT INTO [dbo].[frZGarsonFaiz]
                                           ([Bas]
                                           ,[Bit]
                                           ,[FirmaId]
                                           ,[Garson]
                                           ,[Toplam])
                                     VALUES
                                           ({0}
                                           ,{1}
                                           ,{2}
                                           ,{3}
                                           ,{4}
                                           ) SELECT SCOPE_IDENTITY()", Format.Trh(t.Bas), Format.Trh(t.Bit), t.FirmaId,

                                           Format.Str(t.Garson), Format.Dec(t.Toplam));

                // Returns the new identity, or 0 for an empty result.
                int s2 = con.Query<int>(sql2).FirstOrDefault();
                return s2;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return 0;
            }
        }

        /// <summary>
        /// Insert-only row linking a receipt number and a Kuver count to a Garson and SalonMasa
        /// within a Bas/Bit pair.
        /// </summary>
        public static int ZKuver(SqlConnection con, frZKuverMobil t)
        {
            try
            {

                // Nine columns and nine placeholders; FisNo and Kuver go in raw, Tarih through
                // Format.Trh alongside Bas and Bit.
                string sql2 = string.Format(@"INSERT INTO [dbo].[frZKuverMobil]
                                               ([Bas]
                                               ,[Bit]
                                               ,[FirmaId]
                                               ,[Tarih]
                                               ,[FisNo]
                                               ,[Kuver]
                                               ,[Garson]
                                               ,[SalonMasa]
                                               ,[Aciklama])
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
                                               ) SELECT SCOPE_IDENTITY()", Format.Trh(t.Bas), Format.Trh(t.Bit), t.FirmaId,

                                           Format.Trh(t.Tarih), t.FisNo,
                                           t.Kuver, Format.Str(t.Garson), Format.Str(t.SalonMasa), Format.Str(t.Aciklama));

                // Returns the new identity, or 0 for an empty result.
                int s2 = con.Query<int>(sql2).FirstOrDefault();
                return s2;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return 0;
            }
        }

        /// <summary>
        /// Records a page visit for firmaId with the server's current time. Errors are swallowed
        /// without logging and return 0.
        /// </summary>
        public static int SayfaLog(SqlConnection con, int firmaId, string sayfa)
        {

            try
            {
                // Only the firm number and the formatted page text vary; Tarih is always
                // GETDATE().
                string sql = string.Format(@"INSERT INTO [dbo].[frSayfaLog]
                                               ([FirmaId]
                                               ,[Tarih]
                                               ,[Sayfa])
                                         VALUES
                                               ({0}
                                               ,GETDATE()
                                               ,{1}) select SCOPE_IDENTITY()", firmaId, Format.Str(sayfa));

                // Returns the new identity, or 0 for an empty result.
                int s = con.Query<int>(sql).FirstOrDefault();
                return s;
            }
            catch (Exception)
            {

                return 0;
            }

        }

        /// <summary>
        /// Appends one statement line for CariId in SubeId and returns its identity, with no Id
        /// check, so repeated calls add repeated lines. No logging on failure.
        /// </summary>
        public static int CariEkstre(SqlConnection con, frCariEkstre t)
        {

            try
            {
                // Borc, Alacak and Bakiye go through Format.Dec, while SeriNo and SiraNo are
                // formatted as text through Format.Str; CariId and SubeId are raw numbers at {7}
                // and {8}.
                string sql = string.Format(@"INSERT INTO [dbo].[frCariEkstre]
                                               ([Tarih]
                                               ,[Aciklama]
                                               ,[Borc]
                                               ,[Alacak]
                                               ,[Bakiye]
                                               ,[SeriNo]
                                               ,[SiraNo]
                                               ,[CariId]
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
                                               ,{8}
                                               ) select SCOPE_IDENTITY()", Format.Trh(t.Tarih), Format.Str(t.Aciklama), Format.Dec(t.Borc),
                                               Format.Dec(t.Alacak), Format.Dec(t.Bakiye), Format.Str(t.SeriNo), Format.Str(t.SiraNo), t.CariId, t.SubeId);

                // Returns the new identity, or 0 for an empty result.
                int s = con.Query<int>(sql).FirstOrDefault();
                return s;
            }
            catch (Exception)
            {

                return 0;
            }

        }

        /// <summary>
        /// Same shape as CariEkstre but with four movement amounts, SatisTutari, AlisTutari,
        /// Tahsilat and Odeme, in place of Borc and Alacak, plus the Bakiye column.
        /// </summary>
        public static int CariFaturaliEkstre(SqlConnection con, frCariFaturaliEkstre t)
        {

            try
            {
                // All five amounts pass through Format.Dec; Tarih goes through Format.Trh and
                // Aciklama through Format.Str.
                string sql = string.Format(@"INSERT INTO [dbo].[frCariFaturaliEkstre]
                                               ([Tarih]
                                               ,[Aciklama]
                                               ,[SatisTutari]
                                               ,[AlisTutari]
                                               ,[Tahsilat]
                                               ,[Odeme]
                                               ,[Bakiye]
                                               ,[CariId]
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
                                               ,{8}
                                               ) select SCOPE_IDENTITY()", Format.Trh(t.Tarih), Format.Str(t.Aciklama), Format.Dec(t.SatisTutari),
                                               Format.Dec(t.AlisTutari), Format.Dec(t.Tahsilat), Format.Dec(t.Odeme), Format.Dec(t.Bakiye), t.CariId, t.SubeId);

                // Returns the new identity, or 0 for an empty result.
                int s = con.Query<int>(sql).FirstOrDefault();
                return s;
            }
            catch (Exception)
            {

                return 0;
            }

        }

        /// <summary>
        /// Stores a demo request whose four strings are bound as Dapper parameters rather than
        /// placed into the SQL text; Tarih is the server time. Failures return 0 without logging.
        /// </summary>
        public static int MobilDemoTalep(SqlConnection con,
            string adSoyad, string firmaAdi,string email,string telefon)
        {
            try
            {
                // The @ names here must match the property names of the anonymous object below,
                // since Dapper binds parameters by name.
                string sql = @"INSERT INTO [dbo].[wbDemoTalebi]
                                           ([Tarih]
                                           ,[AdSoyad]
                                           ,[FirmaAdi]
                                           ,[Email]
                                           ,[Telefon])
                                     VALUES
                                           (GETDATE()
                                           ,@adSoyad
                                           ,@firmaAdi
                                           ,@email
                                           ,@telefon) select SCOPE_IDENTITY()";

                // Each property is named to match its @ parameter; renaming one side alone would
                // leave that parameter unbound.
                var dnm = new
                {
                    adSoyad = adSoyad,
                    firmaAdi = firmaAdi,
                    email = email,
                    telefon=telefon
                };

                // false turns off Dapper's buffering, so rows are streamed; FirstOrDefault still
                // reads the one value the INSERT batch returns.
                int s = con.Query<int>(sql, dnm, null, false).FirstOrDefault();
                return s;
            }
            catch (Exception)
            {

                return 0;
            }

        }


        /// <summary>
        /// Upserts a transfer of UrunId from KaynakId to HedefId, with quantity, cost, the Donusum
        /// flag and OrjUrunId. Both branches write all eight data columns from t, including Tarih.
        /// </summary>
        public static int DepoTransfer(SqlConnection con, frDepoTransfer t)
        {
            try
            {

                if (t.Id > 0)
                {
                    // Miktar and Maliyet go through Format.Dec, Donusum through Format.Bit and
                    // Tarih through Format.Trh; the three Ids and OrjUrunId are raw numbers, and
                    // {8} is the row Id.
                    string sql =
                    string.Format(@"UPDATE [dbo].[frDepoTransfer]
                                           SET [KaynakId] = {0}
                                              ,[HedefId] = {1}
                                              ,[UrunId] = {2}
                                              ,[Miktar] = {3}
                                              ,[Maliyet] = {4}
                                              ,[Donusum] = {5}
                                              ,[OrjUrunId] = {6}
                                              ,[Tarih] = {7}
                                 WHERE Id = {8}",
                    t.KaynakId, t.HedefId, t.UrunId,
                    Format.Dec(t.Miktar), Format.Dec(t.Maliyet), Format.Bit(t.Donusum), t.OrjUrunId,
                     Format.Trh(t.Tarih), t.Id);
                    // The affected-row count is ignored and t.Id is returned.
                    int result = con.Execute(sql);
                    return t.Id;
                }

                // Same argument order as the update without the trailing Id, so {0} to {7} line up
                // with the eight columns.
                string sql2 =
                string.Format(@"INSERT INTO [dbo].[frDepoTransfer]
                                                   ([KaynakId]
                                                   ,[HedefId]
                                                   ,[UrunId]
                                                   ,[Miktar]
                                                   ,[Maliyet]
                                                   ,[Donusum]
                                                   ,[OrjUrunId]
                                                   ,[Tarih])
                                             VALUES
                                                   ({0}
                                                   ,{1}
                                                   ,{2}
                                                   ,{3}
                                                   ,{4}
                                                   ,{5}
                                                   ,{6}
                                                   ,{7}
                                                   ) SELECT SCOPE_IDENTITY()", t.KaynakId, t.HedefId, t.UrunId,
                Format.Dec(t.Miktar), Format.Dec(t.Maliyet), Format.Bit(t.Donusum), t.OrjUrunId,
                Format.Trh(t.Tarih)
                );

                // Returns the new identity, or 0 for an empty result.
                int s2 = con.Query<int>(sql2).FirstOrDefault();
                return s2;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return 0;
            }
        }

        /// <summary>
        /// Upserts an extra item added to a receipt line. New rows always get Gon 0 regardless of
        /// t.Gon, while the update branch writes t.Gon through Format.Bit.
        /// </summary>
        public static int FisIlave(SqlConnection con, frFisIlave t)
        {
            try
            {

                if (t.Id > 0)
                {
                    // FisId, FisNo, UrunId, IlaveId and SubeId are raw, Fiyat goes through
                    // Format.Dec, and {7} is the row Id.
                    string sql =
        string.Format(@"UPDATE [dbo].[frFisIlave]
                                               SET [FisId] = {0}
                                                  ,[FisNo] = {1}
                                                  ,[UrunId] = {2}
                                                  ,[Fiyat] = {3}
                                                  ,[IlaveId] = {4}
                                                  ,[SubeId] = {5}
                                                  ,[Gon] = {6}
                                 WHERE Id = {7}",
                    t.FisId, t.FisNo, t.UrunId, Format.Dec(t.Fiyat), t.IlaveId, t.SubeId, Format.Bit(t.Gon), t.Id);
                    // t.Id is returned whether or not a row matched.
                    int result = con.Execute(sql);
                    return t.Id;
                }

                // Six placeholders for seven columns; Gon is the literal 0 at the end.
                string sql2 =
                string.Format(@"INSERT INTO [dbo].[frFisIlave]
                                                       ([FisId]
                                                       ,[FisNo]
                                                       ,[UrunId]
                                                       ,[Fiyat]
                                                       ,[IlaveId]
                                                       ,[SubeId]
                                                       ,[Gon])
                                                 VALUES
                                                       ({0}
                                                       ,{1}
                                                       ,{2}
                                                       ,{3}
                                                       ,{4}
                                                       ,{5}
                                                       ,0) SELECT SCOPE_IDENTITY()",
                t.FisId, t.FisNo, t.UrunId, Format.Dec(t.Fiyat), t.IlaveId, t.SubeId
                );

                // Returns the new identity, or 0 for an empty result.
                int s2 = con.Query<int>(sql2).FirstOrDefault();
                return s2;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return 0;
            }
        }


        /// <summary>
        /// Upserts an incoming notification header using Dapper parameters bound from an anonymous
        /// object instead of text splicing.
        /// </summary>
        public static int BktsGelenBildirim(SqlConnection con, frBktsGelenBildirim t)
        {
            try
            {

                if (t.Id > 0)
                {
                    // The statement names the table without the dbo schema prefix, so SQL Server
                    // resolves it through the connection user's default schema.
                    string sql =
                    @"UPDATE frBktsGelenBildirim
		                           SET [BaslikId] = @BaslikId
			                          ,[IslemiYapanGln] = @IslemiYapanGln
			                          ,[AliciGln] = @AliciGln
			                          ,[DokumanNo] = @DokumanNo
			                          ,[Tarih] = @Tarih
			                          ,[BaslikDurumu] = @BaslikDurumu
			                          ,[IslemTuru] = @IslemTuru
			                          ,[UrunSayisi] = @UrunSayisi
			                          ,[GonderenFirma] = @GonderenFirma
                                 WHERE Id = @Id";

                    // Tarih is bound as t.Tarih.Date, so the stored value keeps the day and drops
                    // the time: 14:30 on a given day becomes midnight of that day. The explicit
                    // name is needed because an anonymous member written as t.Tarih.Date would be
                    // named Date and would not match @Tarih.
                    int result = con.Execute(sql, new { t.BaslikId, t.IslemiYapanGln, t.AliciGln, t.DokumanNo, Tarih = t.Tarih.Date, t.BaslikDurumu, t.IslemTuru, t.UrunSayisi, t.GonderenFirma, t.Id });
                    return t.Id;
                }

                // Nine parameters; the insert column list matches the update's SET list minus Id.
                string sql2 =
                @"INSERT INTO frBktsGelenBildirim
			                       ([BaslikId]
			                       ,[IslemiYapanGln]
			                       ,[AliciGln]
			                       ,[DokumanNo]
			                       ,[Tarih]
			                       ,[BaslikDurumu]
			                       ,[IslemTuru]
			                       ,[UrunSayisi]
			                       ,[GonderenFirma])
		                     VALUES
			                       (@BaslikId
			                       ,@IslemiYapanGln
			                       ,@AliciGln
			                       ,@DokumanNo
			                       ,@Tarih
			                       ,@BaslikDurumu
			                       ,@IslemTuru
			                       ,@UrunSayisi
			                       ,@GonderenFirma) SELECT SCOPE_IDENTITY()";

                // The insert's anonymous object omits Id, since the statement has no @Id
                // parameter.
                int s2 = con.Query<int>(sql2, new { t.BaslikId, t.IslemiYapanGln, t.AliciGln, t.DokumanNo, Tarih = t.Tarih.Date, t.BaslikDurumu, t.IslemTuru, t.UrunSayisi, t.GonderenFirma }).FirstOrDefault();
                return s2;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return 0;
            }
        }

        /// <summary>
        /// Inserts a frLisans row with Tarih from the server clock and Odendi starting at 0. There
        /// is no Id check, and errors return 0 without logging.
        /// </summary>
        public static int Lisans(SqlConnection con, frLisans t)
        {
            try
            {

                // SKT is handled differently from the other dates in this file: it is formatted as
                // yyyy-MM-dd and wrapped in quotes inside the template, so only the day reaches
                // the column, whatever time SKT holds. Aciklama uses Format.StrDil, the only call
                // to that helper in this file, and AnaLisans goes through Format.Bit at {9}.
                string sql2 = string.Format(@"INSERT INTO [dbo].[frLisans]
                                               ([KullaniciId]
                                               ,[Tarih]
                                               ,[GelenLic]
                                               ,[VerilenLic]
                                               ,[SKT]
                                               ,[Aciklama]
                                               ,[Hdd]
                                               ,[Cpu]
                                               ,[Bayi]
                                               ,[Telefon]
                                               ,[Odendi]
                                               ,[AnaLisans])
                                         VALUES
                                               ({0}
                                               ,GETDATE()
                                               ,{1}
                                               ,{2}
                                               ,'{3}'
                                               ,{4}
                                               ,{5}
                                               ,{6}
                                               ,{7}
                                               ,{8}
                                               ,0
                                               ,{9}
                                                ) SELECT SCOPE_IDENTITY()", t.KullaniciId,

                                               Format.Str(t.GelenLic), Format.Str(t.VerilenLic),
                                               t.SKT.ToString("yyyy-MM-dd"), Format.StrDil(t.Aciklama), Format.Str(t.Hdd), Format.Str(t.Cpu),
                                               Format.Str(t.Bayi), Format.Str(t.Telefon), Format.Bit(t.AnaLisans));

                // Returns the new identity, or 0 for an empty result.
                int s2 = con.Query<int>(sql2).FirstOrDefault();
                return s2;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// Insert-only row of an account's balances for FirmaId and SubeId, with no duplicate
        /// check.
        /// </summary>
        public static int ListCariMobil(SqlConnection con, frListCariMobil t)
        {
            try
            {

                // The three balances go through Format.Dec; CariId, FirmaId and SubeId are raw
                // numbers, and CariAdi and Tip are text.
                string sql2 = string.Format(@"INSERT INTO [dbo].[frListCariMobil]
                                                   ([FirmaId]
                                                   ,[CariAdi]
                                                   ,[CariId]
                                                   ,[Bakiye]
                                                   ,[BorcBakiye]
                                                   ,[AlacakBakiye]
                                                   ,[SubeId]
                                                   ,[Tip])
                                             VALUES
                                                   ({0}
                                                   ,{1}
                                                   ,{2}
                                                   ,{3}
                                                   ,{4}
                                                   ,{5}
                                                   ,{6}
                                                   ,{7}) SELECT SCOPE_IDENTITY()",
                                               t.FirmaId, Format.Str(t.CariAdi), t.CariId,

                                               Format.Dec(t.Bakiye), Format.Dec(t.BorcBakiye),
                                               Format.Dec(t.AlacakBakiye), t.SubeId, Format.Str(t.Tip));

                // Returns the new identity, or 0 for an empty result; failures are not logged.
                int s2 = con.Query<int>(sql2).FirstOrDefault();
                return s2;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// Insert-only row of a cash movement for FirmaId, carrying both the numeric Tutar and its
        /// ready-made text TutarString along with display fields such as icon and renk.
        /// </summary>
        public static int ListKasaMobil(SqlConnection con, frListKasaMobil t)
        {
            try
            {
                // Thirteen columns and thirteen placeholders; only FirmaId and Sira are raw
                // numbers, Tarih goes through Format.Trh and Tutar through Format.Dec, and the
                // rest are text.
                string sql2 = string.Format(@"INSERT INTO [dbo].[frListKasaMobil]
                                               ([FirmaId]
                                               ,[Tarih]
                                               ,[Kaynak]
                                               ,[Hedef]
                                               ,[Tutar]
                                               ,[GGTip]
                                               ,[Aciklama]
                                               ,[ParaTipi]
                                               ,[TutarString]
                                               ,[Sira]
                                               ,[Saat]
                                               ,[icon]
                                               ,[renk])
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
                                               ) SELECT SCOPE_IDENTITY()", t.FirmaId, Format.Trh(t.Tarih),

                                               Format.Str(t.Kaynak), Format.Str(t.Hedef), Format.Dec(t.Tutar), Format.Str(t.GGTip),Format.Str(t.Aciklama),
                                               Format.Str(t.ParaTipi), Format.Str(t.TutarString), t.Sira, Format.Str(t.Saat), Format.Str(t.icon), Format.Str(t.renk));

                // Returns the new identity, or 0 for an empty result.
                int s2 = con.Query<int>(sql2).FirstOrDefault();
                return s2;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// Insert-only row of an asset entry for FirmaId, ordered by Sira.
        /// </summary>
        public static int ListVarliklar(SqlConnection con, frListVarliklar t)
        {
            try
            {
                // Yuzde is passed through Format.Str like YuzdeStr and BakiyeStr, while only
                // Bakiye goes through Format.Dec.
                string sql2 = string.Format(@"INSERT INTO [dbo].[frListVarliklar]
                                                   ([FirmaId]
                                                   ,[Sira]
                                                   ,[icon]
                                                   ,[Ad]
                                                   ,[BakiyeStr]
                                                   ,[Yuzde]
                                                   ,[YuzdeStr]
                                                   ,[Bakiye])
                                             VALUES
                                                   ({0}
                                                   ,{1}
                                                   ,{2}
                                                   ,{3}
                                                   ,{4}
                                                   ,{5}
                                                   ,{6}
                                                   ,{7}) SELECT SCOPE_IDENTITY()",
                                               t.FirmaId, t.Sira,

                                               Format.Str(t.icon), Format.Str(t.Ad), Format.Str(t.BakiyeStr), Format.Str(t.Yuzde),
                                               Format.Str(t.YuzdeStr), Format.Dec(t.Bakiye));

                // Returns the new identity, or 0 for an empty result; errors are swallowed without
                // logging.
                int s2 = con.Query<int>(sql2).FirstOrDefault();
                return s2;
            }
            catch (Exception)
            {
                return 0;
            }
        }


        /// <summary>
        /// Upserts a detail line of an incoming notification, linked through GelenBildirimId, using
        /// Dapper parameters in both branches.
        /// </summary>
        public static int BktsGelenBildirimDetay(SqlConnection con, frBktsGelenBildirimDetay t)
        {
            try
            {

                if (t.Id > 0)
                {
                    // Thirteen data columns plus @Id; as with the header table, the name has no
                    // dbo prefix.
                    string sql =
                    @"UPDATE frBktsGelenBildirimDetay
		                           SET [GelenBildirimId] = @GelenBildirimId
			                          ,[DetayId] = @DetayId
			                          ,[UrunKarekod] = @UrunKarekod
			                          ,[UrunGtin] = @UrunGtin
			                          ,[PartiNo] = @PartiNo
			                          ,[SeriNo] = @SeriNo
			                          ,[UretimTarihi] = @UretimTarihi
			                          ,[SKT] = @SKT
			                          ,[SonIslemTuru] = @SonIslemTuru
			                          ,[PaletNo] = @PaletNo
			                          ,[KoliNo] = @KoliNo
			                          ,[Durum] = @Durum
                                      ,[UrunId] = @UrunId
                                 WHERE Id = @Id";

                    // Both UretimTarihi and SKT are reduced to their date part, so any time of day
                    // on t is dropped before binding. Each is named explicitly so that its member
                    // matches its @ parameter instead of being inferred as Date.
                    int result = con.Execute(sql, new
                    {
                        t.GelenBildirimId, t.DetayId, t.UrunKarekod, t.UrunGtin,
                        t.PartiNo, t.SeriNo, UretimTarihi = t.UretimTarihi.Date, SKT = t.SKT.Date,
                        t.SonIslemTuru, t.PaletNo, t.KoliNo, t.Durum, t.UrunId, t.Id
                    });
                    return t.Id;
                }

                // The insert column list equals the update's SET list, in the same order.
                string sql2 =
                @"INSERT INTO frBktsGelenBildirimDetay
                                       ([GelenBildirimId]
                                       ,[DetayId]
                                       ,[UrunKarekod]
                                       ,[UrunGtin]
                                       ,[PartiNo]
                                       ,[SeriNo]
                                       ,[UretimTarihi]
                                       ,[SKT]
                                       ,[SonIslemTuru]
                                       ,[PaletNo]
                                       ,[KoliNo]
                                       ,[Durum]
                                       ,[UrunId])
		                            VALUES
                                       (@GelenBildirimId
                                       ,@DetayId
                                       ,@UrunKarekod
                                       ,@UrunGtin
                                       ,@PartiNo
                                       ,@SeriNo
                                       ,@UretimTarihi
                                       ,@SKT
                                       ,@SonIslemTuru
                                       ,@PaletNo
                                       ,@KoliNo
                                       ,@Durum
                                       ,@UrunId) SELECT SCOPE_IDENTITY()";

                // Same anonymous object as the update minus Id, with the same date truncation.
                int s2 = con.Query<int>(sql2, new
                {
                    t.GelenBildirimId, t.DetayId, t.UrunKarekod, t.UrunGtin,
                    t.PartiNo, t.SeriNo, UretimTarihi = t.UretimTarihi.Date, SKT = t.SKT.Date,
                    t.SonIslemTuru, t.PaletNo, t.KoliNo, t.Durum, t.UrunId
                }).FirstOrDefault();
                return s2;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return 0;
            }
        }

        /// <summary>
        /// When sil is true, deletes the rows matching t.UrunId and t.SubeId and returns how many
        /// were deleted; otherwise acts as an Id-keyed upsert with Dapper parameters. The int
        /// result is therefore a row count in one branch and an Id in the others.
        /// </summary>
        public static int SubeKodsuz(SqlConnection con, frSubeKodsuzList t, bool sil)
        {
            try
            {
                // The delete branch ignores t.Id entirely and can remove several rows, for example
                // all duplicates of one product in one branch.
                if (sil)
                {
                    // UrunId and SubeId are spliced into the text with string.Format, unlike the
                    // parameterized update and insert below.
                    string sql1 = string.Format(@"delete from frSubeKodsuzList where UrunId = {0} and SubeId = {1}",
                            t.UrunId, t.SubeId);

                    // Execute returns the number of rows removed, 0 when none matched.
                    int result1 = con.Execute(sql1);
                    return result1;
                }

                if (t.Id > 0)
                {
                    // Six columns bound by name from the anonymous object, with Id in the WHERE
                    // clause.
                    string sql =
                    @"UPDATE [dbo].[frSubeKodsuzList]
                                   SET [UrunId] = @UrunId
                                      ,[Tip] = @Tip
                                      ,[TipDetay] = @TipDetay
                                      ,[Kod] = @Kod
                                      ,[Ad] = @Ad
                                      ,[SubeId] = @SubeId
                                 WHERE Id = @Id";

                    // The count of updated rows is discarded and t.Id is returned.
                    int result = con.Execute(sql, new { t.UrunId, t.Tip, t.TipDetay, t.Kod, t.Ad, t.SubeId, t.Id });
                    return t.Id;
                }

                // Same six columns as the update, without Id.
                string sql2 =
                @"INSERT INTO [dbo].[frSubeKodsuzList]
                                       ([UrunId]
                                       ,[Tip]
                                       ,[TipDetay]
                                       ,[Kod]
                                       ,[Ad]
                                       ,[SubeId])
                                 VALUES
                                       (@UrunId
                                       ,@Tip
                                       ,@TipDetay
                                       ,@Kod
                                       ,@Ad
                                       ,@SubeId) SELECT SCOPE_IDENTITY()";

                // Returns the new identity, or 0 for an empty result.
                int s2 = con.Query<int>(sql2, new { t.UrunId, t.Tip, t.TipDetay, t.Kod, t.Ad, t.SubeId }).FirstOrDefault();
                return s2;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return 0;
            }
        }

        /// <summary>
        /// Insert-only row of a product name, price and barcode, with no Id check or duplicate
        /// check.
        /// </summary>
        public static int BarkodBas(SqlConnection con, frBarkodBas t)
        {
            try
            {


                // Fiyat goes through Format.Str, the text helper, like UrunAdi and Barkod, rather
                // than Format.Dec.
                string sql2 =
                string.Format(@"INSERT INTO [dbo].[frBarkodBas]
                                   ([UrunAdi]
                                   ,[Fiyat]
                                   ,[Barkod])
                             VALUES
                                   ({0}
                                   ,{1}
                                   ,{2}) SELECT SCOPE_IDENTITY()",
                Format.Str(t.UrunAdi), Format.Str(t.Fiyat), Format.Str(t.Barkod)
                );

                // Returns the new identity, or 0 for an empty result.
                int s2 = con.Query<int>(sql2).FirstOrDefault();
                return s2;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return 0;
            }
        }

        /// <summary>
        /// Upserts per-branch prices of a product: counter, table and package price for UrunId in
        /// SubeId.
        /// </summary>
        public static int SubeFiyat(SqlConnection con, frSubeFiyat t)
        {
            try
            {

                if (t.Id > 0)
                {
                    // The three prices use Genel.Fyt instead of Format.Dec, so their SQL text
                    // comes from that helper; UrunId and SubeId are raw and {5} is the Id.
                    string sql =
                    string.Format(@"UPDATE [dbo].[frSubeFiyat]
                                   SET [UrunId] = {0}
                                      ,[TezgahFiyat] = {1}
                                      ,[MasaFiyat] = {2}
                                      ,[PaketFiyat] = {3}
                                      ,[SubeId] = {4}
                                 WHERE Id = {5}",
                    t.UrunId, Genel.Fyt(t.TezgahFiyat), Genel.Fyt(t.MasaFiyat), Genel.Fyt(t.PaketFiyat), t.SubeId, t.Id);

                    // t.Id is returned regardless of the affected-row count.
                    int result = con.Execute(sql);
                    return t.Id;
                }

                // Five columns and five placeholders, with the same helper per price as the
                // update.
                string sql2 =
                string.Format(@"INSERT INTO [dbo].[frSubeFiyat]
                                       ([UrunId]
                                       ,[TezgahFiyat]
                                       ,[MasaFiyat]
                                       ,[PaketFiyat]
                                       ,[SubeId])
                                 VALUES
                                       ({0}
                                       ,{1}
                                       ,{2}
                                       ,{3}
                                       ,{4}) SELECT SCOPE_IDENTITY()",
                t.UrunId, Genel.Fyt(t.TezgahFiyat), Genel.Fyt(t.MasaFiyat), Genel.Fyt(t.PaketFiyat), t.SubeId
                );

                // Returns the new identity, or 0 for an empty result.
                int s2 = con.Query<int>(sql2).FirstOrDefault();
                return s2;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return 0;
            }
        }

        /// <summary>
        /// Upserts a send time for a branch; new rows start with Aktif 1, while updates write
        /// t.Aktif.
        /// </summary>
        public static int GonderimSaat(SqlConnection con, frGonderimSaat t)
        {
            try
            {

                if (t.Id > 0)
                {
                    // GonderimSaat goes through Format.Str, so the time is stored as text, not
                    // through the date helper; {3} is the Id.
                    string sql =
                    string.Format(@"UPDATE [dbo].[frGonderimSaat]
                                           SET [GonderimSaat] = {0}
                                              ,[Aktif] = {1}
                                              ,[SubeId] = {2}
                                 WHERE Id = {3}", Format.Str(t.GonderimSaat), Format.Bit(t.Aktif), t.SubeId, t.Id);

                    // The affected-row count is unused; t.Id is returned.
                    int result = con.Execute(sql);
                    return t.Id;
                }

                // Two placeholders: {0} is GonderimSaat and {1} is SubeId, with Aktif fixed
                // between them.
                string sql2 =
                string.Format(@"INSERT INTO [dbo].[frGonderimSaat]
                                                   ([GonderimSaat]
                                                   ,[Aktif]
                                                   ,[SubeId])
                                             VALUES
                                                   ({0}
                                                   ,1
                                                   ,{1}) SELECT SCOPE_IDENTITY()", Format.Str(t.GonderimSaat), t.SubeId);

                // Returns the new identity, or 0 for an empty result.
                int s2 = con.Query<int>(sql2).FirstOrDefault();
                return s2;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return 0;
            }
        }

        /// <summary>
        /// Upserts a task row. On insert YapilisTarihi is written as NULL and the other seven
        /// columns come from t; on update all eight columns, including YapilisTarihi, come from t.
        /// </summary>
        public static int Gorev(SqlConnection con, frGorev t)
        {
            try
            {

                if (t.Id > 0)
                {
                    // Both flags, Yapildi and Surekli, go through Format.Bit and both dates
                    // through Format.Trh; {8} is the Id.
                    string sql =
                    string.Format(@"UPDATE [dbo].[frGorev]
                                               SET [Yapildi] = {0}
                                                  ,[Tarih] = {1}
                                                  ,[YapilisTarihi] = {2}
                                                  ,[Tip] = {3}
                                                  ,[Aciklama] = {4}
                                                  ,[Surekli] = {5}
                                                  ,[FirmaId] = {6}
                                                  ,[DataAdi] = {7}
                                 WHERE Id = {8}", Format.Bit(t.Yapildi), Format.Trh(t.Tarih), Format.Trh(t.YapilisTarihi), Format.Str(t.Tip), Format.Str(t.Aciklama),
                        Format.Bit(t.Surekli), t.FirmaId, Format.Str(t.DataAdi), t.Id);

                    // t.Id is returned whether or not a row matched.
                    int result = con.Execute(sql);
                    return t.Id;
                }

                // Seven placeholders for eight columns: the literal NULL takes the YapilisTarihi
                // slot, so {2} is Tip, not a date.
                string sql2 =
                string.Format(@"INSERT INTO [dbo].[frGorev]
                                                   ([Yapildi]
                                                   ,[Tarih]
                                                   ,[YapilisTarihi]
                                                   ,[Tip]
                                                   ,[Aciklama]
                                                   ,[Surekli]
                                                   ,[FirmaId]
                                                   ,[DataAdi])
                                             VALUES
                                                   ({0}
                                                   ,{1}
                                                   ,NULL
                                                   ,{2}
                                                   ,{3}
                                                   ,{4}
                                                   ,{5}
                                                   ,{6}) SELECT SCOPE_IDENTITY()",
                Format.Bit(t.Yapildi), Format.Trh(t.Tarih), Format.Str(t.Tip),
                Format.Str(t.Aciklama), Format.Bit(t.Surekli), t.FirmaId, Format.Str(t.DataAdi)
                );

                // Returns the new identity, or 0 for an empty result.
                int s2 = con.Query<int>(sql2).FirstOrDefault();
                return s2;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return 0;
            }
        }

        /// <summary>
        /// Insert-only log row whose fields all come from t, including Tarih; no server clock is
        /// used here.
        /// </summary>
        public static int LogMobil(SqlConnection con, frLog t)
        {
            try
            {


                // Kullanici, SubeId and FirmaId are raw numbers at {3}, {8} and {10}; the rest are
                // text through Format.Str, except Tarih through Format.Trh.
                string sql2 =
                string.Format(@"INSERT INTO [dbo].[frLog]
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
                                               ,[FirmaId])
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
                                               ,{10}) SELECT SCOPE_IDENTITY()",
                Format.Str(t.Detay), Format.Str(t.Form), Format.Trh(t.Tarih),
                t.Kullanici, Format.Str(t.Islem), Format.Str(t.Exc),
                Format.Str(t.FirmaAdi), Format.Str(t.LocalIp), t.SubeId, Format.Str(t.SubeAdi), t.FirmaId
                );

                // Returns the new identity, or 0 for an empty result.
                int s2 = con.Query<int>(sql2).FirstOrDefault();
                return s2;
            }
            catch (Exception ex)
            {
                // Failures while writing this log row are passed to Log.Yzdb.
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return 0;
            }
        }

        /// <summary>
        /// Saves a firm connection record. A positive Id updates it; otherwise a row with the same
        /// SqlData blocks the insert and 0 is returned, so SqlData serves as the uniqueness key for
        /// new firms.
        /// </summary>
        public static int ApiFirma(SqlConnection con, frApiFirma t)
        {
            try
            {

                if (t.Id > 0)
                {
                    // Eighteen columns are set: seventeen from placeholders and SonGuncelleme from
                    // GETDATE(), so each update refreshes that time. LicBitis is formatted with
                    // Format.Trh(..., false), the only Trh call with a second argument in this
                    // update.
                    string sql =
                    string.Format(@"UPDATE [dbo].[frApiFirma]
                                               SET [FirmaAdi] = {0}
                                                  ,[SunucuAdresi] = {1}
                                                  ,[SqlParola] = {2}
                                                  ,[SqlData] = {3}
                                                  ,[FirmaLogo] = {4}
                                                  ,[Aktif] = {5}
                                                  ,[Gsm] = {6}
                                                  ,[Email] = {7}
                                                  ,[Parola] = {8}
                                                  ,[ApiYol] = {9}
                                                  ,[GosterStok] = {10}
                                                  ,[AcilisSaati] = {11}
                                                  ,[SubeId] = {12}
                                                  ,[SonGuncelleme] = GETDATE()
                                                  ,[VeriAl] = {13}
                                                  ,[GecmisGunSayisi] = {14}
                                                  ,[LicBitis] = {15}
                                                  ,[OtoGuncelle] = {16}
                                 WHERE Id = {17}", Format.Str(t.FirmaAdi), Format.Str(t.SunucuAdresi),
                Format.Str(t.SqlParola), Format.Str(t.SqlData), Format.Str(t.FirmaLogo),
                Format.Bit(t.Aktif), Format.Str(t.Gsm), Format.Str(t.Email), Format.Str(t.Parola), Format.Str(t.ApiYol), Format.Bit(t.GosterStok),
                Format.Str(t.AcilisSaati), t.SubeId, Format.Bit(t.VeriAl),
                t.GecmisGunSayisi, Format.Trh(t.LicBitis, false), Format.Bit(t.OtoGuncelle), t.Id);

                    // The affected-row count is not checked; t.Id is returned.
                    int result = con.Execute(sql);
                    return t.Id;
                }

                // The lookup compares SqlData only; other fields such as FirmaAdi may repeat
                // across rows.
                string sql2 = string.Format(@"select * from frApiFirma where SqlData = {0}", Format.Str(t.SqlData));

                // The found row is used only to decide between inserting and returning 0.
                var f = con.Query<frApiFirma>(sql2).FirstOrDefault();
                if (f == null)
                {

                    // Seventeen columns from twelve placeholders plus five literals: Aktif 1,
                    // GosterStok 0, SonGuncelleme GETDATE(), VeriAl 1 and GecmisGunSayisi 3.
                    // LicBitis is not in the insert list, so a new firm gets it only through a
                    // later update.
                    string sql3 =
                    string.Format(@"INSERT INTO [dbo].[frApiFirma]
                                                       ([FirmaAdi]
                                                       ,[SunucuAdresi]
                                                       ,[SqlParola]
                                                       ,[SqlData]
                                                       ,[FirmaLogo]
                                                       ,[Aktif]
                                                       ,[Gsm]
                                                       ,[Email]
                                                       ,[Parola]
                                                       ,[ApiYol]
                                                       ,[GosterStok]
                                                       ,[AcilisSaati]
                                                       ,[SubeId]
                                                       ,[SonGuncelleme]
                                                       ,[VeriAl]
                                                       ,[GecmisGunSayisi]
                                                       ,[OtoGuncelle])
                                                 VALUES
                                                       ({0}
                                                       ,{1}
                                                       ,{2}
                                                       ,{3}
                                                       ,{4}
                                                       ,1
                                                       ,{5}
                                                       ,{6}
                                                       ,{7}
                                                       ,{8}
                                                       ,0
                                                       ,{9}
                                                       ,{10}
                                                       ,GETDATE()
                                                       ,1
                                                       ,3
                                                       ,{11}
                                                       ) SELECT SCOPE_IDENTITY()", Format.Str(t.FirmaAdi), Format.Str(t.SunucuAdresi), Format.Str(t.SqlParola),
                    Format.Str(t.SqlData), Format.Str(t.FirmaLogo), Format.Str(t.Gsm), Format.Str(t.Email), Format.Str(t.Parola),
                    Format.Str(t.ApiYol), Format.Str(t.AcilisSaati), t.SubeId, Format.Bit(t.OtoGuncelle));

                    // Returns the new identity, or 0 for an empty result.
                    int s3 = con.Query<int>(sql3).FirstOrDefault();
                    return s3;
                }
                else
                {
                    // An existing SqlData yields 0 without returning that row's Id.
                    return 0;
                }
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return 0;
            }
        }

        /// <summary>
        /// Registers or refreshes a row keyed on CDS. A new CDS is inserted with a fixed expiry of
        /// 370 days from today; a known CDS has its two serial-number columns and two IP columns
        /// rewritten, and its Id is returned. Errors return 0 without logging.
        /// </summary>
        public static int TriaKasaLic(SqlConnection con, frTriaKasa t)
        {
            try
            {

                // Lookup by CDS alone; t.Id plays no part in choosing between insert and update.
                string sql = string.Format(@"select * from frTriaKasa where CDS = {0}", Format.Str(t.CDS));

                // The frTriaKasa row is read into the frApiFirma type; Dapper fills properties
                // whose names match the columns, and only Id is read afterwards.
                var f = con.Query<frApiFirma>(sql).FirstOrDefault();
                if (f == null)
                {
                    // DateTime.Today is midnight of the local date, so the expiry is midnight 370
                    // days later, independent of any date on t.
                    DateTime skt = DateTime.Today.AddDays(370);
                    // AcilisUyarisi starts as an empty string and Aktif as 1; SKT at {5} uses
                    // Format.Trh(skt, false).
                    string sql2 =
                    string.Format(@"INSERT INTO [dbo].[frTriaKasa]
                                                   ([CDS]
                                                   ,[InposSeriNo]
                                                   ,[HuginSeriNo]
                                                   ,[AcilisUyarisi]
                                                   ,[Aktif]
                                                   ,[LocalIp]
                                                   ,[HuginIp]
                                                   ,[SKT])
                                             VALUES
                                                   ({0}
                                                   ,{1}
                                                   ,{2}
                                                   ,''
                                                   ,1
                                                   ,{3}
                                                   ,{4}
                                                   ,{5}
                                                   ) SELECT SCOPE_IDENTITY()",
                    Format.Str(t.CDS), Format.Str(t.InposSeriNo), Format.Str(t.HuginSeriNo), Format.Str(t.LocalIp), Format.Str(t.HuginIp), Format.Trh(skt, false));

                    // Returns the new identity, or 0 for an empty result.
                    int s2 = con.Query<int>(sql2).FirstOrDefault();
                    return s2;
                }
                else
                {
                    // Only the serial numbers and IPs change; SKT, Aktif and AcilisUyarisi keep
                    // their stored values, so repeat calls do not extend the expiry.
                    string sql3 =
                    string.Format(@"UPDATE [dbo].[frTriaKasa]
                               SET [InposSeriNo] = {0}
                                  ,[HuginSeriNo] = {1}
                                  ,[LocalIp] = {2}
                                  ,[HuginIp] = {3}
                             WHERE Id = {4}",
                    Format.Str(t.InposSeriNo), Format.Str(t.HuginSeriNo), Format.Str(t.LocalIp), Format.Str(t.HuginIp), f.Id);

                    // Query on an UPDATE returns no rows, so this value is 0 and unused; the
                    // result comes from f.Id.
                    int s2 = con.Query<int>(sql3).FirstOrDefault();
                    // Returns the Id of the row that was refreshed, found by CDS.
                    return f.Id;
                }

            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// Inserts a licence row keyed on Md5 and returns its identity, or returns the Id of the
        /// row that already has that Md5 without changing it.
        /// </summary>
        public static int Lic(SqlConnection con, frLic t)
        {
            try
            {

                // Only Md5 decides whether the row exists; differing fields on t are not written
                // for an existing Md5.
                string sql = string.Format(@"select * from frLic where Md5 = {0}", Format.Str(t.Md5));

                // As above, the row is read into frApiFirma, and only Id is used.
                var f = con.Query<frApiFirma>(sql).FirstOrDefault();
                if (f == null)
                {

                    // Thirteen columns from eleven placeholders plus Aktif 1 and NoNet 0; SKT at
                    // {5} goes through Format.Trh(..., false), and Md5 is {10}.
                    string sql2 =
                    string.Format(@"INSERT INTO [dbo].[frLic]
                                                   ([GelenLic]
                                                   ,[VerilenLic]
                                                   ,[Aciklama]
                                                   ,[Telefon]
                                                   ,[ProgramAdi]
                                                   ,[SKT]
                                                   ,[HddNo]
                                                   ,[CpuNo]
                                                   ,[AnakartNo]
                                                   ,[CDiskNo]
                                                   ,[Aktif]
                                                   ,[NoNet]
                                                   ,[Md5])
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
                                                   ,1
                                                   ,0
                                                   ,{10}
                                                   ) SELECT SCOPE_IDENTITY()",
                    Format.Str(t.GelenLic), Format.Str(t.VerilenLic), Format.Str(t.Aciklama),
                    Format.Str(t.Telefon), Format.Str(t.ProgramAdi), Format.Trh(t.SKT, false),
                    Format.Str(t.HddNo), Format.Str(t.CpuNo), Format.Str(t.AnakartNo),
                    Format.Str(t.CDiskNo), Format.Str(t.Md5));

                    // Returns the new identity, or 0 for an empty result.
                    int s2 = con.Query<int>(sql2).FirstOrDefault();
                    return s2;
                }
                else
                {
                    // An existing Md5 returns its Id, so unlike the earlier duplicate checks, a
                    // repeat call here yields a usable Id, not 0.
                    return f.Id;
                }

            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return 0;
            }
        }

        /// <summary>
        /// Insert-only row of an open-account sale for FirmaId within a Bas/Bit pair, one row per
        /// call with no duplicate check.
        /// </summary>
        public static int ZAcikHesapSatislarMobil(SqlConnection con, frZAcikHesapSatislarMobil t)
        {
            try
            {

                // Three dates, Bas, Bit and Tarih, all go through Format.Trh; Tutar goes through
                // Format.Dec.
                string sql2 = string.Format(@"INSERT INTO [dbo].[frZAcikHesapSatislarMobil]
                                                   ([Bas]
                                                   ,[Bit]
                                                   ,[FirmaId]
                                                   ,[CariAdi]
                                                   ,[Tutar]
                                                   ,[Tarih]
                                                   ,[UrunAdi])
                                             VALUES
                                                   ({0}
                                                   ,{1}
                                                   ,{2}
                                                   ,{3}
                                                   ,{4}
                                                   ,{5}
                                                   ,{6}) SELECT SCOPE_IDENTITY()",
                                Format.Trh(t.Bas), Format.Trh(t.Bit), t.FirmaId,
                                Format.Str(t.CariAdi), Format.Dec(t.Tutar), Format.Trh(t.Tarih), Format.Str(t.UrunAdi));

                // Returns the new identity, or 0 for an empty result.
                int s2 = con.Query<int>(sql2).FirstOrDefault();
                return s2;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return 0;
            }
        }

        /// <summary>
        /// Insert-only income row of an account for FirmaId within a Bas/Bit pair.
        /// </summary>
        public static int ZCariGelirlerMobil(SqlConnection con, frZCariGelirlerMobil t)
        {
            try
            {

                // Eight columns in order, with Tip last as text; Tarih at {3} is separate from the
                // Bas/Bit pair.
                string sql2 = string.Format(@"INSERT INTO [dbo].[frZCariGelirlerMobil]
                                                   ([Bas]
                                                   ,[Bit]
                                                   ,[FirmaId]
                                                   ,[Tarih]
                                                   ,[CariAdi]
                                                   ,[Tutar]
                                                   ,[Aciklama]
                                                   ,[Tip])
                                             VALUES
                                                   ({0}
                                                   ,{1}
                                                   ,{2}
                                                   ,{3}
                                                   ,{4}
                                                   ,{5}
                                                   ,{6}
                                                   ,{7}) SELECT SCOPE_IDENTITY()",
                  Format.Trh(t.Bas), Format.Trh(t.Bit), t.FirmaId, Format.Trh(t.Tarih),
                  Format.Str(t.CariAdi), Format.Dec(t.Tutar), Format.Str(t.Aciklama), Format.Str(t.Tip));

                // Returns the new identity, or 0 for an empty result.
                int s2 = con.Query<int>(sql2).FirstOrDefault();
                return s2;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return 0;
            }
        }

        /// <summary>
        /// Insert-only expense row of an account, the same as ZCariGelirlerMobil without the Tip
        /// column.
        /// </summary>
        public static int ZCariGiderlerMobil(SqlConnection con, frZCariGiderlerMobil t)
        {
            try
            {

                // Seven placeholders in column order; Tutar goes through Format.Dec.
                string sql2 = string.Format(@"INSERT INTO [dbo].[frZCariGiderlerMobil]
                                                   ([Bas]
                                                   ,[Bit]
                                                   ,[FirmaId]
                                                   ,[Tarih]
                                                   ,[CariAdi]
                                                   ,[Tutar]
                                                   ,[Aciklama])
                                             VALUES
                                                   ({0}
                                                   ,{1}
                                                   ,{2}
                                                   ,{3}
                                                   ,{4}
                                                   ,{5}
                                                   ,{6}) SELECT SCOPE_IDENTITY()",
                  Format.Trh(t.Bas), Format.Trh(t.Bit), t.FirmaId, Format.Trh(t.Tarih),
                  Format.Str(t.CariAdi), Format.Dec(t.Tutar), Format.Str(t.Aciklama));

                // Returns the new identity, or 0 for an empty result.
                int s2 = con.Query<int>(sql2).FirstOrDefault();
                return s2;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return 0;
            }
        }

        /// <summary>
        /// Insert-only per-Garson row with a count, an amount and a ratio for FirmaId within a
        /// Bas/Bit pair.
        /// </summary>
        public static int ZGarsonMobil(SqlConnection con, frZGarsonMobil t)
        {
            try
            {

                // Sayi is raw, while Tutar and Oran both go through Format.Dec.
                string sql2 = string.Format(@"INSERT INTO [dbo].[frZGarsonMobil]
                                                   ([Bas]
                                                   ,[Bit]
                                                   ,[FirmaId]
                                                   ,[Garson]
                                                   ,[Sayi]
                                                   ,[Tutar]
                                                   ,[Oran])
                                             VALUES
                                                   ({0}
                                                   ,{1}
                                                   ,{2}
                                                   ,{3}
                                                   ,{4}
                                                   ,{5}
                                                   ,{6}) SELECT SCOPE_IDENTITY()",
                    Format.Trh(t.Bas), Format.Trh(t.Bit), t.FirmaId, Format.Str(t.Garson), t.Sayi, Format.Dec(t.Tutar), Format.Dec(t.Oran));

                // Returns the new identity, or 0 for an empty result.
                int s2 = con.Query<int>(sql2).FirstOrDefault();
                return s2;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return 0;
            }
        }

        /// <summary>
        /// Insert-only copy of a deleted receipt line for FirmaId within a Bas/Bit pair. Unlike
        /// FisTemps, SilinmeTarihi comes from t rather than from the server clock.
        /// </summary>
        public static int ZSilinenFisMobil(SqlConnection con, frZSilinenFisMobil t)
        {
            try
            {

                // Twenty-three columns and twenty-three placeholders: Bas, Bit and FirmaId first,
                // then the same line fields as FisTemps in the same order, ending with PcKullanici
                // at {22}.
                string sql2 = string.Format(@"INSERT INTO [dbo].[frZSilinenFisMobil]
                                               ([Bas]
                                               ,[Bit]
                                               ,[FirmaId]
                                               ,[FisId]
                                               ,[FisNo]
                                               ,[Fiyat]
                                               ,[UrunAdi]
                                               ,[Miktar]
                                               ,[Birim]
                                               ,[SalonMasa]
                                               ,[SiparisTarihi]
                                               ,[SilinmeTarihi]
                                               ,[GarsonAdi]
                                               ,[SilenKasiyer]
                                               ,[Aciklama]
                                               ,[Ikram]
                                               ,[Iptal]
                                               ,[Yazdirildi]
                                               ,[CariAdi]
                                               ,[Tipi]
                                               ,[PcAdi]
                                               ,[LocalIp]
                                               ,[PcKullanici])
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
                                               ) SELECT SCOPE_IDENTITY()", Format.Trh(t.Bas), Format.Trh(t.Bit), t.FirmaId,
                                               t.FisId, t.FisNo, Format.Dec(t.Fiyat), Format.Str(t.UrunAdi), Format.Dec(t.Miktar),
                                               Format.Str(t.Birim), Format.Str(t.SalonMasa), Format.Trh(t.SiparisTarihi), Format.Trh(t.SilinmeTarihi),
                                               Format.Str(t.GarsonAdi), Format.Str(t.SilenKasiyer), Format.Str(t.Aciklama), Format.Bit(t.Ikram),
                                               Format.Bit(t.Iptal), Format.Bit(t.Yazdirildi), Format.Str(t.CariAdi), Format.Str(t.Tipi),
                                               Format.Str(t.PcAdi), Format.Str(t.LocalIp), Format.Str(t.PcKullanici));

                // Returns the new identity, or 0 for an empty result.
                int s2 = con.Query<int>(sql2).FirstOrDefault();
                return s2;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return 0;
            }
        }

        /// <summary>
        /// Insert-only income row by Tip, with a ratio, an amount and SiraNo, for FirmaId within a
        /// Bas/Bit pair.
        /// </summary>
        public static int ZGelirlerMobil(SqlConnection con, frZGelirlerMobil t)
        {
            try
            {

                // Oran and Tutar go through Format.Dec, while SiraNo is raw at {6}.
                string sql2 = string.Format(@"INSERT INTO [dbo].[frZGelirlerMobil]
                                                   ([Bas]
                                                   ,[Bit]
                                                   ,[FirmaId]
                                                   ,[Tip]
                                                   ,[Oran]
                                                   ,[Tutar]
                                                   ,[SiraNo])
                                             VALUES
                                                   ({0}
                                                   ,{1}
                                                   ,{2}
                                                   ,{3}
                                                   ,{4}
                                                   ,{5}
                                                   ,{6}) SELECT SCOPE_IDENTITY()",
                    Format.Trh(t.Bas), Format.Trh(t.Bit), t.FirmaId, Format.Str(t.Tip), Format.Dec(t.Oran), Format.Dec(t.Tutar), t.SiraNo);

                // Returns the new identity, or 0 for an empty result.
                int s2 = con.Query<int>(sql2).FirstOrDefault();
                return s2;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return 0;
            }
        }

        /// <summary>
        /// Insert-only row of a cancelled or complimentary item, per the Tip text, for FirmaId
        /// within a Bas/Bit pair.
        /// </summary>
        public static int ZIptalIkramMobil(SqlConnection con, frZIptalIkramMobil t)
        {
            try
            {

                // Eleven columns and eleven placeholders in order; Tarih is separate from Bas and
                // Bit, and Tutar goes through Format.Dec.
                string sql2 = string.Format(@"INSERT INTO [dbo].[frZIptalIkramMobil]
                                                   ([Bas]
                                                   ,[Bit]
                                                   ,[FirmaId]
                                                   ,[Tip]
                                                   ,[UrunAdi]
                                                   ,[Tarih]
                                                   ,[Aciklama]
                                                   ,[Tutar]
                                                   ,[SalonMasa]
                                                   ,[KasiyerAdi]
                                                   ,[GarsonAdi])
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
                                                   ) SELECT SCOPE_IDENTITY()",
                    Format.Trh(t.Bas), Format.Trh(t.Bit), t.FirmaId, Format.Str(t.Tip), Format.Str(t.UrunAdi), Format.Trh(t.Tarih),
                    Format.Str(t.Aciklama), Format.Dec(t.Tutar), Format.Str(t.SalonMasa), Format.Str(t.KasiyerAdi), Format.Str(t.GarsonAdi));

                // Returns the new identity, or 0 for an empty result.
                int s2 = con.Query<int>(sql2).FirstOrDefault();
                return s2;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return 0;
            }
        }

        /// <summary>
        /// Insert-only turnover row per Kategori for FirmaId within a Bas/Bit pair.
        /// </summary>
        public static int ZKategoriCirolarMobil(SqlConnection con, frZKategoriCirolarMobil t)
        {
            try
            {

                // Tutar and Oran both go through Format.Dec; Kategori is text.
                string sql2 = string.Format(@"INSERT INTO [dbo].[frZKategoriCirolarMobil]
                                                   ([Bas]
                                                   ,[Bit]
                                                   ,[FirmaId]
                                                   ,[Kategori]
                                                   ,[Tutar]
                                                   ,[Oran])
                                             VALUES
                                                   ({0}
                                                   ,{1}
                                                   ,{2}
                                                   ,{3}
                                                   ,{4}
                                                   ,{5}) SELECT SCOPE_IDENTITY()",
                    Format.Trh(t.Bas), Format.Trh(t.Bit), t.FirmaId, Format.Str(t.Kategori), Format.Dec(t.Tutar), Format.Dec(t.Oran));

                // Returns the new identity, or 0 for an empty result.
                int s2 = con.Query<int>(sql2).FirstOrDefault();
                return s2;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return 0;
            }
        }

        /// <summary>
        /// Insert-only expense detail row for FirmaId within a Bas/Bit pair.
        /// </summary>
        public static int ZMasrafDetaylarMobil(SqlConnection con, frZMasrafDetaylarMobil t)
        {
            try
            {

                // Tip and MasrafTipi are two separate text columns; Tarih at {7} goes through
                // Format.Trh.
                string sql2 = string.Format(@"INSERT INTO [dbo].[frZMasrafDetaylarMobil]
                                                   ([Bas]
                                                   ,[Bit]
                                                   ,[FirmaId]
                                                   ,[Tip]
                                                   ,[Aciklama]
                                                   ,[Tutar]
                                                   ,[MasrafTipi]
                                                   ,[Tarih])
                                             VALUES
                                                   ({0}
                                                   ,{1}
                                                   ,{2}
                                                   ,{3}
                                                   ,{4}
                                                   ,{5}
                                                   ,{6}
                                                   ,{7}) SELECT SCOPE_IDENTITY()",
                  Format.Trh(t.Bas), Format.Trh(t.Bit), t.FirmaId, Format.Str(t.Tip), Format.Str(t.Aciklama),
                  Format.Dec(t.Tutar), Format.Str(t.MasrafTipi), Format.Trh(t.Tarih));

                // Returns the new identity, or 0 for an empty result.
                int s2 = con.Query<int>(sql2).FirstOrDefault();
                return s2;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return 0;
            }
        }

        /// <summary>
        /// Insert-only product sales row, with quantity, amount and unit, for FirmaId within a
        /// Bas/Bit pair.
        /// </summary>
        public static int ZUrunSatisDetaylarMobil(SqlConnection con, frZUrunSatisDetaylarMobil t)
        {
            try
            {

                // Miktar and Tutar go through Format.Dec and Birim through Format.Str.
                string sql2 = string.Format(@"INSERT INTO [dbo].[frZUrunSatisDetaylarMobil]
                                                   ([Bas]
                                                   ,[Bit]
                                                   ,[FirmaId]
                                                   ,[UrunAdi]
                                                   ,[Miktar]
                                                   ,[Tutar]
                                                   ,[Birim])
                                             VALUES
                                                   ({0}
                                                   ,{1}
                                                   ,{2}
                                                   ,{3}
                                                   ,{4}
                                                   ,{5}
                                                   ,{6}) SELECT SCOPE_IDENTITY()",
                 Format.Trh(t.Bas), Format.Trh(t.Bit), t.FirmaId, Format.Str(t.UrunAdi), Format.Dec(t.Miktar), Format.Dec(t.Tutar), Format.Str(t.Birim));

                // Returns the new identity, or 0 for an empty result.
                int s2 = con.Query<int>(sql2).FirstOrDefault();
                return s2;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return 0;
            }
        }

        /// <summary>
        /// Insert-only summary row of twenty-four columns for FirmaId within a Bas/Bit pair.
        /// </summary>
        public static int ZMobil(SqlConnection con, frZMobil t)
        {
            try
            {

                // Placeholders {0} to {23} follow the column order. The four counts, FisSayisi,
                // IkramSayisi, IptalSayisi and AcikFisSayisi, are raw numbers at {8}, {10}, {11}
                // and {13}; every other amount goes through Format.Dec.
                string sql2 = string.Format(@"INSERT INTO [dbo].[frZMobil]
                                                   ([Bas]
                                                   ,[Bit]
                                                   ,[FirmaId]
                                                   ,[Tezgah]
                                                   ,[Masa]
                                                   ,[Paket]
                                                   ,[Iskonto]
                                                   ,[Toplam]
                                                   ,[FisSayisi]
                                                   ,[CiroFis]
                                                   ,[IkramSayisi]
                                                   ,[IptalSayisi]
                                                   ,[IptalTutari]
                                                   ,[AcikFisSayisi]
                                                   ,[AcikFisTutari]
                                                   ,[Masraf]
                                                   ,[AcikHesap]
                                                   ,[CariNakitGelir]
                                                   ,[CariBankaGelir]
                                                   ,[CariGider]
                                                   ,[NakitGelir]
                                                   ,[NakitGider]
                                                   ,[NakitKalan]
                                                   ,[IkramToplam])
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
                                                   ) SELECT SCOPE_IDENTITY()",
                    Format.Trh(t.Bas), Format.Trh(t.Bit), t.FirmaId, Format.Dec(t.Tezgah), Format.Dec(t.Masa), Format.Dec(t.Paket), Format.Dec(t.Iskonto),
                    Format.Dec(t.Toplam), t.FisSayisi, Format.Dec(t.CiroFis), t.IkramSayisi, t.IptalSayisi, Format.Dec(t.IptalTutari), t.AcikFisSayisi,
                    Format.Dec(t.AcikFisTutari), Format.Dec(t.Masraf), Format.Dec(t.AcikHesap), Format.Dec(t.CariNakitGelir), Format.Dec(t.CariBankaGelir),
                    Format.Dec(t.CariGider), Format.Dec(t.NakitGelir), Format.Dec(t.NakitGider), Format.Dec(t.NakitKalan), Format.Dec(t.IkramToplam));

                // Returns the new identity, or 0 for an empty result.
                int s2 = con.Query<int>(sql2).FirstOrDefault();
                return s2;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return 0;
            }
        }

        /// <summary>
        /// Inserts a FirmaId and push-token pair with Dapper parameters. There is no duplicate
        /// check, so the same pair can be stored more than once.
        /// </summary>
        public static int ApiPushBildirim(SqlConnection con, frApiPushBildirim t)
        {
            try
            {

                // Two parameters, named to match the anonymous object's inferred member names
                // FirmaId and ExpoId.
                string sql2 =
                @"INSERT INTO [dbo].[frApiPushBildirim]
                                   ([FirmaId]
                                   ,[ExpoId])
                             VALUES
                                   (@FirmaId
                                   ,@ExpoId) SELECT SCOPE_IDENTITY()";

                // Returns the new identity, or 0 for an empty result.
                int s2 = con.Query<int>(sql2, new { t.FirmaId, t.ExpoId }).FirstOrDefault();
                return s2;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return 0;
            }
        }
        /// <summary>
        /// Upserts a sale row of FisNo, Tarih, UrunId, Miktar and Fiyat. Tarih is written as quoted
        /// text with seconds rather than through Format.Trh, and Fiyat goes through Genel.Fyt.
        /// </summary>
        public static int AracSatis(SqlConnection con, frAracSatis t)
        {
            try
            {
                if (t.Id > 0)
                {
                    // The yyyy-MM-dd HH:mm:ss pattern uses a 24-hour clock, so a time of 3:05:09
                    // in the afternoon is written as 15:05:09 after the date. Miktar is formatted
                    // by string.Format itself; {5} is the Id.
                    string sql =
                    string.Format(@"UPDATE [dbo].[frAracSatis]
                                   SET [FisNo] = {0}
                                      ,[Tarih] = '{1}'
                                      ,[UrunId] = {2}
                                      ,[Miktar] = {3}
                                      ,[Fiyat] = {4}
                                 WHERE Id = {5}",
                    t.FisNo, t.Tarih.ToString("yyyy-MM-dd HH:mm:ss"), t.UrunId,
                    t.Miktar, Genel.Fyt(t.Fiyat), t.Id);

                    // The affected-row count is unused; t.Id is returned.
                    int result = con.Execute(sql);
                    return t.Id;
                }

                // Same five values and formatting as the update, in column order {0} to {4}.
                string sql2 =
                string.Format(@"INSERT INTO [dbo].[frAracSatis]
                                           ([FisNo]
                                           ,[Tarih]
                                           ,[UrunId]
                                           ,[Miktar]
                                           ,[Fiyat])
                                     VALUES
                                           ({0}
                                           ,'{1}'
                                           ,{2}
                                           ,{3}
                                           ,{4}) SELECT SCOPE_IDENTITY()",
                t.FisNo, t.Tarih.ToString("yyyy-MM-dd HH:mm:ss"), t.UrunId,
                t.Miktar, Genel.Fyt(t.Fiyat)
                );

                // Returns the new identity, or 0 for an empty result.
                int s2 = con.Query<int>(sql2).FirstOrDefault();
                return s2;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return 0;
            }
        }
    }
}
