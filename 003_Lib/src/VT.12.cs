/*
 * Static read helpers on the partial VT class that run SQL or stored procedures through Dapper on
 * a caller-supplied SqlConnection and map the rows onto model types. Most methods build a query,
 * turn the rows into a list or take the first row, and on any exception pass it to Log.Yzdb with
 * the type and method name, then return an empty list, null or false. Several read global settings
 * from Ayar and Login, such as the branch id, invoice series and current user id, so those must be
 * set before calling. AdisyonModelle and Sayimlar enrich each returned row through further VT
 * helpers, which adds queries per row. No method here opens, closes or disposes the connection.
 */
using Dapper;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Security.Principal;
using System.Windows.Forms;

namespace Lib
{
    public partial class VT
    {

        /// <summary>
        /// Loads receipt rows from a stored procedure and then rewrites them in memory in two
        /// passes. The first pass, which is skipped when Ayar.TepsiKoli is set, folds extras into
        /// price and name. The second pass always runs and folds customer details into MusteriAdi.
        /// An error yields an empty list, which looks the same to callers as a receipt with no
        /// rows.
        /// </summary>
        public static List<AdisyonModel> AdisyonModelle(SqlConnection con, int fisNo, bool tezgah, int subeId)
        {
            try
            {
                string cmd = "sp_AdisyonModel";
                // Both procedures receive the same parameter object, so the Tezgah variant must
                // also accept FisNo and SubeId.
                if (tezgah) { cmd = "sp_AdisyonModelTezgah"; }
                var par = new { FisNo = fisNo, SubeId = subeId };
                // Dapper arguments: no transaction, buffered results, a command timeout of
                // int.MaxValue seconds, and StoredProcedure so cmd is read as a procedure name.
                // The anonymous object's property names become the procedure's parameter names.
                List<AdisyonModel> liste = con.Query<AdisyonModel>(cmd, par, null, true, int.MaxValue, CommandType.StoredProcedure).ToList();
                if (!Ayar.TepsiKoli)
                {
                    foreach (var item in liste)
                    {
                        // Extras are fetched once per row for the row's FisId and then filtered in
                        // memory to the row's UrunId, so a receipt with several lines triggers one
                        // FisIlaveBilgi call per line plus one IlaveBilgi call per matching extra.
                        List<frFisIlave> flis = FisIlaveBilgi(con, item.FisId).Where(u => u.UrunId == item.UrunId).ToList();
                        foreach (frFisIlave fi in flis)
                        {
                            frIlave ilv = IlaveBilgi(con, fi.IlaveId);
                            // An extra whose definition is not found is skipped entirely: no price
                            // change and no name suffix.
                            if (ilv != null)
                            {
                                // Prices change only for extras with a positive Fiyat. A
                                // zero-priced extra still gets its name appended below.
                                if (ilv.Fiyat > 0)
                                {
                                    // Adds the extra's price once to both the line total and the
                                    // unit price, for example Fiyat 20 and Tutar 40 with a 5 extra
                                    // become 25 and 45. Tutar is not scaled by any quantity here.
                                    if (ilv.Arti)
                                    {
                                        item.Tutar = item.Tutar + ilv.Fiyat;
                                        item.Fiyat = item.Fiyat + ilv.Fiyat;
                                    }
                                    // Arti and Eksi are checked independently, so an extra flagged
                                    // both ways is added and then subtracted, leaving the prices
                                    // unchanged.
                                    if (ilv.Eksi)
                                    {
                                        // A deduction larger than the current unit price is not
                                        // applied, and continue also skips the name suffix, for
                                        // example Fiyat 3 with a 5 Eksi extra leaves the row
                                        // untouched. An equal price is subtracted down to 0.
                                        if (item.Fiyat < ilv.Fiyat)
                                        {
                                            continue;
                                        }
                                        else
                                        {
                                            item.Tutar = item.Tutar - ilv.Fiyat;
                                            item.Fiyat = item.Fiyat - ilv.Fiyat;
                                        }
                                    }
                                }
                                // One suffix is appended per extra, so two extras A and B give
                                // "Name - (A) - (B)".
                                item.UrunAdi = item.UrunAdi + " - (" + ilv.IlaveAdi + ")";
                            }
                        }
                    }
                }

                // Rewrites MusteriAdi in place with the note, address and phone. Running this
                // method's output through the same step again would therefore repeat the details.
                foreach (var as2 in liste)
                {
                    // Only an exact empty string takes the else branch. A null MusteriAdi is not
                    // equal to "" and goes through the " / " branch, and null parts concatenate as
                    // empty text.
                    if (as2.MusteriAdi != "")
                    {
                        if (!string.IsNullOrEmpty(as2.MusteriNot))
                        {
                            // With name N, note O, address A and phone T this gives "N / (O) A /
                            // TEL: T", with two spaces before TEL.
                            as2.MusteriAdi = as2.MusteriAdi + " / (" + as2.MusteriNot + ") " + as2.MusteriAdres + " /  TEL: " + as2.MusteriTelefon;
                        }
                        else
                        {
                            as2.MusteriAdi = as2.MusteriAdi + " / " + as2.MusteriAdres + " /  TEL: " + as2.MusteriTelefon;
                        }
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(as2.MusteriNot))
                        {
                            // Without a name the leading " / " separator is dropped, giving "(O) A
                            // /  TEL: T".
                            as2.MusteriAdi = as2.MusteriAdi + "(" + as2.MusteriNot + ") " + as2.MusteriAdres + " /  TEL: " + as2.MusteriTelefon;
                        }
                        else
                        {
                            // Even when every customer field is empty, the " /  TEL: " label is
                            // still written into MusteriAdi.
                            as2.MusteriAdi = as2.MusteriAdi + as2.MusteriAdres + " /  TEL: " + as2.MusteriTelefon;
                        }
                    }
                }
                return liste;
            }
            catch (Exception exception)
            {
                Log.Yzdb(con, exception, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return new List<AdisyonModel>();
            }
        }

