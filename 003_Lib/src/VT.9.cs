/*
 * Static data-access helpers on the partial VT class run Dapper queries and stored procedures over
 * a SqlConnection supplied by the caller, and several of them also insert rows. Every method wraps
 * its work in try/catch, logs any exception through Log.Yzdb with the declaring type and method
 * name, and then returns an empty list, null or false instead of throwing. Because of this,
 * callers cannot tell a failure from an empty result. The caller-log methods widen dates to whole
 * days with Tarih.GunBasi and Tarih.GunSonu and resolve each phone number through TelefondanCari.
 * ListYetki seeds missing permission rows before it reads them back, and some stored-procedure
 * calls take the branch from Ayar.SubeId.
 */
using Dapper;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

namespace Lib
{
    public partial class VT
    {
        #region CALLERID
        /// <summary>
        /// Reads active caller-log rows for the day that contains trh and maps each one to a
        /// CallerIdListModel. A number that matches a customer gets that customer's Id and name. A
        /// number with no match gets CariId 0 and "TANIMSIZ". Rows keep the order the query
        /// returns, which has no ORDER BY.
        /// </summary>
        public static List<CallerIdListModel> ListCallerLog(SqlConnection con, DateTime trh)
        {
            try
            {
                List<CallerIdListModel> ls = new List<CallerIdListModel>();
                var sql = "select * from frCallerLog where Tarih between @Bas and @Bit and Aktif = 1";
                // The bounds are sent as strings in "yyyy-MM-dd HH:mm:ss" form, so SQL Server
                // converts them back, and any fraction of a second in either bound is dropped.
                // BETWEEN includes both ends.
                var par = new
                {
                    Bas = Tarih.GunBasi(trh).ToString("yyyy-MM-dd HH:mm:ss"),
                    Bit = Tarih.GunSonu(trh).ToString("yyyy-MM-dd HH:mm:ss")
                };
                var ls2 = Dapper.SqlMapper.Query<frCallerLog>(con, sql, par).ToList();
                foreach (var item in ls2)
                {
                    // This runs one TelefondanCari lookup per log row on the same connection, so a
                    // day with N calls costs N+1 round trips.
                    var cr = TelefondanCari(con, item.Telefon);
                    if (cr != null)
                    {
                        CallerIdListModel k = new CallerIdListModel() { CariId = cr.Id, MusteriAdi = cr.Ad, Tarih = item.Tarih, Telefon = item.Telefon, Id = item.Id };
                        // The fallback to Adres fires only for an exact empty string. A null Ad
                        // stays null.
                        if (k.MusteriAdi == "")
                        {
                            k.MusteriAdi = cr.Adres;
                        }
                        ls.Add(k);
                    }
                    else
                    {
                        CallerIdListModel kl = new CallerIdListModel() { CariId = 0, MusteriAdi = "TANIMSIZ", Tarih = item.Tarih, Telefon = item.Telefon, Id = item.Id };
                        ls.Add(kl);
                    }
                }

                return ls;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name);
                return new List<CallerIdListModel>();
            }
        }

