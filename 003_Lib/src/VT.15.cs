/*
 * Reads and shapes sale-slip data over a SqlConnection using Dapper. It also covers slip extras,
 * nutrient rows, per-customer prices, reservations, product and customer search, discount amounts,
 * kitchen print entries and print status. Each method wraps its work in try/catch, logs any
 * exception through Log.Yzdb with the class and method name, and returns an empty list, null, 0 or
 * false instead of throwing. SatisBilgi is the central path: it may round stored quantities, runs
 * SP_SatisBilgi with a trigger switched off, adds extras through FisIlaveBilgi and IlaveBilgi,
 * spreads a discount, optionally merges lines and publishes the result to Genel.MusteriEkraniList.
 * Several queries filter by the static Ayar.SubeId rather than a parameter, so that setting must
 * hold the current branch before they are called.
 */
using Dapper;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing.Imaging;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Reflection;
using System.Security.Cryptography;
using System.Web;
using System.Web.Services;
using System.Web.UI;
using System.Windows;
using System.Windows.Forms;
using System.Management;
using DevExpress.XtraEditors;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using RestSharp;
using System.IO.Compression;
using DevExpress.XtraEditors.Repository;
using System.Net.Mail;
using System.Security.Policy;
using System.Reflection.Emit;
using System.Data.Common;
namespace Lib
{
    public partial class VT
    {
        #region Fiş

