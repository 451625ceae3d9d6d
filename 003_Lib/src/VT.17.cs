/*
 * Builds one branch's daily cash and bank report. VirmanHareketleri turns bank transfer records
 * and payroll bank payments into KasaModel rows. KasaDetayCek merges those rows with cash
 * movements, bank expenses, cheque payments and two kinds of POS sales rows into one list, sums
 * filtered subsets of that list into cash and bank in/out totals, and builds matching detail
 * lists. It then stores the day's totals through EU.KasaDevir, reads carried-forward records and
 * bank opening balances, and computes the closing balances. PosNakitHesapla and kkCirolarHesapla
 * append rows to the shared KasaHareketleri list, so they must run after that list is filled and
 * before any total is taken. Each method catches its own exceptions, logs them through Log.Yzdb
 * and falls back to an empty list, null or its input.
 */
#region NAMESPACES
using Dapper;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Windows.Forms;
#endregion

namespace Lib
{
    public partial class VT
    {
        /// <summary>
        /// Collects transfer rows for the range from three sources, in this order: transfers booked
        /// in this branch; transfers from other branches into a bank whose branch code is this
        /// branch's, when Modul.Sube is set; and payroll bank payments, when MaasBanka finds a
        /// record. On any exception it logs and returns an empty list, so the caller sees the same
        /// result as a day with no transfers.
        /// </summary>
        public static List<KasaModel> VirmanHareketleri(SqlConnection con, DateTime bas, DateTime bit, int subeId)
        {
            try
            {
                // Only bas goes through Tarih.GunBasi here and bit is used as given, which is why
                // KasaDetayCek passes bit through Tarih.GunSonu itself.
                bas = Tarih.GunBasi(bas);
                List<KasaModel> VHareketleri = new List<KasaModel>();
                #region VIRMANLAR
                // Reads this branch's bank movements with Masraf = 0 and attaches the name and Tip
                // of the source and target carries. The isnull wrappers give '' and 0 when a carry
                // row is missing, so such a side never matches the type-5 checks below. BETWEEN
                // includes both bounds.
                string vSql = @"select b.*,
                                        isnull(((select Ad from frCari where Id = b.KaynakId)),'') as Kaynak,
                                        isnull(((select Ad from frCari where Id = b.HedefId)),'') as Hedef,
                                        isnull(((select Tip from frCari where Id = b.KaynakId)),0) as KaynakCariTip,
                                        isnull(((select Tip from frCari where Id = b.HedefId)),0) as HedefCariTip
                                        from frBankaHareket b where b.Masraf = 0 and b.SubeId = @SubeId
                                        and b.Tarih between @Bas and @Bit";

                // Dates are sent as text in the format yyyy-MM-dd HH:mm:ss, so sub-second parts
                // are dropped; for example, 23:59:59.997 is sent as 23:59:59.
                List<frBankaHareket> vLst = con.Query<frBankaHareket>(vSql, new
                {
                    SubeId = subeId,
                    Bas = bas.ToString("yyyy-MM-dd HH:mm:ss"),
                    Bit = bit.ToString("yyyy-MM-dd HH:mm:ss")
                }).ToList();

                foreach (frBankaHareket trfBilgiSatir in vLst)
                {
                    // Both ids stay 0 unless the lookup chain below resolves a branch carry;
                    // KasaDetayCek compares them with subeId, and 0 never matches a real branch id
                    // there.
                    int hedefBankaSubeId = 0;
                    int kaynakBankaSubeId = 0;
                    #region AYNI CARI

                    // For a type-5 target the chain is: load the carry by id, take its SubeKodu,
                    // load the carry with that code, and keep its Id only if its Tip is
                    // CariTipi.Sube. Example: a target carry with SubeKodu "A", where the carry
                    // coded "A" is a Sube with Id 7, gives hedefBankaSubeId = 7. Any null result
                    // or an empty code leaves 0.
                    if (trfBilgiSatir.HedefCariTip == 5)
                    {
                        frCari cariHedefBilgi = CariBilgi(con, trfBilgiSatir.HedefId);
                        if (cariHedefBilgi != null)
                        {
                            if (cariHedefBilgi.SubeKodu != "")
                            {
                                frCari subemHedefCari = CariBilgiForKod(con, cariHedefBilgi.SubeKodu);
                                if (subemHedefCari != null)
                                {
                                    if (subemHedefCari.Tip == (int)CariTipi.Sube)
                                    {
                                        hedefBankaSubeId = subemHedefCari.Id;
                                    }
                                }
                            }
                        }
                    }

                    // Same chain for the source side, filling kaynakBankaSubeId, which the
                    // bank-out total in KasaDetayCek matches against the branch id.
                    if (trfBilgiSatir.KaynakCariTip == 5)
                    {
                        //Banka sube karşı işlem
                        frCari cariKaynakBilgi = CariBilgi(con, trfBilgiSatir.KaynakId);
                        if (cariKaynakBilgi != null)
                        {
                            if (cariKaynakBilgi.SubeKodu != "")
                            {
                                frCari subemKaynakCari = CariBilgiForKod(con, cariKaynakBilgi.SubeKodu);
                                if (subemKaynakCari != null)
                                {
                                    if (subemKaynakCari.Tip == (int)CariTipi.Sube)
                                    {
                                        kaynakBankaSubeId = subemKaynakCari.Id;
                                    }
                                }
                            }
                        }
                    }

                    #endregion

                    // Every transfer row gets IsGiris = true and FisTipiId VirmanHareket whatever
                    // its direction. Cari holds the source name and Hedef the target name. The
                    // gunGider filter in KasaDetayCek excludes the VirmanHareket type, so these
                    // rows never count as cash expense.
                    KasaModel drdVal = new KasaModel()
                    {
                        Aciklama = trfBilgiSatir.Aciklama,
                        FisTipiId = (int)KasaHareketTipi.VirmanHareket,
                        IsGiris = true,
                        OdemeTipiId = 0,
                        KasaHareketId = 0,
                        Tutar = trfBilgiSatir.Tutar,
                        KaynakId = trfBilgiSatir.KaynakId,
                        Hedef = trfBilgiSatir.Hedef,
                        Cari = trfBilgiSatir.Kaynak,
                        Tarih = trfBilgiSatir.Tarih,
                        GelirGider = "Virman",
                        SafDeger = trfBilgiSatir.Tutar,
                        Tip = "Virman",
                        Id = trfBilgiSatir.Id,
                        KaynakCariTip = trfBilgiSatir.KaynakCariTip,
                        HedefCariTip = trfBilgiSatir.HedefCariTip,
                        IslemTuru = "Virman",
                        HedefBankaSubeId = hedefBankaSubeId,
                        KaynakBankaSubeId = kaynakBankaSubeId,
                    };

                    // IslemTuru starts as "Virman" and is overwritten by the type checks.
                    if (trfBilgiSatir.HedefCariTip == 5)
                    {
                        //Giris
                        drdVal.IslemTuru = "Girdi";
                    }

                    // This check runs after the target check, so a transfer where both sides are
                    // type 5 ends up as "Çıktı".
                    if (trfBilgiSatir.KaynakCariTip == 5)
                    {
                        //Cikis
                        drdVal.IslemTuru = "Çıktı";
                    }

                    VHareketleri.Add(drdVal);
                }

                #endregion

                #region VIRMANLAR SUBE GELEN


                // The second query runs only when the branch module flag is on. Without it,
                // transfers booked by other branches into this branch's banks are not returned.
                if (Modul.Sube)
                {
                    // The inner select is the first query plus the SubeKodu of both carries. The
                    // outer filter keeps rows booked by other branches whose target carry carries
                    // this branch's code while the source carry does not, so transfers between two
                    // carries of this branch's own code are left out.
                    vSql = @"select T.Id, T.Tutar, T.Aciklama, 
                            T.SubeId, T.KaynakId, T.HedefId, T.Tarih, T.Masraf, 
                            T.Kaynak, T.Hedef, T.KaynakCariTip, T.HedefCariTip, 
                            T.KaynakBankaKodu, T.HedefBankaKodu from (
                                    select b.Id, b.Tutar, b.Aciklama, b.SubeId, b.KaynakId, b.HedefId, b.Tarih, b.Masraf,
                                        isnull(((select Ad from frCari where Id = b.KaynakId)),'') as Kaynak,
                                        isnull(((select Ad from frCari where Id = b.HedefId)),'') as Hedef,
                                        isnull(((select Tip from frCari where Id = b.KaynakId)),0) as KaynakCariTip,
                                        isnull(((select Tip from frCari where Id = b.HedefId)),0) as HedefCariTip,
										isnull(((select SubeKodu from frCari where Id = b.KaynakId)),'') as KaynakBankaKodu,
										isnull(((select SubeKodu from frCari where Id = b.HedefId)),'') as HedefBankaKodu
                                        from frBankaHareket b where b.Masraf = 0 and b.SubeId != @SubeId
                                        and b.Tarih between @Bas and @Bit
										) as T
										where T.HedefBankaKodu = @HedefKod and T.KaynakBankaKodu != @KaynakKod";

                    // These parameters come from Ayar.Subem rather than the subeId argument.
                    // HedefKod and KaynakKod receive the same code, which gives the equal /
                    // not-equal pair in the WHERE clause.
                    List<frBankaHareket> vLst1 = con.Query<frBankaHareket>(vSql, new
                    {
                        SubeId = Ayar.Subem.Id,
                        Bas = bas.ToString("yyyy-MM-dd HH:mm:ss"),
                        Bit = bit.ToString("yyyy-MM-dd HH:mm:ss"),
                        HedefKod = Ayar.Subem.Kod,
                        KaynakKod = Ayar.Subem.Kod
                    }).ToList();


                    // Same lookup and mapping as the first loop, so rows from both queries have
                    // the same shape and pass the same filters in KasaDetayCek. A change to one
                    // loop needs the same change in the other.
                    foreach (frBankaHareket trfBilgiSatir in vLst1)
                    {
                        int hedefBankaSubeId = 0;
                        int kaynakBankaSubeId = 0;
                        #region AYNI CARI

                        if (trfBilgiSatir.HedefCariTip == 5)
                        {
                            frCari cariHedefBilgi = CariBilgi(con, trfBilgiSatir.HedefId);
                            if (cariHedefBilgi != null)
                            {
                                if (cariHedefBilgi.SubeKodu != "")
                                {
                                    frCari subemHedefCari = CariBilgiForKod(con, cariHedefBilgi.SubeKodu);
                                    if (subemHedefCari != null)
                                    {
                                        if (subemHedefCari.Tip == (int)CariTipi.Sube)
                                        {
                                            hedefBankaSubeId = subemHedefCari.Id;
                                        }
                                    }
                                }
                            }
                        }

                        if (trfBilgiSatir.KaynakCariTip == 5)
                        {
                            //Banka sube karşı işlem
                            frCari cariKaynakBilgi = CariBilgi(con, trfBilgiSatir.KaynakId);
                            if (cariKaynakBilgi != null)
                            {
                                if (cariKaynakBilgi.SubeKodu != "")
                                {
                                    frCari subemKaynakCari = CariBilgiForKod(con, cariKaynakBilgi.SubeKodu);
                                    if (subemKaynakCari != null)
                                    {
                                        if (subemKaynakCari.Tip == (int)CariTipi.Sube)
                                        {
                                            kaynakBankaSubeId = subemKaynakCari.Id;
                                        }
                                    }
                                }
                            }
                        }

                        #endregion

                        KasaModel drdVal = new KasaModel()
                        {
                            Aciklama = trfBilgiSatir.Aciklama,
                            FisTipiId = (int)KasaHareketTipi.VirmanHareket,
                            IsGiris = true,
                            OdemeTipiId = 0,
                            KasaHareketId = 0,
                            Tutar = trfBilgiSatir.Tutar,
                            KaynakId = trfBilgiSatir.KaynakId,
                            Hedef = trfBilgiSatir.Hedef,
                            Cari = trfBilgiSatir.Kaynak,
                            Tarih = trfBilgiSatir.Tarih,
                            GelirGider = "Virman",
                            SafDeger = trfBilgiSatir.Tutar,
                            Tip = "Virman",
                            Id = trfBilgiSatir.Id,
                            KaynakCariTip = trfBilgiSatir.KaynakCariTip,
                            HedefCariTip = trfBilgiSatir.HedefCariTip,
                            IslemTuru = "Virman",
                            HedefBankaSubeId = hedefBankaSubeId,
                            KaynakBankaSubeId = kaynakBankaSubeId,
                        };

                        if (trfBilgiSatir.HedefCariTip == 5)
                        {
                            //Giris
                            drdVal.IslemTuru = "Girdi";
                        }

                        if (trfBilgiSatir.KaynakCariTip == 5)
                        {
                            //Cikis
                            drdVal.IslemTuru = "Çıktı";
                        }

                        VHareketleri.Add(drdVal);
                    }
                }

                #endregion

                // The payroll block runs only when MaasBanka returns a carry for this branch's
                // code; the returned carry is used only as that switch.
                frCari mstrSube = MaasBanka(con, Ayar.Subem.Kod);
                if (mstrSube != null)
                {
                    #region MAAS PERSONEL

                    // Payroll entitlements for the same bas..bit range.
                    List<frPersonelHakedis> phedList = ListPersonelHakedis(con, bas, bit, 0);

                    foreach (frPersonelHakedis refSrc in phedList)
                    {
                        // Only entries with a positive bank payment and a bank id are used. An
                        // entry whose person or bank carry does not load is skipped without a row.
                        if (refSrc.BankaOdeme > 0 && refSrc.BankaId > 0)
                        {
                            frCari person = CariBilgi(con, refSrc.CariId);
                            if (person != null)
                            {
                                frCari banka = CariBilgi(con, refSrc.BankaId);

                                if (banka != null)
                                {
                                    // Payroll rows are outgoing (IsGiris = false) but keep
                                    // FisTipiId VirmanHareket, so gunGider leaves them out.
                                    // KasaDetayCek finds them for bankaCikis by GelirGider "Gider"
                                    // and the "Personel Ödemesi -" prefix of Aciklama, so changing
                                    // that text drops them from the bank-out total. Their branch
                                    // ids stay at their defaults.
                                    KasaModel drdVal = new KasaModel()
                                    {
                                        Aciklama = "Personel Ödemesi -" + banka.Ad,
                                        FisTipiId = (int)KasaHareketTipi.VirmanHareket,
                                        IsGiris = false,
                                        OdemeTipiId = 0,
                                        KasaHareketId = 0,
                                        Tutar = refSrc.BankaOdeme,
                                        KaynakId = banka.Id,
                                        Hedef = person.Ad,
                                        Cari = banka.Ad,
                                        Tarih = refSrc.Tarih,
                                        GelirGider = "Gider",
                                        SafDeger = refSrc.BankaOdeme,
                                        Tip = "Gider",
                                        Id = refSrc.Id,
                                        KaynakCariTip = (int)CariTipi.Banka,
                                        HedefCariTip = (int)CariTipi.Personel,
                                        IslemTuru = "Çıktı",
                                    };
                                    VHareketleri.Add(drdVal);
                                }
                            }
                        }

                    }

                    #endregion

                }




                // Result order is own-branch transfers, then incoming transfers from other
                // branches, then payroll rows.
                return VHareketleri;

            }
            catch (Exception ex)
            {
                // Logs with the declaring type and method name. The empty list lets KasaDetayCek
                // continue with no transfer rows instead of failing.
                Log.Yzdb(con, ex, MethodInfo.GetCurrentMethod().DeclaringType.Name,
                    MethodInfo.GetCurrentMethod().Name);
                return new List<KasaModel>();
            }
        }



