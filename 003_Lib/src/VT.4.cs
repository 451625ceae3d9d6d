/*
 * Builds an account statement for one account and branch over a date range, and looks up a
 * product's last purchase price. CariHareketTumu collects raw rows from many sources into one
 * working list: invoices, sales and return slips, cash, salary, transfers, expenses, cheques,
 * credit slips and shipments. It then walks that list in date order to set each row's debit,
 * credit and running balance, starting from the account's opening balance. Which sources are read
 * depends on the account's Tip and on the static Modul and Ayar settings. Every query shares the
 * caller's SqlConnection. SonAlisBul reads the last row of a stored procedure and returns its
 * price.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using RestSharp;
using Newtonsoft.Json;
using System.Reflection;
using System.Data;
using System.Net.Mail;
using System.Management;
using System.Globalization;
using DevExpress.XtraReports;
using DevExpress.XtraReports.UI;
using System.IO.Compression;
using Dapper;
using DevExpress.XtraPrinting;
namespace Lib
{
    public partial class VT
    {
        /// <summary>
        /// Returns the statement rows for cariId between bas and bit in branch subeId, each with
        /// Borc, Alacak and a running Bakiye, sorted by Tarih and numbered in Sira. For a Tip 6
        /// account it instead merges the statements of its sub-accounts, calling itself once per
        /// child. Any exception is logged and turned into an empty list, so an empty result can
        /// mean either no movements or a failure.
        /// </summary>
        public static List<CariHareket> CariHareketTumu(SqlConnection con, int cariId, DateTime bas, DateTime bit, int subeId)
        {
            try
            {
                #region Variables
                List<CariHareket> hareketler = new List<CariHareket>();
                // The end date is replaced with Tarih.GunSonu's result before any query runs, and
                // every between filter below uses the adjusted value.
                bit = Tarih.GunSonu(bit);

                #endregion
                // fatlist gathers the raw rows from all sources before any balance is set.
                // hareketler receives only the opening row and then the rows that have passed
                // through the balance pass.
                List<CariHareket> fatlist = new List<CariHareket>() { };


                // The filters on price, quantity, Sevk and branch only decide which invoices are
                // found. Because of the inner join on frUrun, a detail row with no matching
                // product row yields no row here.
                string sql = @"select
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
              
                // Dapper maps the columns to CariHareket properties by name, which is why the
                // aliases FaturaDetayId and KdvOrani are needed.
                var fatrst = con.Query<CariHareket>(sql, new { CariId = cariId, SubeId = subeId, Bas = bas, Bit = bit }).ToList();
                foreach (var item in fatrst)
                {
                    // An invoice with several detail rows appears several times in the query
                    // result. Checking fatlist for its FaturaId makes sure it is expanded only
                    // once.
                    var var = fatlist.Where(u => u.FaturaId == item.FaturaId).FirstOrDefault();
                    if (var == null)
                    {
                        // The rows added come from FaturaDuzenle's FaturaDetayList, not from the
                        // query. Each added row takes its date, series and type from the invoice
                        // header and its amounts and VAT fields from the detail line, including
                        // KdvliTutar, which the query does not select.
                        var fdd = FaturaDuzenle(con,item.FaturaId);
                        foreach (var i in fdd.FaturaDetayList)
                        {
                            var cari = new CariHareket
                            {
                                FaturaId = item.FaturaId,
                                FaturaDetayId = i.Id,
                                Parca = i.Parca,
                                Tarih = fdd.Fatura.Tarih,
                                Miktar = i.Miktar,
                                Fiyat = i.Fiyat,
                                BirimId = i.BirimId,
                                UrunId = i.UrunId,
                                CariId = fdd.Fatura.CariId,
                                KdvDahil = i.KdvDahil,
                                SeriNo = fdd.Fatura.SeriNo,
                                SiraNo = fdd.Fatura.SiraNo,
                                Tip = fdd.Fatura.Tip,
                                KdvOrani = i.KdvOran,
                                KdvliTutar = i.KdvliTutar,
                                Aciklama = i.Aciklama
                            };
                            fatlist.Add(cari);
                        }
                    }
                }
                #region Sube Fatura Gider Pusulası

                // The account record supplies the opening balance, Tip, Id and SubeKodu used by
                // every later section. The invoice queries above have already run by the time it
                // is read.
                var cari1 = CariBilgi(con,cariId); //hedef cari

                // An unknown account ends the method here with an empty list, even if invoice rows
                // were collected.
                if (cari1 == null)
                    return new List<CariHareket>();

                // When branches are enabled and the account is Tip 7, invoices in the opposite
                // direction are added too.
                if (Modul.Sube == true)
                {
                    if (cari1.Tip == 7)
                    {
                        var sql2 =
                                @"select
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


                        // Same query text, but with the two ids swapped. It finds invoices stored
                        // under branch id cariId whose account is subeId.
                        var fatrstt = con.Query<CariHareket>(sql2, new { CariId = subeId, SubeId = cariId, Bas = bas, Bit = bit }).ToList();



                        foreach (var item in fatrstt)
                        {
                            // The FaturaId check also runs against invoices added by the first
                            // query, so an invoice found by both queries is expanded only once.
                            var var = fatlist.Where(u => u.FaturaId == item.FaturaId).FirstOrDefault();
                            if (var == null)
                            {
                                var fdd = FaturaDuzenle(con, item.FaturaId);
                                foreach (var i in fdd.FaturaDetayList)
                                {
                                    // These rows are flagged Iade. In the balance pass this sends
                                    // them down the branch that flips Tip when the invoice's
                                    // CariId is not the requested account.
                                    var cari = new CariHareket
                                    {
                                        FaturaId = item.FaturaId,
                                        FaturaDetayId = i.Id,
                                        Parca = i.Parca,
                                        Tarih = fdd.Fatura.Tarih,
                                        Miktar = i.Miktar,
                                        Fiyat = i.Fiyat,
                                        BirimId = i.BirimId,
                                        UrunId = i.UrunId,
                                        CariId = fdd.Fatura.CariId,
                                        KdvDahil = i.KdvDahil,
                                        SeriNo = fdd.Fatura.SeriNo,
                                        SiraNo = fdd.Fatura.SiraNo,
                                        Tip = fdd.Fatura.Tip,
                                        KdvOrani = i.KdvOran,
                                        KdvliTutar = i.KdvliTutar,
                                        Aciklama = i.Aciklama,
                                        Iade = true
                                    };
                                    fatlist.Add(cari);
                                }
                            }
                        }
                    }
                }

                #endregion

                #region Açılış Bakiyesi

                // The opening balance is AB minus AA, and both branches give the same result. For
                // example, AB 500 and AA 200 give 300, while AB 100 and AA 400 give -300. A
                // positive value means a debit balance.
                decimal onceki = 0;
                if (cari1.AB >= cari1.AA)
                {
                    onceki += cari1.AB - cari1.AA;
                }
                else
                {
                    onceki -= (cari1.AA - cari1.AB);
                }
                if (onceki != 0)
                {
                    // The opening row is dated bas and goes straight into hareketler. It never
                    // enters the balance pass, whose running total starts from the same onceki
                    // value.
                    var hareket = new CariHareket
                    {
                        Aciklama = "Açılış Bakiyesi",
                        Borc = cari1.AB,
                        Alacak = cari1.AA,
                        Bakiye = onceki,
                        Tarih = bas
                    };
                    hareketler.Add(hareket);
                }

                #endregion

                // kr holds the sales slips that pass the payment filter before they are appended
                // to fatlist.
                var kr = new List<CariHareket>();

                #region Sathş faturası

                // The last argument false asks SatisFisler for ordinary sales slips. The same call
                // with true is used below for the return slips.
                var satisListesi = SatisFisler(con,cariId, bas, bit, subeId, false);
                foreach (var item in satisListesi)
                {
                    // This runs one payment query per slip. A slip with any payment whose
                    // OdemeTipiId is 99 is left out of the statement entirely.
                    var odemeListesi =
                        OdemeBilgi(con, item.FisNo, subeId).Where(u => u.OdemeTipiId == 99).ToList();
                    if (odemeListesi.Count > 0)
                    {
                        continue;
                    }

                    kr.Add(item);
                }

                // Slips, discounts and returns are appended as returned by their queries. Their
                // Borc, Alacak and amounts are worked out later, in the balance pass.
                fatlist.AddRange(kr);

                #endregion

                #region Satış İskontoları

                // Discount rows from SatisFisIskontolar are added unchanged.
                var satFisIskListLst = SatisFisIskontolar(con,cariId, bas, bit, subeId);

                fatlist.AddRange(satFisIskListLst);

                #endregion

                #region İade Satış

                // The final flag true asks for the return slips of the same account, range and
                // branch.
                var iadeListesi = SatisFisler(con,cariId, bas, bit, subeId, true);
                fatlist.AddRange(iadeListesi);

                #endregion


                #region Kasa
                // Cash rows are tagged KasaHareketTipi 2. That keeps them out of the invoice
                // calculation in the balance pass, which applies only their Borc or Alacak.
                var kasaHareketleri = KasaHareketleri(con, bas, bit, cari1.Id, subeId);
                foreach (var item in kasaHareketleri)
                {
                    // A receipt (IsGiris) becomes Alacak and a payment becomes Borc. The text is
                    // "Tahsilat " or "Ödeme ", followed by the cash description when it is not
                    // empty.
                    var cari = new CariHareket
                    {
                         Tarih = item.Tarih,
                         Tutar = item.Tutar,
                         KasaHareketTipi = 2,
                         Miktar = item.Tutar,

                         IsGiris = item.IsGiris,
                        Borc = item.IsGiris ? 0 : item.Tutar,
                        Alacak = item.IsGiris ? item.Tutar : 0,
                        Aciklama = item.Aciklama == "" ? (item.IsGiris ? "Tahsilat " : "Ödeme ") : ((item.IsGiris ? "Tahsilat " : "Ödeme ") + item.Aciklama),
                        KasaHareketId = item.KasaHareketId

                        
                    };
                    // The cash text is also copied into UrunAdi, which is the product-name field
                    // for invoice rows.
                    cari.UrunAdi = cari.Aciklama;

                    fatlist.Add(cari);
                }
                #endregion

                #region Maaş

                // For a Tip 8 account, each payroll entry from ListPersonelHakedis can add an
                // accrual row, a bank payment row, or both.
                if (cari1.Tip == 8)
                {
                    var mlist = ListPersonelHakedis(con, bas, bit, cari1.Id);

                    foreach (var item in mlist)
                    {
                        DateTimeFormatInfo ma = CultureInfo.CurrentUICulture.DateTimeFormat;
                        // MonthNames is zero-based, so AyId 3 reads index 2, the third month name
                        // in the current UI culture. AyId outside 1 to 12 throws, and the whole
                        // statement then comes back empty.
                        string ayAdi = ma.MonthNames[(item.AyId - 1)];
                        // The accrual is a credit with KasaHareketTipi 12. Its text is, for
                        // example, "2023-<month name> MAAŞ".
                        if (item.Tahakkuk > 0)
                        {
                            var h = new CariHareket
                            {
                                Tarih = item.Tarih,
                                Aciklama = item.Tarih.ToString("yyyy") + "-" + ayAdi + " MAAŞ",
                                Tutar = item.Tahakkuk,
                                Alacak = item.Tahakkuk,
                                KasaHareketTipi = 12
                            };
                            fatlist.Add(h);
                        }
                        // A bank payment is added as a debit with KasaHareketTipi 13 only when
                        // both the amount and BankaId are positive and the bank account record
                        // exists. The bank's name is appended to the text.
                        if (item.BankaOdeme > 0 && item.BankaId > 0)
                        {
                            var bakup = CariBilgi(con, item.BankaId);
                            if (bakup != null)
                            {
                                var h = new CariHareket
                                {
                                    Tarih = item.Tarih,
                                    Aciklama = item.Tarih.ToString("yyyy") + "-" + ayAdi + " MAAŞ ÖDEMESİ " + bakup.Ad,
                                    Tutar = item.BankaOdeme,
                                    Borc = item.BankaOdeme,
                                    KasaHareketTipi = 13
                                };
                                fatlist.Add(h);
                            }

                        }
                    }
                }


                #endregion

                #region Şube Fiş Tahsilat
                // For a Tip 5 account whose SubeKodu equals the current branch's code, the slip
                // payments returned by ListOdeme are added as debits with KasaHareketTipi 15.
                if (cari1.Tip == 5)
                {
                    if (cari1.SubeKodu != "")
                    {
                        if (cari1.SubeKodu == Ayar.Subem.Kod)
                        {
                            // This call passes Ayar.SubeId, not the subeId parameter, so the
                            // current branch setting is used here.
                            var od = ListOdeme(con, bas, bit, Ayar.SubeId,cari1.Id);
                            foreach (var item in od)
                            {
                                var hareket = new CariHareket
                                {
                                    Tarih = item.Tarih,
                                    Tutar = item.Tutar,
                                    Aciklama = item.FisNo + " fiş tahsilatı",
                                    Borc = item.Tutar,
                                    Alacak = 0,
                                    KasaHareketTipi = 15
                                };
                                fatlist.Add(hareket);
                            }
                        }
                    }
                }
                #endregion

                #region Şubeler - Depolar arası banka virmanı

                
                // Branch transfer rows use KasaHareketTipi 16, which the balance pass folds in
                // directly.
                if (Modul.Sube)
                {
                    if (cari1.Tip == 7)
                    {
                        var sls = ListSube(con);
                        foreach (var item in sls)
                        {
                            // The current branch is skipped. The loop then only acts when the
                            // account's Id equals another branch's Id.
                            if (item.Id == Ayar.SubeId) continue;

                            if (cari1.Id == item.Id)
                            {
                                // With the flag false, transfers between the current branch and
                                // that branch are debits to the account.
                                var virman = CariVirmanHareketleriGG(con, bas, bit, Ayar.SubeId, item.Id, false);
                                foreach (var vir in virman)
                                {
                                    var vi = new CariHareket
                                    {
                                        Tarih = vir.Tarih,
                                        Tutar = vir.Tutar,
                                        Aciklama = vir.Kaynak + " / " + vir.Hedef + " banka virman",
                                        Borc = vir.Tutar,
                                        Alacak = 0,
                                        KasaHareketTipi = 16
                                    };
                                    fatlist.Add(vi);
                                }
                            }
                        }
                    }

                    // This block runs for every account type when branches are enabled, not only
                    // Tip 7. With the flag true, the returned transfers are credits.
                    if (Modul.Sube)
                    {
                        var virman = CariVirmanHareketleriGG(con, bas, bit, Ayar.SubeId, cari1.Id, true);
                        foreach (var vir in virman)
                        {
                            var vi = new CariHareket
                            {
                                Tarih = vir.Tarih,
                                Tutar = vir.Tutar,
                                Aciklama = vir.Kaynak + " / " + vir.Hedef + " banka virman",
                                Borc = 0,
                                Alacak = vir.Tutar,
                                KasaHareketTipi = 16
                            };
                            fatlist.Add(vi);
                        }
                    }

                    
                }





                #endregion

                #region Banka Virmanı

                // Bank transfers where this account is source or target. Their direction is set
                // from KaynakId and HedefId below.
                var virmanlist = CariVirmanHareketleri(con, bas, bit, cari1.Id,subeId);
                foreach (var item in virmanlist)
                {
                    // When the target has a bank code and is a Tip 5 account, the target's name is
                    // put in front of the transfer text.
                    if (item.HedefBankaKodu != "")
                    {
                        if (item.HedefId > 0)
                        {
                            var varCari = CariBilgi(con, item.HedefId);
                            if (varCari != null)
                            {
                                if (varCari.Tip == 5)
                                {
                                    item.Aciklama = varCari.Ad + " / " + item.Aciklama;
                                }
                            }
                        }
                    }
                    // KasaHareketId 99 sends this row to the simple branch of the balance pass.
                    // There, a positive Borc is added and Alacak is then ignored. So for a
                    // transfer where the account is both source and target, only the debit counts.
                    var h = new CariHareket
                    {
                        Tarih = item.Tarih,
                        Tutar = item.Tutar,
                        Aciklama = "Virman - " + item.Aciklama,
                        Borc = item.HedefId == cari1.Id ? item.Tutar : 0,
                        Alacak = item.KaynakId == cari1.Id ? item.Tutar : 0,
                        KasaHareketId = 99
                    };
                    // IsGiris is true when the account is the source. The target check comes
                    // second, so it wins if the account is both.
                    if (item.KaynakId == cari1.Id)
                    {
                        h.IsGiris = true;
                    }
                    if (item.HedefId == cari1.Id)
                    {
                        h.IsGiris = false;
                    }
                    fatlist.Add(h);
                }

                #endregion

                #region Banka Virmanı Şube

                if (Modul.Sube)
                {
                    if (cari1.Tip == 7)
                    {
                        
                       // The arguments are in the opposite order from the call above: subeId
                       // first, then the account Id.
                       var virmanlist2 = CariVirmanHareketleri(con, bas, bit,  subeId, cari1.Id);
                       foreach (var item in virmanlist2)
                       {
                           // Direction is seen from the branch. The branch as target gives a
                           // credit and the branch as source gives a debit, with IsGiris set to
                           // match.
                           var h = new CariHareket
                           {
                               Tarih = item.Tarih,
                               Tutar = item.Tutar,
                               Aciklama = "Virman - " + item.Aciklama,
                               Alacak = item.HedefId == subeId ? item.Tutar : 0,
                               Borc = item.KaynakId == subeId ? item.Tutar : 0,
                               KasaHareketId = 99
                           };
                               if (item.KaynakId == subeId)
                               {
                                   h.IsGiris = false;
                               }
                               if (item.HedefId == subeId)
                               {
                                   h.IsGiris = true;
                               }
                           fatlist.Add(h);
                       }
                    }
                }


                #endregion

                #region Masraflar

                // Bank expenses for a Tip 5 account are credits with KasaHareketTipi 14.
                if (cari1.Tip == 5)
                {
                    var listMasraf = BankaMasrafHareketler(con, bas, bit, cari1.Id, subeId);
                    foreach (var item in listMasraf)
                    {
                        var h = new CariHareket
                        {
                            Tarih = item.Tarih,
                            Tutar = item.Tutar,
                            Aciklama = "Masraf - " + item.Aciklama,
                            Borc = 0,
                            Alacak = item.Tutar,
                            KasaHareketId = 99,
                            KasaHareketTipi = 14,
                            IsGiris = false
                        };
                        fatlist.Add(h);
                    }



                    // Cheques issued for bank payments are added only in the master branch with
                    // the cheque module on. They are credits with KasaHareketTipi 11.
                    if (Ayar.Subem.MasterSube)
                    {
                        if (Modul.CekSenet)
                        {
                            var liste = VerilenCekForBankaOdeme(con, cari1.Id, bas, bit);

                            foreach (var item in liste)
                            {
                                var h = new CariHareket
                                {
                                    Tarih = item.Tarih,
                                    Tutar = item.Tutar,
                                    Aciklama = item.Numara + " numaralı çek ödemesi",
                                    Borc = 0,
                                    Alacak = item.Tutar,
                                    KasaHareketTipi = 11,
                                    IsGiris = false
                                };
                                fatlist.Add(h);
                            }
                        }
                    }
                }

                #endregion

                #region Sube Gelen

                // Incoming transfers from CariVirmanHareketleriGelen are debits with KasaHareketId
                // 99, applied by the simple branch of the balance pass.
                if (Modul.Sube)
                {
                    var gelenVirmanlist = CariVirmanHareketleriGelen(con, bas, bit, cari1.Id, subeId);
                    foreach (var item in gelenVirmanlist)
                    {
                        var h = new CariHareket
                        {
                            Tarih = item.Tarih,
                            Tutar = item.Tutar,
                            Aciklama = "Virman - " + item.Aciklama,
                            Borc = item.Tutar,
                            KasaHareketId = 99
                        };
                        fatlist.Add(h);
                    }
                }


                #endregion

                #region Çek

                // Cheque rows from ListCekForEkstre are added as returned, again only in the
                // master branch with the cheque module on.
                if (Ayar.Subem.MasterSube)
                {
                    if (Modul.CekSenet)
                    {
                        var listCek = ListCekForEkstre(con, cari1.Id, bas, bit, subeId);
                        fatlist.AddRange(listCek);
                    }
                }
                #endregion

                #region Veresiye

                // Credit slip rows become debits of their Tutar, with " nolu satış fişi" appended
                // to the existing text.
                var veresiyeList = ListeleCariFisVeresiye(con, cari1.Id, bas, bit);
                foreach (var item in veresiyeList)
                {
                    // hareket and item refer to the same object, so the text change and the Borc
                    // and Alacak changes all land on the row added to fatlist.
                    var hareket = item;
                    hareket.Aciklama += " nolu satış fişi";
                    item.Alacak = 0;
                    item.Borc = item.Tutar;
                }
                fatlist.AddRange(veresiyeList);

                #endregion

                #region Üst Hesap

                // A Tip 6 account returns here. Its result is built only from its sub-accounts,
                // and the rows and opening balance collected above for the parent itself are not
                // part of it.
                if (cari1.Tip == 6)
                {
                    var ustHesapList = new List<CariHareket>();
                    decimal bakiye = 0;
                    // Sub-accounts are the accounts from ListCariForTip whose UstCari equals this
                    // account's Id.
                    var altHesapList = ListCariForTip(con, true, true, true, false, false, false, false, true).Where(u => u.UstCari == cari1.Id).ToList();
                    foreach (var aitem in altHesapList)
                    {
                        // The recursive call returns each child's finished statement, including
                        // its own opening row when that is non-zero. Each text is then prefixed
                        // with the child's name, for example "Child - Tahsilat".
                        var hx = CariHareketTumu(con, aitem.Id, bas, bit, subeId).OrderBy(u => u.Tarih).ToList();
                        foreach (var item in hx)
                        {
                            item.Aciklama = aitem.Ad + " - " + item.Aciklama;
                        }
                        ustHesapList.AddRange(hx);
                    }
                    bakiye = 0;
                    // The merged rows are re-balanced from 0 in date order, overwriting the Bakiye
                    // each child computed. For example, a child debit of 100 followed by another
                    // child's credit of 40 gives balances of 100 and 60.
                    foreach (var item in ustHesapList.OrderBy(u => u.Tarih).ToList())
                    {
                        bakiye -= item.Alacak;
                        bakiye += item.Borc;
                        item.Bakiye = bakiye;
                    }
                    // The list is sorted again, so the returned order matches the order used for
                    // the balances. Sira is not renumbered here.
                    return ustHesapList.OrderBy(u => u.Tarih).ToList();
                }


                #endregion

                #region Sevk İrsaliyeleri

                // Shipment rows are added only when the shipment module is on.
                if (Modul.Sevkiyat)
                {
                    if (cari1.Tip != 6)
                    {
                        // A shipment row is kept only if it has a positive Miktar or a positive
                        // Alacak.
                        var sevkList = SevkHareketleri(con, bas, bit, cari1.Id);
                        foreach (var item in sevkList)
                        {
                            if (item.Miktar > 0 || item.Alacak > 0)
                            {
                                fatlist.Add(item);
                            }
                        }
                    }
                    else
                    {
                        foreach (var item in ListCari(con, 4, 1, false).Where(u => u.UstCari == cari1.Id))
                        {
                            var sevkList = SevkHareketleri(con, bas, bit, item.Id);
                            foreach (var hareket in sevkList)
                            {
                                if (hareket.Miktar > 0 || hareket.Alacak > 0)
                                {
                                    hareket.AltCari = item.Ad;
                                    fatlist.Add(hareket);
                                }
                            }
                        }
                    }
                }


                #endregion


                #region Bakiye

                // The balance pass. onceki still holds the opening balance, so each row's Bakiye
                // continues from it.
                if (fatlist.Count > 0)
                {

                    // Rows are visited in date order. LINQ's OrderBy is stable, so rows with the
                    // same Tarih keep the order in which the sections above added them.
                    foreach (var item in fatlist.OrderBy(u => u.Tarih))
                    {
                        #region Tutar Hesapla

                        // Cheque, salary and salary payment rows (types 11, 12 and 13) already
                        // carry their Borc and Alacak. Both are applied to the balance, and the
                        // product and unit text is cleared.
                        if (item.KasaHareketTipi == 11)
                        {
                            item.Borc = item.Borc;
                            item.Alacak = item.Alacak;
                            onceki -= item.Alacak;
                            onceki += item.Borc;
                            item.UrunAdi = "";
                            item.Birim = "";
                            item.Aciklama = item.Aciklama;
                            item.Bakiye = onceki;
                            hareketler.Add(item);
                            continue;
                        }
                        if (item.KasaHareketTipi == 12)
                        {
                            item.Borc = item.Borc;
                            item.Alacak = item.Alacak;
                            onceki -= item.Alacak;
                            onceki += item.Borc;
                            item.UrunAdi = "";
                            item.Birim = "";
                            item.Aciklama = item.Aciklama;
                            item.Bakiye = onceki;
                            hareketler.Add(item);
                            continue;
                        }
                        if (item.KasaHareketTipi == 13)
                        {
                            item.Borc = item.Borc;
                            item.Alacak = item.Alacak;
                            onceki -= item.Alacak;
                            onceki += item.Borc;
                            item.UrunAdi = "";
                            item.Birim = "";
                            item.Aciklama = item.Aciklama;
                            item.Bakiye = onceki;
                            hareketler.Add(item);
                            continue;
                        }

                        // Types 14 to 17 work the same way: both sides are applied and UrunAdi and
                        // Birim are cleared, leaving Aciklama as built.
                        if (item.KasaHareketTipi == 14)
                        {
                            onceki -= item.Alacak;
                            onceki += item.Borc;
                            item.UrunAdi = "";
                            item.Birim = "";
                            item.Bakiye = onceki;
                            hareketler.Add(item);
                            continue;
                        }
                        if (item.KasaHareketTipi == 15)
                        {
                            onceki -= item.Alacak;
                            onceki += item.Borc;
                            item.UrunAdi = "";
                            item.Birim = "";
                            item.Bakiye = onceki;
                            hareketler.Add(item);
                            continue;
                        }

                        if (item.KasaHareketTipi == 16)
                        {
                            onceki -= item.Alacak;
                            onceki += item.Borc;
                            item.UrunAdi = "";
                            item.Birim = "";
                            item.Bakiye = onceki;
                            hareketler.Add(item);
                            continue;
                        }
                        if (item.KasaHareketTipi == 17)
                        {
                            onceki -= item.Alacak;
                            onceki += item.Borc;
                            item.UrunAdi = "";
                            item.Birim = "";
                            item.Bakiye = onceki;
                            hareketler.Add(item);
                            continue;
                        }



                        // Every remaining row that is neither cash (type 2) nor a transfer
                        // (KasaHareketId 99) is treated as an invoice or slip line. Its amount is
                        // computed here.
                        if (item.KasaHareketTipi != 2 && item.KasaHareketId != 99)
                        {
                            if (item.Iade == false)
                            {
                                // KdvliTutar wins when it is positive. Otherwise the amount is
                                // Miktar times Fiyat, and VAT is added if the price was entered
                                // without VAT. For example, 3 × 10 at 18 percent gives 30 × 1.18 =
                                // 35.4.
                                decimal tut = 0;
                                if (item.KdvliTutar > 0)
                                {
                                    tut = item.KdvliTutar;
                                }
                                else
                                {
                                    tut = (item.Miktar * item.Fiyat);
                                    if (item.KdvDahil == false) //kdvsiz girilmiş
                                    {
                                        var oran = Convert.ToDecimal(item.KdvOrani);
                                        var turra = (oran / 100) + 1;
                                        tut *= turra;
                                    }
                                }

                                // Tip 1 rows become credits of the computed amount and lower the
                                // balance.
                                if (item.Tip == 1)
                                {
                                    item.Borc = 0;
                                    item.Alacak = tut;
                                    onceki -= tut;

                                }
                                else
                                {
                                    // A row with no computable amount but a positive Alacak keeps
                                    // that credit. This applies to rows that arrive with their own
                                    // amounts.
                                    if (tut == 0 && item.Alacak > 0)
                                    {
                                        item.Borc = 0;
                                        onceki -= item.Alacak;

                                    }
                                    else
                                    {
                                        // A row that arrives with both sides set applies both. Any
                                        // other row is overwritten as a debit of the computed
                                        // amount.
                                        if (item.Borc > 0 && item.Alacak > 0)
                                        {
                                            onceki += item.Borc;
                                            onceki -= item.Alacak;
                                        }
                                        else
                                        {
                                            item.Alacak = 0;
                                            item.Borc = tut;
                                            onceki += tut;
                                        }
                                    }



                                }
                            }
                            else
                            {
                                // Return rows compute the amount exactly like ordinary rows.
                                decimal tut = 0;
                                if (item.KdvliTutar > 0)
                                {
                                    tut = item.KdvliTutar;
                                }
                                else
                                {
                                    tut = (item.Miktar * item.Fiyat);
                                    if (item.KdvDahil == false) //kdvsiz girilmiş
                                    {
                                        var oran = Convert.ToDecimal(item.KdvOrani);
                                        var turra = (oran / 100) + 1;
                                        tut *= turra;
                                    }
                                }


                                // Rows whose invoice belongs to a different account than the one
                                // requested swap Tip 1 and 2 before the direction is chosen. Any
                                // Tip other than 1 becomes 1, so that row turns into a credit.
                                if (item.CariId != cariId)
                                {
                                    item.Tip = item.Tip == 1 ? 2 : 1;
                                }

                                if (item.Tip == 1)
                                {
                                    item.Borc = 0;
                                    item.Alacak = tut;
                                    onceki -= tut;
                                }
                                else
                                {
                                    item.Alacak = 0;
                                    item.Borc = tut;
                                    onceki += tut;
                                }
                            }
                            #endregion
                            // Each row with a product or unit id costs one extra lookup. The old
                            // Aciklama is appended to the product name before Aciklama is cleared,
                            // so these steps must stay in this order.
                            item.UrunAdi = item.UrunId > 0 ? UrunBilgi(con, item.UrunId).UrunAdi : "";
                            if (!string.IsNullOrEmpty(item.Aciklama))
                            {
                                item.UrunAdi += " - " + item.Aciklama;
                            }
                            item.Birim = item.BirimId > 0 ? BirimBilgi(con, item.BirimId).Birim : "";
                            // The description is rebuilt from scratch. For example, Parca 2,
                            // Miktar 5, unit "Kg" and product "X" give "2 Parça 5 Kg X".
                            item.Aciklama = "";
                            if (item.Parca > 0)
                            {
                                item.Aciklama += item.Parca + " Parça ";
                            }

                            // For return rows, "Giriş - " replaces the parts text instead of
                            // following it.
                            if (item.Iade == true)
                            {
                                item.Aciklama = "Giriş - ";
                            }
                            // n2 formatting follows the current culture. Where the decimal
                            // separator is a comma, 5 becomes "5,00" and then "5", while 2.5 stays
                            // "2,50".
                            item.Aciklama += item.Miktar.ToString("n2").Replace(",00", "") + " " + item.Birim + " " +
                                             item.UrunAdi;

                            // A row with zero quantity is labelled "Tahsilat", replacing the text
                            // built above.
                            if (item.Miktar == 0)
                            {
                                item.Aciklama = "Tahsilat";
                            }

                            item.Bakiye = onceki;
                        }
                        else
                        {
                            // Cash and transfer rows apply only one side. A positive Borc is
                            // added, and otherwise Alacak is subtracted.
                            if (item.Borc > 0)
                            {
                                onceki += item.Borc;
                            }
                            else
                            {
                                onceki -= item.Alacak;
                            }
                            item.Bakiye = onceki;
                        }

                        hareketler.Add(item);
                    }
                }

                #endregion

                // Sira numbers rows 1, 2, 3 in date order. The stable sort below yields the same
                // order over the same objects, so the numbers match the returned sequence.
                var sira = 1;
                foreach (var item in hareketler.OrderBy(u => u.Tarih).ToList())
                {
                    item.Sira = sira;
                    sira++;
                }

                // The result is a new sorted list of the same row objects whose Sira was just set.
                return hareketler.OrderBy(u => u.Tarih).ToList();
            }
            catch (Exception ex)
            {
                // The failure is logged with the class and method name, and the caller receives an
                // empty statement.
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return new List<CariHareket>();
            }
        }

        /// <summary>
        /// Returns the Fiyat of the last row produced by the stored procedure
        /// sp_SonAlisBulForFatura for the product and branch. It returns 0 when there are no rows
        /// or on error.
        /// </summary>
        public static decimal SonAlisBul(SqlConnection con, int subeId, int urunId)
        {
            try
            {
                var p = new
                {
                    P1 = urunId,
                    P2 = subeId
                };

                // The product id is passed as P1 and the branch as P2. The call is buffered, has
                // no transaction, and uses int.MaxValue as the command timeout.
                var list = con.Query<frFaturaDetay>("sp_SonAlisBulForFatura", p, null, true, int.MaxValue, CommandType.StoredProcedure).ToList();
                decimal r = 0;

                if (list.Count > 0)
                {
                    // Only the last row returned is used, so its position depends on the ordering
                    // inside the procedure.
                    var li = list.LastOrDefault();
                    Genel.IskHesapla(li);
                    // Discounts are calculated on the row and Tutar is set to the total minus the
                    // three discount amounts. The value returned, though, is the row's Fiyat.
                    li.Tutar = li.Toplam - li.Isk1Tutari - li.Isk2Tutari - li.Isk3Tutari;
                    return li.Fiyat;
                }



                if (r > 0)
                {
                    return r;
                }

                // With no rows from the procedure, the result is 0.
                return 0;
            }
            catch (Exception ex)
            {
                // The error log includes both ids, and a failure returns 0, the same value as a
                // product with no purchase found.
                Log.Yzdb(con, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "urunId: " + urunId + " subeId: " + subeId);
                return 0;
            }
        }
    }
}