        #region Sipariş Aktar
        /// <summary>
        /// Returns the sale lines of slip fisNo in branch subeId, priced with their extras and
        /// discount, and optionally merged when grupla is true. Besides reading, it may rewrite
        /// frFis.Miktar, calls CariListYenileTek for cariId and overwrites Genel.MusteriEkraniList.
        /// Any failure yields an empty list, which callers cannot tell apart from an empty slip.
        /// </summary>
        public static List<frFis> SatisBilgi(SqlConnection con, int fisNo, int cariId, int subeId, bool grupla = false)
        {
            try
            {

                // For databases whose name starts with this prefix, quantities with more than
                // three significant decimals are rounded to three places in the table before the
                // procedure reads them. Example: 1.23456 formats as n5 to "1.23456", which does
                // not end in "000", so it is re-read from its n3 text "1.235" and written back;
                // 2.5 gives "2.50000" and is skipped.
                if (con.Database.StartsWith("BELVIRIA"))
                {
                    string sor2 = string.Format("select * from frFis where FisNo = {0} and SubeId = {1}", fisNo, subeId);

                    var dbFis = SqlMapper.Query<frFis>(con, sor2).ToList();

                    foreach (var fis in dbFis)
                    {
                        if (!fis.Miktar.ToString("n5").EndsWith("000"))
                        {
                            var str = fis.Miktar.ToString("n3");
                            var miktarNew = Format.StringToDecimal(str);
                            // The trigger is switched off only around this single-row update, so
                            // the rounding itself does not fire trg_ListCari_frFis_Update.
                            Exec(con, "ALTER TABLE frFis DISABLE TRIGGER trg_ListCari_frFis_Update");

                            Exec(con, string.Format("update frFis set Miktar = {0} where Id = {1} and FisNo = {2} and SubeId = {3}", Format.Dec(miktarNew), fis.Id, fisNo, subeId));                           

                            Exec(con, "ALTER TABLE frFis ENABLE TRIGGER trg_ListCari_frFis_Update");
                        }
                    }
                }

                // The same rounding pass as above, applied when the database name starts with this
                // second prefix.
                if (con.Database.StartsWith("WELRIVIK"))
                {
                    string sor3 = string.Format("select * from frFis where FisNo = {0} and SubeId = {1}", fisNo, subeId);

                    var dbFis = SqlMapper.Query<frFis>(con, sor3).ToList();

                    foreach (var fis in dbFis)
                    {
                        if (!fis.Miktar.ToString("n5").EndsWith("000"))
                        {
                            var str = fis.Miktar.ToString("n3");
                            var miktarNew = Format.StringToDecimal(str);
                            Exec(con, "ALTER TABLE frFis DISABLE TRIGGER trg_ListCari_frFis_Update");

                            Exec(con, string.Format("update frFis set Miktar = {0} where Id = {1} and FisNo = {2} and SubeId = {3}", Format.Dec(miktarNew), fis.Id, fisNo, subeId));
                            
                            Exec(con, "ALTER TABLE frFis ENABLE TRIGGER trg_ListCari_frFis_Update");
                        }
                    }
                }



                // The two Ayar switches are passed to the procedure as 1 or 0 integers rather than
                // booleans.
                var pr = new { fisNo, subeId, cariId, tepsi = Ayar.TepsiKoli ? 1 : 0, cariTrigger = Ayar.CariTriggerKullanma ? 1 : 0 };

                // The trigger is switched off for the duration of SP_SatisBilgi only.
                // CariListYenileTek then runs for this one customer right after it is switched
                // back on.
                Exec(con, "ALTER TABLE frFis DISABLE TRIGGER trg_ListCari_frFis_Update");

                // A timeout of int.MaxValue seconds means the procedure call in practice never
                // times out on the client side.
                List<frFis> dbSatis = SqlMapper.Query<frFis>(con, "SP_SatisBilgi", pr, commandTimeout: 2147483647, commandType: CommandType.StoredProcedure).ToList();

                Exec(con, "ALTER TABLE frFis ENABLE TRIGGER trg_ListCari_frFis_Update");

                CariListYenileTek(con, cariId);
                // Without TepsiKoli, each line starts with IlaveliFiyat = Miktar × SatisFiyat. The
                // loop below then adds the priced extras on top of that figure.
                if (!Ayar.TepsiKoli)
                {
                    foreach (frFis satis in dbSatis)
                    {
                        var fiyat = satis.SatisFiyat;
                        satis.IlaveliFiyat = satis.Miktar * fiyat;
                        // Whole quantities lose their decimals only when the current culture uses
                        // a comma as the decimal separator. For example, 2 gives "2,000" and
                        // becomes "2", while 1.5 gives "1,500" and is kept.
                        satis.MiktarStr = satis.Miktar.ToString("n3").Replace(",000", "");

                        // Complimentary lines skip the extras entirely. Their SatisFiyatIndirimli
                        // and TutarIndirimli stay as the procedure returned them.
                        if (!satis.Ikram)
                        {
                            // FisIlaveBilgi filters by Ayar.SubeId, not by the subeId argument,
                            // and the result is narrowed further to extras recorded for this
                            // line's own product.
                            var ilaveBilgiMdl = FisIlaveBilgi(con, satis.Id).Where(u => u.UrunId == satis.UrunId).ToList();

                            foreach (var item in ilaveBilgiMdl)
                            {
                                var ilavebilgi = IlaveBilgi(con, item.IlaveId);

                                if (ilavebilgi != null)
                                {
                                    // Only extras with a positive price and Arti set add money.
                                    // Unpriced extras only extend the name, and priced extras
                                    // without Arti change nothing at all.
                                    if (ilavebilgi.Fiyat > 0)
                                    {
                                        if (ilavebilgi.Arti)
                                        {
                                            // Example: SatisFiyat 50, Miktar 2, extra priced 5.
                                            // The unit price fiyat becomes 55, ilaveFiyat is 10,
                                            // IlaveliFiyat goes from 100 to 110 and Tutar rises by
                                            // 10. The name gains ".<extra>(10 TL)", since "10,00"
                                            // drops ",00".
                                            fiyat += ilavebilgi.Fiyat;
                                            var ilaveFiyat = ilavebilgi.Fiyat * satis.Miktar;
                                            satis.IlaveliFiyat += ilaveFiyat;
                                            satis.Tutar += ilaveFiyat;
                                            satis.UrunAdi += "." + ilavebilgi.IlaveAdi + "(" + (ilavebilgi.Fiyat * satis.Miktar).ToString("n2").Replace(",00", "") + " TL)";
                                        }
                                    }
                                    else
                                    {
                                        satis.UrunAdi += "." + ilavebilgi.IlaveAdi;
                                    }

                                }
                            }

                            // These discounted fields default to the unit price with its extras
                            // and the line total. The discount spread below overwrites them when a
                            // discount applies.
                            satis.SatisFiyatIndirimli = fiyat;
                            satis.TutarIndirimli = satis.Tutar;
                        }
                    }
                }
                else
                {
                    // In TepsiKoli mode, no extras are priced and IlaveliFiyat is left untouched.
                    // Only the quantity text is set, and the paid amount is cleared when
                    // SatistaUretimEkrani is on.
                    foreach (var satis in dbSatis)
                    {
                        satis.MiktarStr = satis.Miktar.ToString("n3").Replace(",000", "");

                        if (Ayar.SatistaUretimEkrani)
                        {
                            satis.Odenen = 0;
                        }
                    }
                }

                // A discount is spread only through the YeniIskonto model. When that setting is
                // off, iskonto stays 0 and the lines keep their undiscounted figures.
                decimal iskonto = 0;


                if (Ayar.YeniIskonto)
                {
                    // This call passes the subeId argument, unlike IskontoSor, which uses
                    // Ayar.SubeId for the same lookup.
                    var iskontoMdl = Bilgi.YeniIskontoByFisNo(con, fisNo, subeId);

                    if (iskontoMdl != null)
                    {
                        if (iskontoMdl.Tutar > 0)
                        {
                            iskonto = iskontoMdl.Tutar;
                        }
                    }
                }

                // Spreads the discount in proportion to each line's share of the total, including
                // extras. Example: iskonto 30 and lines of 100 and 200 give shares of 33.33% and
                // 66.67%, so 10 and 20 are removed, for nets of 90 and 180. With quantities 2 and
                // 4, both unit prices are 45.
                if (iskonto > 0)
                {
                    var toplam = dbSatis.Sum(u => u.Tutar);

                    // Guarding toplam > 0 avoids dividing by a zero total. Lines whose Tutar is
                    // zero or negative get no share and are skipped.
                    if (toplam > 0)
                    {
                        foreach (var item in dbSatis)
                        {
                            var pay = (item.Tutar / toplam) * 100;

                            if (pay > 0)
                            {
                                var yazilacakTutar = (iskonto / 100) * pay;

                                var satirNetToplam = item.Tutar - yazilacakTutar;
             
                                // A line with a positive Tutar and a zero Miktar raises
                                // DivideByZeroException here. That lands in the catch, and the
                                // whole call returns an empty list.
                                var nekadaSatildi = satirNetToplam / item.Miktar;

                                item.SatisFiyatIndirimli = nekadaSatildi;
                                item.TutarIndirimli = satirNetToplam;
                            }
                        }
                    }
                }

                // Lines are merged when the display name (extras included), unit price and Alindi
                // all match. The first matching line object is kept and mutated, and only Miktar,
                // Tutar and MiktarStr are summed. Example: two lines of 1 × 20 become one line
                // with Miktar 2 and Tutar 40.
                if (grupla)
                {
                    List<frFis> dbFisTemp = new List<frFis>();

                    foreach (var item in dbSatis)
                    {
                        var bl = dbFisTemp.Where(u => u.UrunAdi == item.UrunAdi && u.SatisFiyat == item.SatisFiyat && u.Alindi == item.Alindi).FirstOrDefault();

                        if (bl == null)
                        {
                            dbFisTemp.Add(item);
                        }
                        else
                        {
                            bl.Miktar += item.Miktar;
                            bl.Tutar += item.Tutar;
                            bl.MiktarStr = bl.Miktar.ToString("n3").Replace(",000", "");
                        }
                    }

                    // The shared screen list is replaced only on success. The catch path leaves it
                    // as it was.
                    Genel.MusteriEkraniList = dbFisTemp;
                    return dbFisTemp;
                }

                Genel.MusteriEkraniList = dbSatis;
                return dbSatis;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return new List<frFis>();
            }

        }
        #endregion