        /// <summary>
        /// Fetches one frFis row by Id with no further processing. Null means either no such row or
        /// a logged failure.
        /// </summary>
        public static frFis FisIdToFis(SqlConnection con, int fisId)
        {
            try
            {
                string text = string.Format("select * from frFis where Id = {0}", fisId);
                // The null timeout and command type make Dapper run the string as plain text with
                // the default timeout.
                frFis frFis = con.Query<frFis>(text, null, null, true, null, null).FirstOrDefault<frFis>();
                return frFis;
            }
            catch (Exception exception)
            {
                Log.Yzdb(con, exception, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return null;
            }
        }
        /// <summary>
        /// Lists stock-count records for one branch between two dates, with product, unit, category
        /// and subcategory names. The left join keeps counts whose product has no subcategory, with
        /// AltKategori null. The inner joins drop counts whose product, unit or category row is
        /// missing.
        /// </summary>
        public static List<SayimRaporuModel> Sayimlar(SqlConnection con, DateTime bas, DateTime bit, int subeId)
        {
            try
            {
                // The upper bound is passed through Tarih.GunSonu before formatting, so the
                // BETWEEN can include records later on the bit day than bit's own time.
                string sql = string.Format(@"select
                         s.Tarih,
                         s.YeniMiktar as SayimMiktar,
                         u.UrunAdi,
                         brm.Birim,
                         ktg.Kategori,
                         aktg.AltKategori,
                         u.Tipi,
                         u.Id as UrunId
                         from frSayim s
                         inner join frUrun u on u.Id = s.UrunId
                         inner join frBirim brm on brm.Id = u.BirimId
                         inner join frKategori ktg on ktg.Id = u.KategoriId
                         left join frAltKategori aktg on aktg.Id = u.AltKategoriId
                         where s.SubeId = {0}
                         and s.Tarih between '{1}' and '{2}'",subeId, bas.ToString("yyyy-MM-dd HH:mm:ss"), Tarih.GunSonu(bit).ToString("yyyy-MM-dd HH:mm:ss"));

                List<SayimRaporuModel> liste = con.Query<SayimRaporuModel>(sql).ToList();

                foreach (SayimRaporuModel item in liste) {
                    // For each count row the stock list is requested at Tarih.GunSonu of that
                    // row's own date, filtered to its product and branch. This is one extra query
                    // per row.
                    List<StokModel> stoklar = ListStokSayTumu(con, Tarih.GunSonu(item.Tarih), item.Tipi, subeId, item.UrunId, 0, 1, 1);
                    // Only the first stock entry is used. When the helper returns null or nothing,
                    // Stok and Fark keep the model's defaults.
                    if (stoklar != null)
                    {
                        if (stoklar.Count > 0) {
                            StokModel stk = stoklar.FirstOrDefault();
                            item.Stok = stk.EskiMiktar;
                            item.Fark = stk.Fark;
                        }
                    }
                }
                return liste;
            }
            catch (Exception exception)
            {
                Log.Yzdb(con, exception, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return new List<SayimRaporuModel>();
            }
        }
        /// <summary>
        /// Lists every receipt line in the date range that has a KasiyerId above zero, enriched
        /// with product, category, table and name lookups. Each lookup subquery is wrapped in
        /// isnull, so a missing salon, user, cari or branch becomes an empty string rather than
        /// null. The left join keeps lines with no table, with Masa as an empty string. Tutar is
        /// computed in SQL as Miktar times SatisFiyat, so 3 at 12.5 gives 37.5.
        /// </summary>
        public static List<FisDetaylar> FisDetaylar(SqlConnection con, DateTime bas, DateTime bit)
        {
            try
            {
                string text = string.Format(@"select
                                f.*,
                                u.UrunAdi,
                                ktg.Kategori,
                                isnull((m.Masa),'') as Masa,
                                isnull(((select isnull((Salon),'') from frSalon where Id = m.Id)),'') as Salon,
                                isnull(((select isnull((Ad),'') from frKullanici where Id = f.GarsonId)),'') as Garson,
                                isnull(((select isnull((Ad),'') from frKullanici where Id = f.KasiyerId)),'') as Kasiyer,
                                isnull(((select isnull((Ad),'') from frCari where Id = f.CariId)),'') as Cari,
                                isnull(((select isnull((Ad),'') from frCari where Id = f.SubeId)),'') as Sube,
                                (f.Miktar * f.SatisFiyat) as Tutar
                                from frFis f
                                inner join frUrun u on u.Id = f.UrunId
                                inner join frKategori ktg on ktg.Id = u.KategoriId
                                left join frMasa m on m.Id = f.MasaId
                                where f.Tarih between '{0}' and '{1}'
                                and f.KasiyerId > 0", bas.ToString("yyyy-MM-dd HH:mm:ss"), Tarih.GunSonu(bit).ToString("yyyy-MM-dd HH:mm:ss"));
                List<FisDetaylar> fisDetaysr = con.Query<FisDetaylar>(text).ToList();
                return fisDetaysr;
            }
            catch (Exception exception)
            {
                Log.Yzdb(con, exception, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return new List<Lib.FisDetaylar>();
            }
        }
        /// <summary>
        /// Returns every recipe detail as sentence parts: the original amount, unit and product,
        /// the constant 'için', then the used amount, unit and product, and the constant
        /// 'gerekiyor'. The two inner joins on frUrun drop details whose original or used product
        /// row is missing. A missing unit only yields a null unit name.
        /// </summary>
        public static List<ListRecete> ListRecete(SqlConnection con)
        {
            try
            {
                string text = @"select
                                rd.OrjMiktar as OrjinalMiktar,
                                (select Birim from frBirim where Id = rd.OrjBirimId) as OrjinalBirim,
                                (select UrunAdi from frUrun where Id = rd.OrjUrunId) as OrjinalUrun,
                                'için' as icin,
                                rd.KullanilanMiktar as KullanilanMiktar,
                                (select Birim from frBirim where Id = rd.KullanilanBirimId) as KullanilanBirim,
                                (select UrunAdi from frUrun where Id = rd.KullanilanUrunId) as KullanilanUrun,
                                'gerekiyor' as gerekiyor
                                from frReceteDetay rd
                                inner join frUrun u on u.Id = rd.OrjUrunId
								inner join frUrun uu on uu.Id = rd.KullanilanUrunId";
                List<ListRecete> liste = con.Query<ListRecete>(text).ToList();
                return liste;
            }
            catch (Exception exception)
            {
                Log.Yzdb(con, exception, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return new List<ListRecete>();
            }
        }
        /// <summary>
        /// Same lookup as FisIdToFis, but when Aciklama begins with the characters "66" it is
        /// passed to BarkodCekTepsi, and on a hit it is replaced by that record's Koli. The
        /// replacement changes only the returned object, not the stored row. A null Aciklama makes
        /// StartsWith throw, so the catch logs it and the method returns null.
        /// </summary>
        public static frFis FisDetayBilgi(SqlConnection con, int fisId)
        {
            try
            {
                string text = string.Format("select * from frFis where Id = {0}", fisId);
                frFis frFis = con.Query<frFis>(text, null, null, true, null, null).FirstOrDefault<frFis>();
                if (frFis != null)
                {
                    if (frFis.Aciklama.StartsWith("66"))
                    {
                        frTepsi frTepsi = VT.BarkodCekTepsi(con, frFis.Aciklama);
                        if (frTepsi != null)
                        {
                            frFis.Aciklama = frTepsi.Koli;
                        }
                    }
                }
                return frFis;
            }
            catch (Exception exception)
            {
                Log.Yzdb(con, exception, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return null;
            }
        }
        /// <summary>
        /// When Ayar.SatistaUretimEkrani is set, this returns null before querying. On a query
        /// error it returns an empty list. Callers must handle both the null case and the empty
        /// case.
        /// </summary>
        public static List<frOdeme> OdemeBilgi(SqlConnection con, int fisNo, int subeId)
        {
            try
            {
                if (Ayar.SatistaUretimEkrani) { return null; }

                List<frOdeme> liste = con.Query<frOdeme>(string.Format("select * from frOdeme where FisNo = {0} and SubeId = {1}", fisNo, subeId)).ToList();
                return liste;
            }
            catch (Exception exception)
            {
                Log.Yzdb(con, exception, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return new List<frOdeme>();
            }
        }
        /// <summary>
        /// Same rows as OdemeBilgi plus an OdemeTipi text: OdemeTipiId 0 maps to 'Nakit', any other
        /// id maps to that frCari's Ad, and 'Bilinmiyor' is used when no such cari exists. Unlike
        /// OdemeBilgi, it is not gated by Ayar.SatistaUretimEkrani.
        /// </summary>
        public static List<frOdeme> OdemeBilgiDetayli(SqlConnection con, int fisNo, int subeId)
        {
            try
            {
                string sql = string.Format(@"select
                                o.*,
                                (CASE
                                    WHEN o.OdemeTipiId = 0 THEN 'Nakit'
                                    ELSE isnull(((select Ad from frCari where Id = o.OdemeTipiId)),'Bilinmiyor')
                                END) as OdemeTipi
                                from frOdeme o
                                where o.FisNo = {0} and o.SubeId = {1}", fisNo, subeId);
                List<frOdeme> liste = con.Query<frOdeme>(sql).ToList();
                return liste;
            }
            catch (Exception exception)
            {
                Log.Yzdb(con, exception, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return new List<frOdeme>();
            }
        }
        /// <summary>
        /// Fetches one payment by Id, restricted to the given branch, so an id belonging to another
        /// branch returns null, just as a missing row or a failure does.
        /// </summary>
        public static frOdeme OdemeBilgiTek(SqlConnection con, int id, int subeId)
        {
            try
            {
                frOdeme nesne = con.Query<frOdeme>(string.Format("select * from frOdeme where Id = {0} and SubeId = {1}", id, subeId)).FirstOrDefault<frOdeme>();
                return nesne;
            }
            catch (Exception exception)
            {
                Log.Yzdb(con, exception, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return null;
            }
        }
        /// <summary>
        /// Returns active frCari rows with Tip 7, across all branches, with no ordering.
        /// </summary>
        public static List<frCari> ListSube(SqlConnection con)
        {
            try
            {
                List<frCari> carilist = con.Query<frCari>("select * from frCari where Aktif = 1 and Tip = 7").ToList<frCari>();
                return carilist;
            }
            catch (Exception exception)
            {
                Log.Yzdb(con, exception, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return new List<frCari>();
            }
        }
        /// <summary>
        /// Lists active tables whose salon has the given SalonTipi. Both the salon and the table
        /// are filtered on the global Ayar.SubeId rather than on a parameter.
        /// </summary>
        public static List<frMasa> ListMasa(SqlConnection con, VT.SalonTipi tp, int salonId)
        {
            try
            {
                string text = string.Format(@"select m.* from frMasa m
                               inner join frSalon s on s.Id = m.SalonId
                               where s.Tip = {0} and s.SubeId = {1} and m.SubeId = {2}  and m.Aktif = 1 ", (int)tp, Ayar.SubeId, Ayar.SubeId);
                // A salonId of 0 or less leaves out the salon filter and returns the tables of
                // every salon of that type.
                if (salonId > 0)
                {
                    text += string.Format(" and s.Id = {0} ", salonId);
                }
                List<frMasa> liste = con.Query<frMasa>(text).ToList();
                return liste;
            }
            catch (Exception exception)
            {
                Log.Yzdb(con, exception, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return new List<frMasa>();
            }
        }
        /// <summary>
        /// Unlike the ListMasa overloads, this takes the branch from its argument, fixes the salon
        /// type to Tip 1, and adds the salon's name as SalonAdi.
        /// </summary>
        public static List<frMasa> ListMasaTum(SqlConnection con, int subeId)
        {
            try
            {
                string sql = string.Format(@"select m.*, s.Salon as SalonAdi from frMasa m
                                inner join frSalon s on s.Id = m.SalonId
                                where s.Tip = 1 and s.SubeId = {0} and m.SubeId = {1}
                                and m.Aktif = 1", subeId, subeId);

                List<frMasa> liste = con.Query<frMasa>(sql).ToList();
                return liste;
            }
            catch (Exception exception)
            {
                Log.Yzdb(con, exception, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return new List<frMasa>();
            }
        }
        /// <summary>
        /// This overload filters on neither Aktif nor salon type, so inactive tables are included.
        /// The left join on frYazici leaves YaziciAdi null for tables with no printer. salonId of 0
        /// or less again means all salons of Ayar.SubeId.
        /// </summary>
        public static List<frMasa> ListMasa(SqlConnection con, int salonId)
        {
            try
            {
                string text = string.Format(@"select m.*, y.YaziciAdi from frMasa m
                               inner join frSalon s on s.Id = m.SalonId
                               left join frYazici y on y.Id = m.YaziciId
                               where s.SubeId = {0} and m.SubeId = {1}", Ayar.SubeId, Ayar.SubeId);
                if (salonId > 0)
                {
                    text += string.Format(" and s.Id = {0} ", salonId);
                }
                List<frMasa> carilist = con.Query<frMasa>(text).ToList();
                return carilist;
            }
            catch (Exception exception)
            {
                Log.Yzdb(con, exception, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return new List<frMasa>();
            }
        }
        /// <summary>
        /// Reads the customer of a package receipt for Ayar.SubeId and maps the row onto frCari,
        /// including SiparisNot, OdemeTipi and Tarih. OdemeTipi falls back to an empty string when
        /// the payment cari is missing. Tarih comes from a top(1) subquery with no order by, so
        /// when several frFis rows share the FisNo, which row's date is used is not fixed.
        /// </summary>
        public static frCari PaketCariBilgi(SqlConnection con, int fisNo)
        {
            try
            {
                string text = string.Format(@"select c.Ad, 
                                                            c.Adres, 
                                                            c.Gsm1, 
                                                            pf.SiparisNot,
                                                            ISNULL(((select Ad from frCari where Id = pf.OdemeTipiId)),'') as OdemeTipi,
                                                            (select top(1) Tarih from frFis where FisNo = pf.FisNo) as Tarih
                                                            from frPaketFis pf
                                                            inner join frCari c on c.Id = pf.CariId
                                                    where pf.FisNo = {0} and pf.SubeId = {1}", fisNo, Ayar.SubeId);
                var cari = con.Query<frCari>(text);
                return cari.FirstOrDefault();
            }
            catch (Exception exception)
            {
                Log.Yzdb(con, exception, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return null;
            }
        }
        public static List<frCari> OdemeTipleri(SqlConnection con)
        {
            try
            {
                string text = "select * from frCari where Aktif = 1 and Tip = 5 and PosOdemeTipi = 1 and SubeKodu = @Kod";
                List<frCari> carilist = con.Query<frCari>(text, new { Kod = Convert.ToString(Ayar.Subem.Kod) }).ToList<frCari>();
                return carilist;
            }
            catch (Exception exception)
            {
                Log.Yzdb(con, exception, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return new List<frCari>();
            }
        }
        /// <summary>
        /// Finds an active user by an exact Parola match through a bound parameter. If several
        /// active users share the value, the first row returned wins. Null means no match or a
        /// logged failure.
        /// </summary>
        public static frKullanici ParoladanKullanici(SqlConnection con, string parola)
        {
            try
            {
                frKullanici nesne = con.Query<frKullanici>("select * from frKullanici where Parola = @Parola and Aktif = 1", new { Parola = parola }).FirstOrDefault();
                return nesne;
            }
            catch (Exception exception)
            {
                Log.Yzdb(con, exception, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return null;
            }
        }
        /// <summary>
        /// Decides whether a receipt may still be cancelled by the current user. KullaniciGetir is
        /// called outside the try, so if it returns null, reading IptalSuresi throws straight to
        /// the caller.
        /// </summary>
        public static bool FisIptalEdilebilir(SqlConnection con, int fisId)
        {
            frKullanici kul = KullaniciGetir(con);
            // An IptalSuresi of 0 means no time limit, and the method returns true without reading
            // the receipt.
            if (kul.IptalSuresi == 0) { return true; }
            try
            {
                string text = string.Format("select * from frFis where Id = {0}", fisId);
                frFis frFis = con.Query<frFis>(text, null, null, true, null, null).FirstOrDefault<frFis>();
                if (frFis != null)
                {
                    // Compares local DateTime.Now with the stored Tarih. With IptalSuresi 10, a
                    // receipt 7 minutes old returns true, and one 10 or more minutes old returns
                    // false. A missing receipt also gives false.
                    if ((DateTime.Now - frFis.Tarih).TotalMinutes < kul.IptalSuresi)
                    {
                        return true;
                    }
                }
                return false;
            }
            catch (Exception exception)
            {
                Log.Yzdb(con, exception, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return false;
            }
        }

        /// <summary>
        /// Loads the user whose Id equals Login.KullaniciId, so it depends on that global being
        /// set. The value is embedded as a quoted literal and left to SQL Server to compare against
        /// Id.
        /// </summary>
        public static frKullanici KullaniciGetir(SqlConnection con)
        {
            try
            {
                frKullanici nesne = con.Query<frKullanici>(string.Format("select * from frKullanici where Id = '{0}'", Login.KullaniciId)).FirstOrDefault();
                return nesne;
            }
            catch (Exception exception)
            {
                Log.Yzdb(con, exception, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return null;
            }
        }
        /// <summary>
        /// Pulls a card number out of a raw card string: it takes the part after the first 'ş',
        /// then the text before the first '-' in that part. For example, "XşK-Y" looks up KartNo
        /// "K". An empty input, a string with no 'ş', or an empty extracted part returns null
        /// without querying. A null input throws on Split, and the catch returns null.
        /// </summary>
        public static frKullanici KartNodanKullanici(SqlConnection con, string _kartNo)
        {
            try
            {
                if (_kartNo != "")
                {
                    string[] serino = _kartNo.Split('ş');
                    if (serino.Length > 1)
                    {
                        string encno = serino[1];
                        string[] kno = encno.Split('-');
                        string no = kno[0];
                        if (no != "")
                        {
                            frKullanici nesne = con.Query<frKullanici>("select * from frKullanici where KartNo = @KartNo and Aktif = 1", new { KartNo = no }).FirstOrDefault();
                            return nesne;
                        }
                    }
                }
                return null;
            }
            catch (Exception exception)
            {
                Log.Yzdb(con, exception, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return null;
            }
        }
        /// <summary>
        /// Returns only the active quick-menu groups that have at least one active POS product. The
        /// GROUP BY collapses the one-row-per-product join back to one row per group, and the sort
        /// by SiraNo is done in memory after loading.
        /// </summary>
        public static List<frHizliMenu> HizliMenuKategDoldur(SqlConnection con)
        {
            try
            {
                string sql = @"select h.Id, h.HizliMenu, h.SiraNo from frHizliMenu h 
                                    inner join frUrun u on u.HizliMenuId = h.Id 
                                    where h.Aktif = 1 and u.Pos = 1 and u.Aktif = 1
                                    group by h.Id, h.HizliMenu, h.SiraNo";
                List<frHizliMenu> liste = con.Query<frHizliMenu>(sql).OrderBy(u => u.SiraNo).ToList();
                return liste;
            }
            catch (Exception exception)
            {
                Log.Yzdb(con, exception, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return new List<frHizliMenu>();
            }
        }
        public static List<frKategori> KategDoldur(SqlConnection con)
        {
            try
            {
                // Runs SP_KategDoldur as a stored procedure with an int.MaxValue timeout and sorts
                // the result by SiraNo in memory. LINQ's OrderBy is stable, so ties keep the
                // procedure's order.
                var strList = con.Query<frKategori>("SP_KategDoldur", null, null, true, int.MaxValue, CommandType.StoredProcedure).OrderBy(u => u.SiraNo).ToList();
                return strList;
            }
            catch (Exception exception)
            {
                Log.Yzdb(con, exception, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return new List<frKategori>();
            }
        }
        /// <summary>
        /// Returns all active categories in whatever order the database yields them.
        /// </summary>
        public static List<frKategori> ListKateg(SqlConnection con)
        {
            try
            {
                string text = "select * from frKategori where Aktif = 1";
                List<frKategori> list = con.Query<frKategori>(text).ToList<frKategori>();
                return list;
            }
            catch (Exception exception)
            {
                Log.Yzdb(con, exception, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return new List<frKategori>();
            }
        }
        /// <summary>
        /// Returns the active categories that contain at least one active POS product with a
        /// TezgahFiyat above zero, grouped to one row each and sorted by SiraNo in SQL.
        /// </summary>
        public static List<frKategori> ListKategForMenu(SqlConnection con)
        {
            try
            {
                string text = @"select k.Id, k.Kategori, k.SiraNo from frUrun u
                                inner join frKategori k on k.Id = u.KategoriId
                                where u.Pos = 1 and u.TezgahFiyat > 0 and u.Aktif = 1
                                and k.Aktif = 1 
                                group by k.Id, k.Kategori, k.SiraNo
                                order by k.SiraNo";
                List<frKategori> list = con.Query<frKategori>(text).ToList<frKategori>();
                return list;
            }
            catch (Exception exception)
            {
                Log.Yzdb(con, exception, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return new List<frKategori>();
            }
        }
        /// <summary>
        /// Checks whether an invoice already exists at the next sequence number for the current
        /// branch and series. It increments a local copy, so Ayar.FaturaSira 41 queries SiraNo "42"
        /// while Ayar.FaturaSira stays 41. Null means that number is free or that the query failed.
        /// </summary>
        public static frFatura FaturaSorBySeriSira(SqlConnection con)
        {
            try
            {
                int st = Ayar.FaturaSira;
                string text = "select * from frFatura where SubeId = @SubeId and SeriNo = @SeriNo and SiraNo = @SiraNo";
                // SeriNo and SiraNo are bound as strings, so the stored values must match the text
                // forms exactly.
                frFatura frFatura = con.Query<frFatura>(text, new { SubeId = Ayar.SubeId, SeriNo = Convert.ToString(Ayar.FaturaSeri), SiraNo = (++st).ToString() }).FirstOrDefault();
                return frFatura;
            }
            catch (Exception exception)
            {
                Log.Yzdb(con, exception, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return null;
            }
        }
        /// <summary>
        /// Returns the branch's cash-transfer rows dated strictly before the calendar day of trh.
        /// The time of trh is dropped by the "yyyy-MM-dd" format, so any trh on day D gives the
        /// rows dated before midnight at the start of D.
        /// </summary>
        public static List<frKasaDevir> ListKasaDevir(SqlConnection con, DateTime trh, int subeId)
        {
            try
            {
                string sql = string.Format("select * from frKasaDevir where Tarih < '{0}' and SubeId = {1}", trh.ToString("yyyy-MM-dd"), subeId);
                List<frKasaDevir> str = con.Query<frKasaDevir>(sql).ToList();
                return str;
            }
            catch (Exception exception)
            {
                Log.Yzdb(con, exception, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return new List<frKasaDevir>();
            }
        }
    }
}
