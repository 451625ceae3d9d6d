/*
 * Runs read-only SQL Server queries through Dapper and returns the rows as model lists: per-user
 * amount totals and grouped line reports from frFis, a combined frKasaHareket listing padded with
 * synthesized rows, uninvoiced frSevkiyat totals and ledger entries, and table lists from frMasa,
 * frSalon and two stored procedures. Most queries bind the branch from Ayar.SubeId, and the rest
 * take a subeId argument. Date bounds are sent as formatted strings and compared with an inclusive
 * BETWEEN. Every method catches any exception, logs it through Log.Yzdb with the class and method
 * name, and returns an empty list, so callers cannot tell a failure from a period with no data.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using Dapper;
using System.Net.Http;
using System.Windows.Forms;
using System.Linq;
using System.Reflection;

#endregion

namespace Lib
{
    public partial class VT
    {
        /// <summary>
        /// Returns one row per user name with a summed Tutar for frFis rows of the current branch
        /// that are not Ikram, not Iptal and have a positive SatisFiyat; tip chooses whether the
        /// user comes from GarsonId with line amounts or from KasiyerId with payment sums.
        /// </summary>
        public static List<KullaniciSatisTahsilatToplamlar> KullaniciSatisTahsilatToplamlar(SqlConnection con, DateTime bas, DateTime bit, string tip)
        {
            try
            {
                var sql = "";
                // Only the exact, case-sensitive string "satis" selects the line-amount query; any
                // other value, null included, runs the frOdeme query.
                if (tip == "satis")
                {
                    // Each frFis row contributes Miktar * SatisFiyat, for example 3 × 12.50 =
                    // 37.50, and the outer query sums these per name. Users that share an Ad are
                    // merged into one row.
                    sql = @"select sum(T.SatisTutar) as Tutar, T.Satici as Kullanici from (
                                select
                                (f.Miktar * f.SatisFiyat) as SatisTutar,
                                g.Ad as Satici
                                from frFis f
                                inner join frKullanici g on g.Id = f.GarsonId
                                where f.SubeId = @subeId and f.Ikram = 0 and f.Iptal = 0 and f.SatisFiyat > 0
                                and f.Tarih between @bas and @bit
                                ) as T group by T.Satici";
                }
                else
                {
                    // The correlated subquery sums frOdeme.Tutar for the same branch and FisNo as
                    // each frFis row and yields NULL when there is no payment; the outer SUM skips
                    // NULLs, so a name whose rows have no payments gets a NULL Tutar.
                    sql = @"select sum(T.TahsilatTutar) as Tutar, T.TahsilEden as Kullanici from (
                            select
                            (select sum(Tutar) from frOdeme where SubeId = @subeId and FisNo = f.FisNo) as TahsilatTutar,
                            k.Ad as TahsilEden
                            from frFis f
                            inner join frKullanici k on k.Id = f.KasiyerId
                            where f.SubeId = @subeId and f.Ikram = 0 and f.Iptal = 0 and f.SatisFiyat > 0
                            and f.Tarih between @bas and @bit
                            ) as T group by T.TahsilEden";
                }
                // The bounds are formatted to seconds precision and are inclusive on both ends, so
                // a row stamped exactly at bit is counted.
                var list = con.Query<KullaniciSatisTahsilatToplamlar>(sql, new { subeId = Ayar.SubeId, bas = bas.ToString("yyyy-MM-dd HH:mm:ss"), bit = bit.ToString("yyyy-MM-dd HH:mm:ss") }).ToList();
                return list;
            }
            catch (Exception hata)
            {
                // The method name is read by reflection, so this logging line can be copied
                // unchanged into other methods.
                Log.Yzdb(con, hata, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return new List<KullaniciSatisTahsilatToplamlar>();
            }
        }
        /// <summary>
        /// Builds a line-level report for the current branch: frFis amounts summed per combination
        /// of the GarsonId user, KasiyerId user, product, unit, category and subcategory, using the
        /// same row filter as the totals method.
        /// </summary>
        public static List<KullaniciSatisTahsilatRaporu> KullaniciSatisTahsilatRaporu(SqlConnection con, DateTime bas, DateTime bit)
        {
            try
            {
                // The inner joins drop any frFis row whose user, product, unit or category record
                // is missing. The subcategory uses a left join with isnull, so products without
                // one still appear and are grouped under an empty AltKategori.
                var sql = @"select 
                                sum(T.SatisTutar) as SatisTutar, 
                                T.Satici, 
                                T.Kasiyer, 
                                T.UrunAdi, 
                                T.Birim, 
                                T.Kategori, 
                                T.AltKategori
                                from (
                                select
                                (f.Miktar * f.SatisFiyat) as SatisTutar,
                                g.Ad as Satici,
                                k.Ad as Kasiyer,
                                u.UrunAdi,
                                b.Birim,
                                ktg.Kategori,
                                isnull((aktg.AltKategori),'') as AltKategori
                                from frFis f
                                inner join frKullanici g on g.Id = f.GarsonId
                                inner join frKullanici k on k.Id = f.KasiyerId
                                inner join frUrun u on u.Id = f.UrunId
                                inner join frBirim b on b.Id = u.BirimId
                                inner join frKategori ktg on ktg.Id = u.KategoriId
                                left join frAltKategori aktg on aktg.Id = u.AltKategoriId
                                where f.SubeId = @subeId and f.Ikram = 0 and f.Iptal = 0 and f.SatisFiyat > 0
                                and f.Tarih between @bas and @bit
                                ) as T 
                                group by T.Satici, T.Kasiyer, T.UrunAdi, T.Birim, T.Kategori, T.AltKategori";

                var list = con.Query<KullaniciSatisTahsilatRaporu>(sql, new { subeId = Ayar.SubeId, bas = bas.ToString("yyyy-MM-dd HH:mm:ss"), bit = bit.ToString("yyyy-MM-dd HH:mm:ss") }).ToList();
                return list;
            }
            catch (Exception hata)
            {
                Log.Yzdb(con, hata, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return new List<KullaniciSatisTahsilatRaporu>();
            }
        }
        /// <summary>
        /// Produces a cash listing for branch subeId in four stages: stored frKasaHareket rows,
        /// optional rows for transfers from other branches, personnel payments, and a carry-over
        /// from the previous day. A final pass then fills the display fields on every row.
        /// </summary>
        public static List<KasaModel> KasaHareketleri(SqlConnection con, DateTime bas, DateTime bit, int cariId, int subeId)
        {
            try
            {
                // bas is passed through Tarih.GunBasi, and that value is kept in ilk_bas because
                // bas is shifted back a day further down. ilk_bas becomes the date of the
                // carry-over row.
                bas = Tarih.GunBasi(bas);
                var ilk_bas = bas;
                var prm = new { bas = bas.ToString("yyyy-MM-dd HH:mm:ss"), bit = bit.ToString("yyyy-MM-dd HH:mm:ss"), cariId, subeId };
                var sql = @"select Id as KasaHareketId, * from frKasaHareket
                                    where Tarih between @bas and @bit
                                    and SubeId = @subeId ";
                if (cariId > 0)
                {
                    // When a cari is given, only its rows with FisTipiId 2, 3 or 8 are kept, with
                    // KaynakId holding the cari id. With cariId 0, every row of the branch in the
                    // range is returned.
                    sql += " and KaynakId = @cariId and FisTipiId in (2,3,8)";
                }
                var liste = con.Query<KasaModel>(sql, prm).ToList();
                // Rows from other branches are added when no cari is given (cariId 0) or when the
                // given cari's record has Tip 7. A negative cariId matches neither case.
                var sube_kasa_bakiye = false;
                if (cariId > 0)
                {
                    var cari = CariBilgi(con, cariId);
                    if (cari != null)
                    {
                        if (cari.Tip == 7)
                        {
                            sube_kasa_bakiye = true;
                        }
                    }
                }
                if (cariId == 0)
                {
                    sube_kasa_bakiye = true;
                }
                if (sube_kasa_bakiye)
                {
                    // Without the Sube module these transfer rows are skipped, even when the flag
                    // above is set.
                    if (Modul.Sube)
                    {
                        // With a cari of Tip 7, its id is matched against SubeId here. The query
                        // selects FisTipiId 2 outflows (IsGiris = 0) that were recorded by that
                        // other branch with this branch as KaynakId.
                        sql = @"select Id as KasaHareketId, * from frKasaHareket
                                    where Tarih between @bas and @bit
                                    and SubeId = @cariId and FisTipiId = 2 and KaynakId = @subeId and IsGiris = 0";
                        if (cariId == 0)
                        {
                            // With cariId 0, the same outflow rows are taken from every branch
                            // except this one.
                            sql = @"select Id as KasaHareketId, * from frKasaHareket
                                    where Tarih between @bas and @bit
                                    and SubeId != @subeId and FisTipiId = 2 and KaynakId = @subeId and IsGiris = 0";
                        }
                        var sl1 = con.Query<KasaModel>(sql, prm).ToList();
                        // Each outflow recorded by the sending branch is mirrored as an incoming
                        // FisTipiId 11 row. KasaHareketId 0 marks it as a row not stored in
                        // frKasaHareket. The sender's Ad plus " ŞUBEDEN" forms the text, and a
                        // non-empty original Aciklama is appended in parentheses, for example "X
                        // ŞUBEDEN (note)".
                        foreach (var oder in sl1)
                        {
                            var gonderen_sube = CariBilgi(con, oder.SubeId);
                            var aciklama = gonderen_sube.Ad + " ŞUBEDEN";
                            if (oder.Aciklama != "")
                            {
                                aciklama = aciklama + " (" + oder.Aciklama + ")";
                            }
                            var gelen = new KasaModel
                            {
                                Aciklama = aciklama,
                                FisTipiId = 11,
                                IsGiris = true,
                                OdemeTipiId = 0,
                                KasaHareketId = 0,
                                Tutar = oder.Tutar,
                                KaynakId = oder.KaynakId,
                                Tarih = oder.Tarih,
                                IslemTuru = "Girdi",
                                SubeId = oder.SubeId
                            };
                            liste.Add(gelen);
                        }
                    }
                }
                // ListPersonelHakedis results are turned into outgoing FisTipiId 3 rows. Only
                // entries with Odeme above zero whose CariId resolves to a record are added.
                var musteri_odemeleri = ListPersonelHakedis(con, bas, bit, cariId);
                foreach (var hakedis in musteri_odemeleri)
                {
                    if (hakedis.Odeme > 0)
                    {
                        var personel = CariBilgi(con, hakedis.CariId);
                        if (personel != null)
                        {
                            var odeme = new KasaModel
                            {
                                Aciklama = personel.Ad + " Personel Ödemesi",
                                FisTipiId = 3,
                                IsGiris = false,
                                OdemeTipiId = 0,
                                KasaHareketId = 0,
                                Tutar = hakedis.Odeme,
                                KaynakId = hakedis.CariId,
                                Tarih = hakedis.Tarih,
                                IslemTuru = "Çıktı",
                            };
                            liste.Add(odeme);
                        }
                    }
                }
                // Both bounds move back one day to read the previous day's rows. The same length
                // of range is kept, so a one-day range becomes the day before.
                bas = bas.AddDays(-1);
                bit = bit.AddDays(-1);
                prm = new { bas = bas.ToString("yyyy-MM-dd HH:mm:ss"), bit = bit.ToString("yyyy-MM-dd HH:mm:ss"), cariId, subeId };
                sql = @"select Id as KasaHareketId, * from frKasaHareket
                                    where Tarih between @bas and @bit
                                    and SubeId = @subeId ";
                if (cariId > 0)
                {
                    sql += " and KaynakId = @cariId and FisTipiId = 2";
                }
                // Only FisTipiId 5 rows are totalled, and the filter runs in memory after the
                // query returns.
                var nakit = con.Query<KasaModel>(sql, prm).Where(u => u.FisTipiId == 5).Sum(u => u.Tutar);
                // A carry-over row is added only for a positive total. A zero or negative sum adds
                // nothing.
                if (nakit > 0)
                {
                    var devir = new KasaModel
                    {
                        Aciklama = "Dünden Tezgah Devir",
                        FisTipiId = 4,
                        IsGiris = true,
                        OdemeTipiId = 0,
                        KasaHareketId = 0,
                        Tutar = nakit,
                        KaynakId = 0,
                        Tarih = ilk_bas,
                        IslemTuru = "Girdi",
                    };
                    liste.Add(devir);
                }
                // Fills the display fields on the stored and synthesized rows alike. Cari and
                // Hedef stay empty for any FisTipiId not handled below, such as 4 or 5.
                foreach (var h in liste)
                {
                    h.GelirGider = h.IsGiris ? "Gelir" : "Gider";
                    // FisTipiId 8 always shows "Banka". Otherwise OdemeTipiId 0 shows "Nakit", and
                    // any other value is looked up through OdemeTipiBilgi. For a FisTipiId 10 row
                    // with OdemeTipiId 3, the lookup still runs and its result is then overwritten
                    // with "Banka" on the next line.
                    h.Tip = h.FisTipiId == 8 ? "Banka" : (h.OdemeTipiId == 0 ? "Nakit" : OdemeTipiBilgi(con, h.OdemeTipiId).OdemeTipi);
                    if (h.FisTipiId == 10) h.Tip = "Banka";
                    var cari = "";
                    var hedef = "";
                    // Each branch tests a different FisTipiId, so at most one of them sets cari,
                    // hedef, IslemTuru and HedefTipi for a row.
                    if (h.FisTipiId == 1)
                    {
                        cari = "KASA";//masraf
                        hedef = MasrafTipiBilgi(con, h.KaynakId).MasrafTipi;
                        h.IslemTuru = "Çıktı";
                        h.HedefTipi = "Masraf";
                    }
                    if (h.FisTipiId == 2)
                    {
                        // For FisTipiId 2 the direction follows IsGiris. An incoming row reads
                        // "<cari Ad> → KASA" and an outgoing row reads "KASA → <cari Ad>". If the
                        // cari is not found, both labels stay empty but HedefTipi and IslemTuru
                        // are still set.
                        var kaynakCari = CariBilgi(con, h.KaynakId); 
                        if(kaynakCari != null)
                        {
                            cari = h.IsGiris ? kaynakCari.Ad : "KASA";
                            hedef = h.IsGiris ? "KASA" : kaynakCari.Ad;
                            // On incoming rows a positive OdemeTipiId is resolved as a cari id,
                            // and its Ad replaces "KASA" as the target.
                            if (h.OdemeTipiId > 0)
                            {
                                if (h.IsGiris)
                                {
                                    var odemeCari = CariBilgi(con, h.OdemeTipiId);
                                    if (odemeCari != null)
                                    {
                                        hedef = odemeCari.Ad;
                                    }
                                }
                            }
                        } 
                        h.HedefTipi = "Cari";
                        h.IslemTuru = h.IsGiris ? "Girdi" : "Çıktı";
                    }
                    if (h.FisTipiId == 3)
                    {
                        cari = "KASA";//personel ödemsei
                        hedef = CariBilgi(con, h.KaynakId).Ad;
                        h.IslemTuru = "Çıktı";
                        h.HedefTipi = "Personel";
                    }
                    if (h.FisTipiId == 6)
                    {
                        cari = h.IsGiris ? "Genel" : "KASA";//genel gider
                        hedef = h.IsGiris ? "KASA" : "Genel";
                        h.IslemTuru = h.IsGiris ? "Girdi" : "Çıktı";
                        h.HedefTipi = "Genel";
                    }
                    // FisTipiId 7 rows get their labels only when the Sevkiyat module is on. Here
                    // OdemeTipiId is used as the cari id of the target.
                    if (h.FisTipiId == 7 && Modul.Sevkiyat)
                    {
                        cari = "Plasiyer";//plasiyer
                        hedef = CariBilgi(con, h.OdemeTipiId).Ad;
                        h.IslemTuru = h.IsGiris ? "Girdi" : "Çıktı";
                        h.HedefTipi = "Plasiyer";
                    }
                    if (h.FisTipiId == 8)
                    {
                        cari = h.IsGiris ? CariBilgi(con, h.KaynakId).Ad : "KASA";//banka
                        hedef = h.IsGiris ? "KASA" : CariBilgi(con, h.KaynakId).Ad;
                        h.IslemTuru = h.IsGiris ? "Girdi" : "Çıktı";
                        h.HedefTipi = "Banka";
                    }
                    if (h.FisTipiId == 9)
                    {
                        cari = "Kasiyer Kasası";
                        hedef = "KASA";
                        h.IslemTuru = "Girdi";
                        h.HedefTipi = "Pos";
                    }
                    if (h.FisTipiId == 10)
                    {
                        cari = "Kasiyer Kasası";
                        hedef = CariBilgi(con, h.OdemeTipiId).Ad;
                        h.IslemTuru = "Girdi";
                        h.HedefTipi = "Pos";
                    }
                    // Branch-transfer rows get the sending branch's Ad as the source, looked up
                    // with SubeId as a cari id, and only when the Sube module is on.
                    if (h.FisTipiId == 11 && Modul.Sube)
                    {
                        cari = CariBilgi(con,h.SubeId).Ad;
                        hedef = "KASA";
                        h.IslemTuru = "Girdi";
                        h.HedefTipi = "Şubeden";
                    }
                    // This check runs after the type branches and overrides their IslemTuru
                    // whenever both cari-type fields are 0. HedefTipi becomes "Virman" only when
                    // it is an empty string, so a value set above is kept. Rows built in this
                    // method do not set these two fields in their initializers, so for them the
                    // result depends on KasaModel's defaults.
                    if (h.HedefCariTip == 0 && h.KaynakCariTip == 0)
                    {
                        h.IslemTuru = "Virman";
                        if (h.HedefTipi == "")
                        {
                            h.HedefTipi = "Virman";
                        }
                    }
                    h.Cari = cari;
                    h.Hedef = hedef;
                }
                return liste;
            }
            catch (Exception hata)
            {
                Log.Yzdb(con, hata, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return new List<KasaModel>();
            }
        }
        /// <summary>
        /// Lists frSevkiyat totals per cari, summing Miktar * Fiyat, for rows in the date range
        /// with positive Miktar and empty FaturaSeri and FaturaSira. The list can be narrowed to
        /// one plasiyer.
        /// </summary>
        public static List<ListSevkFaturaModel> ListSevkFaturaKes(SqlConnection con, DateTime bas, DateTime bit, int plasiyerId, bool irsaliyeli)
        {
            try
            {
                var sql = @"SELECT 
                                    c.Id as CariId,
                                    c.Ad as CariAd,
                                    c.FaturaAdresi as CariAdres,
                                    c.VD as CariVD,
                                    c.VN as CariVN,
                                    c.Il as CariIl,
                                    c.Ilce as CariIlce,
                                    c.Unvan as CariUnvan,
                                    p.Ad as PlasiyerAdi,
                                    p.Id as PlasiyerId,
                                    (
                                    sum(s.Miktar * s.Fiyat) 
                                    ) as Tutar
                                    FROM frSevkiyat s
                                    inner join frCari c on c.Id = s.CariId
                                    inner join frKullanici p on p.Id = s.PlasiyerId
                                    where s.Miktar > 0
                                    and s.Tarih between @bas and @bit
                                    and p.Id = @plasiyerId
                                    #kosul#
                                    and s.FaturaSeri = ''
                                    and s.FaturaSira = ''
                                    group by c.Id, c.Ad, c.Unvan, p.Ad, p.Id, c.FaturaAdresi, c.VD, c.VN, c.Il, c.Ilce";
                // With plasiyerId 0 the query drops the frKullanici join and plasiyer filter and
                // returns '' and 0 for those columns. The plasiyerId argument is still passed but
                // the SQL never reads it.
                if (plasiyerId == 0)
                {
                    sql = @"SELECT 
                                    c.Id as CariId,
                                    c.Ad as CariAd,
                                    c.FaturaAdresi as CariAdres,
                                    c.VD as CariVD,
                                    c.VN as CariVN,
                                    c.Il as CariIl,
                                    c.Ilce as CariIlce,
                                    c.Unvan as CariUnvan,
                                    '' as PlasiyerAdi,
                                    0 as PlasiyerId,
                                    (
                                    sum(s.Miktar * s.Fiyat) 
                                    ) as Tutar
                                    FROM frSevkiyat s
                                    inner join frCari c on c.Id = s.CariId
                                    where s.Miktar > 0
                                    #kosul#
                                    and s.FaturaSeri = ''
                                    and s.FaturaSira = ''
                                    and s.Tarih between @bas and @bit
                                    group by c.Id, c.Ad, c.Unvan, c.FaturaAdresi, c.VD, c.VN, c.Il, c.Ilce";
                }
                // The #kosul# placeholder exists in both templates, so the replacement works
                // whichever template is chosen. irsaliyeli false keeps rows with both Irsaliye
                // fields filled, and true keeps rows with both empty.
                var kosul = @"and s.IrsaliyeSeri != ''
                                    and s.IrsaliyeSira != ''";

                if (irsaliyeli) kosul = @"and s.IrsaliyeSeri = ''
                                    and s.IrsaliyeSira = ''";

                sql = sql.Replace("#kosul#", kosul);
                // Only the date part of each bound is sent here, unlike the other methods, so any
                // time of day on bas or bit is dropped before the comparison.
                var liste = con.Query<ListSevkFaturaModel>(sql, new { bas = bas.ToString("yyyy-MM-dd"), bit = bit.ToString("yyyy-MM-dd"), plasiyerId }).ToList();
                // Every returned row starts with Secili set to true.
                foreach (var l in liste)
                {
                    l.Secili = true;
                }
                return liste;
            }
            catch (Exception hata)
            {
                Log.Yzdb(con, hata, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return new List<ListSevkFaturaModel>();
            }
        }
        /// <summary>
        /// Turns frSevkiyat rows into CariHareket ledger entries. cariId 0 or less covers every
        /// cari, and rows are kept only if at least one of Miktar, Iade or Tahsilat is positive.
        /// </summary>
        public static List<CariHareket> SevkHareketleri(SqlConnection con, DateTime bas, DateTime bit, int cariId)
        {
            try
            {
                var liste = new List<CariHareket>();
                // The KDV rate is exposed as KdvOran because the select * across four joined
                // tables also brings in their other columns.
                var sql = @"select *, kd.Oran as KdvOran from frSevkiyat s 
                                inner join frUrun u on u.Id = s.UrunId 
                                inner join frBirim b on b.Id = u.BirimId 
                                inner join frKdv kd on kd.Id = u.KdvId
                                    where s.Tarih between @bas and @bit";
                if (cariId > 0)
                {
                    sql += " and s.CariId = @cariId ";
                }
                sql += @" and (s.Miktar > 0 or s.Iade > 0 or s.Tahsilat > 0) ";
                var list = con.Query<frSevkiyat>(sql, new { bas = bas.ToString("yyyy-MM-dd HH:mm:ss"), bit = bit.ToString("yyyy-MM-dd HH:mm:ss"), cariId }).ToList();
                // KdvDurumu defaults to true for each row and is replaced by KdvDahil when a
                // frCariFiyat row exists for that cari and product; the first such row wins if
                // there are several. This is one query per shipment row.
                foreach (var l in list)
                {
                    l.KdvDurumu = true;
                    var sq = @"select * from frCariFiyat where CariId = @cariId and UrunId = @urunId";
                    var fiyat = con.Query<frCariFiyat>(sq, new { cariId = l.CariId, urunId = l.UrunId }).FirstOrDefault();
                    if (fiyat != null) l.KdvDurumu = fiyat.KdvDahil;
                }
                // SevkDetayHesapla produces the rows whose SatisTutari, IadeTutari and
                // KdvEklenmisFiyat are read below.
                var sevkler = SevkDetayHesapla(con, list);
                foreach (var r in sevkler)
                {
                    // Price follows KdvDurumu: true takes Fiyat as stored, and false takes
                    // KdvEklenmisFiyat. The shipment amount goes to Borc and the Tahsilat to
                    // Alacak, so a row with no sale still produces an entry carrying its payment.
                    var hareket = new CariHareket
                    {
                        Tarih = r.Tarih,
                        Miktar = r.Miktar,
                        UrunId = r.UrunId,
                        Fiyat = r.KdvDurumu ? r.Fiyat : r.KdvEklenmisFiyat,
                        Borc = r.SatisTutari,
                        Alacak = r.Tahsilat,
                        BirimId = r.BirimId,
                        SeriNo = r.FaturaSeri,
                        SiraNo = r.FaturaSira
                    };
                    liste.Add(hareket);
                    // A row with Iade 2 gives a second entry with Miktar 2, Alacak set to
                    // IadeTutari, Borc 0 and Iade true. That entry carries no invoice series or
                    // sequence.
                    if (r.Iade > 0)
                    {
                        var iadehareket = new CariHareket
                        {
                            Tarih = r.Tarih,
                            Miktar = r.Iade,
                            UrunId = r.UrunId,
                            Fiyat = r.KdvDurumu ? r.Fiyat : r.KdvEklenmisFiyat,
                            Borc = 0,
                            Alacak = r.IadeTutari,
                            BirimId = r.BirimId,
                            Iade = true
                        };
                        liste.Add(iadehareket);
                    }
                }
                return liste;
            }
            catch (Exception hata)
            {
                Log.Yzdb(con, hata, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return new List<CariHareket>();
            }
        }
        /// <summary>
        /// Returns each table once, grouped by Id and Masa, when it has any frFis row and belongs
        /// to salon slnId of Tip 1. Both the salon and the table must be in Ayar.SubeId.
        /// </summary>
        public static List<frMasa> AcikMasalar(SqlConnection con, int slnId)
        {
            try
            {
                var sql = @"select m.Id, m.Masa from frFis f
                                    inner join frMasa m on m.Id = f.MasaId
                                    inner join frSalon s on s.Id = m.SalonId
                                    where s.Tip = 1 and s.Id = @slnId and s.SubeId = @subeId and m.SubeId = @subeId
                                    group by m.Id, m.Masa";
                var list = con.Query<frMasa>(sql, new { slnId, subeId = Ayar.SubeId }).ToList();
                return list;
            }
            catch (Exception hata)
            {
                Log.Yzdb(con, hata, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return new List<frMasa>();
            }
        }
        /// <summary>
        /// Calls SP_GetSalonlar with the caller's object as parameters, and Dapper maps its public
        /// properties to procedure parameters. No transaction is used, results are buffered, and
        /// the command timeout is int.MaxValue seconds.
        /// </summary>
        public static List<frSalon> Salonlar(SqlConnection con, object param)
        {
            try
            {
                var dt = con.Query<frSalon>("SP_GetSalonlar", param, null, true, int.MaxValue, commandType: CommandType.StoredProcedure).ToList();
                return dt;
            }
            catch (Exception hata)
            {
                Log.Yzdb(con, hata, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return new List<frSalon>();
            }
        }
        /// <summary>
        /// Collects the tables that have a FisNo above 0 from sp_GetMasalarYeni across salons. With
        /// odenenDus set, each FisTutar is reduced by the amount already paid.
        /// </summary>
        public static List<frMasa> DoluMasalar(SqlConnection con, bool odenenDus, int salonId)
        {
            try
            {
                var depoMasalar = new List<frMasa>();
                var param = new { fiyatTipi = 1, subeId = Ayar.SubeId };
                // An error inside Salonlar is logged there and gives an empty list, so this method
                // then returns an empty list without an exception of its own.
                var salonlar = Salonlar(con, param);
                if (salonId > 0)
                {
                    // A positive salonId keeps only that salon. An id that matches nothing yields
                    // an empty result, and 0 or less keeps every salon.
                    salonlar = salonlar.Where(u => u.Id == salonId).ToList();
                }
                foreach (var salon in salonlar)
                {
                    var param1 = new { slnId = salon.Id, sbeId = Ayar.SubeId };
                    // The procedure is called once per salon with the same timeout and buffering
                    // as Salonlar. Tables with FisNo 0 or less are filtered out in memory.
                    var doluMasalar = con.Query<frMasa>("sp_GetMasalarYeni", param1, null, true, int.MaxValue, commandType: CommandType.StoredProcedure).Where(u => u.FisNo > 0).ToList();
                    foreach (var m in doluMasalar)
                    {
                        if (odenenDus)
                        {
                            // With FisTutar 250 and Odenen 100, the table shows 150. The change is
                            // made on the objects just read, and nothing is written back to the
                            // database.
                            m.FisTutar = m.FisTutar - m.Odenen;
                        }
                    }
                    // Results are appended in the order the salons were returned, so tables of one
                    // salon stay together.
                    depoMasalar.AddRange(doluMasalar);
                }
                var liste = depoMasalar.ToList();
                return liste;
            }
            catch (Exception hata)
            {
                Log.Yzdb(con, hata, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return new List<frMasa>();
            }
        }
        public static List<frMasa> PaketciMasalar(SqlConnection con, int paketciId, int subeId)
        {
            try
            {
                // paketciId is compared with SalonId, so the caller must pass a salon id.
                var sql = @"select * from frMasa where SalonId = @paketciId and SubeId = @subeId";
                var list = con.Query<frMasa>(sql, new { paketciId, subeId }).ToList();
                return list;
            }
            catch (Exception hata)
            {
                Log.Yzdb(con, hata, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return new List<frMasa>();
            }
        }
        public static List<frMasa> PaketMasalar(SqlConnection con, int subeId)
        {
            try
            {
                // The subquery takes one Tip 2 salon of the branch. With no ORDER BY, which one is
                // chosen is not fixed when several exist. With none, the subquery is NULL, SalonId
                // = NULL matches nothing, and the list is empty.
                var sql = @"select * from frMasa where SalonId = (
                                select top(1) Id from frSalon where Tip = 2 and SubeId = @subeId
                                )";
                var list = con.Query<frMasa>(sql, new { subeId }).ToList();
                return list;
            }
            catch (Exception hata)
            {
                Log.Yzdb(con, hata, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return new List<frMasa>();
            }
        }
    }
}
