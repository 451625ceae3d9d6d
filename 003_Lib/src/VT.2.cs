/*
 * Static data-access helpers on the partial class VT run SQL through Dapper on a SqlConnection
 * supplied by the caller and map the rows onto model types. Values are written straight into the
 * SQL text with string.Format, and date bounds use the "yyyy-MM-dd HH:mm:ss" form. Each method
 * catches its own exceptions and returns a fallback instead of throwing: an empty list, null,
 * January 1 of the current year, or false. Every method except VatanSmsAyarCek logs failures
 * through Log.Yzdb, passing the connection, the exception, and the class and method names taken by
 * reflection. The methods do not open, close or dispose the connection, so it stays owned by the
 * caller.
 */
using Dapper;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;

namespace Lib
{
    public partial class VT
    {
        /// <summary>
        /// Loads every frIlave row with no filter, so the list grows with the table; on failure
        /// callers get an empty list rather than null and can iterate without a check.
        /// </summary>
        public static List<frIlave> FisIlaveleriTumu(SqlConnection con)
        {
            try
            {
                string sql = "select * from frIlave";
                List<frIlave> tn = con.Query<frIlave>(sql).ToList();
                return tn;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return new List<frIlave>();
            }
        }

        /// <summary>
        /// Makes no database call and only copies four static Ayar settings into a new
        /// VatanSmsAyar; with no connection available, errors go to the text log and the result is
        /// null, so callers must null-check it.
        /// </summary>
        public static VatanSmsAyar VatanSmsAyarCek()
        {
            try
            {
                VatanSmsAyar ae = new VatanSmsAyar();
                ae.KullaniciAdi = Ayar.SmsVatanKullaniciAdi;
                ae.MusteriNo = Ayar.SmsVatanMusteriNo;
                ae.Orjinator = Ayar.SmsVatanOrjinator;
                ae.Sifre = Ayar.SmsVatanSifre;
                return ae;
            }
            catch (Exception ex)
            {
                Log.YazTxt("VT VatanSmsAyarCek - " + ex.Message.ToString());
                return null;
            }
        }

        /// <summary>
        /// Finds the earliest business date across receipts, invoices, cash and bank movements, and
        /// cheque endorsement and receipt dates, taking only the oldest row of each source (top(1)
        /// ordered by its date column). For example, if the oldest receipt is from this spring, the
        /// oldest invoice is from two years ago and the oldest cash row is sixty years back, the
        /// result is the invoice date.
        /// </summary>
        public static DateTime IlkFisCek(SqlConnection con)
        {
            try
            {
                // Starting value, kept when frFis has no rows.
                DateTime ilkFis = new DateTime(DateTime.Today.Year, 1, 1);

                string sql = "select top(1) * from frFis order by Tarih";
                frFis fis = con.Query<frFis>(sql).FirstOrDefault();
                // Unlike the later sources, the frFis date replaces the start value even when it
                // is later than January 1, so a first receipt in March moves the result to March.
                if (fis != null)
                    ilkFis = fis.Tarih;

                sql = "select top(1) * from frFatura order by Tarih";
                frFatura fatura = con.Query<frFatura>(sql).FirstOrDefault();
                if (fatura != null)
                {
                    // Later sources can only move the date earlier, and only when they fall within
                    // the last 50 years. A date that far out of range in one table is ignored
                    // rather than pulled in as the result.
                    if (fatura.Tarih < ilkFis)
                    {
                        if (fatura.Tarih > DateTime.Today.AddYears(-50))
                            ilkFis = fatura.Tarih;
                    }
                }

                sql = "select top(1) * from frKasaHareket order by Tarih";
                frKasaHareket kasa = con.Query<frKasaHareket>(sql).FirstOrDefault();
                if (kasa != null)
                {
                    if (kasa.Tarih < ilkFis)
                    {
                        if (kasa.Tarih > DateTime.Today.AddYears(-50))
                            ilkFis = kasa.Tarih;
                    }
                }

                sql = "select top(1) * from frBankaHareket order by Tarih";
                // Rows from frBankaHareket are mapped onto frKasaHareket; only Tarih is read from
                // them.
                frKasaHareket banka = con.Query<frKasaHareket>(sql).FirstOrDefault();
                if (banka != null)
                {
                    if (banka.Tarih < ilkFis)
                    {
                        if (banka.Tarih > DateTime.Today.AddYears(-50))
                            ilkFis = banka.Tarih;
                    }
                }

                // Rows with a null CiroTarih are filtered out in SQL, so the ordering yields the
                // oldest real endorsement date instead of a null row.
                sql = "select top(1) * from frCek where CiroTarih IS NOT NULL order by CiroTarih";
                frCek ciro = con.Query<frCek>(sql).FirstOrDefault();
                if (ciro != null)
                {
                    if (ciro.CiroTarih < ilkFis)
                    {
                        if (ciro.CiroTarih > DateTime.Today.AddYears(-50))
                            ilkFis = ciro.CiroTarih;
                    }
                }

                sql = "select top(1) * from frCek where AlinanTarih IS NOT NULL order by AlinanTarih";
                frCek alinan = con.Query<frCek>(sql).FirstOrDefault();
                if (alinan != null)
                {
                    if (alinan.AlinanTarih < ilkFis)
                    {
                        if (alinan.AlinanTarih > DateTime.Today.AddYears(-50))
                            ilkFis = alinan.AlinanTarih;
                    }
                }

                // The frFis date was taken without the 50-year test, so this final guard is what
                // rejects an out-of-range receipt date and falls back to January 1 of the current
                // year.
                if (ilkFis > DateTime.Today.AddYears(-50))
                {
                    return ilkFis;
                }
                else
                {
                    return new DateTime(DateTime.Today.Year, 1, 1);
                }
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return new DateTime(DateTime.Today.Year, 1, 1);
            }
        }

