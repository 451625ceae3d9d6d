/*
 * Builds a dated account statement for one account (cari) over a period and branch, returning
 * CariHareket rows with debit, credit and a running balance. The single method CariHareket gathers
 * invoice lines, sales slips, discounts, returns, cash movements, payroll accruals, transfers,
 * bank charges, cheques, credit sales and shipments through VT helpers on the same open
 * SqlConnection, appending them to one working list. An opening-balance row is computed first from
 * the account's stored balance figures. The working list is then walked in date order to
 * accumulate the balance and rewrite descriptions. Accounts of type 6 instead merge the statements
 * of their sub-accounts by calling the method recursively, and any exception is logged and turned
 * into an empty list.
 */
using Dapper;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using System.Reflection;
using System.Linq;
using System.Globalization;

namespace Lib
{
    public partial class VT
    {
        #region Print
        /// <summary>
        /// Returns the statement rows for cariId between bas and bit in branch subeId, ordered by
        /// Tarih and numbered through Sira. Which sources are queried depends on the account's Tip
        /// and on the Modul and Ayar switches. Rows collected in alisFatura only get their final
        /// Borc, Alacak and Bakiye in the Calculate region, so any new source must be appended
        /// before that region runs.
        /// </summary>
        public static List<CariHareket> CariHareket(SqlConnection con, int cariId, DateTime bas, DateTime bit, int subeId)
        {
            // Everything runs inside one try, so a failure in any helper query yields an empty
            // list after logging rather than a partial statement.
            try
            {
                // data collects the output rows (the opening row plus every settled entry), while
                // alisFatura is the working list that every source appends to before Calculate.
                List<CariHareket> data = new List<CariHareket>();
                // The end bound is replaced by Tarih.GunSonu(bit) before any query runs, so every
                // later call in this method, including the recursive calls for sub-accounts,
                // receives the adjusted end.
                bit = Tarih.GunSonu(bit);
                List<CariHareket> alisFatura = new List<CariHareket>();
                // Selects invoice lines of this account in this branch with positive price and
                // quantity, on invoices whose Sevk flag is 0; the inner join on frUrun drops lines
                // whose product row is missing. Only the FaturaId of each result is used below,
                // because the line data is re-read through FaturaDuzenle.
                string sqlStrAlis = @"select
                                    fd.Id as FaturaDetayId,
                                    fd.Parca,
                                    f.Tarih,
                                    fd.Miktar,
                                    fd.Fiyat,
                                    fd.BirimId,
                                    fd.UrunId,
                                    fd.Aciklama,
                                    fd.FaturaId,
                                    f.CariId,
                                    f.KdvDahil,
                                    f.SeriNo,
                                    f.SiraNo,
                                    f.Tip,
                                    fd.KdvOran as KdvOrani
                                    from frFaturaDetay fd
                                    inner join frFatura f on f.Id = fd.FaturaId
                                    inner join frUrun u on u.Id = fd.UrunId
                                    where CariId = @CariId
                                    and f.SubeId = @SubeId
                                    and f.Tarih between @Bas and @Bit
                                    and fd.Fiyat > 0
                                    and fd.Miktar > 0
                                    and f.Sevk = 0
                                    order by f.Tarih";
                // Both dates are sent as "yyyy-MM-dd HH:mm:ss" strings, and the between test in
                // the query includes both ends.
                var list = con.Query<CariHareket>(sqlStrAlis, new { CariId = cariId, SubeId = subeId, Bas = bas.ToString("yyyy-MM-dd HH:mm:ss"), Bit = bit.ToString("yyyy-MM-dd HH:mm:ss") }).ToList();
                foreach (var item in list)
                {
                    // An invoice is expanded only the first time one of its lines appears. All of
                    // its detail rows are added at once, so later query rows with the same
                    // FaturaId find a match and are skipped. With three lines on invoice 42, the
                    // first row adds three entries and the next two add nothing.
                    CariHareket cha = alisFatura.Where(u => u.FaturaId == item.FaturaId).FirstOrDefault();
                    if (cha == null)
                    {
                        // Entry values come from FaturaDuzenle's FaturaDetayList and Fatura header
                        // rather than from the query row, which is where KdvliTutar and the
                        // per-line KdvDahil come from.
                        FaturaDetayDuzen fdd = FaturaDuzenle(con, item.FaturaId);
                        foreach (frFaturaDetay fd in fdd.FaturaDetayList)
                        {
                            CariHareket newCha = new CariHareket()
                            {
                                FaturaId = item.FaturaId,
                                FaturaDetayId = fd.Id,
                                Parca = fd.Parca,
                                Tarih = fdd.Fatura.Tarih,
                                Miktar = fd.Miktar,
                                Fiyat = fd.Fiyat,
                                BirimId = fd.BirimId,
                                UrunId = fd.UrunId,
                                CariId = fdd.Fatura.CariId,
                                KdvDahil = fd.KdvDahil,
                                SeriNo = fdd.Fatura.SeriNo,
                                SiraNo = fdd.Fatura.SiraNo,
                                Tip = fdd.Fatura.Tip,
                                KdvOrani = fd.KdvOran,
                                KdvliTutar = fd.KdvliTutar,
                                Aciklama = fd.Aciklama,
                            };
                            alisFatura.Add(newCha);
                        }
                    }
                }
               
                // Reads the account together with its balance figures as of one minute before the
                // start of bas's day, counted from Ayar.IlkFis. Bakiye, AB and AA on this object
                // seed the opening balance below.
                frCari Cari = CariBilgiBakiyeli(con, cariId, Ayar.IlkFis, Tarih.GunBasi(bas).AddMinutes(-1));
                // The same lookup is attempted up to four times in total while it keeps returning
                // null. Only if every attempt fails does the method return an empty statement.
                if (Cari == null)
                {
                    Cari = CariBilgiBakiyeli(con, cariId, Ayar.IlkFis, Tarih.GunBasi(bas).AddMinutes(-1));
                    if (Cari == null)
                    { 
                        Cari = CariBilgiBakiyeli(con, cariId, Ayar.IlkFis, Tarih.GunBasi(bas).AddMinutes(-1)); 
                        if (Cari == null) 
                        {
                            Cari = CariBilgiBakiyeli(con, cariId, Ayar.IlkFis, Tarih.GunBasi(bas).AddMinutes(-1));
                        }
                    }
                }
                if (Cari == null)
                {
                    return new List<CariHareket>();
                }
                #region Virman
                // For a type 7 account with branches enabled, the invoice query is repeated with
                // CariId and SubeId swapped, so it reads invoices recorded with subeId as the
                // account and cariId as the branch. Invoices already expanded by the first query
                // are skipped by the same FaturaId check.
                if (Modul.Sube)
                {
                    if (Cari.Tip == 7)
                    {
                        string sqlStrAlis2 = @"select
                                    fd.Id as FaturaDetayId,
                                    fd.Parca,
                                    f.Tarih,
                                    fd.Miktar,
                                    fd.Fiyat,
                                    fd.BirimId,
                                    fd.UrunId,
                                    fd.Aciklama,
                                    fd.FaturaId,
                                    f.CariId,
                                    f.KdvDahil,
                                    f.SeriNo,
                                    f.SiraNo,
                                    f.Tip,
                                    fd.KdvOran as KdvOrani
                                    from frFaturaDetay fd
                                    inner join frFatura f on f.Id = fd.FaturaId
                                    inner join frUrun u on u.Id = fd.UrunId
                                    where CariId = @CariId
                                    and f.SubeId = @SubeId
                                    and f.Tarih between @Bas and @Bit
                                    and fd.Fiyat > 0
                                    and fd.Miktar > 0
                                    and f.Sevk = 0
                                    order by f.Tarih";
                        var list2 = con.Query<CariHareket>(sqlStrAlis2, new { CariId = subeId, SubeId = cariId, Bas = bas.ToString("yyyy-MM-dd HH:mm:ss"), Bit = bit.ToString("yyyy-MM-dd HH:mm:ss") }).ToList();
                        foreach (var item in list2)
                        {
                            CariHareket cha = alisFatura.Where(u => u.FaturaId == item.FaturaId).FirstOrDefault();
                            if (cha == null)
                            {
                                FaturaDetayDuzen fdd = FaturaDuzenle(con, item.FaturaId);
                                foreach (frFaturaDetay fd in fdd.FaturaDetayList)
                                {
                                    // Iade = true routes these lines to the return branch of
                                    // Calculate, where Tip is inverted whenever the invoice's
                                    // CariId differs from cariId.
                                    CariHareket newCha = new CariHareket()
                                    {
                                        FaturaId = item.FaturaId,
                                        FaturaDetayId = fd.Id,
                                        Parca = fd.Parca,
                                        Tarih = fdd.Fatura.Tarih,
                                        Miktar = fd.Miktar,
                                        Fiyat = fd.Fiyat,
                                        BirimId = fd.BirimId,
                                        UrunId = fd.UrunId,
                                        CariId = fdd.Fatura.CariId,
                                        KdvDahil = fd.KdvDahil,
                                        SeriNo = fdd.Fatura.SeriNo,
                                        SiraNo = fdd.Fatura.SiraNo,
                                        Tip = fdd.Fatura.Tip,
                                        KdvOrani = fd.KdvOran,
                                        KdvliTutar = fd.KdvliTutar,
                                        Aciklama = fd.Aciklama,
                                        Iade = true
                                    };
                                    alisFatura.Add(newCha);
                                }
                            }
                        }
                    }
                }
                #endregion Virman
                // bakiye is the running balance carried through the whole statement.
                // cariBakiyeBorc and cariBakiyeAlacak hold the stored balance split by sign, so it
                // can be shown on the matching side of the opening row.
                decimal bakiye = 0;
                decimal cariBakiyeBorc = 0, cariBakiyeAlacak = 0;

                bool ahb = false;
                // When the period starts after the first slip date, the stored Bakiye seeds the
                // balance. A negative value goes to the credit side and a positive one to the
                // debit side. Any nonzero value sets ahb, so AB and AA are not added on top.
                if (bas > Ayar.IlkFis)
                {
                    if (Cari.Bakiye != 0)
                    {
                        ahb = true;
                    }
                    if (Cari.Bakiye < 0)
                    {
                        bakiye = Cari.Bakiye;
                        cariBakiyeAlacak = Cari.Bakiye;
                    }
                    if (Cari.Bakiye > 0)
                    {
                        bakiye = Cari.Bakiye;
                        cariBakiyeBorc = Cari.Bakiye;
                    }
                }
                // Without a stored balance, or when bas is not after Ayar.IlkFis, the opening is
                // AB minus AA. For example, AB 500 and AA 200 give +300, and AB 200 with AA 500
                // gives -300. Both branches amount to bakiye += AB - AA.
                if (!ahb)
                {
                    if (Cari.AB >= Cari.AA)
                    {
                        bakiye += (Cari.AB - Cari.AA);
                    }
                    else
                    {
                        bakiye -= (Cari.AA - Cari.AB);
                    }
                }

                // The opening row is emitted only for a nonzero balance. Its Borc and Alacak
                // combine AB and AA with the signed stored balance, and its date is whichever of
                // bas and Ayar.IlkFis is later. Example: Bakiye -150 with AA 40 gives Alacak -110
                // and Bakiye -150.
                if (bakiye != 0)
                {
                    CariHareket ha = new CariHareket()
                    {
                        Aciklama = "Açılış Bakiyesi",
                        Borc = Cari.AB + cariBakiyeBorc,
                        Alacak = Cari.AA + cariBakiyeAlacak,
                        Bakiye = bakiye,
                        Tarih = bas > Ayar.IlkFis ? bas : Ayar.IlkFis,
                    };
                    data.Add(ha);
                }

                // Sales slips are kept unless any of their payments has OdemeTipiId 99; such slips
                // are left out of the statement entirely. Returned slips come from the same helper
                // with the last argument true, and discounts are appended unchanged.
                List<CariHareket> fisler = new List<CariHareket>();
                List<CariHareket> fislerTmp = SatisFisler(con, cariId, bas, bit, subeId, false);
                foreach (CariHareket itm in fislerTmp)
                {
                    var result = OdemeBilgi(con, itm.FisNo, subeId).Where(u => u.OdemeTipiId == 99).ToList();
                    if (result.Count > 0)
                    {
                        continue;
                    }
                    fisler.Add(itm);
                }
                alisFatura.AddRange(fisler);

                List<CariHareket> iskontolar = SatisFisIskontolar(con, cariId, bas, bit, subeId);
                alisFatura.AddRange(iskontolar);

                List<CariHareket> iadeler = SatisFisler(con, cariId, bas, bit, subeId, true);
                alisFatura.AddRange(iadeler);

                // Each cash movement becomes a KasaHareketTipi 2 row. An incoming payment
                // (IsGiris) is a credit and an outgoing one a debit, with the description prefixed
                // by "Tahsilat " or "Ödeme ". In Calculate, tipi 2 rows take the simple branch,
                // which adds Borc when it is positive and otherwise subtracts Alacak.
                List<KasaModel> kasaHareket = KasaHareketleri(con, bas, bit, Cari.Id, subeId);
                foreach (KasaModel m in kasaHareket)
                {
                    CariHareket cha = new CariHareket()
                    {
                        Tarih = m.Tarih,
                        Tutar = m.Tutar,
                        KasaHareketTipi = 2,
                        Miktar = m.Tutar,
                        IsGiris = m.IsGiris,

                        Borc = m.IsGiris ? 0 : m.Tutar,
                        Alacak = m.IsGiris ? m.Tutar : 0,
                        Aciklama = m.Aciklama == "" ? m.IsGiris ? "Tahsilat " : "Ödeme " : (m.IsGiris ? "Tahsilat " : "Ödeme ") + m.Aciklama,
                        UrunAdi = "",
                        KasaHareketId = m.KasaHareketId,
                    };
                    // UrunAdi mirrors the description for these rows, since Calculate does not
                    // rebuild text for tipi 2.
                    cha.UrunAdi = cha.Aciklama;
                    alisFatura.Add(cha);
                }

                // Type 8 accounts receive payroll rows. Each accrual above zero becomes a credit
                // with tipi 12. Each bank payment that has a bank account id becomes a debit with
                // tipi 13, described with that bank account's Ad. A bank payment whose bank
                // account cannot be found is dropped.
                if (Cari.Tip == 8)
                {
                    List<frPersonelHakedis> phl = ListPersonelHakedis(con, bas, bit, Cari.Id);
                    foreach (frPersonelHakedis ph in phl)
                    {
                        // AyId is used as a 1-based month index into the current UI culture's
                        // MonthNames, which has 13 entries. AyId 1 therefore gives the first
                        // month, and a value outside 1..13 throws and ends in the catch.
                        string month = CultureInfo.CurrentUICulture.DateTimeFormat.MonthNames[ph.AyId - 1];
                        if (ph.Tahakkuk > 0)
                        {
                            CariHareket cha = new CariHareket()
                            {
                                Tarih = ph.Tarih,
                                Aciklama = ph.Tarih.ToString("yyyy") + "-" + month + " MAAŞ",
                                Tutar = ph.Tahakkuk,
                                Alacak = ph.Tahakkuk,
                                KasaHareketTipi = 12,
                            };
                            alisFatura.Add(cha);
                        }
                        if (ph.BankaOdeme > 0 && ph.BankaId > 0)
                        {
                            frCari c = VT.CariBilgi(con, ph.BankaId);
                            if (c != null)
                            {
                                CariHareket cha = new CariHareket()
                                {
                                    Tarih = ph.Tarih,
                                    Aciklama = ph.Tarih.ToString("yyyy") + "-" + month + " MAAŞ ÖDEMESİ " + c.Ad,
                                    Tutar = ph.BankaOdeme,
                                    Borc = ph.BankaOdeme,
                                    KasaHareketTipi = 13,
                                };
                                alisFatura.Add(cha);
                            }
                        }
                    }
                }

                // Type 5 accounts whose SubeKodu equals this branch's code get their slip
                // collections as debit rows with tipi 15. The query uses Ayar.SubeId rather than
                // the subeId argument.
                if (Cari.Tip == 5)
                {
                    if (Cari.SubeKodu != "")
                    {
                        if (Cari.SubeKodu == Ayar.Subem.Kod)
                        {
                            List<frOdeme> odm = ListOdeme(con, bas, bit, Ayar.SubeId, Cari.Id);
                            foreach (frOdeme item in odm)
                            {
                                CariHareket cha = new CariHareket()
                                {
                                    Tarih = item.Tarih,
                                    Tutar = item.Tutar,
                                    Aciklama = item.FisNo + " fiş tahsilatı",
                                    Borc = item.Tutar,
                                    Alacak = 0,
                                    KasaHareketTipi = 15,
                                };
                                alisFatura.Add(cha);
                            }
                        }
                    }
                }

                #region Virman
                // With branches enabled, a type 7 account that matches one of the other branches
                // from ListSube gets transfers from CariVirmanHareketleriGG with flag false as
                // debits. Every account then gets the transfers returned with flag true as
                // credits. Both kinds use tipi 16.
                if (Modul.Sube)
                {
                    if (Cari.Tip == 7)
                    {
                        List<frCari> cl = ListSube(con);
                        foreach (frCari cr in cl)
                        {
                            // Only the list entry whose Id equals the account's Id, and which is
                            // not Ayar.SubeId, triggers the query.
                            if (cr.Id != Ayar.SubeId)
                            {
                                if (Cari.Id == cr.Id)
                                {
                                    List<frBankaHareket> bhKG = CariVirmanHareketleriGG(con, bas, bit, Ayar.SubeId, cr.Id, false);
                                    foreach (frBankaHareket t in bhKG)
                                    {
                                        CariHareket cha = new CariHareket()
                                        {
                                            Tarih = t.Tarih,
                                            Tutar = t.Tutar,
                                            Aciklama = t.Kaynak + " / " + t.Hedef + " banka virman",
                                            Borc = t.Tutar,
                                            Alacak = 0,
                                            KasaHareketTipi = 16,
                                        };
                                        alisFatura.Add(cha);
                                    }
                                }
                            }
                        }
                    }
                    if (Modul.Sube)
                    {
                        List<frBankaHareket> bhKG = CariVirmanHareketleriGG(con, bas, bit, Ayar.SubeId, Cari.Id, true);
                        foreach (frBankaHareket t in bhKG)
                        {
                            CariHareket cha = new CariHareket()
                            {
                                Tarih = t.Tarih,
                                Tutar = t.Tutar,
                                Aciklama = t.Kaynak + " / " + t.Hedef + " banka virman",
                                Borc = 0,
                                Alacak = t.Tutar,
                                KasaHareketTipi = 16,
                            };
                            alisFatura.Add(cha);
                        }
                    }

                }
                // Transfers involving the account in this branch become "Virman - " rows: a debit
                // when the account is the target, a credit when it is the source. KasaHareketId 99
                // sends them to the simple branch of Calculate, which counts only Borc when it is
                // positive. A transfer with the account on both sides therefore adds its amount
                // once.
                List<frBankaHareket> bh = CariVirmanHareketleri(con, bas, bit, Cari.Id, subeId);
                foreach (frBankaHareket t in bh)
                {
                    // When a target is given and it is a type 5 account, its name is prefixed to
                    // the transfer description. This changes the frBankaHareket object itself
                    // before its text is copied.
                    if (t.HedefBankaKodu != "")
                    {
                        if (t.HedefId > 0)
                        {
                            frCari fc = CariBilgi(con, t.HedefId);
                            if (fc != null)
                            {
                                if (fc.Tip == 5)
                                {
                                    t.Aciklama = fc.Ad + " / " + t.Aciklama;
                                }
                            }
                        }
                    }
                    CariHareket cha = new CariHareket()
                    {
                        Tarih = t.Tarih,
                        Tutar = t.Tutar,
                        Aciklama = "Virman - " + t.Aciklama,
                        Borc = t.HedefId == Cari.Id ? t.Tutar : 0,
                        Alacak = t.KaynakId == Cari.Id ? t.Tutar : 0,
                        KasaHareketId = 99,
                    };
                    // When the account is both source and target, the second assignment wins and
                    // IsGiris ends up false.
                    if (t.KaynakId == Cari.Id) cha.IsGiris = true;
                    if (t.HedefId == Cari.Id) cha.IsGiris = false;
                    alisFatura.Add(cha);
                }

                // For type 7 accounts, transfers are also read with the branch and account
                // arguments swapped, and the sides are judged from subeId. The branch as target
                // gives a credit and as source a debit, the reverse of the previous loop's
                // perspective.
                if (Modul.Sube)
                {
                    if (Cari.Tip == 7)
                    {
                        List<frBankaHareket> bhGelen = CariVirmanHareketleri(con, bas, bit, subeId, Cari.Id);
                        foreach (frBankaHareket t in bhGelen)
                        {
                            CariHareket cha = new CariHareket()
                            {
                                Tarih = t.Tarih,
                                Tutar = t.Tutar,
                                Aciklama = "Virman - " + t.Aciklama,
                                Alacak = t.HedefId == subeId ? t.Tutar : 0,
                                Borc = t.KaynakId == subeId ? t.Tutar : 0,
                                KasaHareketId = 99,
                            };
                            if (t.KaynakId == subeId) cha.IsGiris = false;
                            if (t.HedefId == subeId) cha.IsGiris = true;
                            alisFatura.Add(cha);
                        }
                    }
                }
                // Type 5 accounts also get bank charges as credits with tipi 14. In the master
                // branch with the cheque module on, they also get cheques paid from this account
                // as credits with tipi 11.
                if (Cari.Tip == 5)
                {
                    List<frBankaHareket> bhMasraflar = BankaMasrafHareketler(con, bas, bit, Cari.Id,subeId);
                    foreach (frBankaHareket t in bhMasraflar)
                    {
                        CariHareket cha = new CariHareket()
                        {
                            Tarih = t.Tarih,
                            Tutar = t.Tutar,
                            Aciklama = "Masraf - " + t.Aciklama,
                            Borc = 0,
                            Alacak = t.Tutar,
                            KasaHareketId = 99,
                            KasaHareketTipi = 14,
                            IsGiris = false,
                        };
                        alisFatura.Add(cha);
                    }

                    if (Ayar.Subem.MasterSube)
                    {
                        if (Modul.CekSenet)
                        {
                            List<CekOdenenForBanka> c = VerilenCekForBankaOdeme(con, Cari.Id, bas, bit);
                            foreach (CekOdenenForBanka t in c)
                            {
                                CariHareket cha = new CariHareket()
                                {
                                    Tarih = t.Tarih,
                                    Tutar = t.Tutar,
                                    Aciklama = t.Numara + " numaralı çek ödemesi",
                                    Borc = 0,
                                    Alacak = t.Tutar,
                                    KasaHareketTipi = 11,
                                    IsGiris = false,
                                };
                                alisFatura.Add(cha);
                            }
                        }
                    }
                }
                #endregion Virman
                #region Virman Cari Relteriyle
                // Incoming transfers from CariVirmanHareketleriGelen become debit-only rows with
                // KasaHareketId 99, so Calculate adds their amount to the balance.
                if (Modul.Sube)
                {
                    List<frBankaHareket> bhGelenCari = CariVirmanHareketleriGelen(con, bas, bit, Cari.Id, subeId);
                    foreach (frBankaHareket t in bhGelenCari)
                    {
                        CariHareket cha = new CariHareket()
                        {
                            Tarih = t.Tarih,
                            Tutar = t.Tutar,
                            Aciklama = "Virman - " + t.Aciklama,
                            Borc = t.Tutar,
                            KasaHareketId = 99,
                        };
                        alisFatura.Add(cha);
                    }
                }
                #endregion Virman
                #region Çek
                // Cheque rows come back already shaped as CariHareket and are appended unchanged.
                // How Calculate treats them depends on the KasaHareketTipi and KasaHareketId the
                // helper sets.
                if (Ayar.Subem.MasterSube)
                {
                    if (Modul.CekSenet)
                    {
                        var cekList = ListCekForEkstre(con, Cari.Id, bas, bit, subeId);
                        alisFatura.AddRange(cekList);
                    }
                }
                #endregion Çek
                #region Satis Faturasi
                // Credit sales slips get " nolu satış fişi" appended to their description, and
                // their Tutar becomes the debit with the credit cleared, before Calculate sees
                // them.
                List<CariHareket> list3 = ListeleCariFisVeresiye(con, Cari.Id, bas, bit);
                foreach (CariHareket u in list3)
                {
                    u.Aciklama += " nolu satış fişi";
                    u.Alacak = 0;
                    u.Borc = u.Tutar;
                }
                alisFatura.AddRange(list3);
                #endregion Satis Faturasi
                #region Personele Kesilen Cek     
                // A type 6 account has no statement of its own. For each account whose UstCari is
                // this account, the whole method runs recursively, and descriptions are prefixed
                // with the sub-account's Ad. The merged rows get a fresh running balance starting
                // at 0. The early return discards the opening row and everything gathered above
                // for the parent itself.
                if (Cari.Tip == 6)
                {
                    List<CariHareket> d = new List<CariHareket>();
                    decimal bkyy = 0;
                    // Only direct children are queried here; a child that is itself type 6 merges
                    // its own children in its recursive call.
                    List<frCari> c = ListCariForTip(con, true, true, true, false, false, false, false, true).Where(u => u.UstCari == Cari.Id).ToList();
                    foreach (frCari item in c)
                    {
                        // Each recursive call applies its own opening balance and filters. Its
                        // opening row, if any, is part of altList and so enters the merged balance
                        // below.
                        var altList = CariHareket(con, item.Id, bas, bit, subeId).OrderBy(u => u.Tarih).ToList();
                        foreach (CariHareket ch in altList)
                        {
                            ch.Aciklama = item.Ad + " - " + ch.Aciklama;
                        }
                        d.AddRange(altList);
                    }
                    bkyy = 0;
                    var list2 = d.OrderBy(u => u.Tarih).ToList();
                    // The merged balance overwrites each child's Bakiye. For example, a row with
                    // Borc 100 followed by one with Alacak 30 gives Bakiye 100, then 70. OrderBy
                    // is stable, so the return below produces the same order the balance was
                    // computed in.
                    foreach (CariHareket h in list2)
                    {
                        bkyy -= h.Alacak;
                        bkyy += h.Borc;
                        h.Bakiye = bkyy;
                    }
                    return d.OrderBy(u => u.Tarih).ToList();
                }
                #endregion Personele Kesilen Cek
                #region Şube Sevkiyat
                if (Modul.Sevkiyat)
                {
                    if (Cari.Tip != 6)
                    {
                        // Shipment rows are added only when Miktar or Alacak is positive.
                        List<CariHareket> list4 = SevkHareketleri(con, bas, bit, Cari.Id);
                        foreach (CariHareket u in list4)
                        {
                            if (u.Miktar > 0 || u.Alacak > 0)
                            {
                                alisFatura.Add(u);
                            }
                        }
                    }
                    else
                    {
                        List<frCari> c = ListCari(con, 4, 1).Where(u => u.UstCari == Cari.Id).ToList();
                        foreach (frCari ccc in c)
                        {
                            List<CariHareket> list4 = SevkHareketleri(con, bas, bit, ccc.Id);
                            foreach (CariHareket u in list4)
                            {
                                if (u.Miktar > 0 || u.Alacak > 0)
                                {
                                    u.AltCari = ccc.Ad;
                                    alisFatura.Add(u);
                                }
                            }
                        }
                    }
                }
                #endregion Şube Sevkiyat
                int sira = 1;
                #region Calculate

                if (alisFatura.Count > 0)
                {
                    // Rows are processed in ascending Tarih. OrderBy is stable, so rows sharing a
                    // timestamp keep the order in which they were appended above, and that order
                    // decides the intermediate Bakiye values.
                    foreach (CariHareket item in alisFatura.OrderBy(u => u.Tarih))
                    {
                        // Tipi 11 to 17 rows already carry their final Borc and Alacak. They only
                        // move the balance by Borc minus Alacak and get empty UrunAdi and Birim.
                        // These checks come first, so such a row is handled here even if its
                        // KasaHareketId is 99.
                        if (item.KasaHareketTipi == 11)
                        {
                            item.Borc = item.Borc;
                            item.Alacak = item.Alacak;
                            bakiye -= item.Alacak;
                            bakiye += item.Borc;
                            item.UrunAdi = "";
                            item.Birim = "";
                            item.Aciklama = item.Aciklama;
                            item.Bakiye = bakiye;
                            data.Add(item);
                        }
                        else if (item.KasaHareketTipi == 12)
                        {
                            item.Borc = item.Borc;
                            item.Alacak = item.Alacak;
                            bakiye -= item.Alacak;
                            bakiye += item.Borc;
                            item.UrunAdi = "";
                            item.Birim = "";
                            item.Aciklama = item.Aciklama;
                            item.Bakiye = bakiye;
                            data.Add(item);

                        }
                        else if (item.KasaHareketTipi == 13)
                        {
                            item.Borc = item.Borc;
                            item.Alacak = item.Alacak;
                            bakiye -= item.Alacak;
                            bakiye += item.Borc;
                            item.UrunAdi = "";
                            item.Birim = "";
                            item.Aciklama = item.Aciklama;
                            item.Bakiye = bakiye;
                            data.Add(item);
                        }
                        else if (item.KasaHareketTipi == 14)
                        {
                            bakiye -= item.Alacak;
                            bakiye += item.Borc;
                            item.UrunAdi = "";
                            item.Birim = "";
                            item.Bakiye = bakiye;
                            data.Add(item);
                        }
                        else if (item.KasaHareketTipi == 15)
                        {
                            bakiye -= item.Alacak;
                            bakiye += item.Borc;
                            item.UrunAdi = "";
                            item.Birim = "";
                            item.Bakiye = bakiye;
                            data.Add(item);
                        }
                        else if (item.KasaHareketTipi == 16)
                        {
                            bakiye -= item.Alacak;
                            bakiye += item.Borc;
                            item.UrunAdi = "";
                            item.Birim = "";
                            item.Bakiye = bakiye;
                            data.Add(item);
                        }
                        else if (item.KasaHareketTipi == 17)
                        {
                            bakiye -= item.Alacak;
                            bakiye += item.Borc;
                            item.UrunAdi = "";
                            item.Birim = "";
                            item.Bakiye = bakiye;
                            data.Add(item);
                        }
                        else
                        {
                            // Rows that are neither cash (tipi 2) nor marked with KasaHareketId 99
                            // are valued from their line data, and their description is rebuilt
                            // from product, unit and quantity.
                            if (item.KasaHareketTipi != 2 && item.KasaHareketId != 99)
                            {
                                if (item.Iade == false)
                                {
                                    // The amount is KdvliTutar when that is positive. Otherwise it
                                    // is Miktar times Fiyat, raised by KdvOrani percent when
                                    // prices exclude tax. Example: 3 × 10 at 18 percent, tax not
                                    // included, gives 30 × 1.18 = 35.4.
                                    decimal eskiTutar = 0;
                                    if (item.KdvliTutar > 0)
                                    {
                                        eskiTutar = item.KdvliTutar;
                                    }
                                    else
                                    {
                                        eskiTutar = item.Miktar * item.Fiyat;
                                        if (item.KdvDahil == false)
                                        {
                                            decimal ker = Convert.ToDecimal(item.KdvOrani);
                                            decimal kar = 1 + ker / 100;
                                            eskiTutar = eskiTutar * kar;
                                        }
                                    }

                                    // Tip 1 records the amount as a credit and lowers the balance,
                                    // while other types raise it. Two exceptions apply: a
                                    // zero-valued row with a positive Alacak keeps that credit,
                                    // and a row with both sides positive keeps both and moves the
                                    // balance by their difference.
                                    if (item.Tip == 1)
                                    {
                                        item.Borc = 0;
                                        item.Alacak = eskiTutar;
                                        bakiye -= eskiTutar; // cari borç
                                    }
                                    else
                                    {
                                        if (eskiTutar == 0 && item.Alacak > 0)
                                        {
                                            item.Borc = 0;
                                            bakiye -= item.Alacak;
                                        }
                                        else
                                        {
                                            if (item.Borc > 0 && item.Alacak > 0)
                                            {
                                                bakiye -= item.Alacak;
                                                bakiye += item.Borc;
                                            }
                                            else
                                            {
                                                item.Alacak = 0;
                                                item.Borc = eskiTutar;
                                                bakiye += eskiTutar; // cari alacak
                                            }
                                        }
                                    }
                                }
                                else // İADE YAPILAN CARI
                                {
                                    decimal eskiTutar = 0;
                                    if (item.KdvliTutar > 0)
                                    {
                                        eskiTutar = item.KdvliTutar;
                                    }
                                    else
                                    {
                                        eskiTutar = item.Miktar * item.Fiyat;
                                        if (item.KdvDahil == false)
                                        {
                                            decimal ker = Convert.ToDecimal(item.KdvOrani);
                                            decimal kar = 1 + ker / 100;
                                            eskiTutar = eskiTutar * kar;
                                        }
                                    }

                                    // Return lines whose invoice belongs to another account have
                                    // their Tip inverted, so 1 becomes 2 and any other value
                                    // becomes 1, which puts the amount on the opposite side. After
                                    // that, Tip 1 is a credit and anything else a debit.
                                    if (item.CariId != cariId)
                                    {
                                        item.Tip = item.Tip == 1 ? 2 : 1;
                                    }

                                    if (item.Tip == 1)
                                    {
                                        item.Borc = 0;
                                        item.Alacak = eskiTutar;
                                        bakiye -= eskiTutar; // cari borç
                                    }
                                    else
                                    {
                                        item.Alacak = 0;
                                        item.Borc = eskiTutar;
                                        bakiye += eskiTutar; // cari alacak
                                    }
                                }

                                // UrunBilgi and BirimBilgi are queried once per valued row with a
                                // positive id. The original Aciklama is appended to UrunAdi here,
                                // before Aciklama is cleared below, so this order must stay.
                                item.UrunAdi = item.UrunId > 0 ? VT.UrunBilgi(con, item.UrunId).UrunAdi : "";
                                if (string.IsNullOrEmpty(item.Aciklama) == false)
                                {
                                    item.UrunAdi += " - " + item.Aciklama;
                                }

                                item.Birim = item.BirimId > 0 ? VT.BirimBilgi(con, item.BirimId).Birim : "";
                                item.Aciklama = "";
                                if (item.Parca > 0)
                                {
                                    item.Aciklama = item.Aciklama + item.Parca.ToString() + " Parça ";
                                }
                                // For return rows the "Giriş - " prefix replaces, rather than
                                // follows, any parça text just built.
                                if (item.Iade == true)
                                {
                                    item.Aciklama = "Giriş - ";
                                }

                                // The quantity is formatted with the current culture's "n2" and
                                // ",00" is stripped, so with a comma decimal separator 5 shows as
                                // "5" and 5.5 as "5,50". A row with zero quantity ends up
                                // described only as "Tahsilat".
                                item.Aciklama = item.Aciklama + item.Miktar.ToString("n2").Replace(",00", "") + " " + item.Birim + " " + item.UrunAdi;
                                if (item.Miktar == 0)
                                {
                                    item.Aciklama = "Tahsilat" ;
                                }

                                item.Bakiye = bakiye;
                            }
                            else
                            {
                                // Cash rows and KasaHareketId 99 rows move the balance by one side
                                // only: Borc when it is positive, otherwise minus Alacak.
                                if (item.Borc > 0)
                                {
                                    bakiye += item.Borc;
                                }
                                else
                                {
                                    bakiye -= item.Alacak;
                                }
                                item.Bakiye = bakiye;
                            }
                            data.Add(item);
                        }
                    }
                }
                #endregion Calculate
                // Sira numbers the rows 1, 2, 3 and so on in date order. The return then sorts the
                // same list again with a stable sort, so the numbers run in sequence in the
                // returned list.
                sira = 1;
                foreach (CariHareket u in data.OrderBy(u => u.Tarih).ToList())
                {
                    u.Sira = sira;
                    sira++;
                }
                return data.OrderBy(u => u.Tarih).ToList();
            }
            catch (Exception ex)
            {
                // The failure is logged with this class and method name. The caller receives the
                // same empty list it gets when nothing was found.
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return new List<CariHareket>();
            }
        }
        #endregion Print
    }
}