        /// <summary>
        /// Works like ListCallerLog but covers the span from the start of bas's day to the end of
        /// bit's day. It has no Adres fallback, so a matched customer with an empty Ad keeps an
        /// empty name.
        /// </summary>
        public static List<CallerIdListModel> ListCagriListesi(SqlConnection con, DateTime bas, DateTime bit)
        {
            try
            {
                List<CallerIdListModel> ls = new List<CallerIdListModel>();
                var sql = "select * from frCallerLog where Tarih between @Bas and @Bit and Aktif = 1";
                var par = new
                {
                    Bas = Tarih.GunBasi(bas).ToString("yyyy-MM-dd HH:mm:ss"),
                    Bit = Tarih.GunSonu(bit).ToString("yyyy-MM-dd HH:mm:ss")
                };
                var ls2 = Dapper.SqlMapper.Query<frCallerLog>(con, sql, par).ToList();
                foreach (var item in ls2)
                {
                    var cr = TelefondanCari(con, item.Telefon);
                    if (cr != null)
                    {
                        CallerIdListModel k = new CallerIdListModel() { CariId = cr.Id, MusteriAdi = cr.Ad, Tarih = item.Tarih, Telefon = item.Telefon, Id = item.Id };
                        ls.Add(k);
                    }
                    else
                    {
                        CallerIdListModel kl = new CallerIdListModel() { CariId = 0, MusteriAdi = "TANIMSIZ", Tarih = item.Tarih, Telefon = item.Telefon, Id = item.Id };
                        ls.Add(kl);
                    }
                }

                return ls;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name);
                return new List<CallerIdListModel>();
            }
        }

        #endregion

        /// <summary>
        /// Adds a frMenu row for this menu and user only if one is not already there. The insert
        /// fills columns by position (menu, user, 1), so it depends on the table's column order.
        /// </summary>
        public static bool MenuTamamla(SqlConnection con, string menuAdi, int kullaniciId)
        {
            try
            {
                var sql = @"
                    IF NOT EXISTS(SELECT * FROM frMenu where Menu = @Menu and UserId = @UserId)
                        BEGIN
                        insert into frMenu values (@Menu, @UserId, 1)
                        END
                ";
                // The affected-row count is not checked. The method returns true whether a row was
                // inserted or already existed, and false only when an exception is caught.
                var result = Dapper.SqlMapper.Execute(con, sql, new { Menu = menuAdi, UserId = kullaniciId });
                return true;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name);
                return false;
            }
        }

        /// <summary>
        /// Returns every row of frMenu, with no WHERE clause.
        /// </summary>
        public static List<frMenu> ListMenu(SqlConnection con, int kullaniciId)
        {
            try
            {
                string sql = "select * from frMenu";
                var ls = Dapper.SqlMapper.Query<frMenu>(con, sql).ToList();
                return ls;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name);
                return new List<frMenu>();
            }
        }

        /// <summary>
        /// Loads the user's permission rows and inserts a row, with reading and writing both false,
        /// for each of eleven fixed permission names that is missing. It then runs the same query
        /// again so the returned list includes the new rows. For example, a user who has only "Z
        /// Raporu" gets ten inserts and ends with eleven rows.
        /// </summary>
        public static List<frKullaniciYetki> ListYetki(SqlConnection con, int kullaniciId)
        {
            try
            {
                string sql = "select * from frKullaniciYetki where KullaniciId = @KullaniciId";
                var par = new { KullaniciId = kullaniciId };
                var ls = Dapper.SqlMapper.Query<frKullaniciYetki>(con, sql, par).ToList();

                // One object is reused for every insert, and only YetkiAdi changes between calls.
                // Each seeded permission therefore goes in with Id 0, this user, and Okuma and
                // Yazma false.
                frKullaniciYetki k = new frKullaniciYetki() { Id = 0, KullaniciId = kullaniciId, Okuma = false, Yazma = false };
                // The match uses exact, case-sensitive string equality. If a name changes here, a
                // new row is added and the row with the old name is left in place.
                var yt = ls.Where(u => u.YetkiAdi == "Masa Taşıma").FirstOrDefault();
                if (yt == null)
                {
                    k.YetkiAdi = "Masa Taşıma";
                    DB.EkleYetki(con, k);
                }
                var yt2 = ls.Where(u => u.YetkiAdi == "Yazdırılan Ürünü Silme").FirstOrDefault();
                if (yt2 == null)
                {
                    k.YetkiAdi = "Yazdırılan Ürünü Silme";
                    DB.EkleYetki(con, k);
                }
                var yt3 = ls.Where(u => u.YetkiAdi == "Ayarlara Giriş").FirstOrDefault();
                if (yt3 == null)
                {
                    k.YetkiAdi = "Ayarlara Giriş";
                    DB.EkleYetki(con, k);
                }

                var yt4 = ls.Where(u => u.YetkiAdi == "Fiyat Değiştirme").FirstOrDefault();
                if (yt4 == null)
                {
                    k.YetkiAdi = "Fiyat Değiştirme";
                    DB.EkleYetki(con, k);
                }

                var yt5 = ls.Where(u => u.YetkiAdi == "Z Raporu").FirstOrDefault();
                if (yt5 == null)
                {
                    k.YetkiAdi = "Z Raporu";
                    DB.EkleYetki(con, k);
                }

                var yt6 = ls.Where(u => u.YetkiAdi == "Satış Fişi").FirstOrDefault();
                if (yt6 == null)
                {
                    k.YetkiAdi = "Satış Fişi";
                    DB.EkleYetki(con, k);
                }

                var yt7 = ls.Where(u => u.YetkiAdi == "Kalıcı Fiyat Değiştirme").FirstOrDefault();
                if (yt7 == null)
                {
                    k.YetkiAdi = "Kalıcı Fiyat Değiştirme";
                    DB.EkleYetki(con, k);
                }

                var yt8 = ls.Where(u => u.YetkiAdi == "Şube Değiştirme").FirstOrDefault();
                if (yt8 == null)
                {
                    k.YetkiAdi = "Şube Değiştirme";
                    DB.EkleYetki(con, k);
                }

                var yt9 = ls.Where(u => u.YetkiAdi == "Kullanıcı Yönetimi").FirstOrDefault();
                if (yt9 == null)
                {
                    k.YetkiAdi = "Kullanıcı Yönetimi";
                    DB.EkleYetki(con, k);
                }

                var yt10 = ls.Where(u => u.YetkiAdi == "Satış Ekranında Ürün Düzenle").FirstOrDefault();
                if (yt10 == null)
                {
                    k.YetkiAdi = "Satış Ekranında Ürün Düzenle";
                    DB.EkleYetki(con, k);
                }

                var yt11 = ls.Where(u => u.YetkiAdi == "Satış Ekranında Ürün Sil").FirstOrDefault();
                if (yt11 == null)
                {
                    k.YetkiAdi = "Satış Ekranında Ürün Sil";
                    DB.EkleYetki(con, k);
                }

                // This second query makes the inserts visible. If an insert throws partway
                // through, the catch returns an empty list even though the earlier inserts have
                // already been written.
                ls = Dapper.SqlMapper.Query<frKullaniciYetki>(con, sql, par).ToList();
                return ls;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name);
                return new List<frKullaniciYetki>();
            }
        }

        /// <summary>
        /// Returns active tare rows plus a "Yok" entry built in code, with Id 0 and Miktar 0. On
        /// success that entry is always the last item. The error path returns an empty list without
        /// it.
        /// </summary>
        public static List<frDara> ListDara(SqlConnection con)
        {
            try
            {
                string sql = "select * from frDara where Aktif = 1";
                var ls = Dapper.SqlMapper.Query<frDara>(con, sql).ToList();
                frDara d = new frDara() { Miktar = 0, Dara = "Yok", Id = 0 };
                ls.Add(d);
                return ls;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name);
                return new List<frDara>();
            }
        }

        /// <summary>
        /// Returns only frBirim rows whose Aktif flag is 1.
        /// </summary>
        public static List<frBirim> ListBirim(SqlConnection con)
        {
            try
            {
                string sql = "select * from frBirim where Aktif = 1";
                var ls = Dapper.SqlMapper.Query<frBirim>(con, sql).ToList();
                return ls;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name);
                return new List<frBirim>();
            }
        }

        /// <summary>
        /// Collects barcodes of export trays in two groups: first BirimId 2 with Miktar of at least
        /// 10, then BirimId 1 with Miktar exactly 200 or 60. The two groups cannot overlap because
        /// their BirimId differs. The result is the first list with the second appended after it.
        /// </summary>
        public static List<string> ListIhracatBarkodlar(SqlConnection con)
        {
            try
            {
                string sql = @"select t.Barkod from frTepsi t
                        where Ihracat = 1 and BirimId = 2 and Miktar >= 10";
                var ls = Dapper.SqlMapper.Query<string>(con, sql).ToList();

                sql = @"select t.Barkod from frTepsi t
                    where Ihracat = 1 and BirimId = 1 and (Miktar = 200 or Miktar = 60)";
                var ls2 = Dapper.SqlMapper.Query<string>(con, sql).ToList();

                ls.AddRange(ls2);

                return ls;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name);
                return new List<string>();
            }
        }

        public static List<frKoli> KoliIcerikSatildiMiList(SqlConnection con, string koliBarkod)
        {
            try
            {
                var ttt = new
                {
                    SubeId = Ayar.SubeId,
                    KoliBarkod = koliBarkod
                };
                // The arguments are no transaction, buffered results, and a command timeout of
                // int.MaxValue seconds, so the procedure is in effect allowed to run without a
                // time limit. The branch comes from the global Ayar.SubeId, not from a parameter.
                var ls = Dapper.SqlMapper.Query<frKoli>(con, "sp_KoliIcerikSatildiMiList", ttt, null, true, int.MaxValue, System.Data.CommandType.StoredProcedure).ToList();
                return ls;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name);
                return new List<frKoli>();
            }
        }

        public static List<frTepsi> ListKoliDetay(SqlConnection con, string koliBarkod)
        {
            try
            {
                var ttt = new
                {
                    KoliBarkod = koliBarkod
                };
                // This calls the same kind of stored procedure as KoliIcerikSatildiMiList but
                // sends only the box barcode, with no branch filter passed.
                var ls = Dapper.SqlMapper.Query<frTepsi>(con, "sp_ListKoliDetay", ttt, null, true, int.MaxValue, System.Data.CommandType.StoredProcedure).ToList();
                return ls;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name);
                return new List<frTepsi>();
            }
        }

        /// <summary>
        /// Returns the frKoli row with this Id. It returns null both when no row exists and when
        /// the query fails, so callers must check for null.
        /// </summary>
        public static frKoli KoliBilgi(SqlConnection con, int koliId)
        {
            try
            {
                var sql = "select * from frKoli where Id = @Id";
                var ls = Dapper.SqlMapper.Query<frKoli>(con, sql, new { Id = koliId }).FirstOrDefault();
                return ls;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name);
                return null;
            }
        }

        /// <summary>
        /// Widens bas to the start of its day and bit to the end of its day. They are passed as
        /// DateTime parameters, unlike the formatted strings the caller-log queries use.
        /// </summary>
        public static List<frTepsi> ListKoli(SqlConnection con, DateTime bas, DateTime bit)
        {
            try
            {
                bas = Tarih.GunBasi(bas);
                bit = Tarih.GunSonu(bit);
                var par = new
                {
                    BAS = bas,
                    BIT = bit,
                    SubeId = Ayar.SubeId
                };
                var ls = Dapper.SqlMapper.Query<frTepsi>(con, "sp_ListKoli", par, null, true, int.MaxValue, System.Data.CommandType.StoredProcedure).ToList();
                return ls;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name);
                return new List<frTepsi>();
            }
        }

        /// <summary>
        /// Looks up the tray for a receipt within a given branch. FirstOrDefault with no ORDER BY
        /// means that if several rows match, which one is returned is not fixed. It returns null
        /// when none match or on error.
        /// </summary>
        public static frTepsi TepsiForFisId(SqlConnection con, int fisId, int subeId)
        {
            try
            {
                var sql = @"	select * from frTepsi where FisId = @FisId and SubeId = @SubeId";
                var res = Dapper.SqlMapper.Query<frTepsi>(con, sql, new { FisId = fisId, SubeId = subeId }).FirstOrDefault();
                return res;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name);
                return null;
            }
        }

        /// <summary>
        /// Joins each tray to its product and to that product's unit. Because both joins are inner
        /// joins, a tray whose product or unit row is missing is left out. There is no filter on
        /// Aktif.
        /// </summary>
        public static List<frTepsi> ListTepsi(SqlConnection con)
        {
            try
            {
                string sql = @"select 
                                    t.*,
                                    u.UrunAdi,
                                    b.Birim,
                                    b.Id as BirimId
                                    from frTepsi t
                                    inner join frUrun u on u.Id = t.UrunId
                                    inner join frBirim b on b.Id = u.BirimId";
                var ls = Dapper.SqlMapper.Query<frTepsi>(con, sql).ToList();
                return ls;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name);
                return new List<frTepsi>();
            }
        }

        /// <summary>
        /// The sales report passes bas and bit through unchanged, unlike ListKoli, so the caller
        /// decides the time of day for each bound. The branch also comes from the caller rather
        /// than from Ayar.SubeId.
        /// </summary>
        public static List<CariSatisRaporuModel> RprCariSatis(SqlConnection con, DateTime bas, DateTime bit, int subeId)
        {
            try
            {
                var par = new
                {
                    Bas = bas,
                    Bit = bit,
                    SubeId = subeId
                };
                var ls = Dapper.SqlMapper.Query<CariSatisRaporuModel>(con, "sp_ListCariSatisRaporu", par, null, true, int.MaxValue, System.Data.CommandType.StoredProcedure).ToList();
                return ls;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name);
                return new List<CariSatisRaporuModel>();
            }
        }
    }
}