        /// <summary>
        /// Returns the user row with the given Id, or null when there is no such row or the query
        /// fails.
        /// </summary>
        public static frKullanici KullaniciBilgi(SqlConnection con, int kId)
        {
            try
            {
                string sql = string.Format("select * from frKullanici where Id = {0}", kId);
                frKullanici modelKullanici = con.Query<frKullanici>(sql).FirstOrDefault();

                return modelKullanici;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return null;
            }
        }

        /// <summary>
        /// Looks up one discount row for a receipt number within a branch, choosing the percentage
        /// or the amount kind through Format.Bit(yuzde). Only rows with a positive Tutar qualify,
        /// and Tutar is rounded to 2 decimals in SQL. There is no ORDER BY, so if several rows
        /// match, whichever the server returns first is used.
        /// </summary>
        public static frFisIskonto FisIskontoBilgi(SqlConnection con, int fisNo, bool yuzde, int subeId)
        {
            try
            {
                string sql = string.Format("select Id, FisNo, Yuzde, SubeId, Gon, ROUND(Tutar,2) as Tutar from frFisIskonto where FisNo = {0} and Yuzde = {1} and Tutar > 0 and SubeId = {2}", fisNo, Format.Bit(yuzde), subeId);
                frFisIskonto model = con.Query<frFisIskonto>(sql).FirstOrDefault();
                return model;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return null;
            }
        }

        public static frCari OdemeTipiBilgi(SqlConnection con, int odemeTipiId)
        {
            try
            {
                // The value 99 never reaches the database: the result is a new, unsaved frCari
                // whose only set field is Ad.
                if (odemeTipiId != 99)
                {
                    string sql = string.Format("select * from frCari where Id = {0}", odemeTipiId);
                    frCari model = con.Query<frCari>(sql).FirstOrDefault();
                    // Null here means no frCari row has that Id, the same value returned on error,
                    // so callers cannot tell the two apart.
                    if (model != null)
                        return model;
                    else
                        return null;
                }
                else
                {
                    return new frCari() { Ad = "Veresiye" };
                }
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return null;
            }
        }

        /// <summary>
        /// Fetches a product image row by Id; null when missing or on error.
        /// </summary>
        public static frUrunResim UrunResimCagir(SqlConnection con, int resimId)
        {
            try
            {
                frUrunResim resim = con.Query<frUrunResim>(string.Format("select * from frUrunResim where Id = {0}", resimId)).FirstOrDefault();
                return resim;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return null;
            }
        }