        #region Fiş İlaveleri
        /// <summary>
        /// Lists the extras defined for a product, with their printer name and linked product name.
        /// The left joins keep extras that have no printer or linked product, and leave those
        /// columns null.
        /// </summary>
        public static List<frIlave> FisIlaveleri(SqlConnection con, int urunId)
        {
            try
            {
                string sor = string.Format(@"select i.*, y.YaziciAdi, ilaveUrun.UrunAdi as IlaveUrun from frIlave i
                                left join frYazici y on y.Id = i.YaziciId
								left join frUrun ilaveUrun on ilaveUrun.Id = i.IlaveUrunId
                                where i.UrunId = {0}", urunId);

                var dbList = SqlMapper.Query<frIlave>(con, sor).ToList();
                return dbList;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return new List<frIlave>();
            }
        }


        /// <summary>
        /// Returns the nutrient rows stored for a product, or an empty list when there are none or
        /// the query fails.
        /// </summary>
        public static List<frBesinOgeTablosu> BesinOgeleri(SqlConnection con, int urunId)
        {
            try
            {
                string sor = string.Format(@"select * from frBesinOgeTablosu where UrunId = {0}", urunId);

                var dbList = SqlMapper.Query<frBesinOgeTablosu>(con, sor).ToList();
                return dbList;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return new List<frBesinOgeTablosu>();
            }
        }
        #endregion

        #region Cari Fiyatları
        /// <summary>
        /// Builds one price row for each customer returned by ListCari with first argument 2 and
        /// then 4. A customer with no stored price gets a new row inserted through DB.EkleCariFiyat
        /// with price 0 and KdvDahil true, so this read also writes to the database.
        /// </summary>
        public static List<frCariFiyat> CariFiyatlariGetir(SqlConnection con, frUrun urn)
        {
            try
            {
                List<frCariFiyat> cariFiyatList = new List<frCariFiyat>();
                var cariList = ListCari(con, 2, 1, false);
                cariList.AddRange(ListCari(con, 4, 1, false));

                var fiyatlar = CariFiyatlari(con, urn.Id, 0, false, false);

                foreach (var item in cariList)
                {
                    // When several stored prices exist for the same customer, only the first one
                    // returned is used.
                    var fiyat = fiyatlar.Where(u => u.CariId == item.Id).FirstOrDefault();

                    if (fiyat == null)
                    {
                        var crf = new frCariFiyat()
                        {
                            CariId = item.Id,
                            UrunId = urn.Id,
                            Fiyat = 0,
                            Ad = item.Ad,
                            Unvan = item.Unvan,
                            KdvDahil = true
                        };

                        var sonuc = DB.EkleCariFiyat(con, crf);
                        // The id returned by the insert is copied onto the new row, so callers can
                        // later update that row.
                        crf.Id = sonuc;
                        cariFiyatList.Add(crf);
                    }
                    else
                    {
                        cariFiyatList.Add(fiyat);
                    }
                }
                return cariFiyatList;

            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return new List<frCariFiyat>();
            }
        }
        #endregion

        #region İlave Bilgi
        /// <summary>
        /// İlave bilgilerini getirir.
        /// </summary>
        public static frIlave IlaveBilgi(SqlConnection con, int ilaveId)
        {
            try
            {
                string sor = string.Format("select * from frIlave where Id = {0}", ilaveId);

                // Returns null when no extra has this id.
                var mdl = SqlMapper.Query<frIlave>(con, sor).FirstOrDefault();
                return mdl;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return null;
            }
        }


        #endregion

        #region Fiş İlaveleri
        /// <summary>
        /// Returns the extras recorded against one slip line, ordered by IlaveId and limited to the
        /// branch in Ayar.SubeId.
        /// </summary>
        public static List<frFisIlave> FisIlaveBilgi(SqlConnection con, int fisId)
        {
            try
            {
                string sor = string.Format("select * from frFisIlave where FisId = {0} and SubeId = {1} order by IlaveId", fisId, Ayar.SubeId);
                var mdlList = SqlMapper.Query<frFisIlave>(con, sor).ToList();
                return mdlList;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return new List<frFisIlave>();
            }
        }


        /// <summary>
        /// Returns the same extras with product and extra names added for kitchen output. The inner
        /// joins drop any extra whose slip line, extra definition or product row is missing.
        /// </summary>
        public static List<frFisIlave> FisIlaveBilgiMutfakModel(SqlConnection con, int fisId)
        {
            try
            {
                string sor = string.Format(@"select 
                                fi.*,
                                u.UrunAdi,
                                i.IlaveAdi
                                from frFisIlave fi
                                inner join frFis f on f.Id = fi.FisId
                                inner join frIlave i on i.Id = fi.IlaveId
                                inner join frUrun u on u.Id = fi.UrunId
                                where fi.SubeId = {0}
                                and fi.FisId = {1}", Ayar.SubeId, fisId);
                var mdlList = SqlMapper.Query<frFisIlave>(con, sor).ToList();
                return mdlList;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return new List<frFisIlave>();
            }
        }
        #endregion

        #region Rezervasyon Ekle
        public static int EkleRezervasyon(SqlConnection con, frRezervasyon f)
        {
            try
            {
                var sor = string.Format(@"INSERT INTO [dbo].[frRezervasyon]
                                           ([MasaId]
                                           ,[Tarih]
                                           ,[AdSoyad]
                                           ,[Telefon]
                                           ,[Aciklama]
                                           ,[KullaniciId]
                                           ,[OlusturmaTarihi]
                                           ,[Aktif])
                                     VALUES
                                           ({0}
                                           ,'{1}'
                                           ,@AdSoyad
                                           ,@Telefon
                                           ,@Aciklama
                                           ,{2}
                                           ,GETDATE()
                                           ,1
                                            ) select @@identity", f.MasaId, f.Tarih.ToString("yyyy-MM-dd HH:mm"), Login.KullaniciId);
                var pr = new { AdSoyad = f.AdSoyad ?? "", Telefon = f.Telefon ?? "", Aciklama = f.Aciklama ?? "" };
                var rzId = SqlMapper.Query<int>(con, sor, pr).FirstOrDefault();
                return rzId;

            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return 0;
            }
        }
        #endregion

        #region Ürün Ara
        /// <summary>
        /// The keyword is passed unchanged to SP_UrunBul, and all matching is done inside that
        /// procedure.
        /// </summary>
        public static List<frUrun> UrunAra(SqlConnection con, string keyword)
        {
            try
            {
                var pr = new { keyword };
                var urList = SqlMapper.Query<frUrun>(con, "SP_UrunBul", pr, commandTimeout: 2147483647, commandType: CommandType.StoredProcedure).ToList();
                return urList;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return new List<frUrun>();
            }
        }
        #endregion

        #region Cari Ara
        /// <summary>
        /// Finds active customers of the given Tip whose name, address or any of six phone columns
        /// contains the keyword. A null keyword becomes "", which matches every row with a non-null
        /// value in at least one of those columns.
        /// </summary>
        public static List<frCari> CariAra(SqlConnection con, string keyword, int tip, bool bakiyeli)
        {
            try
            {

                var sor = string.Format(@"select c.*
                    from frCari c where c.Aktif = 1 and c.Tip = {0} 
                    and (
                    c.Ad like '%' + @keyword + '%' 
                    or c.Adres like '%' + @keyword + '%' 
                    or c.Gsm1 like '%' + @keyword + '%'
                    or c.Gsm2 like '%' + @keyword + '%'
                    or c.Gsm3 like '%' + @keyword + '%'
                    or c.Tel1 like '%' + @keyword + '%'
                    or c.Tel2 like '%' + @keyword + '%'
                    or c.Tel3 like '%' + @keyword + '%'
                    )", tip);

                var dbList = SqlMapper.Query<frCari>(con, sor, new { keyword = keyword ?? "" }).ToList();

                // In package mode, customers with an empty name show their address instead. A null
                // name is not replaced.
                if (Modul.Paket)
                {
                    foreach (var item in dbList.Where(u => u.Ad == ""))
                    {
                        item.Ad = item.Adres;
                    }
                }

                if (bakiyeli)
                {
                    foreach (var cari in dbList)
                    {
                        // Balances are fetched one customer at a time, over a range from
                        // Tarih.Ezel() to eleven days past now, so large result sets cost one
                        // extra query per row.
                        var mdl = CariBilgiBakiyeli(con, cari.Id, Tarih.Ezel(), DateTime.Now.AddDays(11));

                        if (mdl != null)
                        {
                            cari.Bakiye = mdl.Bakiye;
                        }
                    }
                }

                // Removes the customer whose Id equals Ayar.SubeId. This happens after balances
                // are computed, so that customer's balance is still queried.
                return dbList.Where(u => u.Id != Ayar.SubeId).ToList();

            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return new List<frCari>();
            }
        }
        #endregion

        #region İskonto
        /// <summary>
        /// Returns the discount amount of a slip, or 0 when none is found. The YeniIskonto path
        /// uses Ayar.SubeId and ignores the subeId argument. The older path tries FisIskontoBilgi
        /// with false and then with true, and the first non-null result wins.
        /// </summary>
        public static decimal IskontoSor(SqlConnection con, int fisNo, int subeId)
        {
            try
            {
                if(Ayar.YeniIskonto)
                {
                    var iskonto = Bilgi.YeniIskontoByFisNo(con, fisNo, Ayar.SubeId);

                    if (iskonto != null)
                    {
                        return iskonto.Tutar;
                    }
                }
                else
                {
                    var fisIskonto = FisIskontoBilgi(con, fisNo, false, subeId);

                    if (fisIskonto != null)
                    {
                        return fisIskonto.Tutar;
                    }

                    var fisIskonto2 = FisIskontoBilgi(con, fisNo, true, subeId);

                    if (fisIskonto2 != null)
                    {
                        return fisIskonto2.Tutar;
                    }
                }

                return 0;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return 0;
            }

        }
        #endregion

        #region Fiş Ürün Bilgileri
        /// <summary>
        /// Returns one slip line together with its product's Tartim flag. The result is null when
        /// the line is not in the current branch or its product row is missing, because of the
        /// inner join.
        /// </summary>
        public static frFis FisUrunBilgi(SqlConnection con, int fisId)
        {
            try
            {
                var bilgi = SqlMapper.Query<frFis>(con, string.Format("select f.*, u.Tartim from frFis f inner join frUrun u on u.Id = f.UrunId where f.Id = {0} and f.SubeId = {1}", fisId, Ayar.SubeId)).FirstOrDefault();

                return bilgi;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return null;
            }
        }
        #endregion

        #region Fişe Ürün Ekle
        /// <summary>
        /// Fişe sipariş geçilen fişin nerelerde eklendiğini bırakır.
        /// </summary>
        public static List<MutfakFisModel> FisUrunEkle(SqlConnection con, int secilenId, decimal mik, bool iptal)
        {
            try
            {
                // Builds the kitchen print entries for one slip line. Extras that have their own
                // printer come first in the result, followed by the main line.
                List<MutfakFisModel> saveList = new List<MutfakFisModel>();
                List<MutfakFisModel> mutfakUrunlerList = new List<MutfakFisModel>();
                List<MutfakFisModel> farkliMutfakUrunlerList = new List<MutfakFisModel>();

                var p = new { SatisId = secilenId, InGiris = false };

                // Only the first row from sp_FisEklenenModel is used. When it returns nothing, the
                // method returns an empty list.
                var siparisBilgi = SqlMapper.Query<MutfakFisModel>(con, "sp_FisEklenenModel", p, commandTimeout: 2147483647, commandType: CommandType.StoredProcedure).FirstOrDefault();

                if (siparisBilgi != null)
                {
                    var ilaveliSiparisler = FisIlaveBilgi(con, secilenId);

                    foreach (var item in ilaveliSiparisler)
                    {
                        var ilaveBilgi = IlaveBilgi(con, item.IlaveId);

                        if (ilaveBilgi != null)
                        {
                            // Extras with no printer are appended to the main line's name with " -
                            // ". Extras with a printer get their own entry with the same quantity
                            // and FarkliYazici set. Example: line "X" with extra A (printer 0) and
                            // extra B (printer 3) yields [B for printer 3, "X - A"].
                            if (ilaveBilgi.YaziciId == 0)
                            {
                                siparisBilgi.UrunAdi += " - " + ilaveBilgi.IlaveAdi;
                            }
                            else
                            {
                                var yaziciBilgi = Bilgi.Yazici(con, ilaveBilgi.YaziciId);

                                // When the extra's printer cannot be found, that extra is dropped
                                // altogether: it is neither appended to the name nor given its own
                                // entry.
                                if (yaziciBilgi != null)
                                {
                                    MutfakFisModel mutfakUrunler = new MutfakFisModel
                                    {
                                        Aciklama = siparisBilgi.Aciklama,
                                        Birim = siparisBilgi.Birim,
                                        FisId = siparisBilgi.FisId,
                                        FisNo = siparisBilgi.FisNo,
                                        Garson = siparisBilgi.Garson,
                                        Masa = siparisBilgi.Masa,
                                        Miktar = mik,
                                        Salon = siparisBilgi.Salon,
                                        SalonMasa = siparisBilgi.SalonMasa,
                                        UrunAdi = ilaveBilgi.IlaveAdi,
                                        Iptal = iptal,
                                        Yazici = yaziciBilgi.YaziciAdi,
                                        YaziciId = yaziciBilgi.Id,
                                        FarkliYazici = true
                                    };

                                    farkliMutfakUrunlerList.Add(mutfakUrunler);
                                }
                            }
                        }
                    }

                    // The main entry takes its quantity from mik, not from the stored row, so one
                    // call can print an added or cancelled portion.
                    MutfakFisModel mutfakUrunlerAna = new MutfakFisModel
                    {
                        Aciklama = siparisBilgi.Aciklama,
                        Birim = siparisBilgi.Birim,
                        FisId = siparisBilgi.FisId,
                        FisNo = siparisBilgi.FisNo,
                        Garson = siparisBilgi.Garson,
                        Masa = siparisBilgi.Masa,
                        Miktar = mik,
                        Salon = siparisBilgi.Salon,
                        SalonMasa = siparisBilgi.SalonMasa,
                        UrunAdi = siparisBilgi.UrunAdi,
                        Iptal = iptal,
                        Yazici = siparisBilgi.Yazici,
                        YaziciId = siparisBilgi.YaziciId,
                        MasaYaziciAdi = siparisBilgi.MasaYaziciAdi,
                        MasaYaziciId = siparisBilgi.MasaYaziciId,
                    };

                    // A printer set for the table takes precedence over the product's own printer
                    // for the main entry. Extras with their own printer keep theirs.
                    if(mutfakUrunlerAna.MasaYaziciId > 0)
                    {
                        mutfakUrunlerAna.YaziciId = mutfakUrunlerAna.MasaYaziciId;
                        mutfakUrunlerAna.Yazici = mutfakUrunlerAna.MasaYaziciAdi;
                    }

                    mutfakUrunlerList.Add(mutfakUrunlerAna);

                    saveList.AddRange(farkliMutfakUrunlerList);
                    saveList.AddRange(mutfakUrunlerList);

                    return saveList;
                }

                return new List<MutfakFisModel>();

            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return new List<MutfakFisModel>();
            }
        }
        #endregion

        #region Fazla Para Kontrol
        /// <summary>
        /// Returns true when the amount mik does not exceed what is still owed, that is sales total
        /// minus paid total. Example: sales 120 and paid 50 give 70 owed, so 70 returns true and 71
        /// returns false. A slip number of 0 or less always returns false.
        /// </summary>
        public static bool FazlaParaKontrol(SqlConnection con, int fisNo, decimal mik, int cariId, int subeId)
        {
            try
            {
                if (fisNo > 0)
                {
                    decimal odenen = 0;

                    var dbOdemeList = OdenenBilgi(con, fisNo, subeId);
                    // Calling SatisBilgi here brings its side effects with it: possible quantity
                    // rewrites, the trigger toggle, the customer refresh and the overwrite of
                    // Genel.MusteriEkraniList. The total uses Tutar, so the spread discount is not
                    // subtracted.
                    var dbSatisList = SatisBilgi(con, fisNo, cariId, subeId, false);
                    if (dbOdemeList != null) odenen = Convert.ToDecimal(dbOdemeList.Sum(u => u.Tutar));

                    if (dbSatisList != null && (mik <= dbSatisList.Sum(u => u.Tutar) - odenen))
                    {
                        return true;
                    }

                }

                return false;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return false;
            }
        }
        #endregion

        #region Yazdırıldımı kontrol
        public static bool YazdirildiMi(SqlConnection con, int fisId)
        {
            try
            {
                // Counts matching lines by slip-line Id in the current branch. YazdirildiMiFisId
                // below runs the same query.
                var sor = Say(con, string.Format("select count(Id) from frFis where Id = {0} and Yazdirildi = 1 and SubeId = {1}", fisId, Ayar.SubeId));

                return sor > 0;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return false;
            }
        }


        /// <summary>
        /// Returns each distinct product name on the slip that has at least one printed line, using
        /// the group by to remove repeats.
        /// </summary>
        public static List<string> YazdirilmisUrunleri (SqlConnection con, int fisNo)
        {
            try
            {
                var sor = string.Format(@"select u.UrunAdi from frFis f
                                inner join frUrun u on u.Id = f.UrunId
                                where f.FisNo = {0} and f.Yazdirildi = 1 and f.SubeId = {1}
                                group by u.UrunAdi",fisNo, Ayar.SubeId);

                var dbList = SqlMapper.Query<string>(con, sor).ToList();


                return dbList;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return new List<string>();

            }

        }

        public static bool YazdirildiMiFis(SqlConnection con, int fisNo)
        {
            try
            {
                // True when any line of the slip in the current branch is marked printed.
                var sor = Say(con, string.Format("select count(Id) from frFis where FisNo = {0} and Yazdirildi = 1 and SubeId = {1}", fisNo, Ayar.SubeId));

                if (sor > 0)
                {
                    return true;
                }

                return false;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return false;
            }
        }

        public static bool YazdirildiMiFisId(SqlConnection con, int fisId)
        {
            try
            {
                var sor = Say(con, string.Format("select count(Id) from frFis where Id = {0} and Yazdirildi = 1 and SubeId = {1}", fisId, Ayar.SubeId));

                if (sor > 0)
                {
                    return true;
                }

                return false;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return false;
            }
        }

        #endregion

        #region Fiş Miktar
        /// <summary>
        /// Passes the line id, the tip string, the incoming quantity and the current branch to
        /// SP_FisMiktar, and returns ExecProc's result. How tip changes the quantity is decided
        /// inside that procedure.
        /// </summary>
        public static bool FisMiktar(SqlConnection con, int fisid, string tip, decimal gelenMiktar)
        {
            try
            {
                var pr = new { fisid, tip, gelenMiktar, subeId = Ayar.SubeId };
                bool sonuc = ExecProc(con, "SP_FisMiktar", pr);
                return sonuc;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return false;
            }
        }
        #endregion


        #endregion
    }
}
