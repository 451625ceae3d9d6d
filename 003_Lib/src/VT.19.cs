using Dapper;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;

namespace Lib
{
    public partial class VT
    {
        /// <summary>
        /// Returns the tables of one salon in a branch, or an empty list when Bilgi.Salon yields
        /// null or an exception is logged. Building the list also writes to the database: it
        /// deletes frFis rows it treats as duplicates and can remove a table record and clear
        /// temporary names, so each call can change data.
        /// </summary>
        public static List<frMasa> Masalar(SqlConnection con, int subeId, int salonId)
        {
            try
            {
                // One anonymous parameter object feeds both stored procedures, and Dapper binds
                // @SubeId and @SalonId to it by property name.
                var p = new { SubeId = subeId, SalonId = salonId };
                var salon = Bilgi.Salon(con, salonId);
                if (salon != null)
                {
                    // Only Tip 1 salons get this extra check, which runs before the table list is
                    // read, so its deletions are already in place when sp_GetMasalarYeni runs.
                    if (salon.Tip == 1)
                    {
                        var masalar = new List<MukerrerMasaKontrol>();
                        // The positional Dapper arguments are transaction null, buffered true and
                        // a commandTimeout of int.MaxValue seconds, so the call has no practical
                        // time limit on the procedure.
                        var masaListesi = con.Query<MukerrerMasaKontrol>("sp_GetMukerrerMasaKontrol", p, null, true, int.MaxValue, CommandType.StoredProcedure).ToList();
                        foreach (var masa in masaListesi)
                        {
                            // The first row with a given MasaId is kept and any later row with the
                            // same MasaId counts as a duplicate, so the procedure's row order
                            // decides which fis survives. Example: rows (MasaId 5, FisNo 10) then
                            // (MasaId 5, FisNo 11) keep 10, and 11 is logged and deleted.
                            var _masa = masalar.Where(u => u.MasaId == masa.MasaId).FirstOrDefault();
                            if (_masa == null)
                            {
                                masalar.Add(masa);
                            }
                            else
                            {
                                
                                Log.Yzdb(con, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, $"{masa.FisNo} numaralı fiş mükerrer Masa : {masa.Masa}");
                                // This delete filters on Ayar.SubeId and not on the subeId
                                // parameter, so it acts on the configured branch.
                                Exec(con, $"delete from frFis where FisNo = {masa.FisNo} and SubeId = {Ayar.SubeId}");
                            }
                        }
                    }

                    var liste = new List<frMasa>();
                    var masalar2 = con.Query<frMasa>("sp_GetMasalarYeni", p, null, true, int.MaxValue, CommandType.StoredProcedure).ToList();
                    foreach (var masa in masalar2)
                    {
                        // Tip 2 salons keep every row as returned, including rows with repeated
                        // names; every other type is deduplicated by the Masa name.
                        if(salon.Tip == 2)
                        {
                            liste.Add(masa);
                        }
                        else
                        {
                            // Duplicates are matched here by table name, not by Id. The fis that
                            // is logged and deleted is check.FisNo, taken from the entry already
                            // in liste, while the later row masa is not added.
                            var check = liste.Where(u => u.Masa == masa.Masa).FirstOrDefault();
                            if (check == null)
                            {
                                liste.Add(masa);
                            }
                            else
                            {
                                // The log entry is built field by field and written with
                                // Log.YazDB; Detay carries the name and fis number of the entry
                                // already kept.
                                var log = new frLog();
                                log.Form = "VT";
                                log.Islem = "Masalar";
                                log.SubeId = Ayar.SubeId;
                                log.Tarih = DateTime.Now;
                                log.Detay = $"{check.Masa} masasında {check.FisNo} numaralı fiş mükerrer!";
                                Log.YazDB(con, log);
                                // Liste.MasaByName looks up tables with this name in the same
                                // salon. Only when it returns more than one is the last of them
                                // passed to Sil.Masa, so a single match is left untouched.
                                var _masa = Liste.MasaByName(con, masa.SalonId, masa.Masa);
                                if(_masa.Count > 1)
                                {
                                    Sil.Masa(con, _masa.LastOrDefault().Id);
                                }
                                Exec(con, $"delete from frFis where FisNo = {check.FisNo} and SubeId = {Ayar.SubeId}");
                            }
                        }
                        
                    }

                    // Post-processing runs only on the kept entries: a non-empty GeciciAd replaces
                    // the Masa name in the returned object.
                    foreach (var masa in liste)
                    {
                        if (!string.IsNullOrEmpty(masa.GeciciAd))
                        {
                            masa.Masa = masa.GeciciAd;
                        }
                        // When a table has a GeciciAd but FisNo is 0, the name is cleared in the
                        // stored record too. Bilgi.Masa reloads it by Id, GeciciAd is set to "",
                        // the record goes to DB.EkleMasa, and the returned Masa becomes "". If
                        // Bilgi.Masa returns null, the entry keeps the GeciciAd set just above.
                        if (!string.IsNullOrEmpty(masa.GeciciAd) && masa.FisNo == 0)
                        {
                            var mObj = Bilgi.Masa(con, masa.Id);
                            if (mObj != null)
                            {
                                mObj.GeciciAd = "";
                                DB.EkleMasa(con, mObj);
                                masa.Masa = "";
                            }
                        }
                    }


                    return liste;
                }
                // A salon that is not found gives an empty list, and no frFis row is touched.
                return new List<frMasa>();
            }
            catch (Exception ex)
            {
                // Any exception, including one from a delete, ends here, and the caller gets the
                // same empty list as for an unknown salon. Deletes that ran before the exception
                // are not rolled back.
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return new List<frMasa>();
            }
        }
        /// <summary>
        /// Runs SP_BekletPaketDoldur for a salon type and branch and maps the rows to frMasa. On
        /// error it logs and returns an empty list, never null.
        /// </summary>
        public static List<frMasa> BekletPaketler(SqlConnection con, int salonTip, int subeId)
        {
            try
            {
                var p = new { Tip = salonTip, SubeId = subeId };
                var liste = con.Query<frMasa>("SP_BekletPaketDoldur", p, null, true, int.MaxValue, CommandType.StoredProcedure).ToList();
                return liste;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return new List<frMasa>();
            }
        }
        /// <summary>
        /// Returns the cari row plus AB and AA, the sums of AcilisBorc and AcilisAlacak from
        /// frAcilisBakiye for this cari under Ayar.SubeId. It returns null when no row matches or
        /// on error.
        /// </summary>
        public static frCari CariBilgi(SqlConnection con, int cariId)
        {
            try
            {
                // SUM over no rows yields SQL NULL, and isnull turns it into 0, so a cari with no
                // opening rows gets AB = AA = 0. Example: two rows with AcilisBorc 100 and 50 give
                // AB = 150.
                var sql = $@"select c.*,
                                    isnull(((select isnull((sum(AcilisBorc)),0) from frAcilisBakiye where CariId = c.Id and SubeId = {Ayar.SubeId})),0) as AB,
                                    isnull(((select isnull((sum(AcilisAlacak)),0) from frAcilisBakiye where CariId = c.Id and SubeId = {Ayar.SubeId})),0) as AA
                                     from frCari c where c.Id = {cariId}";
                var liste = con.Query<frCari>(sql).FirstOrDefault();
                return liste;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return null;
            }
        }
        /// <summary>
        /// Reads only the frCari columns; no frAcilisBakiye totals are added, unlike CariBilgi.
        /// </summary>
        public static frCari CariBilgiBasit(SqlConnection con, int cariId)
        {
            try
            {
                var sql = $"select * from frCari where Id = {cariId}";
                var liste = con.Query<frCari>(sql).FirstOrDefault();
                return liste;
            }
            catch(Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return null;
            }
        }
        /// <summary>
        /// Same totals as CariBilgi, but the cari is matched by Kod as a bound parameter. If
        /// several rows share a code, FirstOrDefault takes whichever row comes first, since the
        /// query has no ORDER BY.
        /// </summary>
        public static frCari CariBilgiForKod(SqlConnection con, string cKodu)
        {
            try
            {
                var sql = $@"select c.*,
                                    isnull(((select isnull((sum(AcilisBorc)),0) from frAcilisBakiye where CariId = c.Id and SubeId = {Ayar.SubeId})),0) as AB,
                                    isnull(((select isnull((sum(AcilisAlacak)),0) from frAcilisBakiye where CariId = c.Id and SubeId = {Ayar.SubeId})),0) as AA
                                     from frCari c where c.Kod = @Kod";
                var liste = con.Query<frCari>(sql, new { Kod = cKodu }).FirstOrDefault();
                return liste;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return null;
            }
        }
        /// <summary>
        /// Same query matched on VN; with no ORDER BY, the first of several matching rows is
        /// arbitrary.
        /// </summary>
        public static frCari CariBilgiForVn(SqlConnection con, string vn)
        {
            try
            {
                var sql = $@"select c.*,
                                    isnull(((select isnull((sum(AcilisBorc)),0) from frAcilisBakiye where CariId = c.Id and SubeId = {Ayar.SubeId})),0) as AB,
                                    isnull(((select isnull((sum(AcilisAlacak)),0) from frAcilisBakiye where CariId = c.Id and SubeId = {Ayar.SubeId})),0) as AA
                                     from frCari c where c.VN = @VN";
                var liste = con.Query<frCari>(sql, new { VN = vn }).FirstOrDefault();
                return liste;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return null;
            }
        }
        /// <summary>
        /// Same query matched on Ad, the name column; names are not assumed unique, and the first
        /// row returned wins.
        /// </summary>
        public static frCari CariBilgiForAd(SqlConnection con, string cAdi)
        {
            try
            {
                var sql = $@"select c.*,
                                    isnull(((select isnull((sum(AcilisBorc)),0) from frAcilisBakiye where CariId = c.Id and SubeId = {Ayar.SubeId})),0) as AB,
                                    isnull(((select isnull((sum(AcilisAlacak)),0) from frAcilisBakiye where CariId = c.Id and SubeId = {Ayar.SubeId})),0) as AA
                                     from frCari c where c.Ad = @Ad";
                var liste = con.Query<frCari>(sql, new { Ad = cAdi }).FirstOrDefault();
                return liste;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return null;
            }
        }
        /// <summary>
        /// Empties every listed table in one batch, for all branches, since TRUNCATE takes no
        /// filter. frCari, frUrun and other tables not named here keep their rows. Returns true on
        /// success, or false after logging the error.
        /// </summary>
        public static bool Sifirla(SqlConnection con)
        {
            try
            {
                var sql = @"truncate table frAcilisBakiye
                                truncate table frBankaHareket
                                truncate table frCallerLog
                                truncate table frCek
                                truncate table frCekOdeme
                                truncate table frFatura
                                truncate table frFaturaDetay
                                truncate table frFis
                                truncate table frFisAdisyon
                                truncate table frFisIlave
                                truncate table frFisIskonto
                                truncate table frFisTemp
                                truncate table frKasaDevir
                                truncate table frKasaHareket
                                truncate table frKullaniciLog
                                truncate table frListCari
                                truncate table frLog
                                truncate table frOdeme
                                truncate table frPaketFis
                                truncate table frPersonelHakedis
                                truncate table frSayim
                                truncate table frSevkiyat
                                truncate table frTabletAdisyon
                                truncate table frTabletMutfak
                                truncate table frUretim
                                truncate table frYeniIskonto";
                con.Execute(sql);
                return true;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return false;
            }
        }
        /// <summary>
        /// Deletes fis with CariId 0 in a date range for one branch, together with their frOdeme
        /// rows.
        /// </summary>
        public static bool FisleriSil(SqlConnection con, DateTime bas, DateTime bit, int subeId)
        {
            try
            {
                // frOdeme is cleared first because its subquery reads FisNo from frFis. Deleting
                // frFis first would leave the subquery empty and the payment rows in place.
                // BETWEEN includes both ends, and the format drops fractional seconds.
                var sql = $@"delete from frOdeme where CariId = 0 and FisNo in (
                                select FisNo from frFis where CariId = 0 and Tarih between '{bas.ToString("yyyy-MM-dd HH:mm:ss")}' and '{bit.ToString("yyyy-MM-dd HH:mm:ss")}' and SubeId = {subeId}
                                ) and SubeId = {subeId}
                                delete from frFis where CariId = 0 and Tarih between '{bas.ToString("yyyy-MM-dd HH:mm:ss")}' and '{bit.ToString("yyyy-MM-dd HH:mm:ss")}' and SubeId = {subeId}";
                con.Execute(sql);
                return true;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return false;
            }
        }
        /// <summary>
        /// Returns the first opening-balance row for the cari and branch, or null when none exists
        /// or on error.
        /// </summary>
        public static frAcilisBakiye AcilisBakiye(SqlConnection con,int cariId,int subeId)
        {
            try
            {
                var sql = $@"select * from frAcilisBakiye where CariId = {cariId} and SubeId = {subeId}";
                var liste = con.Query<frAcilisBakiye>(sql).FirstOrDefault();
                return liste;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return null;
            }
        }
        /// <summary>
        /// Builds a cari statement with invoices. Everything before bas is folded into one opening
        /// row, the rows from bas to bit follow, an optional carry-over row is added, and a running
        /// balance is filled in by date.
        /// </summary>
        public static List<CariFaturaliEkstreModel> CariFaturaliEkstre(SqlConnection con,DateTime bas,DateTime bit,int cariId,int subeId)
        {
            try
            {
                var cari = CariBilgi(con, cariId);
                if (cari != null)
                {
                    var acilis = new CariFaturaliEkstreModel();
                    acilis.Aciklama = "Açılış Bakiyesi";
                    // The opening row is dated one day before bas, so it sorts ahead of period
                    // rows on or after bas.
                    acilis.Tarih = bas.AddDays(-1);
                    var liste = new List<CariFaturaliEkstreModel>();
                    // History runs from Tarih.Ezel() to one minute before bas. Only the sums of
                    // these rows are used; the rows themselves are not returned.
                    var bakiye = ListCariFaturaliEkstre(con, Tarih.Ezel(), bas.AddMinutes(-1), cariId, subeId,false);
                    liste.AddRange(bakiye);
                    var ttf = SatisFislerTTF(con, cariId, Tarih.Ezel(), bas.AddMinutes(-1), subeId);
                    liste.AddRange(ttf);
                    acilis.SatisTutari = liste.Sum(u => u.SatisTutari);
                    acilis.AlisTutari =  liste.Sum(u => u.AlisTutari);
                    acilis.Tahsilat = liste.Sum(u => u.Tahsilat);
                    acilis.Odeme = liste.Sum(u => u.Odeme);
                    var _liste = ListCariFaturaliEkstre(con, bas, bit, cariId, subeId,false);
                    var ttf2 = SatisFislerTTF(con, cariId, bas, bit, subeId);
                    // Receipt rows are labelled by direction: a positive AlisTutari marks an
                    // incoming fis, and anything else is labelled a sales fis, both with its
                    // FisNo.
                    foreach (var item in ttf2)
                    {
                        if(item.AlisTutari > 0)
                        {
                            item.Aciklama = $"{item.FisNo} No lu Gelen Fiş";
                        }
                        else
                        {
                            item.Aciklama = $"{item.FisNo} No lu Satış Fişi";
                        }
                    }
                    _liste.AddRange(ttf2);
                    // The opening row is added only when at least one total is positive; a history
                    // whose four totals are all zero or negative adds none.
                    if (acilis.SatisTutari > 0 ||
                        acilis.AlisTutari > 0 ||
                        acilis.Odeme > 0 || acilis.Tahsilat > 0)
                    {
                        _liste.Add(acilis);
                    }
                    if (cari.AA >0 || cari.AB >0)
                    {
                        var devir = new CariFaturaliEkstreModel();
                        // The carry-over row gets a fixed date of 1 January 2000, so it sorts
                        // before the opening row for any later bas.
                        devir.Tarih = new DateTime(2000, 1, 1);
                        // AB goes into Odeme and AA into Tahsilat, so in the running balance AB
                        // adds and AA subtracts. Example: AB 200 and AA 50 contribute +150.
                        devir.Odeme = cari.AB;
                        devir.Tahsilat = cari.AA;
                        devir.Aciklama = "Devir";
                        _liste.Add(devir);
                    }
                    // The balance runs in date order: SatisTutari and Odeme add, AlisTutari and
                    // Tahsilat subtract, and Bakiye holds the value after each row. Example:
                    // carry-over +150, a sale of 100 gives 250, and a collection of 80 gives 170.
                    // Assigning item.Bakiye in a foreach compiles only for a class, so the values
                    // show in _liste. OrderBy is stable, so the second sort gives the same order
                    // as the first.
                    decimal sonuc = 0;
                    foreach (var item in _liste.OrderBy(u => u.Tarih).ToList())
                    {
                        sonuc += item.SatisTutari;
                        sonuc += item.Odeme;
                        sonuc -= item.AlisTutari;
                        sonuc -= item.Tahsilat;
                        item.Bakiye = sonuc;
                    }
                    return _liste.OrderBy(u => u.Tarih).ToList();
                }
                return new List<CariFaturaliEkstreModel>();
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return new List<CariFaturaliEkstreModel>();
            }
        }
        public static bool yap(SqlConnection con)
        {
            try
            {
                // The columns are aliased to AA and AB so that Dapper maps them into those frCari
                // properties.
                var sql = "select c.Id, c.AcilisAlacak as AA, c.AcilisBorc as AB from frCari c where c.Aktif = 1";
                var liste = con.Query<frCari>(sql).ToList();
                foreach (var item in liste)
                {
                    // Only active cari with a non-zero opening value are passed to
                    // EU.AcilisBakiye. An exception stops the loop and returns false, but the
                    // calls already made stay in effect.
                    if (item.AA != 0 || item.AB != 0)
                    {
                        EU.AcilisBakiye(con, 1, item.Id, item.AB, item.AA);
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return false;
            }
        }
        /// <summary>
        /// Builds a daily statement for the configured branch Ayar.SubeId. The list is never
        /// sorted: the balance follows insertion order, which is carry-over, opening row, then
        /// period rows as returned.
        /// </summary>
        public static List<CariFaturaliEkstreModel> CariGunlukEkstre(SqlConnection con, int cariId, DateTime bas, DateTime bit)
        {
            try
            { var liste = new List<CariFaturaliEkstreModel>();
                // If CariBilgiBakiyeli returns null, reading cari.AA throws. The catch logs it and
                // returns an empty list.
                var cari = CariBilgiBakiyeli(con, cariId, Tarih.Ezel(), bit);
                if(cari.AA >0 || cari.AB >0)
                {
                    var devir = new CariFaturaliEkstreModel();
                    devir.Tarih = new DateTime(2000, 1, 1);
                    devir.Odeme = cari.AB;
                    devir.Tahsilat = cari.AA;
                    devir.Aciklama = "Devir";
                    liste.Add(devir);
                }
                // History from Tarih.Ezel() up to bas is read with the last argument true. Only
                // its first row is used, and only when one of its amounts is positive.
                var bakiye = ListCariGunlukEkstre(con, Tarih.Ezel(), bas, cariId, Ayar.SubeId,true);
                if(bakiye.Count > 0)
                {
                    var acilis = bakiye.FirstOrDefault();
                    if (acilis != null)
                    {
                        if (acilis.SatisTutari > 0 ||
                       acilis.AlisTutari > 0 ||
                       acilis.Tahsilat > 0 || acilis.Odeme > 0)
                        {
                            liste.Add(acilis);
                        }
                    }
                }
                var _liste = ListCariGunlukEkstre(con, bas, bit, cariId, Ayar.SubeId,false);
                foreach (var item in _liste)
                {
                    // Period rows whose four amounts are all zero or below are dropped.
                    if(item.SatisTutari > 0 || item.AlisTutari > 0 || item.Tahsilat >0 || item.Odeme > 0)
                        liste.Add(item);
                }
                // Only a row whose Aciklama is exactly "Açılış Bakiyesi" is redated, to one day
                // before the earliest other row. The carry-over row is excluded from that search,
                // so its 2000 date does not count.
                var _acilis = liste.Where(u => u.Aciklama == "Açılış Bakiyesi").FirstOrDefault();
                if(_acilis != null)
                {
                    var ilk = liste.Where(u => u.Aciklama != "Açılış Bakiyesi" && u.Aciklama != "Devir").OrderBy(u=>u.Tarih).FirstOrDefault();
                    if (ilk != null)
                    {
                        _acilis.Tarih = ilk.Tarih.AddDays(-1);
                    }
                }
                // The sign rules match CariFaturaliEkstre: Odeme and SatisTutari add, Tahsilat and
                // AlisTutari subtract. Example: a Tahsilat of 80 after a sale of 100 leaves Bakiye
                // 20.
                decimal sonuc = 0;
                foreach (var item in liste)
                {
                    sonuc -= item.Tahsilat;
                    sonuc += item.Odeme;
                    sonuc += item.SatisTutari;
                    sonuc -= item.AlisTutari;
                    item.Bakiye = sonuc;
                }
                return liste;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return new List<CariFaturaliEkstreModel>();
            }
        }
        /// <summary>
        /// Returns the cari with AB and AA for a period, plus DevirBakiye. It returns null on
        /// error, or when the procedure returns no row, because obj.AB then throws.
        /// </summary>
        public static frCari CariBilgiBakiyeli(SqlConnection con,int cariId,DateTime bas,DateTime bit)
        {
            try
            {
                // When the database name starts with this prefix, the result comes from CariBilgi.
                // Its AB and AA are the opening totals only, and DevirBakiye is not set here.
                if (con.Database.StartsWith("PRISAVIO202"))
                {
                    return CariBilgi(con, cariId);
                }
                var p = new { CariId = cariId, SubeId = Ayar.SubeId, Kod = Ayar.Subem.Kod, Baslangic = bas, Bitis = bit };
                var obj = con.Query<frCari>("sp_BakiyeCek", p, null, true, int.MaxValue, CommandType.StoredProcedure).FirstOrDefault();
                decimal sonuc = 0;
                // DevirBakiye is the absolute gap between AB and AA, so the sign is lost. Example:
                // AB 300 with AA 500 and AB 500 with AA 300 both give 200.
                if (obj.AB >= obj.AA)
                    sonuc = obj.AB - obj.AA;
                else
                    sonuc = obj.AA - obj.AB;
                obj.DevirBakiye = sonuc;
                return obj;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return null;
            }
        }
        /// <summary>
        /// Same as CariBilgiBakiyeli, but it calls sp_BakiyeCekDetayli and has no database-name
        /// shortcut. A missing row makes obj null, so it logs and returns null.
        /// </summary>
        public static frCari CariBilgiBakiyeliDetayli(SqlConnection con, int cariId, DateTime bas, DateTime bit)
        {
            try
            {
                var p = new { CariId = cariId, SubeId = Ayar.SubeId, Kod = Ayar.Subem.Kod, Baslangic = bas, Bitis = bit };
                var obj = con.Query<frCari>("sp_BakiyeCekDetayli", p, null, true, int.MaxValue, CommandType.StoredProcedure).FirstOrDefault();
                decimal sonuc = 0;
                if (obj.AB >= obj.AA)
                    sonuc = obj.AB - obj.AA;
                else
                    sonuc = obj.AA - obj.AB;
                obj.DevirBakiye = sonuc;
                return obj;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return null;
            }
        }
        /// <summary>
        /// Fetches one bank movement by Id; returns null when none exists or on error.
        /// </summary>
        public static frBankaHareket BankaHareketBilgi(SqlConnection con, int id)
        {
            try
            {
                var sql = $"select * from frBankaHareket where Id = {id}";
                var liste = con.Query<frBankaHareket>(sql).FirstOrDefault();
                return liste;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return null;
            }
        }
        /// <summary>
        /// Fetches one cash movement by Id; returns null when none exists or on error.
        /// </summary>
        public static frKasaHareket KasaHareketBilgi(SqlConnection con, int id)
        {
            try
            {
                var sql = $"select * from frKasaHareket where Id = {id}";
                var liste = con.Query<frKasaHareket>(sql).FirstOrDefault();
                return liste;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return null;
            }
        }

        /// <summary>
        /// Loads a product through sp_UrunBilgi. It returns the first row or null, and null also
        /// after a logged error.
        /// </summary>
        public static frUrun UrunBilgi(SqlConnection con,int urunId)
        {
            try
            {
                var p = new { UrunId = urunId };
                var urun = con.Query<frUrun>("sp_UrunBilgi", p, null, true, int.MaxValue, CommandType.StoredProcedure).FirstOrDefault();
                return urun;
            }
            catch(Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return null;
            }
        }

        /// <summary>
        /// The inner join fills Birim from frBirim. A product whose BirimId matches no frBirim row
        /// is not found, and null is returned.
        /// </summary>
        public static frUrun UrunBilgiWithKod(SqlConnection con, string kod)
        {
            try
            {
                var sql = @"select u.*, b.Birim from frUrun u
                                    inner join frBirim b on b.Id = u.BirimId    
                                    where u.UrunKodu = @Kod";
                var urun = con.Query<frUrun>(sql, new { Kod = kod }).FirstOrDefault();
                return urun;
            }
            catch(Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return null;
            }
        }
        /// <summary>
        /// This overload takes a name instead of an Id and uses the same join as UrunBilgiWithKod.
        /// If several products share a name, the first row returned is used.
        /// </summary>
        public static frUrun UrunBilgi(SqlConnection con, string urunAdi)
        {
            try
            {
                var sql = @"select u.*, b.Birim from frUrun u
                                    inner join frBirim b on b.Id = u.BirimId    
                                    where u.UrunAdi = @UrunAdi";
                var urun = con.Query<frUrun>(sql, new { UrunAdi = urunAdi }).FirstOrDefault();
                return urun;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return null;
            }
        }
    }
}
