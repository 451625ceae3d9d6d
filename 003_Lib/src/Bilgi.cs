/*
 * Looks up single rows from the SQL Server database through Dapper and returns them as typed
 * objects, one static method per table or lookup key. Every method takes a SqlConnection from the
 * caller, builds one query, maps its rows onto the named type and keeps only the first row with
 * FirstOrDefault. A missing row and a failed query therefore both come back as null, or 0 for the
 * connection check. Most failures are passed to Log.Yzdb with this class's name and the method's
 * name before returning, while a few methods return without logging. Some lookups chain into
 * others: PaketFis calls GonderimSaat, Masa calls Salon, and SpsKullanici runs up to three queries
 * to build one login result.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using Dapper;
using System.Reflection;

namespace Lib
{
    /// <summary>
    /// Holds no state, and all methods are static. They share nothing but the connection each
    /// caller passes in, so they can be called in any order.
    /// </summary>
    public class Bilgi
    {
        /// <summary>
        /// Returns the first row for the receipt number and branch whose Tutar plus Oran is
        /// positive, or null when none matches or the query throws.
        /// </summary>
        public static frYeniIskonto YeniIskontoByFisNo(SqlConnection con, int fisNo, int subeId)
        {
            try
            {
                // The sum test drops rows where both amounts are zero. Tutar 0 and Oran 0 gives 0
                // and is skipped, while Tutar 0 and Oran 10 gives 10 and is kept.
                string sorgu = string.Format("select * from frYeniIskonto where FisNo = {0} and SubeId = {1} and (Tutar + Oran) > 0", fisNo, subeId);

                // Dapper maps columns to properties by name. The query has no ORDER BY, so if
                // several rows match, the database decides which one comes first.
                return con.Query<frYeniIskonto>(sorgu).FirstOrDefault();
            }
            catch (Exception ex)
            {
                // The two reflection calls resolve to this class's name and this method's name,
                // which go to Log.Yzdb with an empty last argument. The same pattern repeats in
                // every logging catch below.
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return null;
            }
        }

        public static frFatura Fatura(SqlConnection con, int id)
        {
            try
            {
                // The int id is written into the SQL text as digits, so 42 gives where Id = 42.
                // The other Id lookups below follow the same pattern.
                string sorgu = string.Format("select * from frFatura where Id = {0}", id);

                return con.Query<frFatura>(sorgu).FirstOrDefault();
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return null;
            }
        }

        public static frFatura FaturaBySiraNo(SqlConnection con, string siraNo)
        {
            try
            {
                string sorgu = "select * from frFatura where SiraNo = @siraNo";

                return con.Query<frFatura>(sorgu, new { siraNo = siraNo }).FirstOrDefault();
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return null;
            }
        }

        /// <summary>
        /// Reports whether a query against frKullanici can run on this connection. It returns 1
        /// when the query completes and 0 when anything throws, such as an unreachable server or a
        /// missing table.
        /// </summary>
        public static int BaglantiTest(SqlConnection con)
        {
            try
            {
                string sorgu = "select count(Id) from frKullanici";

                // The row count itself is never returned. Only the fact that the query completed
                // decides the result, so an empty table still gives 1.
                int bak = con.Query<int>(sorgu).FirstOrDefault();
                return 1;
            }
            catch (Exception)
            {
                // Failures are not logged here, unlike most methods in this class.
                return 0;
            }
        }

        /// <summary>
        /// Matches name and password exactly through parameters and returns the first match or
        /// null. Errors return null without logging.
        /// </summary>
        public static frLisansKullanici LisansKullanici(SqlConnection con, string ad, string parola)
        {
            try
            {
                string sorgu = "select * from frLisansKullanici where Kullanici = @k and Parola = @p";

                // buffered: false streams rows instead of loading them all. FirstOrDefault reads
                // only the first row and then disposes the reader.
                return con.Query<frLisansKullanici>(sorgu, new { k = ad, p = parola }, buffered: false).FirstOrDefault();
            }
            catch (Exception)
            {
                return null;
            }
        }

        public static frSalon Salon(SqlConnection con, int id)
        {
            try
            {
                string sorgu = string.Format("select * from frSalon where Id = {0}", id);

                return con.Query<frSalon>(sorgu).FirstOrDefault();
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return null;
            }
        }

        public static frYazici Yazici(SqlConnection con, int id)
        {
            try
            {
                string sorgu = string.Format("select * from frYazici where Id = {0}", id);

                return con.Query<frYazici>(sorgu).FirstOrDefault();
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");

                return null;
            }
        }

        public static frUrun Urun(SqlConnection con, int Id)
        {
            try
            {
                string sorgu = string.Format("select * from frUrun where Id = {0}", Id);

                return con.Query<frUrun>(sorgu).FirstOrDefault();
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");

                return null;
            }
        }

        /// <summary>
        /// Finds the active product with a positive TezgahFiyat whose name comes from the Kuver
        /// setting read through VT.ParamCek, falling back to KUVER when that setting is an empty
        /// string.
        /// </summary>
        public static frUrun KuverUrun(SqlConnection con)
        {
            try
            {
                string bak = VT.ParamCek(con, "Kuver");
                // Only an exact empty string triggers the fallback. Any other value is used as the
                // product name unchanged.
                if (bak == "")
                {
                    bak = "KUVER";
                }

                // Because of these filters, an inactive product or one with a zero or negative
                // TezgahFiyat is never returned, even if its name matches.
                string sorgu = "select * from frUrun where UrunAdi = @urunAdi and Aktif = 1 and TezgahFiyat > 0";

                return con.Query<frUrun>(sorgu, new { urunAdi = bak }).FirstOrDefault();
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");

                return null;
            }
        }

        /// <summary>
        /// Returns the first active user whose YetkiTipi is 3 or 4 and whose numeric Parola equals
        /// the given value. Any exception yields null without logging.
        /// </summary>
        public static frKullanici KullaniciMobilPavo(SqlConnection con, int parola)
        {
            try
            {
                string sorgu = string.Format("select * from frKullanici where Aktif = 1 and YetkiTipi in (3,4) and Parola = {0}", parola);

                return con.Query<frKullanici>(sorgu).FirstOrDefault();
            }
            catch (Exception)
            {
                return null;
            }
        }

        public static frCekOdeme CekOdemeByCekId(SqlConnection con, int cekId)
        {
            try
            {
                string sorgu = string.Format("select * from frCekOdeme where CekId = {0}", cekId);

                return con.Query<frCekOdeme>(sorgu).FirstOrDefault();
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");

                return null;
            }
        }

        public static frTepsi Tepsi(SqlConnection con, int id)
        {
            try
            {
                string sorgu = string.Format("select * from frTepsi where Id = {0}", id);

                return con.Query<frTepsi>(sorgu).FirstOrDefault();
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");

                return null;
            }
        }

        /// <summary>
        /// Loads the row for a branch and receipt number, then fills its GonderimSaat property with
        /// a second lookup. The parameter order here is subeId first, the reverse of
        /// YeniIskontoByFisNo.
        /// </summary>
        public static frPaketFis PaketFis(SqlConnection con, int subeId, int fisNo)
        {
            try
            {
                string sorgu = string.Format("select * from frPaketFis where SubeId = {0} and FisNo = {1}", subeId, fisNo);

                frPaketFis bak = con.Query<frPaketFis>(sorgu).FirstOrDefault();
                if (bak != null)
                {
                    // Runs only when a row was found. If the GonderimSaat lookup finds nothing or
                    // fails, it returns null after its own logging, so the package receipt is
                    // still returned with GonderimSaat set to null.
                    bak.GonderimSaat = GonderimSaat(con, bak.GonderimSaatId);
                }

                return bak;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");

                return null;
            }
        }

        public static frOpsiyon Opsiyon(SqlConnection con, int id)
        {
            try
            {
                string sorgu = string.Format("select * from frOpsiyon where Id = {0}", id);

                return con.Query<frOpsiyon>(sorgu).FirstOrDefault();
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");

                return null;
            }
        }

        public static frCari Cari(SqlConnection con, int id)
        {
            try
            {
                string sorgu = string.Format("select * from frCari where Id = {0}", id);

                return con.Query<frCari>(sorgu).FirstOrDefault();
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");

                return null;
            }
        }

        /// <summary>
        /// Used by PaketFis as well as called directly. An id with no row returns null.
        /// </summary>
        public static frGonderimSaat GonderimSaat(SqlConnection con, int id)
        {
            try
            {
                string sorgu = string.Format("select * from frGonderimSaat where Id = {0}", id);

                return con.Query<frGonderimSaat>(sorgu).FirstOrDefault();
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");

                return null;
            }
        }

        public static frSubeFiyat SubeFiyat(SqlConnection con, int urunId, int subeId)
        {
            try
            {
                string sorgu = string.Format("select * from frSubeFiyat where UrunId = {0} and SubeId = {1}", urunId, subeId);

                return con.Query<frSubeFiyat>(sorgu).FirstOrDefault();
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");

                return null;
            }
        }

        public static frSubeKodsuzList SubeKodsuz(SqlConnection con, int urunId, int subeId, string tip)
        {
            try
            {
                string sorgu = string.Format("select * from frSubeKodsuzList where UrunId = {0} and SubeId = {1} and Tip = @tip", urunId, subeId);

                return con.Query<frSubeKodsuzList>(sorgu, new { tip = tip }).FirstOrDefault();
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");

                return null;
            }
        }

        public static frLisans Lisans(SqlConnection con, int id)
        {
            try
            {
                string sorgu = string.Format("select * from frLisans where Id = {0}", id);

                return con.Query<frLisans>(sorgu).FirstOrDefault();
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");

                return null;
            }
        }

        /// <summary>
        /// The first of three ApiFirma overloads. This one matches the SQLData column against the
        /// given text as a parameter.
        /// </summary>
        public static frApiFirma ApiFirma(SqlConnection con, string data)
        {
            try
            {
                string sorgu = "select * from frApiFirma where SQLData = @data";

                return con.Query<frApiFirma>(sorgu, new { data = data }).FirstOrDefault();
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");

                return null;
            }
        }

        /// <summary>
        /// Looks up frLic by its Md5 column. The input is passed through Format.Str and the result
        /// is placed directly into the SQL text, so that result has to form a valid SQL value or
        /// the query fails and null is returned.
        /// </summary>
        public static frLic Lic(SqlConnection con, string donanimKimlik)
        {
            try
            {
                string sorgu = string.Format("select * from frLic where Md5 = {0}", Format.Str(donanimKimlik));

                return con.Query<frLic>(sorgu).FirstOrDefault();
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");

                return null;
            }
        }

        /// <summary>
        /// Same shape as Lic, but against frTriaKasa and its CDS column.
        /// </summary>
        public static frTriaKasa TriaLic(SqlConnection con, string donanimKimlik)
        {
            try
            {
                string sorgu = string.Format("select * from frTriaKasa where CDS = {0}", Format.Str(donanimKimlik));

                return con.Query<frTriaKasa>(sorgu).FirstOrDefault();
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");

                return null;
            }
        }

        /// <summary>
        /// Returns the first hardware row for a license id. Failures return null without logging.
        /// </summary>
        public static frLisansDonanim LisansDonanim(SqlConnection con, int lisansId)
        {
            try
            {
                string sorgu = string.Format("select * from frLisansDonanim where LisansId = {0}", lisansId);

                return con.Query<frLisansDonanim>(sorgu).FirstOrDefault();
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Matches an active API company first by Gsm and, if none matches, by Email with the same
        /// password. It then adds two display strings derived from SonGuncelleme.
        /// </summary>
        public static frApiFirma ApiFirma(SqlConnection con, string username, string pass)
        {
            try
            {
                string sorgu = "select * from frApiFirma where Gsm = @kullanici and Parola = @parola and Aktif = 1";

                frApiFirma bak = con.Query<frApiFirma>(sorgu, new { kullanici = username, parola = pass }).FirstOrDefault();
                if (bak == null)
                {
                    // The replace works because Gsm appears exactly once in the query text, so the
                    // new query reads Email = @kullanici and reuses the same parameters.
                    sorgu = sorgu.Replace("Gsm", "Email");

                    bak = con.Query<frApiFirma>(sorgu, new { kullanici = username, parola = pass }).FirstOrDefault();
                }

                if (bak != null)
                {
                    // Formats the timestamp as two-digit day and month, four-digit year, then
                    // 24-hour hours and minutes. The second string comes from Genel.SonGuncelleme.
                    bak.strSonGuncelleme = bak.SonGuncelleme.ToString("dd.MM.yyyy HH:mm");
                    bak.strSonGuncellemeFark = Genel.SonGuncelleme(bak.SonGuncelleme);
                }

                return bak;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return null;
            }
        }

        /// <summary>
        /// Result shape for SpsKullanici. Id, KullaniciAdi, Sifre, AdSoyad and ProjeSayisi come
        /// from the Kullanici query, while Personel, Raporlar, KendisineAtanan and Tipi are not
        /// selected and are set in code.
        /// </summary>
        public class FmGirisModel
        {
            public int Id { get; set; }
            public string KullaniciAdi { get; set; }
            public string Sifre { get; set; }
            public string AdSoyad { get; set; }
            public int ProjeSayisi { get; set; }
            public string Personel { get; set; }
            public bool Raporlar { get; set; }
            public bool KendisineAtanan { get; set; }
            public string Tipi { get; set; }
        }

        /// <summary>
        /// Filled from select * on FmPersonel, so each property gets a value only where a column of
        /// the same name exists. KullaniciId links a personnel row to a Kullanici row.
        /// </summary>
        public class FmPersonel
        {
            public int Id { get; set; }
            public int KullaniciId { get; set; }
            public string KullaniciAdi { get; set; }
            public string Parola { get; set; }
            public bool KendisineAtanan { get; set; }
            public bool Raporlar { get; set; }
            public string PersonelAdi { get; set; }
        }

        /// <summary>
        /// Tries the credentials first as a Kullanici row, then as an FmPersonel row that points at
        /// a Kullanici. Returns null when neither matches, when the linked Kullanici is missing, or
        /// on error.
        /// </summary>
        public static FmGirisModel SpsKullanici(SqlConnection con, string username, string pass)
        {
            try
            {
                string sorgu = @"SELECT
                                    k.Id, k.KullaniciAdi, k.Sifre, k.AdSoyad,
                                    (select count(Id) from KullaniciIliskiliVeritabani where KullaniciID = k.Id and Dashboard = 1) as ProjeSayisi
                                    FROM Kullanici k where k.KullaniciAdi = @kullanici and k.Sifre = @parola";

                // Both inputs are trimmed before matching, so surrounding spaces are ignored. A
                // null username or password throws here and ends in the catch, which returns null.
                FmGirisModel bak = con.Query<FmGirisModel>(sorgu, new { kullanici = username.Trim(), parola = pass.Trim() }).FirstOrDefault();
                if (bak == null)
                {
                    // Only reached when no Kullanici row matched. The same trimmed credentials are
                    // then tried against FmPersonel.
                    sorgu = "select * from FmPersonel where KullaniciAdi = @kullanici and Parola = @parola";

                    FmPersonel pers = con.Query<FmPersonel>(sorgu, new { kullanici = username.Trim(), parola = pass.Trim() }).FirstOrDefault();
                    if (pers != null)
                    {
                        // ProjeSayisi counts the KullaniciIliskiliVeritabani rows for that user
                        // with Dashboard = 1, so three such rows give 3.
                        sorgu = string.Format(@"SELECT
                                    k.Id, k.KullaniciAdi, k.Sifre, k.AdSoyad,
                                    (select count(Id) from KullaniciIliskiliVeritabani where KullaniciID = k.Id and Dashboard = 1) as ProjeSayisi
                                    FROM Kullanici k where k.Id = {0}", pers.KullaniciId);

                        FmGirisModel giris = con.Query<FmGirisModel>(sorgu).FirstOrDefault();
                        if (giris != null)
                        {
                            // Fields from the personnel row override the linked account. AdSoyad
                            // and Personel both become PersonelAdi, while Id, KullaniciAdi, Sifre
                            // and ProjeSayisi stay those of the linked Kullanici.
                            giris.AdSoyad = pers.PersonelAdi;
                            giris.KendisineAtanan = pers.KendisineAtanan;
                            giris.Personel = pers.PersonelAdi;
                            giris.Raporlar = pers.Raporlar;
                            giris.Tipi = "Personel";

                            return giris;
                        }
                    }
                }
                else
                {
                    // A direct Kullanici match gets Raporlar true, an empty Personel,
                    // KendisineAtanan false and Tipi Tesis.
                    bak.Raporlar = true;
                    bak.Personel = "";
                    bak.KendisineAtanan = false;
                    bak.Tipi = "Tesis";

                    return bak;
                }

                // Reached when no personnel row matched or its linked Kullanici row was not found.
                return null;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");

                return null;
            }
        }

        /// <summary>
        /// Id overload of ApiFirma. Unlike the credential overload, it does not fill
        /// strSonGuncelleme or strSonGuncellemeFark.
        /// </summary>
        public static frApiFirma ApiFirma(SqlConnection con, int id)
        {
            try
            {
                string sorgu = string.Format("select * from frApiFirma where Id = {0}", id);

                return con.Query<frApiFirma>(sorgu).FirstOrDefault();
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");

                return null;
            }
        }

        /// <summary>
        /// Loads a frMasa row and attaches its frSalon through SalonId using the Salon lookup
        /// above.
        /// </summary>
        public static frMasa Masa(SqlConnection con, int id)
        {
            try
            {
                string sorgu = string.Format("select * from frMasa where Id = {0}", id);

                frMasa bak = con.Query<frMasa>(sorgu).FirstOrDefault();
                if (bak != null)
                {
                    frSalon salon = Salon(con, bak.SalonId);
                    if (salon != null)
                    {
                        // Assigned only when the salon lookup returned a row. A missing or failed
                        // lookup leaves Salon at whatever the mapped object already held.
                        bak.Salon = salon;
                    }
                }

                return bak;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");

                return null;
            }
        }
    }
}
