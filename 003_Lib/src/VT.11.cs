/*
 * Reads accounting data through Dapper queries on a connection the caller supplies, and shapes it
 * into lists for due-date reminders, cheque statements, payments, account lookups and rows still
 * waiting to be sent. Each method wraps its work in try/catch. On an exception, most of them log
 * through Log.Yzdb with the class and method name and return an empty list or null, so a failure
 * looks the same to the caller as no data. ListCekForEkstre is built from ListCekForTip and
 * ListCekForOdeme, and ListCariForTip from the stored-procedure overload of ListCari, which reads
 * and may fill the shared static Ayar.Subem.
 */
using Dapper;
using DevExpress.XtraPrinting;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Lib
{
    public partial class VT
    {
        public static List<VadesiYaklasanFatura> ListVadesiYaklasanFaturalar(SqlConnection con, int subeId)
        {
            try
            {
                // Invoices with a due date on or after 2100-01-01 are left out. KalanGun is
                // selected as 0 only so the column exists; the loop below fills it in.
                string sql = @"select c.Ad as Cari, f.Id as FaturaId, f.ToplamTutar as Tutar, f.VadeTarihi as Vade, 0 as KalanGun from frFatura f
                                    inner join frCari c on c.Id = f.CariId
                                    where f.VadeTarihi < '2100-01-01'
                                    and f.SubeId = @SubeId";

                List<VadesiYaklasanFatura> R = new List<VadesiYaklasanFatura>();
                // The list is sorted by Vade ascending, and the loop keeps that order, so R comes
                // back with the nearest due date first.
                List<VadesiYaklasanFatura> LST = con.Query<VadesiYaklasanFatura>(sql, new { SubeId = subeId }).ToList().OrderBy(u => u.Vade).ToList();

                //Kalan Gun
                foreach (VadesiYaklasanFatura bu in LST)
                {
                    // The difference is the due date minus today's date, so a due date in the past
                    // gives a negative span.
                    TimeSpan Fark = bu.Vade - DateTime.Today;
                    int Kalan = 0;

                    bool isDay = int.TryParse(Fark.TotalDays.ToString(), out Kalan);

                    bu.KalanGun = Kalan;

                    // Due dates more than a hundred years before today are treated as having no
                    // remaining days.
                    if (bu.Vade < DateTime.Today.AddYears(-100))
                    {
                        bu.KalanGun = 0;
                    }

                    // Overdue invoices are clamped to 0, and a 0 is never reported, because the
                    // next check needs at least one remaining day.
                    if (bu.KalanGun < 0)
                    {
                        bu.KalanGun = 0;
                    }

                    if (bu.KalanGun > 0)
                    {
                        // The window is exclusive at both ends. Example: with
                        // VadeHatirlatGunSayisi = 7, an invoice due in 3 days is kept, while one
                        // due today or in 7 days is not.
                        if (bu.KalanGun < Ayar.VadeHatirlatGunSayisi)
                        {
                            // FaturaDuzenle makes one extra database call per kept invoice. When
                            // it returns lines, their KdvliTutar sum replaces the ToplamTutar read
                            // by the query; when it returns null, the query's amount stays.
                            FaturaDetayDuzen FD = FaturaDuzenle(con, bu.FaturaId);

                            if (FD != null)
                            {
                                decimal toplamTutar = FD.FaturaDetayList.Sum(u => u.KdvliTutar);

                                bu.Tutar = toplamTutar;
                            }

                            R.Add(bu);
                        }
                    }
                }

                // R holds only the invoices inside the reminder window, in due-date order.
                return R;
            }
            catch (Exception hata)
            {
                // After logging, an empty list comes back, the same result as when nothing is due.
                Log.Yzdb(con, hata, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");

                return new List<VadesiYaklasanFatura>();
            }
        }

        public static List<CariHareket> ListCekForEkstre(SqlConnection con, int cariId, DateTime bas, DateTime bit, int subeId)
        {
            try
            {
                // Collects one cari's cheque movements between bas and bit as statement lines.
                // Cheques taken from the cari are written as Alacak and cheques passed to the cari
                // as Borc. Every line has Tutar equal to the cheque amount and KasaHareketTipi 11.
                // Lines are appended category by category and are not sorted by date here.
                List<CariHareket> HR = new List<CariHareket>();

                //Alınan Çek
                List<frCek> AC = ListCekForTip(con, cariId, bas, bit, CekEkstreTip.AlinanPortfoy, subeId);

                // Received cheques (TipId 1) from this cari that are in portfolio or collected
                // (DurumId 1 or 4), dated by AlinanTarih.
                foreach (frCek c in AC)
                {
                    CariHareket H = new CariHareket()
                    {
                        Tarih = c.AlinanTarih,
                        Tutar = c.Tutar,
                        Aciklama = c.Numara + " numaralı alınan çek",
                        Borc = 0,
                        Alacak = c.Tutar,
                        KasaHareketTipi = 11
                    };

                    HR.Add(H);
                }

                //Alınan Ciro Edilen
                List<frCek> AC2 = ListCekForTip(con, cariId, bas, bit, CekEkstreTip.AlinanCiroEdilen, subeId);
                // Received cheques endorsed to this cari, dated by CiroTarih and recorded as
                // debit.
                foreach (frCek c in AC2)
                {
                    CariHareket H = new CariHareket()
                    {
                        Tarih = c.CiroTarih,
                        Tutar = c.Tutar,
                        Aciklama = c.Numara + " numaralı verilen çek",
                        Borc = c.Tutar,
                        Alacak = 0,
                        KasaHareketTipi = 11
                    };

                    HR.Add(H);
                }
                        
                //Alınan Ciro Edilen For Alınan
                List<frCek> AC3 = ListCekForTip(con, cariId, bas, bit, CekEkstreTip.AlinanCiroEdilenForAlinan, subeId);
                // Received cheques that came from this cari and were later endorsed onward. They
                // are dated by CiroTarih but still recorded as credit to the cari.
                foreach (frCek c in AC3)
                {
                    CariHareket H = new CariHareket()
                    {
                        Tarih = c.CiroTarih,
                        Tutar = c.Tutar,
                        Aciklama = c.Numara + " numaralı alınan çek",
                        Borc = 0,
                        Alacak = c.Tutar,
                        KasaHareketTipi = 11
                    };

                    HR.Add(H);
                }

                //Verilen Ciro Edilen
                List<frCek> AC4 = ListCekForTip(con, cariId, bas, bit, CekEkstreTip.VerilenCiroEdilen, subeId);
                // Issued cheques (TipId 2) given to this cari with DurumId 2 or 4, recorded as
                // debit.
                foreach (frCek c in AC4)
                {
                    CariHareket H = new CariHareket()
                    {
                        Tarih = c.CiroTarih,
                        Tutar = c.Tutar,
                        Aciklama = c.Numara + " numaralı verilen çek",
                        Borc = c.Tutar,
                        Alacak = 0,
                        KasaHareketTipi = 11
                    };

                    HR.Add(H);
                }

                //Alınan Ciro
                List<frCek> AC5 = ListCekForTip(con, cariId, bas, bit, CekEkstreTip.AlinanCiro, subeId);
                // Received cheques from this cari in DurumId 2 whose CiroCariId is 0, dated by
                // AlinanTarih and recorded as credit.
                foreach (frCek c in AC5)
                {
                    CariHareket H = new CariHareket()
                    {
                        Tarih = c.AlinanTarih,
                        Tutar = c.Tutar,
                        Aciklama = c.Numara + " numaralı alınan çek",
                        Borc = 0,
                        Alacak = c.Tutar,
                        KasaHareketTipi = 11
                    };

                    HR.Add(H);
                }

                //Ödenen Çekler
                List<frCekOdeme> AC6 = ListCekForOdeme(con, cariId, bas, bit, subeId);

                // Payments on issued cheques matched through CiroCariId become credit lines only
                // when the cari's Tip is 5, the code ListCariForTip uses for its banka flag. For
                // any other cari the payments are read but nothing is added.
                foreach (frCekOdeme c in AC6)
                {
                    frCari k = CariBilgi(con, cariId);

                    if (k.Tip == 5)
                    {
                        CariHareket H = new CariHareket()
                        {
                            Tarih = c.Tarih,
                            Tutar = c.Tutar,
                            Aciklama = c.Numara + " numaralı çek ödemesi",
                            Borc = 0,
                            Alacak = c.Tutar,
                            KasaHareketTipi = 11
                        };

                        HR.Add(H);
                    }
                }

                return HR;
            }
            catch (Exception hata)
            {
                Log.Yzdb(con, hata, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");

                return new List<CariHareket>();
            }
        }

        public static List<frOdeme> ListOdeme(SqlConnection con, DateTime bas, DateTime bit, int subeId, int bankaId)
        {
            try
            {
                // The bankaId argument filters OdemeTipiId. Only rows with a positive Tutar are
                // returned, oldest first.
                string sql = @"select * from frOdeme o
                                where o.OdemeTipiId = @OdemeTipiId
                                and o.Tarih between @Bas and @Bit 
                                and o.SubeId = @SubeId and o.Tutar > 0 order by o.Tarih";

                // The bounds are passed as text in yyyy-MM-dd HH:mm:ss form after Tarih.GunBasi
                // and Tarih.GunSonu, and between includes both ends.
                List<frOdeme> R = con.Query<frOdeme>(sql, new { OdemeTipiId = bankaId, Bas = Tarih.GunBasi(bas).ToString("yyyy-MM-dd HH:mm:ss"), Bit = Tarih.GunSonu(bit).ToString("yyyy-MM-dd HH:mm:ss"), SubeId = subeId }).ToList();

                return R;
            }
            catch (Exception hata)
            {
                Log.Yzdb(con, hata, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");

                return new List<frOdeme>();
            }
        }

        public static List<frCekOdeme> ListCekForOdeme(SqlConnection con, int cariId, DateTime bas, DateTime bit, int subeId)
        {
            try
            {
                // Returns payments recorded against issued cheques (TipId 2) in DurumId 4 whose
                // CiroCariId is the given cari. Each row carries the payment date and amount
                // together with the cheque Numara.
                string sql = @"select co.Tarih, co.Tutar, c.Numara from frCekOdeme co
                                inner join frCek c on c.Id = co.CekId
                                where c.TipId = 2
                                and c.DurumId = 4
                                and co.Tarih between @Bas and @Bit 
                                and c.CiroCariId = @CariId and c.SubeId = @SubeId";

                List<frCekOdeme> R = con.Query<frCekOdeme>(sql, new { Bas = Tarih.GunBasi(bas).ToString("yyyy-MM-dd HH:mm:ss"), Bit = Tarih.GunSonu(bit).ToString("yyyy-MM-dd HH:mm:ss"), CariId = cariId, SubeId = subeId }).ToList();

                return R;
            }
            catch (Exception hata)
            {
                Log.Yzdb(con, hata, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");

                return new List<frCekOdeme>();
            }
        }

        public static List<CekOdenenForBanka> VerilenCekForBankaOdeme(SqlConnection con, int bankaId, DateTime bas, DateTime bit)
        {
            try
            {
                // Unlike the other cheque queries, this one filters neither on SubeId nor on
                // TipId. Any cheque in DurumId 4 linked to the bank through BankaId is counted,
                // whichever branch it belongs to.
                string sql = @"select c.Numara, co.Tutar, co.Tarih from frCekOdeme co
                                    inner join frCek c on c.Id = co.CekId
                                    where co.Tarih between @Bas and @Bit 
                                    and c.DurumId = 4 and c.BankaId = @BankaId";

                List<CekOdenenForBanka> R = con.Query<CekOdenenForBanka>(sql, new { Bas = Tarih.GunBasi(bas).ToString("yyyy-MM-dd HH:mm:ss"),
                                    Bit = Tarih.GunSonu(bit).ToString("yyyy-MM-dd HH:mm:ss"), BankaId = bankaId }).ToList();

                return R;
            }
            catch (Exception hata)
            {
                Log.Yzdb(con, hata, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");

                return new List<CekOdenenForBanka>();
            }
        }

        public static List<frCek> ListCekForTip(SqlConnection con, int cariId, DateTime bas, DateTime bit, CekEkstreTip tip, int subeId)
        {
            try
            {
                // The base query returns the branch's cheques with three names from left joins on
                // frCari, so a missing cari gives an empty string. Durum is text derived from
                // DurumId, where any id other than 1, 2 or 3 reads as Tahsil. Odenen is the sum of
                // the cheque's frCekOdeme rows, or 0 when it has none.
                string sql = @"select
                                cek.*,
                                isnull((c.Ad),'') as CariAdi,
                                isnull((b.Ad),'') as Banka,
                                isnull((cr.Ad),'') as CiroEdilen,
                                (CASE
                                    WHEN cek.DurumId = 1 THEN 'Portföy'
                                    WHEN cek.DurumId = 2 THEN 'Ciro'
                                    WHEN cek.DurumId = 3 THEN 'İptal'
                                    ELSE 'Tahsil'
                                END) as Durum,
								isnull(((select sum(Tutar) from frCekOdeme where CekId = cek.Id)),0) as Odenen
                                from frCek cek
                                left join frCari c on c.Id = cek.CariId
                                left join frCari cr on cr.Id = cek.CiroCariId
                                left join frCari b on b.Id = cek.BankaId 
                                where cek.Id > 0 and cek.SubeId = @SubeId";

                // Each tip appends its own filter on status, cheque type, date column and cari
                // column. A tip value not handled below adds nothing, so every cheque of the
                // branch comes back.
                if (tip == CekEkstreTip.AlinanPortfoy)
                {
                    sql += @" and cek.DurumId in (1,4)
                             and cek.TipId = 1
                             and cek.AlinanTarih between @Bas and @Bit 
                             and cek.CariId = @CariId and cek.SubeId = @SubeId";
                }
                else if (tip == CekEkstreTip.AlinanCiro)
                {
                    // AlinanCiro and AlinanCiroEdilenForAlinan both take endorsed received cheques
                    // from the cari. This one is dated by AlinanTarih and needs CiroCariId 0; the
                    // other is dated by CiroTarih and accepts any endorsee.
                    sql += @" and cek.DurumId = 2
                             and cek.TipId = 1
                             and cek.AlinanTarih between @Bas and @Bit 
                             and cek.CariId = @CariId
                             and cek.CiroCariId = 0 and cek.SubeId = @SubeId";
                }
                else if (tip == CekEkstreTip.AlinanCiroEdilen)
                {
                    sql += @" and cek.DurumId = 2
                             and cek.TipId = 1
                             and cek.CiroTarih between @Bas and @Bit 
                             and cek.CiroCariId = @CariId and cek.SubeId = @SubeId";
                }
                else if (tip == CekEkstreTip.AlinanCiroEdilenForAlinan)
                {
                    sql += @" and cek.DurumId = 2
                             and cek.TipId = 1
                             and cek.CiroTarih between @Bas and @Bit 
                             and cek.CariId = @CariId and cek.SubeId = @SubeId";
                }
                else if (tip == CekEkstreTip.VerilenCiroEdilen)
                {
                    sql += @" and cek.DurumId in(2,4)
                             and cek.TipId = 2
                             and cek.CiroTarih between @Bas and @Bit 
                             and cek.CiroCariId = @CariId and cek.SubeId = @SubeId";
                }
                else if (tip == CekEkstreTip.VerilenOdenenCekForBanka)
                {
                    // For VerilenOdenenCekForBanka, the cariId argument is compared with BankaId,
                    // so the caller passes a bank's cari id here.
                    sql += @" and cek.DurumId in(4)
                             and cek.TipId = 2
                             and cek.CiroTarih between @Bas and @Bit 
                             and cek.BankaId = @CariId and cek.SubeId = @SubeId";
                }
                
                // All four parameters are always supplied, even when a tip's filter uses only
                // SubeId. The result is sorted by Numara, so callers get cheque-number order
                // rather than date order.
                List<frCek> LST = con.Query<frCek>(sql, new { SubeId = subeId, CariId = cariId, Bas = Tarih.GunBasi(bas).ToString("yyyy-MM-dd HH:mm:ss"), Bit = Tarih.GunSonu(bit).ToString("yyyy-MM-dd HH:mm:ss") }).ToList().OrderBy(u => u.Numara).ToList();

                return LST;
            }
            catch (Exception hata)
            {
                Log.Yzdb(con, hata, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");

                return new List<frCek>();
            }
        }

        public static List<frCari> TSCari(SqlConnection con)
        {
            try
            {
                // Active caris with a non-empty Kod. TSTumCari below drops the Kod condition.
                string sql = "select * from frCari where Kod != '' and Aktif = 1";

                List<frCari> R = con.Query<frCari>(sql).ToList();

                return R;
            }
            catch (Exception hata)
            {
                Log.Yzdb(con, hata, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");

                return new List<frCari>();
            }
        }

        public static List<frCari> TSTumCari(SqlConnection con)
        {
            try
            {
                string sql = "select * from frCari where Aktif = 1";

                List<frCari> R = con.Query<frCari>(sql).ToList();

                return R;
            }
            catch (Exception hata)
            {
                Log.Yzdb(con, hata, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");

                return new List<frCari>();
            }
        }

        public static List<frOdeme> TSOdeme(SqlConnection con, int subeId)
        {
            try
            {
                // Rows not yet marked as sent, meaning Gon is 0 or NULL, for the given branch.
                string sql = "select * from frOdeme where SubeId = @SubeId and (Gon = 0 or Gon IS NULL)";

                List<frOdeme> R = con.Query<frOdeme>(sql, new { SubeId = subeId }).ToList();

                return R;
            }
            catch (Exception hata)
            {
                Log.Yzdb(con, hata, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");

                return new List<frOdeme>();
            }
        }

        public static List<frKasaHareket> TSKasaHareket(SqlConnection con, int subeId)
        {
            try
            {
                // The same unsent filter as TSOdeme, applied to the branch's cash movements.
                string sql = "select * from frKasaHareket where (Gon = 0 or Gon IS NULL) and SubeId = @SubeId";

                List<frKasaHareket> R = con.Query<frKasaHareket>(sql, new { SubeId = subeId }).ToList();

                return R;
            }
            catch (Exception hata)
            {
                Log.Yzdb(con, hata, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");

                return new List<frKasaHareket>();
            }
        }

        public static List<frBankaHareket> TSBankaHareket(SqlConnection con, int subeId)
        {
            try
            {
                // The same unsent filter, applied to the branch's bank movements.
                string sql = "select * from frBankaHareket where (Gon = 0 or Gon IS NULL) and SubeId = @SubeId";

                List<frBankaHareket> R = con.Query<frBankaHareket>(sql, new { SubeId = subeId }).ToList();

                return R;
            }
            catch (Exception hata)
            {
                Log.Yzdb(con, hata, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");

                return new List<frBankaHareket>();
            }
        }

        public static List<frUrun> TSUrun(SqlConnection con)
        {
            try
            {
                // Active products with a non-empty UrunKodu. TSTumUrun returns every active
                // product.
                string sql = "select * from frUrun where Aktif = 1 and UrunKodu != ''";

                List<frUrun> R = con.Query<frUrun>(sql).ToList();

                return R;
            }
            catch (Exception hata)
            {
                Log.Yzdb(con, hata, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");

                return new List<frUrun>();
            }
        }

        public static List<frUrun> TSTumUrun(SqlConnection con)
        {
            try
            {
                string sql = "select * from frUrun where Aktif = 1";

                List<frUrun> R = con.Query<frUrun>(sql).ToList();

                return R;
            }
            catch (Exception hata)
            {
                Log.Yzdb(con, hata, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");

                return new List<frUrun>();
            }
        }

        public static frCari CariBulForWebSifre(SqlConnection con, string pass)
        {
            try
            {
                // A null pass is replaced before the query runs, and rows whose WebSifre is NULL
                // never match. Only the first matching cari is returned, so when several share a
                // password the database's row order decides which one comes back. No match gives
                // null.
                string sql = "select * from frCari where WebSifre = @WebSifre and WebSifre IS NOT NULL";

                frCari R = con.Query<frCari>(sql, new { WebSifre = pass ?? "" }).FirstOrDefault();

                return R;
            }
            catch (Exception hata)
            {
                Log.Yzdb(con, hata, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");

                return null;
            }
        }

        public static List<frCari> ListCariForTip(SqlConnection con, bool tedarikci, bool perakende, bool bayi, bool banka, bool sube, bool personel, bool bakiyeli, bool aktif)
        {
            try
            {
                List<frCari> HR = new List<frCari>();

                // Each flag adds the caris of one fixed Tip code through the stored procedure, in
                // the order 1, 2, 4, 5, 7, 8. A true aktif asks for active caris (1) and a false
                // one for passive caris (0). When every flag is false the list is empty.
                if (tedarikci)
                    HR.AddRange(ListCari(con, 1, aktif ? 1 : 0, bakiyeli));

                if (perakende)
                    HR.AddRange(ListCari(con, 2, aktif ? 1 : 0, bakiyeli));

                if (bayi)
                    HR.AddRange(ListCari(con, 4, aktif ? 1 : 0, bakiyeli));

                if (banka)
                    HR.AddRange(ListCari(con, 5, aktif ? 1 : 0, bakiyeli));

                if (sube)
                    HR.AddRange(ListCari(con, 7, aktif ? 1 : 0, bakiyeli));

                if (personel)
                    HR.AddRange(ListCari(con, 8, aktif ? 1 : 0, bakiyeli));

                return HR;
            }
            catch (Exception hata)
            {
                Log.Yzdb(con, hata, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");

                return new List<frCari>();
            }
        }

        public static List<frCari> BankaAcilisBakiyeTpl(SqlConnection con, int subeId, string subeKodu)
        {
            try
            {
                // Sums opening debit (AB) and credit (AA) over all Tip 5 caris with this SubeKodu,
                // counting only openings of SubeId. The outer aggregate has no group by, so
                // exactly one row comes back, holding 0s when nothing matches. Its columns are
                // mapped onto frCari by name.
                string sql = @"select isnull((sum(T.AA)),0) as AA, isnull((sum(T.AB)),0) as AB from 
                                    (select
                                    isnull(((select isnull((sum(AcilisBorc)),0) from frAcilisBakiye where CariId = c.Id and SubeId = @SubeId)),0) as AB,
                                    isnull(((select isnull((sum(AcilisAlacak)),0) from frAcilisBakiye where CariId = c.Id and SubeId = @SubeId)),0) as AA
                                    from frCari c
                                    where c.Tip = 5 and c.SubeKodu = @SubeKodu
                                    ) as T";

                List<frCari> R = con.Query<frCari>(sql, new { SubeId = subeId, SubeKodu = subeKodu ?? "" }).ToList();

                return R;
            }
            catch (Exception hata)
            {
                Log.Yzdb(con, hata, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");

                return new List<frCari>();
            }
        }

        public static frCari MaasBanka(SqlConnection con, string subeKodu)
        {
            try
            {
                // Returns the first active Tip 5 cari flagged MaasHesabi for the given SubeKodu,
                // or null when there is none.
                string sql = "select * from frCari where Tip = 5 and Aktif = 1 and MaasHesabi = 1 and SubeKodu = @SubeKodu";

                frCari R = con.Query<frCari>(sql, new { SubeKodu = subeKodu ?? "" }).FirstOrDefault();

                return R;
            }
            catch (Exception)
            {
                // Unlike the other methods, a failure here is not logged. It returns null, just as
                // when no such cari exists.
                return null;
            }            
        }

        public static List<frCari> ListPasifCari(SqlConnection con)
        {
            try
            {
                // Only caris whose Aktif is 0.
                string sql = "select * from frCari where Aktif = 0";

                List<frCari> R = con.Query<frCari>(sql).ToList();

                return R;
            }
            catch (Exception hata)
            {
                Log.Yzdb(con, hata, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");

                return new List<frCari>();
            }
        }

        public static frListCari CariForBakiye(SqlConnection con, int cariId, int subeId)
        {
            try
            {
                // Returns the first frListCari row for this cari and branch, or null when there is
                // none.
                string sql = "select * from frListCari where CariId = @CariId and SubeId = @SubeId";

                frListCari c = con.Query<frListCari>(sql, new { CariId = cariId, SubeId = subeId }).FirstOrDefault();

                return c;
            }
            catch (Exception hata)
            {
                Log.Yzdb(con, hata, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");

                return null;
            }
        }

        public static List<frCari> ListCari(SqlConnection con)
        {
            try
            {
                // Every cari row, with no branch, type or active filter.
                string sql = "select * from frCari";

                List<frCari> R = con.Query<frCari>(sql).ToList();

                return R;
            }
            catch (Exception hata)
            {
                Log.Yzdb(con, hata, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");

                return new List<frCari>();
            }
        }

        public static List<frCari> ListCari(SqlConnection con, int cTip, int apTip = 1, bool bakiyeli = true)
        {
            try
            {
                // Ayar.Subem is shared static state. When it is unset, it is filled from CariBilgi
                // with id 1 and kept for later calls, and its Kod is sent as SubeKodu. The branch
                // id comes from Ayar.SubeId, not from the caller.
                if (Ayar.Subem == null)
                {
                    Ayar.Subem = CariBilgi(con, 1);
                }

                var P = new { CariTip = cTip, AktifPasif = apTip, SubeId = Ayar.SubeId, SubeKodu = Ayar.Subem.Kod };

                // Setting commandTimeout to int.MaxValue lets the stored procedure run with no
                // practical time limit.
                var LST = con.Query<frCari>("sp_ListCariYeni", P, commandTimeout: int.MaxValue, commandType: System.Data.CommandType.StoredProcedure).ToList();

                // For Tip 6, each returned cari gets the balances of the Tip 4 caris whose UstCari
                // is its Id added to its own. Example: a parent with Bakiye 100 and sub-accounts
                // of 30 and -10 ends at 120. The Tip 4 list is fetched again for every parent, and
                // that inner call does not recurse because 4 is not 6.
                if (cTip == 6)
                {
                    foreach (frCari c in LST)
                    {
                        List<frCari> altHesaplar = ListCari(con, 4, 1, true).Where(u => u.UstCari == c.Id).ToList();

                        foreach(frCari alt in altHesaplar)
                        {
                            // ust is the same object as c, so the addition changes the entry in
                            // LST that is returned.
                            frCari ust = c;

                            ust.Bakiye = ust.Bakiye + alt.Bakiye;
                        }
                    }
                }

                return LST;
            }
            catch (Exception hata)
            {
                Log.Yzdb(con, hata, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");

                return new List<frCari>();
            }
        }
    }
}
