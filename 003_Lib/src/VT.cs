/*
 * Static data-access methods on the partial class VT that run SQL text or stored procedures
 * through Dapper's Query extension on a caller-supplied SqlConnection and map the rows onto model
 * types. Each method wraps its work in try/catch, and on an exception it hands the exception, the
 * declaring type name and the method name to Log.Yzdb, then returns a neutral value: an empty
 * list, null, 0 or false. Callers therefore get the same kind of value for a failure as for
 * "nothing found". Several queries scope rows by the static Ayar.SubeId rather than by an
 * argument, so that value has to be set before they run. CariBazliToplamlarModel and StokKac build
 * their results on other VT members and on RaporModel totals.
 */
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
        /// The numeric values match the Tip codes used in SQL below: ListSalon's CASE turns 1, 2
        /// and 3 into these three names, ListMasaForMn keeps only salons with Tip = 1, and Salonlar
        /// passes tip = 1 to its procedure.
        /// </summary>
        public enum SalonTipi { Masa = 1, Paket = 2, Beklet = 3 }

        /// <summary>
        /// Returns the fis numbers that still have kitchen rows waiting, meaning Yazdirildi = 0 and
        /// Onaylandi = 1. The overload taking a fisno returns the full rows for one such number, so
        /// a caller can list the numbers first and then fetch each one.
        /// </summary>
        public static List<int> TabletMutfakFisNolar(SqlConnection con)
        {
            try
            {
                List<int> liste = new List<int>();
                // distinct collapses a number that has several pending rows into one entry. For
                // example, three pending rows with FisNo 12 produce a single 12.
                string sql = "select distinct FisNo from frTabletMutfak where Yazdirildi = 0 and Onaylandi = 1";
                liste = con.Query<int>(sql).ToList();
                return liste;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return new List<int>();
            }
        }
        /// <summary>
        /// Looks up one frIptalSebep by Id. FirstOrDefault yields null when no row matches, which
        /// is the same value returned after a logged error.
        /// </summary>
        public static frIptalSebep IptalSebepBilgi(SqlConnection con, int Id)
        {
            try
            {
                string sql = "select * from frIptalSebep where Id = @Id";
                frIptalSebep r = con.Query<frIptalSebep>(sql, new { Id }).FirstOrDefault();
                return r;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return null;
            }
        }
        /// <summary>
        /// Looks up one frIkramSebep by Id. It returns null both when the Id is missing and when
        /// the query fails.
        /// </summary>
        public static frIkramSebep IkramSebepBilgi(SqlConnection con, int Id)
        {
            try
            {
                string sql = "select * from frIkramSebep where Id = @Id";
                frIkramSebep r = con.Query<frIkramSebep>(sql, new { Id }).FirstOrDefault();
                return r;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return null;
            }
        }
        /// <summary>
        /// Lists only rows with Aktif = 1. An inactive reason can still be fetched by Id through
        /// IptalSebepBilgi.
        /// </summary>
        public static List<frIptalSebep> ListIptalSebep(SqlConnection con)
        {
            try
            {
                List<frIptalSebep> liste = con.Query<frIptalSebep>("select * from frIptalSebep where Aktif = 1").ToList();
                return liste;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return new List<frIptalSebep>();
            }
        }
        /// <summary>
        /// Lists only the frIkramSebep rows with Aktif = 1. IkramSebepBilgi still returns inactive
        /// rows when asked by Id.
        /// </summary>
        public static List<frIkramSebep> ListIkramSebep(SqlConnection con)
        {
            try
            {
                List<frIkramSebep> liste = con.Query<frIkramSebep>("select * from frIkramSebep where Aktif = 1").ToList();
                return liste;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return new List<frIkramSebep>();
            }
        }
        /// <summary>
        /// Returns the frFis rows of one fis number within the given branch that carry Iptal = 1.
        /// The branch comes from the subeId argument here, not from Ayar.SubeId.
        /// </summary>
        public static List<frFis> IptallerByFisNo(SqlConnection con, int fisNo, int subeId)
        {
            try
            {
                string sql = "select * from frFis where SubeId = @subeId and FisNo = @fisNo and Iptal = 1";

                List<frFis> liste = con.Query<frFis>(sql, new { subeId, fisNo }).ToList();
                return liste;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return new List<frFis>();
            }
        }
        /// <summary>
        /// Returns the pending rows of a single fis number as MutfakFisModel, which is the same
        /// model Sepetle writes into frTabletMutfak. The filter matches the distinct-number
        /// overload, so every number that overload returns has at least one row here at the time of
        /// the query.
        /// </summary>
        public static List<MutfakFisModel> TabletMutfakFisNolar(SqlConnection con, int fisno)
        {
            try
            {
                string sql = "select * from frTabletMutfak where Yazdirildi = 0 and Onaylandi = 1 and FisNo = @fisno";
                List<MutfakFisModel> liste = con.Query<MutfakFisModel>(sql, new { fisno }).ToList();
                return liste;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return new List<MutfakFisModel>();
            }
        }

        /// <summary>
        /// Returns every frTabletAdisyon row with Yazdirildi = 0. There is no approval or branch
        /// condition in this query, unlike the kitchen queries above.
        /// </summary>
        public static List<frTabletAdisyon> TabletAdisyonlar(SqlConnection con)
        {
            try
            {
                string sql = "select * from frTabletAdisyon where Yazdirildi = 0";
                List<frTabletAdisyon> liste = con.Query<frTabletAdisyon>(sql).ToList();
                return liste;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");

                return new List<frTabletAdisyon>();
            }
        }

        /// <summary>
        /// Same product filter as ListUrunByKategId plus QrGorunmesin = 0, and the loop below also
        /// normalises Tarif before the list is returned.
        /// </summary>
        public static List<frUrun> ListMnUrunByKategId(SqlConnection con, int kategId)
        {
            try
            {
                // The price sum drops products whose three prices add up to zero. For example,
                // TezgahFiyat 0, MasaFiyat 0 and PaketFiyat 12.5 give 12.5, so the product is
                // kept. In SQL a NULL in any of the three columns makes the sum NULL, and the
                // comparison then does not keep the row.
                string sql = "select * from frUrun where Aktif = 1 and Pos = 1 and KategoriId = @kategId and (TezgahFiyat + MasaFiyat + PaketFiyat) > 0 and QrGorunmesin = 0";
                List<frUrun> liste = con.Query<frUrun>(sql, new { kategId }).ToList();
                foreach (var item in liste)
                {
                    // A stored "0" becomes an empty string. Every other Tarif value, null
                    // included, is left as it is.
                    if (item.Tarif == "0")
                        item.Tarif = "";
                }

                return liste;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return new List<frUrun>();
            }
        }
        /// <summary>
        /// Uses the same active, Pos and positive-price filter as ListMnUrunByKategId, but without
        /// the QrGorunmesin condition. Tarif values are returned unchanged.
        /// </summary>
        public static List<frUrun> ListUrunByKategId(SqlConnection con, int kategId)
        {
            try
            {
                string sql = "select * from frUrun where Aktif = 1 and Pos = 1 and KategoriId = @kategId and (TezgahFiyat + MasaFiyat + PaketFiyat) > 0";
                List<frUrun> liste = con.Query<frUrun>(sql, new { kategId }).ToList();

                return liste;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return new List<frUrun>();
            }
        }
        /// <summary>
        /// Joins each table row to its salon so the salon name comes back in the SalonAdi alias.
        /// Only salons with Tip = 1 (SalonTipi.Masa) are kept, and both the table and the salon
        /// must belong to Ayar.SubeId.
        /// </summary>
        public static List<frMasa> ListMasaForMn(SqlConnection con)
        {
            try
            {
                string sql = @"select m.*, s.Salon as SalonAdi from frMasa m
                                inner join frSalon s on s.Id = m.SalonId
                                where s.Tip = 1 and m.Aktif = 1 and m.SubeId = @subeId and s.SubeId = @subeId and m.Aktif = 1 ";

                // The single named parameter subeId fills both @subeId references in the SQL.
                List<frMasa> liste = con.Query<frMasa>(sql, new { subeId = Ayar.SubeId }).ToList();

                return liste;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return new List<frMasa>();
            }
        }
        /// <summary>
        /// Looks up one frPlasiyerServis by id. It gives null when the id is absent or the query
        /// throws.
        /// </summary>
        public static frPlasiyerServis PlasiyerServisBilgi(SqlConnection con, int id)
        {
            try
            {
                string sql = "select * from frPlasiyerServis where Id = @id";
                frPlasiyerServis bilgi = con.Query<frPlasiyerServis>(sql, new { id }).FirstOrDefault();
                return bilgi;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return null;
            }
        }

        /// <summary>
        /// Calls sp_ListCariGunlukSatis for the given date range and Ayar.SubeId. It then adds a
        /// display quantity and a SATIŞ or ALIŞ label to every returned row, depending on the satis
        /// flag.
        /// </summary>
        public static List<CariSatislari> CariGunlukSatislar(SqlConnection con, DateTime bas, DateTime bit, bool satis)
        {
            try
            {
                // The flag becomes the procedure's tip argument: true sends 2 and false sends 1.
                object computed = new
                {
                    bas = Tarih.GunBasi(bas),
                    bit = Tarih.GunSonu(bit),
                    subeId = Ayar.SubeId,
                    tip = satis == true ? 2 : 1
                };

                // commandTimeout is in seconds, so int.MaxValue lets a long report run far past
                // the 30-second ADO.NET default.
                List<CariSatislari> liste = con.Query<CariSatislari>("sp_ListCariGunlukSatis", computed, commandType: CommandType.StoredProcedure, commandTimeout: int.MaxValue).ToList();
                
                foreach (var item in liste)
                {
                    // n3 formats with three decimals in the current culture, and Replace then
                    // strips ",000". Under a culture with a comma decimal separator, 5 becomes
                    // "5,000" and then "5", followed by a space and the Birim. A value of 2.5
                    // becomes "2,500" and stays that way.
                    item.MiktarString = item.Miktar.ToString("n3").Replace(",000","") + " " + item.Birim;
                    // Every row receives the same label, because the label comes only from the
                    // satis argument.
                    if(satis)
                    {
                        item.Tip = "SATIŞ";
                    }
                    else
                    {
                        item.Tip = "ALIŞ";
                    }
                }

                return liste;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return new List<CariSatislari>();
            }
        }

        /// <summary>
        /// Builds the per-cari report rows from RprCariSatis, fills PosNakit on the rows whose
        /// CariId equals subeId, and appends a GENEL row built from KasaHareketleri. When
        /// hareketGorenler is true, only rows with a positive combined total are returned.
        /// </summary>
        public static List<CariSatisRaporuModel> CariBazliToplamlarModel(SqlConnection con, DateTime bas, DateTime bit, bool hareketGorenler, int subeId)
        {
            try
            {
                List<CariSatisRaporuModel> liste = RprCariSatis(con, bas, bit, subeId);

                // The matching rows are copied with ToList before the loop. Only rows whose CariId
                // equals the subeId argument get the POS figures.
                foreach (var item in liste.Where(u=> u.CariId == subeId).ToList())
                {
                    // Cash and credit-card totals for the same range and branch come from
                    // RaporModel.SatisOdemeTipiToplam, with the two true flags passed through as
                    // they are.
                    decimal nakitPos = RaporModel.SatisOdemeTipiToplam(con, bas, bit, SatisOdemeTuru.Nakit, subeId, true, true);
                    decimal kartPos = RaporModel.SatisOdemeTipiToplam(con, bas, bit, SatisOdemeTuru.KrediKarti, subeId, true, true);

                    item.PosNakit = nakitPos;

                    // PosNakit ends up as cash plus card. For example, 150 in cash and 350 by card
                    // leave PosNakit at 500.
                    item.PosNakit += kartPos;
                }

                // The GENEL row sums Tutar over the KasaHareketleri rows whose Cari is "Genel".
                // Rows with IsGiris true go into Gelir and the others into Gider. For example,
                // entries of 100 in, 40 out and 60 in give Gelir 160 and Gider 40.
                List<KasaModel> genelKasalar = KasaHareketleri(con, bas, bit, 0, subeId);
                CariSatisRaporuModel genel = new CariSatisRaporuModel
                {
                    Gelir = genelKasalar.Where(u => u.Cari == "Genel" && u.IsGiris == true).Sum(u => u.Tutar),
                    Gider = genelKasalar.Where(u => u.Cari == "Genel" && u.IsGiris == false).Sum(u => u.Tutar),
                    CariAdi = "GENEL"
                };

                // GENEL is appended after the cari rows, so it goes through the same
                // positive-total filter below.
                liste.Add(genel);

                if(hareketGorenler)
                {
                    List<CariSatisRaporuModel> basliklar = new List<CariSatisRaporuModel>();

                    foreach (var item in liste)
                    {
                        // A row is kept only when its six amounts add up to more than zero, so a
                        // row whose figures are all 0 is left out.
                        decimal toplam = item.AlisTutari + item.SatisTutari + item.Gider + item.Gelir + item.Masraf + item.PosNakit;
                        if (toplam > 0)
                        {
                            basliklar.Add(item);
                        }
                    }

                    return basliklar;
                }
                else
                {
                    // Without the filter, every RprCariSatis row comes back together with the
                    // GENEL row at the end.
                    return liste;
                }
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return new List<CariSatisRaporuModel>();
            }
        }

        /// <summary>
        /// Reads the current stock by calling ListStokSay with DateTime.Now and returning
        /// EskiMiktar from the first row. A null list, an empty list or an exception all give 0, so
        /// a 0 result does not separate zero stock from a missing row.
        /// </summary>
        public static decimal StokKac(SqlConnection con, int subeId, int urunId)
        {
            try
            {
                List<StokModel> liste = ListStokSay(con, DateTime.Now, 1, subeId, urunId, 0);
                if (liste != null)
                {
                    if (liste.Count > 0)
                    {
                        StokModel r = liste.FirstOrDefault();
                        if (r != null)
                        {
                            return r.EskiMiktar;
                        }
                    }
                }

                return 0;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return 0 ;
            }
        }
        /// <summary>
        /// Lists only the frPlasiyerServis rows with Aktif = 1. PlasiyerServisBilgi is the lookup
        /// that also returns inactive ones.
        /// </summary>
        public static List<frPlasiyerServis> ListPlasiyerServis(SqlConnection con)
        {
            try
            {
                string sql = "select * from frPlasiyerServis where Aktif = 1";
                List<frPlasiyerServis> liste = con.Query<frPlasiyerServis>(sql).ToList();

                return liste;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return new List<frPlasiyerServis>();
            }
        }

        /// <summary>
        /// ListPosSatis and ListFatSatis call the same procedure, sp_ListSatisPosFatura, with
        /// identical arguments. The only difference is the type value, "pos" here and "fat" in
        /// ListFatSatis.
        /// </summary>
        public static List<PosSatisListModel> ListPosSatis(SqlConnection con, DateTime bas, DateTime bit)
        {
            try
            {
                object body = new
                {
                    bas = Tarih.GunBasi(bas),
                    bit = Tarih.GunSonu(bit),
                    subeId = Ayar.SubeId,
                    type = "pos"
                };

                List<PosSatisListModel> liste = con.Query<PosSatisListModel>("sp_ListSatisPosFatura", body, commandType: CommandType.StoredProcedure, commandTimeout: int.MaxValue).ToList();
                return liste;

            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return new List<PosSatisListModel>();
            }
        }
        /// <summary>
        /// Same call as ListPosSatis but with type "fat". The dates pass through Tarih.GunBasi and
        /// Tarih.GunSonu, and the branch comes from Ayar.SubeId.
        /// </summary>
        public static List<PosSatisListModel> ListFatSatis(SqlConnection con, DateTime bas, DateTime bit)
        {
            try
            {
                object body = new
                {
                    bas = Tarih.GunBasi(bas),
                    bit = Tarih.GunSonu(bit),
                    subeId = Ayar.SubeId,
                    type = "fat"
                };

                List<PosSatisListModel> liste = con.Query<PosSatisListModel>("sp_ListSatisPosFatura", body, commandType: CommandType.StoredProcedure, commandTimeout: int.MaxValue).ToList();
                return liste;

            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return new List<PosSatisListModel>();
            }
        }
        /// <summary>
        /// Unlike the other report calls, bas and bit go to sp_rprKarZarar unchanged and the branch
        /// comes from the subeId argument. The caller therefore supplies the exact range and
        /// branch.
        /// </summary>
        public static List<rprKarZararModel> ListRprKarZarar(SqlConnection con, DateTime bas, DateTime bit, int subeId)
        {
            try
            {
                object state = new
                {
                    bas = bas,
                    bit = bit,
                    subeId = subeId
                };
                List<rprKarZararModel> liste = con.Query<rprKarZararModel>("sp_rprKarZarar", state, commandType: CommandType.StoredProcedure, commandTimeout: int.MaxValue).ToList();
                return liste;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return new List<rprKarZararModel>();
            }
        }

        /// <summary>
        /// Unions two selects over frDepoTransfer. Rows with Donusum = 1 take HedefUrun from UrunId
        /// and UrunAdi from OrjUrunId, while rows with Donusum = 0 get an empty HedefUrun and take
        /// UrunAdi from UrunId. Inner joins leave out any transfer whose depot or product ids have
        /// no matching row, and UNION removes duplicate result rows.
        /// </summary>
        public static List<frDepoTransfer> ListDepoTransfer(SqlConnection con, DateTime bas, DateTime bit)
        {
            try
            {
                string sql = string.Format(@"select
                                dt.*,
                                kd.DepoAdi as KaynakDepo,
                                hd.DepoAdi as HedefDepo,
                                u.UrunAdi as HedefUrun,
                                uu.UrunAdi as UrunAdi
                                from frDepoTransfer dt
                                inner join frDepo kd on kd.Id = dt.KaynakId
                                inner join frDepo hd on hd.Id = dt.HedefId
                                inner join frUrun u on u.Id = dt.UrunId
                                inner join frUrun uu on uu.Id = dt.OrjUrunId
                                where dt.Donusum = 1 and dt.Tarih between {0} and {1}
                                union
                                select
                                dt.*,
                                kd.DepoAdi as KaynakDepo,
                                hd.DepoAdi as HedefDepo,
                                '' as HedefUrun,
                                u.UrunAdi as UrunAdi
                                from frDepoTransfer dt
                                inner join frDepo kd on kd.Id = dt.KaynakId
                                inner join frDepo hd on hd.Id = dt.HedefId
                                inner join frUrun u on u.Id = dt.UrunId
                                where dt.Donusum = 0 and dt.Tarih between {2} and {3}",
                Format.Trh(bas, false), Format.Trh(Tarih.GunSonu(bit), true), Format.Trh(bas, false), Format.Trh(Tarih.GunSonu(bit), true));
                // The SQL already holds the Format.Trh date texts in place of {0} to {3}, so no
                // parameters are passed.
                List<frDepoTransfer> liste = con.Query<frDepoTransfer>(sql).ToList();

                return liste;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return new List<frDepoTransfer>();
            }
        }

        /// <summary>
        /// Runs sp_DevirDataBosalt. The method returns true whenever the call completes without an
        /// exception, whatever value ends up in r, and returns false after logging an error.
        /// </summary>
        public static bool DevirDataBosalt(SqlConnection con)
        {
            try
            {
                int r = con.Query<int>("sp_DevirDataBosalt", commandTimeout: int.MaxValue, commandType: CommandType.StoredProcedure).FirstOrDefault();

                return true;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return false;
            }
        }

        public static List<frSalon> ListSalon(SqlConnection con, int subeId)
        {
            try
            {
                string sql = @"select
                                s.*,
                                (case 
	                                when s.Tip = 1 then 'Masa'
	                                when s.Tip = 2 then 'Paket'
	                                when s.Tip = 3 then 'Beklet'
                                end) as TipAciklama
                                from frSalon s where s.SubeId = @subeId";

                List<frSalon> liste = con.Query<frSalon>(sql, new { subeId = Ayar.SubeId }).ToList();
                return liste;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return new List<frSalon>();
            }
        }

        /// <summary>
        /// Calls SP_GetSalonlar with tip 1, which is SalonTipi.Masa, and with Ayar.SubeId.
        /// </summary>
        public static List<frSalon> Salonlar(SqlConnection con)
        {
            try
            {
                object computed = new
                {
                    tip = 1,
                    subeId = Ayar.SubeId,
                };

                List<frSalon> liste = con.Query<frSalon>("SP_GetSalonlar", computed, commandType: CommandType.StoredProcedure, commandTimeout: int.MaxValue).ToList();
                return liste;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return new List<frSalon>();
            }
        }

        /// <summary>
        /// Returns MasaFiyat, and falls back to TezgahFiyat when that is 0. A NULL price becomes 0
        /// through ISNULL, and a missing product also gives 0 through FirstOrDefault. For example,
        /// MasaFiyat 0 and TezgahFiyat 45 return 45, while an unknown urunId returns 0 from both
        /// queries.
        /// </summary>
        public static decimal FiyatOgren(SqlConnection con, int urunId)
        {
            try
            {
                string sql = "select ISNULL((MasaFiyat),0) as MasaFiyat from frUrun where Id = @urunId";
                decimal fiyat = con.Query<decimal>(sql, new { urunId }).FirstOrDefault();
                if(fiyat == 0)
                {
                    sql = "select ISNULL((TezgahFiyat),0) as MasaFiyat from frUrun where Id = @urunId";
                    fiyat = con.Query<decimal>(sql, new { urunId }).FirstOrDefault();
                }

                return fiyat;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return 0;
            }
        }

        /// <summary>
        /// Returns active frKullanici rows whose YetkiTipi is 4.
        /// </summary>
        public static List<frKullanici> Garsonlar(SqlConnection con)
        {
            try
            {
                List<frKullanici> liste = con.Query<frKullanici>("select * from frKullanici where Aktif = 1 and YetkiTipi = 4").ToList();
                return liste;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return new List<frKullanici>();
            }
        }

        /// <summary>
        /// Inserts one frTabletMutfak row, taking each @ value from the property of f with the same
        /// name. The values of Yazdirildi and Onaylandi come from f, and they decide whether
        /// TabletMutfakFisNolar will later pick the row up.
        /// </summary>
        public static bool Sepetle(SqlConnection con, MutfakFisModel f)
        {
            try
            {
                string sql = @"INSERT INTO [dbo].[frTabletMutfak]
                                                       ([FisId]
                                                       ,[Miktar]
                                                       ,[Aciklama]
                                                       ,[Masa]
                                                       ,[Salon]
                                                       ,[SalonMasa]
                                                       ,[Birim]
                                                       ,[UrunAdi]
                                                       ,[Garson]
                                                       ,[FisNo]
                                                       ,[Iptal]
                                                       ,[Yazici]
                                                       ,[YaziciId]
                                                       ,[Yazdirildi]
                                                       ,[Onaylandi])
                                                 VALUES
                                                       (@FisId
                                                       ,@Miktar
                                                       ,@Aciklama
                                                       ,@Masa
                                                       ,@Salon
                                                       ,@SalonMasa
                                                       ,@Birim
                                                       ,@UrunAdi
                                                       ,@Garson
                                                       ,@FisNo
                                                       ,@Iptal
                                                       ,@Yazici
                                                       ,@YaziciId
                                                       ,@Yazdirildi
                                                       ,@Onaylandi
                                                       ) select @@identity";
                // select @@identity returns the identity value just created in this session, which
                // Dapper reads as the first result. Any value above 0 counts as success, while 0
                // or an exception (logged first) gives false.
                int son_id = con.Query<int>(sql, f).FirstOrDefault();
                if (son_id > 0)
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return false;
            }
        }

        /// <summary>
        /// Looks up one frSalon by Id. It returns null when no row matches or the query throws.
        /// </summary>
        public static frSalon BulSalon(SqlConnection con, int salonId)
        {
            try
            {
                frSalon durum = con.Query<frSalon>("select * from frSalon where Id = @salonId", new { salonId }).FirstOrDefault();
                return durum;

            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return null;
            }
        }

        /// <summary>
        /// Returns every frIlave row for the product. There is no Aktif condition here, unlike the
        /// reason and service lists.
        /// </summary>
        public static List<frIlave> IlaveByUrunId(SqlConnection con, int urunId)
        {
            try
            {
                string sql = "select * from frIlave where UrunId = @urunId";
                List<frIlave> liste = con.Query<frIlave>(sql, new { urunId }).ToList();
                return liste;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return new List<frIlave>();
            }
        }

    }
}