        /// <summary>
        /// Builds the report for the single day trh. All sources go into kdVal.KasaHareketleri
        /// first, then every total and detail list is a filter over that combined list restricted
        /// to the day's start and end. Returns null on any exception.
        /// </summary>
        public static KasaDetay KasaDetayCek(SqlConnection con, DateTime trh, int subeId)
        {
            try
            {
                KasaDetay kdVal = new KasaDetay();

                kdVal.Tarih = trh;
                kdVal.SubeId = subeId;

                // KasaHareketleri is the base list. Each later source keeps its own property and
                // is also appended here, so the sums below see every row.
                kdVal.KasaHareketleri = KasaHareketleri(con, Tarih.GunBasi(kdVal.Tarih), Tarih.GunSonu(kdVal.Tarih), 0, subeId);

                kdVal.VirmanHareketleri = VirmanHareketleri(con ,Tarih.GunBasi(kdVal.Tarih), Tarih.GunSonu(kdVal.Tarih),subeId);
                // Transfer rows are appended after the cash movements; the bank expense rows and
                // cheque rows that follow are appended the same way.
                kdVal.KasaHareketleri.AddRange(kdVal.VirmanHareketleri);

                kdVal.BankaMasraflari = BankaMasraflari(con, Tarih.GunBasi(kdVal.Tarih), Tarih.GunSonu(kdVal.Tarih), subeId);
                kdVal.KasaHareketleri.AddRange(kdVal.BankaMasraflari);

                // The cheque source takes no branch id. It is kept separately in CekOdemeleri for
                // the master-branch sum further down.
                kdVal.CekOdemeleri = CekOdemelerForKasa(con, Tarih.GunBasi(kdVal.Tarih), Tarih.GunSonu(kdVal.Tarih));
                kdVal.KasaHareketleri.AddRange(kdVal.CekOdemeleri);

                // Both POS steps append rows to KasaHareketleri and return the object, so they
                // must run here, before any sum. kkCirolarHesapla returns null when it fails; the
                // next total then throws and the outer catch returns null.
                kdVal = PosNakitHesapla(con, kdVal);

                kdVal = kkCirolarHesapla(con,kdVal);

                // Cash income is incoming rows in the day, except FisTipiId 99 and Tip "Banka".
                // This keeps the card POS rows (Tip "Banka") out and lets the POS cash row (Tip
                // "Nakit") in.
                kdVal.gunGelir = kdVal.KasaHareketleri.Where(u => u.IsGiris == true &&
                                                               u.Tarih >= Tarih.GunBasi(kdVal.Tarih) &&
                                                               u.Tarih <= Tarih.GunSonu(kdVal.Tarih) &&
                                                               u.FisTipiId != 99 && u.Tip != "Banka").Sum(u => u.Tutar);

                // Cash expense is outgoing rows that are not transfers. The negated comparisons
                // give the same inclusive day range as the other filters. Payroll rows drop out
                // because they carry VirmanHareket.
                kdVal.gunGider = kdVal.KasaHareketleri.Where(u => u.IsGiris == false &&
                                                                !(u.Tarih < Tarih.GunBasi(kdVal.Tarih)) &&
                                                                !(u.Tarih > Tarih.GunSonu(kdVal.Tarih)) && !(u.FisTipiId == (int)KasaHareketTipi.VirmanHareket))
                                                                .Sum(u => u.Tutar);

                // Masraf-type rows are then subtracted whatever their direction. Example: an
                // outgoing row of 100 plus an outgoing Masraf row of 30 sum to 130 above, and 130
                // - 30 leaves 100.
                kdVal.gunGider -= kdVal.KasaHareketleri.Where(u => u.FisTipiId == (int)KasaHareketTipi.Masraf &&
                                                                u.Tarih >= Tarih.GunBasi(kdVal.Tarih) &&
                                                                u.Tarih <= Tarih.GunSonu(kdVal.Tarih) ).Sum(u => u.Tutar);

                // Incoming FisTipiId 8 rows are added again. One that already passed the first
                // income filter is counted twice; a single such row of 50 raises gunGelir by 100.
                kdVal.gunGelir += kdVal.KasaHareketleri.Where(u => u.IsGiris == true &&
                                                               u.Tarih >= Tarih.GunBasi(kdVal.Tarih) &&
                                                               u.Tarih <= Tarih.GunSonu(kdVal.Tarih) &&
                                                               u.FisTipiId == 8).Sum(u => u.Tutar);




                // Outgoing FisTipiId 8 rows count as bank income.
                kdVal.bankaGiris += kdVal.KasaHareketleri.Where(u => u.IsGiris == false &&
                                                               u.Tarih >= Tarih.GunBasi(kdVal.Tarih) &&
                                                               u.Tarih <= Tarih.GunSonu(kdVal.Tarih) &&
                                                               u.FisTipiId == 8).Sum(u => u.Tutar);


                // The card POS rows built by kkCirolarHesapla (Cari "POS KASASI", Gelir, Tip
                // "Banka", incoming) are counted as bank income.
                kdVal.bankaGiris += kdVal.KasaHareketleri.Where(u => u.Cari == "POS KASASI" &&
                                                               u.Tarih >= Tarih.GunBasi(kdVal.Tarih) &&
                                                               u.Tarih <= Tarih.GunSonu(kdVal.Tarih) && u.GelirGider == "Gelir" && u.Tip == "Banka" && u.IsGiris == true).Sum(u => u.Tutar);



                // A transfer counts as bank income when its target is type 5 and the lookup in
                // VirmanHareketleri resolved the target to this branch id.
                kdVal.bankaGiris += kdVal.KasaHareketleri.Where(u => u.FisTipiId == (int)KasaHareketTipi.VirmanHareket &&
                                                               u.Tarih >= Tarih.GunBasi(kdVal.Tarih) &&
                                                               u.Tarih <= Tarih.GunSonu(kdVal.Tarih) &&
                                                               u.HedefCariTip == 5 &&
                                                               u.HedefBankaSubeId == subeId).Sum(u => u.Tutar);

                // Mirror of the rule above for the source side: such transfers count as bank out.
                kdVal.bankaCikis += kdVal.KasaHareketleri.Where(u => u.FisTipiId == (int)KasaHareketTipi.VirmanHareket &&
                                                               u.Tarih >= Tarih.GunBasi(kdVal.Tarih) &&
                                                               u.Tarih <= Tarih.GunSonu(kdVal.Tarih) &&
                                                               u.KaynakCariTip == 5 &&
                                                               u.KaynakBankaSubeId == subeId ).Sum(u => u.Tutar);

                // Masraf rows count as bank out whatever their IsGiris value, in line with their
                // removal from gunGider.
                kdVal.bankaCikis += kdVal.KasaHareketleri.Where(u => u.FisTipiId == (int)KasaHareketTipi.Masraf &&
                                                               u.Tarih >= Tarih.GunBasi(kdVal.Tarih) &&
                                                               u.Tarih <= Tarih.GunSonu(kdVal.Tarih) ).Sum(u => u.Tutar);

                // The same incoming type-8 rows added to gunGelir also count as bank out. An
                // amount of 50 therefore raises both cash income and bank out by 50.
                kdVal.bankaCikis += kdVal.KasaHareketleri.Where(u => u.IsGiris == true &&
                                                               u.Tarih >= Tarih.GunBasi(kdVal.Tarih) &&
                                                               u.Tarih <= Tarih.GunSonu(kdVal.Tarih) && u.FisTipiId == 8).Sum(u => u.Tutar);
               

                // Incoming FisTipiId 2 rows with a positive OdemeTipiId are taken out of cash
                // income, and the next step adds them to bank income. A 200 row thus moves from
                // the cash side to the bank side.
                kdVal.gunGelir = kdVal.gunGelir - kdVal.KasaHareketleri.Where(u => u.IsGiris == true &&
                                                               u.Tarih >= Tarih.GunBasi(kdVal.Tarih) &&
                                                               u.Tarih <= Tarih.GunSonu(kdVal.Tarih) && u.FisTipiId == 2 && u.OdemeTipiId > 0).Sum(u => u.Tutar);


                kdVal.bankaGiris = kdVal.bankaGiris + kdVal.KasaHareketleri.Where(u => u.IsGiris == true &&
                                                               u.Tarih >= Tarih.GunBasi(kdVal.Tarih) &&
                                                               u.Tarih <= Tarih.GunSonu(kdVal.Tarih) 
                                                               && u.FisTipiId == 2 && u.OdemeTipiId > 0).Sum(u => u.Tutar);


                // Payroll bank payments from VirmanHareketleri are found by GelirGider "Gider"
                // together with the Aciklama prefix set there.
                kdVal.bankaCikis = kdVal.bankaCikis + kdVal.KasaHareketleri.Where(u => u.IsGiris == false &&
                                                               u.Tarih >= Tarih.GunBasi(kdVal.Tarih) &&
                                                               u.Tarih <= Tarih.GunSonu(kdVal.Tarih) 
                                                               && u.FisTipiId == (int)KasaHareketTipi.VirmanHareket && u.GelirGider == "Gider"
                                                               && u.Aciklama.StartsWith("Personel Ödemesi -") ).Sum(u => u.Tutar);


                // Cheque payments for the day are added to bank out only on the master branch with
                // the cheque module on. They are read from CekOdemeleri, although the same rows
                // also sit in KasaHareketleri.
                if (Ayar.Subem.MasterSube && Modul.CekSenet)
                {
                    kdVal.bankaCikis = kdVal.bankaCikis + kdVal.CekOdemeleri.Where(u =>
                                                               u.Tarih >= Tarih.GunBasi(kdVal.Tarih) &&
                                                               u.Tarih <= Tarih.GunSonu(kdVal.Tarih)).Sum(u => u.Tutar);
                }



                #region GUNLUK GELIR GIDER MODALLER ICIN BILGILER

                // The detail lists reuse the filters of the sums above so the modals can show the
                // rows behind each total.
                kdVal.gunGelirHareketler = new List<KasaModel>();

                // Uses the same filter as the first gunGelir sum.
                List<KasaModel> vLstGelir1 = kdVal.KasaHareketleri.Where(u => u.IsGiris == true &&
                                                               u.Tarih >= Tarih.GunBasi(kdVal.Tarih) &&
                                                               u.Tarih <= Tarih.GunSonu(kdVal.Tarih) &&
                                                               u.FisTipiId != 99 && u.Tip != "Banka").ToList();

                // Uses the same filter as the type-8 addition. A row matching both filters appears
                // twice in gunGelirHareketler, just as it is summed twice.
                List<KasaModel> vLstGelir2 = kdVal.KasaHareketleri.Where(u => u.IsGiris == true &&
                                                               u.Tarih >= Tarih.GunBasi(kdVal.Tarih) &&
                                                               u.Tarih <= Tarih.GunSonu(kdVal.Tarih) && u.FisTipiId == 8).ToList();


                kdVal.gunGelirHareketler.AddRange(vLstGelir1);
                kdVal.gunGelirHareketler.AddRange(vLstGelir2);



                kdVal.gunGiderHareketler = new List<KasaModel>();

                // Uses the gunGider filter; the Masraf subtraction applied to the total has no
                // counterpart in this list.
                List<KasaModel> vLstGider1 = kdVal.KasaHareketleri.Where(u => u.IsGiris == false &&
                                                                u.Tarih >= Tarih.GunBasi(kdVal.Tarih) &&
                                                                u.Tarih <= Tarih.GunSonu(kdVal.Tarih) &&
                                                                u.FisTipiId != (int)KasaHareketTipi.VirmanHareket).ToList();

                kdVal.gunGiderHareketler.AddRange(vLstGider1);


                kdVal.bankaGirisHareketler = new List<KasaModel>();
                // Bank income rows, from the same three filters as the bankaGiris sums.
                List<KasaModel> vLstBGiris1 = kdVal.KasaHareketleri.Where(u => u.IsGiris == false &&
                                                               u.Tarih >= Tarih.GunBasi(kdVal.Tarih) &&
                                                               u.Tarih <= Tarih.GunSonu(kdVal.Tarih) &&
                                                               u.FisTipiId == 8).ToList();


                List<KasaModel> vLstBGiris2 = kdVal.KasaHareketleri.Where(u => u.Cari == "POS KASASI" &&
                                                               u.Tarih >= Tarih.GunBasi(kdVal.Tarih) &&
                                                               u.Tarih <= Tarih.GunSonu(kdVal.Tarih) && u.GelirGider == "Gelir" && u.Tip == "Banka" && u.IsGiris == true).ToList();


                // Unlike the bankaGiris sum, this filter checks only target type 5, not the
                // resolved branch id.
                List<KasaModel> vLstBGiris3 = kdVal.KasaHareketleri.Where(u => u.FisTipiId == (int)KasaHareketTipi.VirmanHareket &&
                                                               u.Tarih >= Tarih.GunBasi(kdVal.Tarih) &&
                                                               u.Tarih <= Tarih.GunSonu(kdVal.Tarih) &&
                                                               u.HedefCariTip == 5).ToList();


                kdVal.bankaGirisHareketler.AddRange(vLstBGiris1);
                kdVal.bankaGirisHareketler.AddRange(vLstBGiris2);
                kdVal.bankaGirisHareketler.AddRange(vLstBGiris3);


                kdVal.bankaCikisHareketler = new List<KasaModel>();
                // Checks only source type 5, without the branch id test used in the bankaCikis
                // sum.
                List<KasaModel> vLstBCikis1 = kdVal.KasaHareketleri.Where(u => u.FisTipiId == (int)KasaHareketTipi.VirmanHareket &&
                                                               u.Tarih >= Tarih.GunBasi(kdVal.Tarih) &&
                                                               u.Tarih <= Tarih.GunSonu(kdVal.Tarih) &&
                                                               u.KaynakCariTip == 5).ToList();


                List<KasaModel> vLstBCikis2 = kdVal.KasaHareketleri.Where(u => u.FisTipiId == (int)KasaHareketTipi.Masraf &&
                                                               u.Tarih >= Tarih.GunBasi(kdVal.Tarih) &&
                                                               u.Tarih <= Tarih.GunSonu(kdVal.Tarih) ).ToList();

                List<KasaModel> vLstBCikis3 = kdVal.KasaHareketleri.Where(u => u.IsGiris == true &&
                                                               u.Tarih >= Tarih.GunBasi(kdVal.Tarih) &&
                                                               u.Tarih <= Tarih.GunSonu(kdVal.Tarih) && u.FisTipiId == 8).ToList();

                // The bank-out list takes transfer, Masraf and type-8 rows; payroll and cheque
                // rows appear in none of these lists.
                kdVal.bankaCikisHareketler.AddRange(vLstBCikis1);
                kdVal.bankaCikisHareketler.AddRange(vLstBCikis2);
                kdVal.bankaCikisHareketler.AddRange(vLstBCikis3);



                #endregion


                #region DEVIR

                // Stores the day's four totals for this branch and date through EU.KasaDevir
                // before reading the carried-forward records below.
                frKasaDevir nKasaDevirr = new frKasaDevir()
                {
                    BankaGelir = kdVal.bankaGiris,
                    BankaGider = kdVal.bankaCikis,
                    NakitGelir = kdVal.gunGelir,
                    NakitGider = kdVal.gunGider,
                    SubeId = kdVal.SubeId,
                    Tarih = kdVal.Tarih
                };

                int PntrInfoz = EU.KasaDevir(con, nKasaDevirr, kdVal.Tarih);

                // All returned records are summed into cash and bank carry-forward amounts.
                List<frKasaDevir> kasaDevirs = ListKasaDevir(con, kdVal.Tarih, kdVal.SubeId);

                decimal totDevirGelirNakit = kasaDevirs.Sum(u => u.NakitGelir);
                decimal totDevirGiderNakit = kasaDevirs.Sum(u => u.NakitGider);

                decimal totDevirGelirBanka = kasaDevirs.Sum(u => u.BankaGelir);
                decimal totDevirGiderBanka = kasaDevirs.Sum(u => u.BankaGider);

                // Bank opening balance is the AB sum minus the AA sum, with the sign flipped when
                // the AA sum is negative. Example: AB 1000 and AA -200 give 1200, which becomes
                // -1200.
                List<frCari> bnkAcilis = BankaAcilisBakiyeTpl(con, kdVal.SubeId, Ayar.Subem.Kod);

                decimal banka_ab = bnkAcilis.Sum(u => u.AB);
                decimal banka_aa = bnkAcilis.Sum(u => u.AA);
                decimal banka_atop = banka_ab - banka_aa;

                if (banka_aa < 0)
                {
                    banka_atop = banka_atop * -1;
                }

                // Cash carry-forward is the net of the stored cash totals. Bank carry-forward adds
                // the opening balance to the net of the stored bank totals.
                kdVal.devir = totDevirGelirNakit - totDevirGiderNakit;
                kdVal.bankaDevir = (totDevirGelirBanka - totDevirGiderBanka) + banka_atop;

                #endregion

                #region BAKIYE
                // Closing balance = carry-forward + income - expense. Example: devir 500, gunGelir
                // 300, gunGider 100 give gunBakiye 700.
                kdVal.gunBakiye = kdVal.devir + kdVal.gunGelir - kdVal.gunGider;
                kdVal.bankaBakiye = kdVal.bankaDevir + kdVal.bankaGiris - kdVal.bankaCikis;
                #endregion

                return kdVal;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodInfo.GetCurrentMethod().DeclaringType.Name,
                              MethodInfo.GetCurrentMethod().Name);
                // Callers get null on any failure, including a null return from kkCirolarHesapla.
                return null;
            }
        }

