/*
 * Builds a customer account's statement rows, branch transfer lines, sent SMS logs, open-account
 * receipt payments, customer prices, salesperson order lists and a phone-number lookup from the
 * database behind the given open SqlConnection. Most methods format their filter values into SQL
 * text, map the rows with Dapper's Query<T>, and on any exception log through Log.Yzdb and return
 * an empty list. ListCariGunlukEkstre builds on ListCariFaturaliEkstre and
 * SubedenGelenNakitParalar, adds further movement lists, and then either totals the rows per day
 * or folds them into one opening-balance row. Several queries read static settings (Ayar.SubeId,
 * Ayar.Subem.Kod, Modul.Sube) rather than parameters, so results depend on that shared state.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using Dapper;
using System.Data.SqlTypes;
using RestSharp;
using Newtonsoft.Json;

namespace Lib
{
    public partial class VT
    {
        #region Cari Islemleri


        /// <summary>
        /// Merges invoices, checks and account movements for one customer and branch into a single
        /// list of statement rows, sorted by Tarih. Amounts go into one of four columns
        /// (SatisTutari, AlisTutari, Tahsilat, Odeme), and other columns stay at their default.
        /// fdDetaylar only affects account movements that have no KasaHareketId.
        /// </summary>
        public static List<CariFaturaliEkstreModel> ListCariFaturaliEkstre(SqlConnection con, DateTime bas, DateTime bit, int cariId, int subeId, bool fdDetaylar)
        {
            try
            {
                // The customer record is read once: its Ad fills CariAdi on invoice and movement
                // rows, and its Tip decides whether the mirrored invoice query below runs.
                var cari = CariBilgi(con, cariId);
                List<CariFaturaliEkstreModel> liste = new List<CariFaturaliEkstreModel>();

                // BETWEEN is inclusive at both ends, and the bounds are written as yyyy-MM-dd
                // HH:mm:ss text so SQL Server can parse them as literals; Iade = 0 leaves returned
                // invoices out.
                var sorgu = string.Format(@"select f.* from frFatura f
                                        where f.Iade = 0 and f.SubeId = {0} and f.CariId = {1}
                                        and  f.Tarih 
                                            between '{2}' and '{3}'",
                    subeId, cariId,
                    Tarih.GunBasi(bas).ToString("yyyy-MM-dd HH:mm:ss"),
                    Tarih.GunSonu(bit).ToString("yyyy-MM-dd HH:mm:ss"));

                var faturalar = con.Query<frFatura>(sorgu).ToList();
                // The list is replaced by what FaturaIskHesapla returns before ToplamTutar is
                // read, so the totals used below are the ones that call yields.
                faturalar = FaturaIskHesapla(con, faturalar);

                foreach (var item in faturalar)
                {
                    var aciklama = "";
                    // Tip 2 selects sales wording and any other Tip selects purchase wording; an
                    // EvrakTipi other than 1, 3, 4 or 5 leaves the description empty. For example,
                    // SeriNo "A", SiraNo 12 and EvrakTipi 3 with Tip 2 gives "A/12 No lu Satış
                    // Faturası".
                    if (item.Tip == 2)
                    {
                        if (item.EvrakTipi == 1)
                            aciklama = "Satış Fişi";

                        if (item.EvrakTipi == 3)
                            aciklama = item.SeriNo + "/" + item.SiraNo + " No lu Satış Faturası";

                        if (item.EvrakTipi == 4)
                            aciklama = item.SeriNo + "/" + item.SiraNo + " No lu Sevkiyat Satış Faturası";

                        if (item.EvrakTipi == 5)
                            aciklama = item.SeriNo + "/" + item.SiraNo + " No lu Perakende Satış Faturası";
                    }
                    else
                    {
                        if (item.EvrakTipi == 1)
                            aciklama = "Alım Fişi";

                        if (item.EvrakTipi == 3)
                            aciklama = item.SeriNo + "/" + item.SiraNo + " No lu Alış Faturası";

                        if (item.EvrakTipi == 4)
                            aciklama = item.SeriNo + "/" + item.SiraNo + " No lu Alış Sevkiyat Faturası";

                        if (item.EvrakTipi == 5)
                            aciklama = item.SeriNo + "/" + item.SiraNo + " No lu Alış Perakende Faturası";
                    }

                    // Invoices whose total is zero or negative produce no row.
                    if (item.ToplamTutar > 0)
                    {
                        var eleman = new CariFaturaliEkstreModel
                        {
                            Aciklama = aciklama,
                            CariId = cariId,
                            CariAdi = cari.Ad,
                            Tarih = item.Tarih,
                            SatisTutari = item.Tip == 1 ? 0 : item.ToplamTutar,
                            AlisTutari = item.Tip == 1 ? item.ToplamTutar : 0
                        };

                        liste.Add(eleman);
                    }
                }

                // The second invoice pass runs only when the branch module flag is on and the
                // customer's Tip is 7.
                if (Modul.Sube)
                {
                    if (cari.Tip == 7)
                    {
                        // The placeholders receive cariId for SubeId and subeId for CariId. This
                        // selects invoices recorded with the customer's id as the branch and the
                        // given branch as the customer, over the same date range.
                        var sorgu1 = string.Format(@"select f.* from frFatura f
                                        where f.Iade = 0 and f.SubeId = {0} and f.CariId = {1}
                                        and  f.Tarih 
                                            between '{2}' and '{3}'",
                            cariId, subeId,
                            Tarih.GunBasi(bas).ToString("yyyy-MM-dd HH:mm:ss"),
                            Tarih.GunSonu(bit).ToString("yyyy-MM-dd HH:mm:ss"));

                        var faturalar1 = con.Query<frFatura>(sorgu1).ToList();
                        faturalar1 = FaturaIskHesapla(con, faturalar1);

                        foreach (var item in faturalar1)
                        {
                            var aciklama = "";
                            // The mapping is the reverse of the first pass: here Tip 1 gets sales
                            // wording and its total goes to SatisTutari, while other Tips go to
                            // AlisTutari. The row is still labelled with the requested customer's
                            // id and name.
                            if (item.Tip == 1)
                            {
                                if (item.EvrakTipi == 1)
                                    aciklama = "Satış Fişi";

                                if (item.EvrakTipi == 3)
                                    aciklama = item.SeriNo + "/" + item.SiraNo + " No lu Satış Faturası";

                                if (item.EvrakTipi == 4)
                                    aciklama = item.SeriNo + "/" + item.SiraNo + " No lu Sevkiyat Satış Faturası";

                                if (item.EvrakTipi == 5)
                                    aciklama = item.SeriNo + "/" + item.SiraNo + " No lu Perakende Satış Faturası";
                            }
                            else
                            {
                                if (item.EvrakTipi == 1)
                                    aciklama = "Alım Fişi";

                                if (item.EvrakTipi == 3)
                                    aciklama = item.SeriNo + "/" + item.SiraNo + " No lu Alış Faturası";

                                if (item.EvrakTipi == 4)
                                    aciklama = item.SeriNo + "/" + item.SiraNo + " No lu Alış Sevkiyat Faturası";

                                if (item.EvrakTipi == 5)
                                    aciklama = item.SeriNo + "/" + item.SiraNo + " No lu Alış Perakende Faturası";
                            }

                            if (item.ToplamTutar > 0)
                            {
                                var eleman = new CariFaturaliEkstreModel
                                {
                                    Aciklama = aciklama,
                                    CariId = cariId,
                                    CariAdi = cari.Ad,
                                    Tarih = item.Tarih,
                                    AlisTutari = (item.Tip == 1 ? 0 : item.ToplamTutar),
                                    SatisTutari = (item.Tip == 1 ? item.ToplamTutar : 0)
                                };

                                liste.Add(eleman);
                            }
                        }
                    }
                }


                // Check entries map Borc to Odeme and Alacak to Tahsilat. These rows carry no
                // CariId or CariAdi.
                var cekler = ListCekForEkstre(con, cariId, bas, bit, subeId);
                foreach (var item in cekler)
                {
                    var eleman = new CariFaturaliEkstreModel
                    {
                        Tarih = item.Tarih,
                        Aciklama = item.Aciklama,
                        Odeme = item.Borc,
                        Tahsilat = item.Alacak
                    };

                    liste.Add(eleman);
                }

                //Eski cari hareketler
                var cariHareketler = CariHareket(con, cariId, Tarih.GunBasi(bas), Tarih.GunSonu(bit), subeId).ToList();
                // Each movement becomes a row with zero amounts at first, and the branches below
                // fill in at most Tahsilat or Odeme from Tutar. A movement that matches no branch
                // is still added with zero amounts if it passes the inclusion test.
                foreach (var item in cariHareketler)
                {
                    var eleman = new CariFaturaliEkstreModel
                    {
                        Aciklama = item.Aciklama,
                        CariId = cariId,
                        CariAdi = cari.Ad,
                        Tarih = item.Tarih
                    };

                    if (item.KasaHareketId > 0)
                    {
                        // With KasaHareketId 99 and a description starting "Masraf", the amount
                        // counts as Tahsilat whatever IsGiris says. An Aciklama that is null
                        // throws here, and the catch then turns the whole statement into an empty
                        // list.
                        if (item.KasaHareketId == 99 && item.Aciklama.StartsWith("Masraf"))
                        {
                            eleman.Tahsilat = item.Tutar;
                        }
                        else
                        {
                            // For KasaHareketTipi 2, IsGiris true means Tahsilat and false means
                            // Odeme.
                            if (item.KasaHareketTipi == 2)
                            {
                                if (item.IsGiris)
                                {
                                    eleman.Tahsilat = item.Tutar;
                                }
                                else
                                {
                                    eleman.Odeme = item.Tutar;
                                }
                            }

                            // A transfer entry (KasaHareketTipi 0, id 99, description starting
                            // "Virman - ") uses the same IsGiris split.
                            if (item.KasaHareketTipi == 0 && item.KasaHareketId == 99 && item.Aciklama.StartsWith("Virman - "))
                            {
                                if (item.IsGiris)
                                {
                                    eleman.Tahsilat = item.Tutar;
                                }
                                else
                                {
                                    eleman.Odeme = item.Tutar;
                                }
                            }
                        }


                    }
                    else
                    {
                        // Movements with no KasaHareketId count as Tahsilat when the description
                        // starts with "Tahsilat". With KasaHareketTipi 16 they are split by the
                        // Alacak and Borc columns; if both are positive, Tutar is written to both
                        // Tahsilat and Odeme.
                        if (item.Aciklama.StartsWith("Tahsilat"))
                        {
                            eleman.Tahsilat = item.Tutar;
                        }

                        if (item.KasaHareketTipi == 16)
                        {
                            if (item.Alacak > 0)
                            {
                                eleman.Tahsilat = item.Tutar;
                            }

                            if (item.Borc > 0)
                            {
                                eleman.Odeme = item.Tutar;
                            }
                        }
                    }


                    // Rows are kept by default. When fdDetaylar is false, rows without
                    // KasaHareketId are dropped unless they start with "Tahsilat" or have
                    // KasaHareketTipi 16. For example, with fdDetaylar false, an id-0 "Tahsilat
                    // ..." row is kept, while an id-0 row of any other Tipi except 16 is dropped.
                    var ekleme = true;

                    if (!fdDetaylar && item.KasaHareketId == 0)
                    {
                        ekleme = false;
                    }

                    if (item.KasaHareketId == 0 && item.Aciklama.StartsWith("Tahsilat"))
                    {
                        ekleme = true;
                    }

                    if (item.KasaHareketTipi == 16)
                    {
                        ekleme = true;
                    }

                    if (ekleme)
                    {
                        liste.Add(eleman);
                    }
                }

                // OrderBy is a stable sort, so rows with the same Tarih keep their insertion
                // order: first invoices, then mirrored invoices, then checks, then movements.
                var ciktiListe = liste.OrderBy(u => u.Tarih).ToList();

                return ciktiListe;
            }
            catch (Exception ex)
            {
                // Any failure, including a null Aciklama or a query error, is logged and returns
                // an empty list, so callers cannot tell a failure apart from a period with no
                // activity.
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return new List<CariFaturaliEkstreModel>();
            }

        }

        /// <summary>
        /// Lists product lines from frFis as transfers, joining frCari twice: once on SubeId for
        /// the source name and once on CariId for the target name.
        /// </summary>
        public static List<SubeTransferRaporModel> ListSubeTransfer(SqlConnection con, DateTime bas, DateTime bit, int kaynakId, int hedefId)
        {
            try
            {
                // Only lines that are not cancelled and not complimentary, with positive price and
                // quantity and a non-zero CariId, are included. Tutar is computed in SQL as price
                // times quantity. The bounds force the seconds to :00 and :59 on the GunBasi and
                // GunSonu values.
                string sorgu = string.Format(@"select
                                    f.Tarih,
                                    f.FisNo,
                                    f.Aciklama,
                                    u.UrunAdi,
                                    b.Birim,
                                    kt.Kategori,
                                    f.Miktar,
                                    f.SatisFiyat as Fiyat,
                                    (f.SatisFiyat * f.Miktar) as Tutar,
                                    u.Id as UrunId,
                                    b.Id as BirimId,
                                    f.Id as FisId,
                                    f.KasiyerId as KullaniciId,
                                    kt.Id as KategoriId,
                                    c.Ad as Kaynak,
                                    ch.Ad as Hedef,
                                    c.Id as KaynakCariId,
                                    ch.Id as HedefCariId
                                    from frFis f
                                    inner join frUrun u on u.Id = f.UrunId
                                    inner join frBirim b on b.Id = u.BirimId
                                    inner join frKategori kt on kt.Id = u.KategoriId
                                    inner join frCari c on c.Id = f.SubeId
                                    inner join frCari ch on ch.Id = f.CariId
                                    where f.Iptal = 0 and f.Ikram = 0 and f.SatisFiyat > 0 and f.Miktar > 0 and f.CariId > 0 
                                    and f.Tarih between '{0}' and '{1}' ", Tarih.GunBasi(bas).ToString("yyyy-MM-dd HH:mm:00"), Tarih.GunSonu(bit).ToString("yyyy-MM-dd HH:mm:59"));

                // A kaynakId or hedefId of zero or less adds no filter, so passing 0 for both
                // returns transfers between all source and target pairs.
                if (kaynakId > 0)
                {
                    sorgu += string.Format(" and c.Id = {0} ", kaynakId);
                }

                if (hedefId > 0)
                {
                    sorgu += string.Format(" and ch.Id = {0}", hedefId);
                }

                // Dapper maps the result columns to SubeTransferRaporModel properties by their
                // aliases, so renaming an alias breaks that mapping.
                var liste = con.Query<SubeTransferRaporModel>(sorgu).ToList();
                return liste;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return new List<SubeTransferRaporModel>();
            }
        }


        /// <summary>
        /// Reads the whole frGelenEfat table with no filter or ordering.
        /// </summary>
        public static List<frGelenEfat> ListGelenEfat(SqlConnection con)
        {
            try
            {
                var sorgu = "select * from frGelenEfat";
                var liste = con.Query<frGelenEfat>(sorgu).ToList();
                return liste;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return new List<frGelenEfat>();
            }
        }

        /// <summary>
        /// Returns cash-register rows with FisTipiId 2 and IsGiris 0 as statement rows, with Tutar
        /// mapped onto Tahsilat.
        /// </summary>
        public static List<CariFaturaliEkstreModel> SubedenGelenNakitParalar(SqlConnection con, int subeId, int cariId, DateTime bas, DateTime bit)
        {
            try
            {
                // The placeholders put cariId into the SubeId filter and subeId into KaynakId.
                // ListCariGunlukEkstre calls this with Ayar.SubeId as subeId and the customer's Id
                // as cariId, so the rows are those recorded at the customer's id and sourced from
                // the current branch.
                var sorgu = string.Format(@"select 
                                Tarih,
                                Aciklama,
                                Tutar as Tahsilat from frKasaHareket 
                                where Tarih between '{0}' and '{1}' 
                                and SubeId = {2} and FisTipiId = 2 and IsGiris = 0 and KaynakId = {3}", 
                                Tarih.GunBasi(bas).ToString("yyyy-MM-dd HH:mm:00"), Tarih.GunSonu(bit).ToString("yyyy-MM-dd HH:mm:59"), cariId, subeId);

                var liste = con.Query<CariFaturaliEkstreModel>(sorgu).ToList();
                return liste;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return new List<CariFaturaliEkstreModel>();
            }
        }


        /// <summary>
        /// Builds a statement from ListCariFaturaliEkstre with full movement detail, then adds rows
        /// that depend on the customer type, plus sales and purchase receipts. The result is either
        /// daily totals (devir false) or one opening-balance total (devir true).
        /// </summary>
        public static List<CariFaturaliEkstreModel> ListCariGunlukEkstre(SqlConnection con, DateTime bas, DateTime bit, int cariId, int subeId, bool devir)
        {
            try
            {
                var ana = ListCariFaturaliEkstre(con, bas, bit, cariId, subeId, true);

                var satislar = SatisFisler(con, cariId, bas, bit, subeId, false); //satislar fatura ustunden (satis lokalden) 
                var cari = CariBilgi(con, cariId);

                // Payments from ListOdeme are added as Odeme only for a Tip 5 customer whose
                // SubeKodu is non-empty and equals the current branch's Kod.
                if (cari.SubeKodu != "")
                {
                    if (cari.Tip == 5) //banka ise
                    {
                        if (cari.SubeKodu == Ayar.Subem.Kod)
                        {
                            var masraflar = ListOdeme(con, bas, bit, subeId, cariId);
                            foreach (var item in masraflar)
                            {
                                var eleman = new CariFaturaliEkstreModel
                                {
                                    Tarih = item.Tarih,
                                    Odeme = item.Tutar,
                                };

                                ana.Add(eleman);
                            }
                        }
                    }
                }

                if(cari.Tip == 7) // sadece acik hesap ise! 
                {
                    // Ayar.SubeId is used here in place of the subeId parameter, so these rows
                    // always come from the configured branch.
                    var subedenGelenFaturaliParalar = SubedenGelenNakitParalar(con, Ayar.SubeId, cari.Id, bas, bit);
                    foreach (var item in subedenGelenFaturaliParalar)
                    {
                        var eleman = new CariFaturaliEkstreModel
                        {
                            Tarih = item.Tarih,
                            Tahsilat = item.Tahsilat
                        };

                        ana.Add(eleman);
                    }
                }

                // For Tip 5 customers, BankaMasrafHareketler amounts are added as Tahsilat and
                // VerilenCekForBankaOdeme amounts as Odeme. These rows carry only Tarih and an
                // amount.
                if(cari.Tip == 5) // banka ise
                {
                    var bankaHareketleri = BankaMasrafHareketler(con, bas, bit, cari.Id, subeId);
                    foreach (var item in bankaHareketleri)
                    {
                        var eleman = new CariFaturaliEkstreModel
                        {
                            Tarih = item.Tarih,
                            Tahsilat = item.Tutar
                        };

                        ana.Add(eleman);
                    }

                    var odenecekCekler = VerilenCekForBankaOdeme(con, cari.Id, bas, bit);
                    foreach (var item in odenecekCekler)
                    {
                        var eleman = new CariFaturaliEkstreModel
                        {
                            Tarih = item.Tarih,
                            Odeme = item.Tutar
                        };

                        ana.Add(eleman);
                    }
                }
                

                foreach (var item in satislar)
                {
                    var eleman = new CariFaturaliEkstreModel
                    {
                        Tarih = item.Tarih,
                        SatisTutari = item.Tutar
                    };

                    ana.Add(eleman);
                }


                // The same SatisFisler call with its last argument true supplies the rows booked
                // as AlisTutari, while the earlier call with false supplies SatisTutari.
                var alislar = SatisFisler(con, cariId, bas, bit, subeId, true);
                foreach (var item in alislar)
                {
                    var eleman = new CariFaturaliEkstreModel
                    {
                        Tarih = item.Tarih,
                        AlisTutari = item.Tutar
                    };

                    ana.Add(eleman);
                }

                // The daily path walks day by day from GunBasi(bas) and emits one row per day,
                // including days with no entries, which get all-zero totals.
                if (!devir)
                {
                    var listeTemp = new List<CariFaturaliEkstreModel>();

                    // The loop count comes from the raw span of bas and bit. For example, a span
                    // from the 1st at 00:00 to the 3rd at 23:59 is about 2.99 days, so the loop
                    // runs three times, for the 1st, 2nd and 3rd.
                    var fark = bit - bas;

                    var tempBas = Tarih.GunBasi(bas);
                    var tempBit = Tarih.GunSonu(bit);

                    // Rows earlier than bas itself are discarded, so if bas carries a time of day,
                    // earlier entries on that first day are excluded from its total.
                    ana = ana.Where(u => u.Tarih >= bas).ToList();

                    for (int i = 0; i < fark.TotalDays; i++)
                    {
                        // This guard stops the walk at the day of bit, even if the loop count
                        // would allow one more step.
                        if (tempBas <= Tarih.GunBasi(tempBit))
                        {
                            // Each day collects the rows from tempBas through GunSonu(tempBas) and
                            // sums the four amount columns into one row dated at the start of that
                            // day.
                            var anaTemp = ana.Where(u => u.Tarih >= tempBas && u.Tarih <= Tarih.GunSonu(tempBas)).ToList();

                            var alis = 0.00m;
                            var satis = 0.00m;
                            var tahsilat = 0.00m;
                            var odeme = 0.00m;

                            foreach (var item in anaTemp)
                            {
                                alis += item.AlisTutari;
                                satis += item.SatisTutari;
                                odeme += item.Odeme;
                                tahsilat += item.Tahsilat;
                            }


                            var eleman = new CariFaturaliEkstreModel
                            {
                                Tarih = tempBas,
                                AlisTutari = alis,
                                SatisTutari = satis,
                                Tahsilat = tahsilat,
                                Odeme = odeme
                            };

                            listeTemp.Add(eleman);
                        }


                        tempBas = tempBas.AddDays(1);
                    }


                    var cikti = listeTemp.OrderBy(u => u.Tarih).ToList();
                    return cikti;
                }
                else
                {
                    // The carry-over path sums the four columns over every collected row, with no
                    // date filter, into a single "Açılış Bakiyesi" row stamped with a fixed early
                    // date. Sorting this one-element list leaves it unchanged.
                    var listeTemp = new List<CariFaturaliEkstreModel>();

                    var ilkEleman = new CariFaturaliEkstreModel
                    {
                        Tarih = new DateTime(2000, 1, 1),
                        AlisTutari = ana.Sum(u => u.AlisTutari),
                        SatisTutari = ana.Sum(u => u.SatisTutari),
                        Tahsilat = ana.Sum(u => u.Tahsilat),
                        Odeme = ana.Sum(u => u.Odeme),
                        Aciklama = "Açılış Bakiyesi"
                    };

                    listeTemp.Add(ilkEleman);

                    var cikti = listeTemp.OrderBy(u => u.Tarih).ToList();
                    return cikti;
                }

            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return new List<CariFaturaliEkstreModel>();
            }
        }



        #endregion
        #region SMS Islemleri

        /// <summary>
        /// Returns sent SMS log rows joined to the customer name, newest first. The inner join
        /// leaves out logs whose CariId has no matching frCari row.
        /// </summary>
        public static List<GonderilenSms> ListGonderilenSms(SqlConnection con, DateTime bas, DateTime bit)
        {
            try
            {
                // The start bound is bas formatted as a date only, so it begins at midnight of
                // that day whatever time bas carries. The end bound is GunSonu(bit) with seconds.
                var sorgu = string.Format(@"select
                                s.Tarih,
                                c.Ad as Cari,
                                s.Telefon,
                                s.Mesaj
                                from frSmsLog s
                                inner join frCari c on c.Id = s.CariId
                                where s.Tarih between '{0}' and '{1}'
                                order by s.Tarih desc", bas.ToString("yyyy-MM-dd"), Tarih.GunSonu(bit).ToString("yyyy-MM-dd HH:mm:ss"));

                var liste = con.Query<GonderilenSms>(sorgu).ToList();
                return liste;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return new List<GonderilenSms>();
            }
        }

        #endregion

        #region Fis islemleri



        /// <summary>
        /// Returns open-account (OdemeTipiId 99) payments of the configured branch for receipts on
        /// which the customer appears within the range. Each row uses fixed KasaHareketTipi 2 and
        /// has the receipt number as its description.
        /// </summary>
        public static List<CariHareket> ListeleCariFisVeresiye(SqlConnection con, int cariId, DateTime bas, DateTime bit)
        {
            try
            {
                // Each payment's amount is increased by the sum of its receipt's discounts, and
                // isnull makes that sum 0 when there are none. For example, a payment of 100 with
                // discounts of 5 and 10 yields 115. The GROUP BY merges rows that share Tarih,
                // Tutar and FisNo. bas and bit are used as given, with no day rounding.
                var sorgu = string.Format(@"select 
                                o.Tarih, 
                                (o.Tutar + (select isnull((sum(fi.Tutar)),0) from frFisIskonto fi where fi.SubeId = {0} and fi.FisNo = o.FisNo)) as Tutar, 
                                2 as KasaHareketTipi, o.FisNo as Aciklama
                                from frOdeme o
                                where o.OdemeTipiId = 99
                                and o.Tarih between '{1}' and '{2}'
                                and o.SubeId = {3} and o.FisNo in (select distinct f.FisNo from frFis f where CariId = {4} and f.SubeId = {5} 
                                                        and f.Tarih between '{6}' and '{7}')
                                group by o.Tarih, o.Tutar, o.FisNo
                                order by o.Tarih", Ayar.SubeId, bas.ToString("yyyy-MM-dd HH:mm:ss"), bit.ToString("yyyy-MM-dd HH:mm:ss"), Ayar.SubeId, cariId,
                                                   Ayar.SubeId, bas.ToString("yyyy-MM-dd HH:mm:ss"), bit.ToString("yyyy-MM-dd HH:mm:ss"));

                // Dapper maps Tarih, Tutar, KasaHareketTipi and Aciklama onto CariHareket by
                // column alias.
                var liste = con.Query<CariHareket>(sorgu).ToList();
                return liste;

            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return new List<CariHareket>();
            }
        }


     

        #endregion


        #region Yeni Cari Fiyat İşlemleri

        /// <summary>
        /// Lists customer-specific product prices for active products and active customers, with
        /// product, unit and category details. OzelFiyat1 is returned as AlisFiyati.
        /// </summary>
        public static List<frCariFiyat> CariFiyatlari(SqlConnection con, int urunId, int cariId, bool fiyatli, bool sevkiyatta)
        {
            try
            {
                List<frCariFiyat> fiyatlar = new List<frCariFiyat>();

                var sorgu = @"select   cf.*,
                                        c.Ad,
                                        c.Unvan,
                                        u.UrunAdi,
                                        u.Sevkiyat, 
                                        ktg.Kategori, 
                                        b.Birim, 
                                        u.TezgahFiyat, 
                                        u.MasaFiyat, 
                                        u.PaketFiyat, 
                                        u.OzelFiyat1 as AlisFiyati 
                                        from frCariFiyat cf
                                        inner join frCari c on c.Id = cf.CariId
                                        inner join frUrun u on u.Id = cf.UrunId
                                        inner join frBirim b on b.Id = u.BirimId
                                        inner join frKategori ktg on ktg.Id = u.KategoriId where u.Aktif = 1 and c.Aktif = 1 ";

                // Each filter is optional: urunId or cariId of zero or less, and false flags, add
                // nothing. Passing 0, 0, false, false returns every price row for active items.
                if (urunId > 0)
                {
                    sorgu += string.Format(" and cf.UrunId = {0} ", urunId);
                }

                if (cariId > 0)
                {
                    sorgu += string.Format(" and cf.CariId = {0} ", cariId);
                }

                if (fiyatli)
                {
                    sorgu += " and cf.Fiyat > 0 ";
                }

                if (sevkiyatta)
                {
                    sorgu += " and u.Sevkiyat = 1 ";
                }


                var liste = con.Query<frCariFiyat>(sorgu).ToList();
                return liste;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return new List<frCariFiyat>();
            }
        }

        #endregion

        #region Plasiyerlerin Siralanmis Hali

        /// <summary>
        /// Returns one row for every active user with YetkiTipi 6, marking whether that user has an
        /// order entry for the given customer.
        /// </summary>
        public static List<frPlasiyerSira> PlasiyerSiralar(SqlConnection con, int cariId)
        {
            try
            {
                var ciktiListe = new List<frPlasiyerSira>();

                // Two reads are made, one for all matching users and one for the customer's
                // existing order rows restricted to those same users, and they are then joined in
                // memory.
                var plasiyerler = con.Query<frKullanici>("select * from frKullanici k where k.Aktif = 1 and k.YetkiTipi = 6").ToList();
                var sorgu = string.Format(@"select ps.*, k.Ad as PlasiyerAdi from frPlasiyerSira ps
                                inner join frKullanici k on ps.PlasiyerId = k.Id
                                and k.Aktif = 1 and k.YetkiTipi = 6 and ps.CariId = {0}", cariId);
                var plasiyerSiralar = con.Query<frPlasiyerSira>(sorgu).ToList();

                foreach (var plasiyer in plasiyerler)
                {
                    // If a user has several order rows for this customer, only the first one
                    // returned is used.
                    var plasiyerSira = plasiyerSiralar.Where(u => u.PlasiyerId == plasiyer.Id).FirstOrDefault();
                    var eleman = new frPlasiyerSira
                    {
                        CariId = cariId,
                        PlasiyerAdi = plasiyer.Ad,
                        PlasiyerId = plasiyer.Id,
                        SiraNo = 0
                    };

                    // Users without an order row stay unselected with SiraNo 0. Selected users
                    // take their stored SiraNo.
                    if (plasiyerSira == null)
                    {
                        eleman.Secili = false;
                        ciktiListe.Add(eleman);
                    }
                    else
                    {
                        eleman.Secili = true;
                        eleman.SiraNo = plasiyerSira.SiraNo;
                        ciktiListe.Add(eleman);
                    }

                }

                return ciktiListe;
            }
            catch (Exception)
            {
                // Unlike the other methods, a failure here is not logged and returns null rather
                // than an empty list, so callers must check for null.
                return null;
            }

        }


        /// <summary>
        /// Get Xml yerine sorgu
        /// </summary>
        public static frCari TelefondanCari(SqlConnection con, string tel)
        {
            try
            {
                // Matches the number against all six phone columns through one Dapper parameter,
                // so the value is sent as a parameter and never formatted into the SQL text.
                string sorgu = @"select * from frCari 
                                where Gsm1 = @tel 
                                or Gsm2 = @tel
                                or Gsm3 = @tel
                                or Tel1 = @tel
                                or Tel2 = @tel
                                or Tel3 = @tel";

                // A null tel is sent as an empty string. With several matches, the first row
                // returned is used, and since there is no ORDER BY, which row that is is not
                // fixed. No match yields null, and an error is logged and also yields null.
                var cari = con.Query<frCari>(sorgu, new { tel = tel ?? "" }).FirstOrDefault();
                return cari;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return null;
            }

        }
        #endregion

    }
}
