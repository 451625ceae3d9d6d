/*
 * Prints kitchen order slips for a batch of order lines and marks the related frFis rows as
 * printed. Yaz splits the batch by each line's Iptal flag and hands each part to MutfakYaz.
 * MutfakYaz builds display names with extras, can merge identical lines by summing Miktar, then
 * groups lines by Yazici and sends each group through an rprMutfak report to the Windows printer
 * found for it. The shared static db supplies the connection for every VT and Log call. When a
 * print job finishes, its EndPrint handler runs IptalCek over the list given to MutfakYaz to
 * update the same frFis rows.
 */
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Linq;
using System.Reflection;

namespace Lib
{
    public class Mutfak
    {
        /// <summary>
        /// A single helper shared by all the static methods; every VT and Log call gets its
        /// connection through con().
        /// </summary>
        static dbHelper db = new dbHelper();

        //Mutfak Yazdırma Methodu
        public static bool Yaz(List<MutfakFisModel> mutfakFisler)
        {
            // Non-cancelled lines go out as a normal slip and cancelled lines as a cancel slip, so
            // each call to MutfakYaz gets only one kind. Any exception is logged through Log.Yzdb
            // with this class and method name.
            try
            {
                //Yazdırılmamış ya da iptal edilmiş fişlerin sipariş detaylarını çekip yazdırıyor.
                if (mutfakFisler.Count > 0)
                {
                    //Yazdırılmamış Adisyonlar sipariş fişine çevrilip mutfağa yazdırılıyor
                    List<MutfakFisModel> fisDetay = mutfakFisler.Where(u => u.Iptal.Equals(false)).ToList();
                    if (fisDetay.Count > 0)
                    {
                        // Normal lines are printed and marked only while Ayar.MutfakFisiBasma is
                        // false; when it is true they are neither printed nor updated here, while
                        // the cancelled lines below are printed whatever this setting is.
                        if (Ayar.MutfakFisiBasma == false)
                        {
                            MutfakYaz(fisDetay, false);

                            foreach (var item in fisDetay)
                            {                                
                                // Runs only after MutfakYaz returns, so with preview on, the rows
                                // are updated after the modal dialog closes; the Yazdirildi
                                // condition is built from the line's Iptal value, which is false
                                // for every line in this list.
                                VT.Exec(db.con(), $@"update frFis set Yazdirildi = 1 where Id = {item.FisId} and Yazdirildi = '{item.Iptal}'");
                            }
                        }
                    }

                    // Yazdırılmamış  ve İptal edilmiş fiş seçeneği bize iptal edilmiş ürünleri veriyor.
                    List<MutfakFisModel> fisDetay2 = mutfakFisler.Where(u => u.Iptal.Equals(true)).ToList();
                    if (fisDetay2.Count > 0)
                    {
                        // Cancelled lines are not updated here; their frFis rows are changed by
                        // the EndPrint handler attached inside MutfakYaz.
                        MutfakYaz(fisDetay2, true);
                    }
                }

                return false;
            }
            catch (Exception ex)
            {
                Log.Yzdb(db.con(), ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return false;
            }
        }


        //Mutfak Yazdırma Methodu
        static Boolean MutfakYaz(List<MutfakFisModel> fisDetay,bool iptal)
        {
            // fisDetay is filtered again on Iptal, so lines whose flag differs from the iptal
            // argument are dropped. The incoming MutfakFisModel objects are changed in place:
            // names, notes and quantities.
            try
            {
                //Mutfak adisyonunda her bir ürün için ilave ad bilgisi oluşturuluyor
                //Ürüne ilave varsa her bir ilave (,) ile ayrılarak ürün adının sonuna ekleniyor
                //Ürünün ilavesi yoksa mutfak yazıcısında gözükmesi amacıyla ürün adı ilave ad olarak tanımlanıyor.
                if (fisDetay.Count > 0)
                {
                    // Collects the lines that will really be printed; it stays empty, and nothing
                    // prints, when no line matches the iptal branch.
                    List<MutfakFisModel> fisDetayfinal = new List<MutfakFisModel>();

                    if (!iptal)
                    {
                        List<MutfakFisModel> modelim = fisDetay.Where(u => u.Iptal.Equals(false)).ToList();
                        if (modelim.Count > 0)
                        {
                            foreach (var item in modelim)
                            {
                                // IlaveliAd starts as the plain product name so that a line
                                // without extras still has a value to print; each extra is then
                                // appended as " (name) ", so Burger with Cheese and Onion becomes
                                // "Burger (Cheese)  (Onion) ".
                                item.IlaveliAd = item.UrunAdi;

                                item.Ilaveler = VT.FisIlaveBilgiMutfakModel(db.con(), item.FisId).ToList();

                                foreach (var item2 in item.Ilaveler)
                                {
                                    item.IlaveliAd += " (" + item2.IlaveAdi + ") ";
                                }
                            }

                            // Lines are merged when Ayar.MutfakFisindeUrunGruplama is false; when
                            // it is true, every line is printed separately as it came in.
                            if (Ayar.MutfakFisindeUrunGruplama == false)
                            {
                                // Lines count as identical only when name, note and the full
                                // extras text all match, so the same product with different extras
                                // stays on separate rows.
                                var groups = modelim.GroupBy(u => new { u.UrunAdi, u.Aciklama, u.IlaveliAd }).ToList();
                                decimal carpim = 0;
                                foreach (var group in groups)
                                {
                                    carpim = new decimal();
                                    int groupSayac = 0;

                                    // Sums Miktar over the group and keeps only the last element,
                                    // whose Miktar is overwritten with the total; lines of 1, 2
                                    // and 0.5 give one line of 3.5.
                                    foreach (var item in group)
                                    {
                                        groupSayac += 1;

                                        carpim += item.Miktar;

                                        if (groupSayac == group.Count())
                                        {
                                            // modelList is the same object as item, not a copy, so
                                            // the caller's list also sees the new Miktar.
                                            MutfakFisModel modelList = item;
                                            modelList.Miktar = carpim;

                                            fisDetayfinal.Add(modelList);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Without merging, the filtered list itself becomes the print
                                // list.
                                fisDetayfinal = modelim;
                            }
                        }
                    }
                    else
                    {
                        List<MutfakFisModel> modelim = fisDetay.Where(u => u.Iptal.Equals(true)).ToList();
                        if (modelim.Count > 0)
                        {
                            foreach (var item in modelim)
                            {
                                // The Dil.Iptal text and " - " are put before the name so the line
                                // prints as a cancellation.
                                item.UrunAdi = Dil.Iptal + " - " + item.UrunAdi;

                                var ilaveler = VT.FisIlaveBilgi(db.con(), item.FisId).ToList();

                                var fisUrun = VT.FisUrunBilgi(db.con(), item.FisId);
                                // The product note from VT.FisUrunBilgi is added to the name
                                // between line breaks, and only when it is not empty.
                                if (!string.IsNullOrEmpty(fisUrun.Aciklama))
                                {
                                    item.UrunAdi += "\n" + fisUrun.Aciklama + "\n";
                                }

                                // For each row from VT.FisIlaveBilgi, the extras from
                                // VT.FisIlaveleri for the product's Id are added to Aciklama one
                                // per line and to UrunAdi in parentheses; an empty ilaveler list
                                // adds none.
                                foreach (var item2 in ilaveler)
                                {
                                    var ilaveUrun = VT.FisIlaveleri(db.con(), fisUrun.Id).ToList();

                                    foreach (var itemik in ilaveUrun)
                                    {
                                        item.Aciklama += "\n" + itemik.IlaveAdi;
                                        item.UrunAdi += " (" + itemik.IlaveAdi + ")";
                                    }
                                }
                            }

                            if (Ayar.MutfakFisindeUrunGruplama == false)
                            {
                                // The key has no IlaveliAd because in this branch the extras are
                                // already part of UrunAdi and Aciklama.
                                var groups = modelim.GroupBy(u => new { u.UrunAdi, u.Aciklama }).ToList();

                                decimal carpim = 0;
                                foreach (var group in groups)
                                {
                                    carpim = new decimal();
                                    int groupSayac = 0;

                                    // Same summing as in the normal branch: the last line of each
                                    // group carries the total Miktar.
                                    foreach (var item in group)
                                    {
                                        groupSayac += 1;

                                        carpim += item.Miktar;

                                        if (groupSayac == group.Count())
                                        {
                                            MutfakFisModel modelList = item;
                                            modelList.Miktar = carpim;

                                            fisDetayfinal.Add(modelList);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                fisDetayfinal = modelim;
                            }
                        }
                    }

                    if (fisDetayfinal.Count > 0)
                    {
                        // Lines are split by their Yazici value, so each kitchen printer gets one
                        // report holding only its own lines.
                        var gruplamaMutfak = fisDetayfinal.GroupBy(u => new { u.Yazici }).ToList();

                        if (gruplamaMutfak.Count > 0)
                        {
                            int mutfakGroupSayac = 0;

                            foreach (var groupMutfak in gruplamaMutfak)
                            {
                                if (groupMutfak.Count() > 0)
                                {
                                    MutfakFisModel ilk = groupMutfak.FirstOrDefault();
                                    if (ilk != null)
                                    {
                                        // Printer data is read from the group's first line only; a
                                        // group whose first line has a YaziciId of zero or less,
                                        // or whose name lookup gives an empty string, is skipped
                                        // without any message.
                                        if (ilk.YaziciId > 0)
                                        {
                                            string mutfakYaziciAdi = Reg.OkuYazici(ilk.Yazici);

                                            if (mutfakYaziciAdi != "")
                                            {
                                                // The name must exactly match an installed Windows
                                                // printer; otherwise only a warning is shown and
                                                // this group is not printed.
                                                bool ext1 = YaziciYukluMu(mutfakYaziciAdi);

                                                if (ext1)
                                                {
                                                    foreach (var item in groupMutfak)
                                                    {
                                                        // With a culture that uses a comma as decimal
                                                        // separator, 2 becomes "2" and 2.5 stays "2,50" in
                                                        // MiktarStr, while strSatir reads "2,500 X Burger".
                                                        item.MiktarStr = item.Miktar.ToString("n2").Replace(",00", "");
                                                        item.strSatir = item.Miktar.ToString("n3").Replace(",000", "") + " X " + item.UrunAdi;
                                                    }

                                                    foreach (var r in groupMutfak)
                                                    {
                                                        // Each line is stamped with the current time for the
                                                        // report.
                                                        r.TarihSimdi = DateTime.Now;
                                                    }

                                                    // The constructor receives the iptal flag and the
                                                    // group's first line.
                                                    rprMutfak rprX2 = new rprMutfak(iptal, groupMutfak.FirstOrDefault());

                                                    // The handler captures the whole fisDetay list
                                                    // passed to this method, not just this group, so
                                                    // every finished print job runs IptalCek over all
                                                    // lines of the call.
                                                    rprX2.PrintingSystem.EndPrint += (object sender2, EventArgs e2) => MutfakIptal_EndPrint(sender2, e2, fisDetay);


                                                    // The layout is loaded from a fixed path after
                                                    // construction and before the data source is set; if
                                                    // loading throws, the outer catch logs it and the
                                                    // remaining groups are not printed.
                                                    rprX2.LoadLayout(@"C:\Dizayn\rprMutfak.repx");

                                                    // Looks for xrLabel1 in the loaded layout, nested
                                                    // controls included, and when it is there shows the
                                                    // current time as day.month.year hours:minutes.
                                                    var lblTarih = rprX2.FindControl("xrLabel1", true) as XRLabel;
                                                    if (lblTarih != null)
                                                    {
                                                        lblTarih.Text = DateTime.Now.ToString("dd.MM.yyyy HH:mm");
                                                    }

                                                    rprX2.DataSource = groupMutfak;

                                                    try
                                                    {
                                                        // Errors while printing are shown to the user and do
                                                        // not stop the later printer groups.
                                                        using (ReportPrintTool printTool = new ReportPrintTool(rprX2))
                                                        {
                                                            printTool.PrinterSettings.PrinterName = mutfakYaziciAdi;


                                                            // With Ayar.AdisyonOnizleme set, Loader.Kapat runs
                                                            // first and a modal preview replaces direct
                                                            // printing, so this code itself sends nothing to the
                                                            // printer.
                                                            if (Ayar.AdisyonOnizleme)
                                                            {
                                                                Loader.Kapat();
                                                                printTool.ShowPreviewDialog();
                                                            }
                                                            else
                                                            {
                                                                // Sends the report to the printer named above
                                                                // without a dialog.
                                                                printTool.Print();
                                                            }

                                                            mutfakGroupSayac += 1;
                                                        }
                                                    }
                                                    catch (Exception exc)
                                                    {
                                                        Msj.HataGoster(exc.Message.ToString());
                                                    }
                                                }
                                                else
                                                {
                                                    Msj.UyariGoster(Dil.YaziciBulunamadi);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                return false;
            }
            catch (Exception ex)
            {
                Log.Yzdb(db.con(), ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return false;
            }
        }





        /// <summary>
        /// Lets the EndPrint event pass the captured list on to IptalCek.
        /// </summary>
        static void MutfakIptal_EndPrint(object sender2, EventArgs e2, List<MutfakFisModel> detaylar)
        {
            IptalCek(detaylar);
        }


        static Boolean IptalCek(List<MutfakFisModel> detaylar)
        {      
            // Sets Yazdirildi to 1 on each line's frFis row; the WHERE clause also requires
            // Yazdirildi to equal the line's Iptal value, so rows with a different current flag
            // are left as they are. Returns false after logging the first exception, and later
            // rows are then not updated.
            try
            {
                foreach (MutfakFisModel item in detaylar)
                {
                    VT.Exec(db.con(), $@"update frFis set Yazdirildi = 1 where Id = {item.FisId} and Yazdirildi = '{item.Iptal}'");
                }
                return true;
            }
            catch (Exception ex)
            {
                Log.Yzdb(db.con(), ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
                return false;
            }
        }


        private static bool YaziciYukluMu(string yaziciAdi)
        {
            // Walks the installed printer names and stops at the first exact, case-sensitive
            // match; gives false when no printer is installed.
            bool varMi = false;

            foreach (string printer in PrinterSettings.InstalledPrinters)
            {
                if (yaziciAdi == printer)
                {
                    varMi = true;
                    break;
                }
            }

            return varMi;
        }
    }
}