        /// <summary>
        /// Sums the day's cash POS sales for kd.SubeId through RaporModel.SatisOdemeTipiToplam.
        /// When the total is positive it appends one incoming row dated kd.Tarih, so gunGelir in
        /// KasaDetayCek includes it. Its Tip "Nakit" keeps it out of the bank-income POS filter,
        /// which needs Tip "Banka". On error it logs and returns kd, which may hold no POS cash
        /// row.
        /// </summary>
        public static KasaDetay PosNakitHesapla(SqlConnection con, KasaDetay kd)
        {
            try
            {
                kd.posNakit = RaporModel.SatisOdemeTipiToplam(con, Tarih.GunBasi(kd.Tarih), Tarih.GunSonu(kd.Tarih), SatisOdemeTuru.Nakit, kd.SubeId, true, true);

                if (kd.posNakit > 0)
                {

                    // The row's SubeId comes from Ayar.SubeId, not kd.SubeId, and FisTipiId is not
                    // set.
                    KasaModel val = new KasaModel()
                    {
                        Tutar = kd.posNakit,
                        Aciklama = "Pos Satış Nakit Geliri",
                        SafDeger = kd.posNakit,
                        IsGiris = true,
                        Tarih = kd.Tarih,
                        SubeId = Ayar.SubeId,
                        IslemTuru = "Girdi",
                        Cari = "POS KASASI",
                        Hedef = "KASA",
                        GelirGider = "Gelir",
                        Tip = "Nakit"
                    };
                    kd.KasaHareketleri.Add(val);

                }

                return kd;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodInfo.GetCurrentMethod().DeclaringType.Name,
                              MethodInfo.GetCurrentMethod().Name);
                return kd;
            }
        }

        /// <summary>
        /// Reads the day's turnover per payment type for kd.SubeId and appends one incoming row per
        /// entry. Tip "Banka" and Cari "POS KASASI" make these rows count toward bankaGiris and
        /// keep them out of gunGelir. Hedef is the Ad of the carry loaded by the entry's CariId.
        /// </summary>
        public static KasaDetay kkCirolarHesapla(SqlConnection con, KasaDetay kd)
        {
            try
            {
                kd.kkCirolar = RaporModel.OdemeTipleriCirolar(con, Tarih.GunBasi(kd.Tarih), Tarih.GunSonu(kd.Tarih), kd.SubeId);

                if (kd.kkCirolar.Count > 0)
                {
                    foreach (rprCiroOdemeTipleri row in kd.kkCirolar)
                    {
                        // Aciklama is the payment type name followed by " Pos Satış Geliri".
                        KasaModel val = new KasaModel()
                        {
                            Tutar = row.Tutar,
                            Aciklama = row.OdemeTipi + " Pos Satış Geliri",
                            SafDeger = row.Tutar,
                            IsGiris = true,
                            Tarih = kd.Tarih,
                            SubeId = Ayar.SubeId,
                            IslemTuru = "Girdi",
                            Cari = "POS KASASI",
                            Hedef = CariBilgi(con, row.CariId).Ad,
                            GelirGider = "Gelir",
                            Tip = "Banka"
                        };
                        // Rows go into the shared list that KasaDetayCek sums afterwards.
                        kd.KasaHareketleri.Add(val);
                    }

                }
                return kd;
            }
            catch (Exception ex)
            {
                Log.Yzdb(con, ex, MethodInfo.GetCurrentMethod().DeclaringType.Name,
                              MethodInfo.GetCurrentMethod().Name);
                // Unlike PosNakitHesapla, a failure here returns null, and KasaDetayCek then fails
                // at its first total.
                return null;
            }
        }
    }

}