        /// <summary>
        /// Same lookup pattern as UrunResimCagir, but against frKategoriResim.
        /// </summary>
        public static frKategoriResim KategoriResimCagir(SqlConnection con, int resimId)
        {
            try
            {
                frKategoriResim resim = con.Query<frKategoriResim>(string.Format("select * from frKategoriResim where Id = {0}", resimId)).FirstOrDefault();
                return resim;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return null;
            }
        }

        /// <summary>
        /// Builds per-receipt totals for one customer in one branch. Tarih.GunBasi(bas) and
        /// Tarih.GunSonu(bit) widen the range to whole days. Only rows that are not cancelled and
        /// not complimentary, and whose Seri and Sira are empty, are counted.
        /// </summary>
        public static List<CariFaturaliEkstreModel> SatisFislerTTF(SqlConnection con, int cariId, DateTime bas, DateTime bit, int subeId)
        {
            try
            {
                string sql = string.Format(@"select max(T.Tarih) as Tarih, 
                                    (isnull((sum(T.Tutar)),0) - (isnull((select sum(fi.Tutar) from frFisIskonto fi where fi.FisNo = T.FisNo),0))) as SatisTutari, 
                                    T.FisNo from (
                                    select
                                    f.Tarih,
                                    isnull(((select CAST((sum(SatisFiyat) * sum(Miktar)) as decimal(18,8)) from frFis where Id = f.Id and SubeId = {0})),0) as Tutar,
                                    f.FisNo
                                    from frFis f
                                    where f.SubeId = {1} and f.Iptal = 0 and f.Ikram = 0 and f.Seri = '' and f.Sira = '' and f.CariId = {2}
                                    and f.Tarih between '{3}' and '{4}'
                                    group by f.FisNo, f.Tarih, f.SatisFiyat, f.Miktar, f.Id
                                    ) as T
                                    group by T.FisNo", subeId, subeId, cariId, Tarih.GunBasi(bas).ToString("yyyy-MM-dd HH:mm:ss"), Tarih.GunSonu(bit).ToString("yyyy-MM-dd HH:mm:ss"));

                List<CariFaturaliEkstreModel> model = con.Query<CariFaturaliEkstreModel>(sql).ToList();

                // A second query of the same shape fills AlisTutari with the plain line sum per
                // receipt, with no discount subtracted, using its own argument list.
                string sql2 = string.Format(@"select max(T.Tarih) as Tarih, sum(T.Tutar) as AlisTutari, T.FisNo from (
                                    select
                                    f.Tarih,
                                    isnull(((select CAST((sum(SatisFiyat) * sum(Miktar)) as decimal(18,8)) from frFis where Id = f.Id and SubeId = {0})),0) as Tutar,
                                    f.FisNo
                                    from frFis f
                                    where f.SubeId = {1} and f.Iptal = 0 and f.Ikram = 0 and f.Seri = '' and f.Sira = '' and f.CariId = {2}
                                    and f.Tarih between '{3}' and '{4}'
                                    group by f.FisNo, f.Tarih, f.SatisFiyat, f.Miktar, f.Id
                                    ) as T
                                    group by T.FisNo", cariId, cariId, subeId, Tarih.GunBasi(bas).ToString("yyyy-MM-dd HH:mm:ss"), Tarih.GunSonu(bit).ToString("yyyy-MM-dd HH:mm:ss"));

                List<CariFaturaliEkstreModel> model2 = con.Query<CariFaturaliEkstreModel>(sql2).ToList();

                // The two result sets are concatenated, not merged by FisNo, with the rows from
                // the first query placed first.
                model.AddRange(model2);

                return model;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return new List<CariFaturaliEkstreModel>();
            }
        }

        /// <summary>
        /// Sums the discounts per receipt for one customer's receipts in a branch that are not
        /// cancelled and have a KasiyerId. Unlike SatisFislerTTF, bas and bit are used exactly as
        /// given rather than widened to whole days. Tarih is the latest frFis date for that receipt
        /// number.
        /// </summary>
        public static List<CariHareket> SatisFisIskontolar(SqlConnection con, int cariId, DateTime bas, DateTime bit, int subeId)
        {
            try
            {
                string sql = string.Format(@"select 
                                T.Tutar,
                                T.FisNo,
                                (select max(Tarih) from frFis where FisNo = T.FisNo and SubeId = {0}
                                and Iptal = 0 and KasiyerId IS NOT NULL and CariId = {1}) as Tarih
                                from (
                                select isnull((sum(fi.Tutar)),0) as Tutar, fi.FisNo from frFisIskonto fi
                                where SubeId = {2}
                                and FisNo in 
                                (
                                select FisNo from frFis 
                                where CariId = {3} and Iptal = 0 and KasiyerId IS NOT NULL
                                and SubeId = {4} and Tarih between '{5}' and '{6}'
                                )
                                group by fi.FisNo
                                ) as T", subeId, cariId, subeId, cariId, subeId, bas.ToString("yyyy-MM-dd HH:mm:ss"), bit.ToString("yyyy-MM-dd HH:mm:ss"));
                List<CariHareket> model = con.Query<CariHareket>(sql).ToList();
                // Each discount becomes a credit movement: Alacak equals the summed Tutar, the
                // description embeds the receipt number, and KasaHareketTipi is fixed at 17.
                foreach (CariHareket m in model)
                {
                    m.Alacak = m.Tutar;
                    m.Aciklama = m.FisNo + " nolu fiş İndirimi";
                    m.KasaHareketTipi = 17;
                }
                return model;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return new List<CariHareket>();
            }
        }

        /// <summary>
        /// Lists the individual product lines on one customer's receipts in a branch, keeping only
        /// lines with a positive quantity and price and empty Seri and Sira. The inner joins to
        /// frUrun and frBirim drop any line whose product or unit row is missing. The bounds bas
        /// and bit are used exactly as given.
        /// </summary>
        public static List<CariHareket> SatisFisler(SqlConnection con, int cariId, DateTime bas, DateTime bit, int subeId, bool gelen)
        {
            try
            {
                // Fiyat is SatisFiyat plus the line's net extras from frFisIlave. Each extra is
                // looked up in frIlave four ways (plain add, plain subtract, fixed add, fixed
                // subtract), and a kind that does not match contributes 0. The sum is adds minus
                // subtracts. For example, a price of 10 with a plain add of 2 and a plain subtract
                // of 0.5 gives Fiyat 11.5.
                string sql = string.Format(@"select E.FisNo, E.Tarih, E.Miktar, (E.Fiyat + E.Ilave) as Fiyat, E.BirimId, E.UrunId, E.UrunAdi, E.CariId, E.KdvDahil, E.SeriNo, E.SiraNo from (
                                select
                                f.FisNo,
                                f.Tarih,
                                f.Miktar,
                                f.SatisFiyat as Fiyat,
                                b.Id as BirimId,
                                b.Birim as Birim,
                                u.Id as UrunId,
                                u.UrunAdi as UrunAdi,
                                f.CariId,
                                1 as KdvDahil,
                                f.Seri as SeriNo,
                                f.Sira as SiraNo,
								(
								isnull((
								(select isnull((sum((T.IlaveEkleFiyat + T.IlaveSabitEkleFiyat - T.IlaveCikarFiyat - T.IlaveSabitCikarFiyat))),0) as Ilave from (
									(select
									isnull(((select isnull((Fiyat),0) from frIlave where Id = IlaveId and Arti = 1 and Eksi = 0 and Sabit = 0)),0) as IlaveEkleFiyat,
									isnull(((select isnull((Fiyat),0) from frIlave where Id = IlaveId and Arti = 0 and Eksi = 1 and Sabit = 0)),0) as IlaveCikarFiyat,
									isnull(((select isnull((Fiyat),0) from frIlave where Id = IlaveId and Arti = 1 and Sabit = 1)),0) as IlaveSabitEkleFiyat,
									isnull(((select isnull((Fiyat),0) from frIlave where Id = IlaveId and Eksi = 1 and Sabit = 1)),0) as IlaveSabitCikarFiyat
									from frFisIlave where FisId = f.Id and SubeId = {0} and IlaveId > 0 and FisNo = f.FisNo)
									) as T) 
								),0)
								) as Ilave
                                from frFis f
                                inner join frUrun u on u.Id = f.UrunId
                                inner join frBirim b on b.Id = u.BirimId
                                where f.Iptal = 0 and f.Miktar > 0 and f.SatisFiyat > 0
                                and f.CariId = {1}
                                and f.Tarih between '{2}' and '{3}'
                                and f.Seri = ''
								and f.Sira = ''
                                and f.SubeId = {4}
								) as E
                                ", subeId, cariId, bas.ToString("yyyy-MM-dd HH:mm:ss"), bit.ToString("yyyy-MM-dd HH:mm:ss"), subeId);

                // When gelen is true, the query above is replaced entirely: Fiyat is the raw
                // SatisFiyat with no extras, and each row carries Iade = 1.
                if (gelen)
                {
                    sql = string.Format(@"select
                                f.FisNo,
                                f.Tarih,
                                f.Miktar,
                                f.SatisFiyat as Fiyat,
                                b.Id as BirimId,
                                b.Birim as Birim,
                                u.Id as UrunId,
                                u.UrunAdi as UrunAdi,
                                f.CariId,
                                1 as KdvDahil,
                                f.Seri as SeriNo,
                                f.Sira as SiraNo,
                                1 as Iade
                                from frFis f
                                inner join frUrun u on u.Id = f.UrunId
                                inner join frBirim b on b.Id = u.BirimId
                                where f.Iptal = 0 and f.Miktar > 0 and f.SatisFiyat > 0
                                and f.CariId = {0}
                                and f.Tarih between '{1}' and '{2}'
                                and f.Seri = ''
								and f.Sira = ''
                                and f.SubeId = {3}
                                ", subeId, bas.ToString("yyyy-MM-dd HH:mm:ss"), bit.ToString("yyyy-MM-dd HH:mm:ss"), cariId);
                }

                List<CariHareket> model = con.Query<CariHareket>(sql).ToList();

                // Direction decides the side of the entry. With gelen true, Miktar × Fiyat goes to
                // Alacak; otherwise it goes to Borc, and the other side is zeroed either way. For
                // example, Miktar 2 and Fiyat 11.5 give Borc 23 and Alacak 0. Tutar always holds
                // the same product.
                foreach (CariHareket m in model)
                {
                    if (gelen)
                    {
                        m.Alacak = (m.Miktar * m.Fiyat);
                        m.Borc = decimal.Zero;
                        // Formatting with "n3" follows the current culture. Where the decimal
                        // separator is a comma, a whole quantity of 2 prints as "2,000", and the
                        // Replace shortens it to "2", while 2.5 stays "2,500".
                        m.Aciklama = m.Miktar.ToString("n3").Replace(",000", "") + " " + m.Birim + " " + m.UrunAdi + " giriş";
                    }
                    else
                    {
                        m.Borc = (m.Miktar * m.Fiyat);
                        m.Alacak = decimal.Zero;
                        m.Aciklama = m.Miktar.ToString("n3").Replace(",000", "") + " " + m.Birim + " " + m.UrunAdi + " çıkış";
                    }
                    m.Tutar = (m.Miktar * m.Fiyat);
                }

                return model;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return new List<CariHareket>();
            }
        }

        /// <summary>
        /// Runs maintenance in a fixed order: it empties three tables, calls sp_BakimYeni, then
        /// shrinks the database. Shrinking comes last so that space freed by the earlier steps can
        /// be released. The first step that throws skips all remaining steps, and the method
        /// returns false; it returns true only when every step finished.
        /// </summary>
        public static bool Bakim(SqlConnection con)
        {
            try
            {
                Exec(con, "truncate table frKullaniciLog");
                Exec(con, "truncate table frTabletMutfak");
                Exec(con, "truncate table frTabletAdisyon");

                Exec(con, "exec sp_BakimYeni");
                // A null database name becomes an empty string, and single quotes are doubled so
                // the name fits inside the N'...' literals of both DBCC commands.
                string veritabani = (con.Database ?? "").Replace("'", "''");
                Exec(con, string.Format("DBCC SHRINKDATABASE(N'{0}' )", veritabani));
                Exec(con, string.Format("DBCC SHRINKFILE (N'{0}' , 0, TRUNCATEONLY)", veritabani));
                return true;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return false;
            }
        }
    }
}
