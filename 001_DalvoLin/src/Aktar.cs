/*
 * Imports rows from legacy .xls workbooks into the application's tables: frCari records, products
 * with barcodes, one frFatura built from sheet rows, and sales closed with a payment. Every
 * importing method except ExcelBarkodSoftAktar opens its own file dialog and reads the chosen
 * workbook with ExcelDataReader into a DataSet, using the first sheet row as column headers. It
 * then walks each data row and copies cells into local strings by matching the header text in a
 * switch. The values are normalized, checked with VT lookups, and written through DB, VT and EU
 * calls that all take a connection from the single static db field. After the loop a summary
 * message is shown and, if the matching list form is open, it is refreshed. Failures become user
 * messages, or are passed to Log.Yzdb with the class and method names.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Lib;
using System.IO;
using System.Windows.Forms;
using Excel;
using System.Reflection;

namespace DalvoLin
{
    /// <summary>
    /// Holds only static members, so there is no per-call instance state and every method shares
    /// the db field below.
    /// </summary>
    public class Aktar
    {
        /// <summary>
        /// Shared by all methods in this class: each database call passes db.con() as its first
        /// argument, and every outer catch also uses it to write the exception through Log.Yzdb.
        /// </summary>
        private static dbHelper db = new dbHelper();

        /// <summary>
        /// Reads sheet Sayfa1 and inserts one frCari for each row that has a cariAd value, storing
        /// the tip argument on every record. The inner catch reports failures that happen while
        /// reading or inserting. The outer catch logs anything thrown outside it, such as errors
        /// from the dialog itself.
        /// </summary>
        public static bool ExcelCari(int tip)
        {
            try
            {
                // The using block disposes the dialog whenever the method leaves, including the
                // early returns from the catch blocks.
                using (OpenFileDialog ofd = new OpenFileDialog())
                {
                    // Offers only the binary .xls extension, which is the format
                    // CreateBinaryReader below parses.
                    ofd.Filter = "Excel|*.xls";
                    ofd.ValidateNames = true;

                    // Cancelling the dialog skips all import work and falls through to the return
                    // after the using block.
                    if (ofd.ShowDialog() == DialogResult.OK)
                    {
                        try
                        {
                            // Opens the file read-only. If another program holds it locked,
                            // File.Open throws and the inner catch turns that into the file-in-use
                            // message.
                            FileStream stream = File.Open(ofd.FileName, FileMode.Open, FileAccess.Read);
                            IExcelDataReader excelReader;
                            excelReader = ExcelReaderFactory.CreateBinaryReader(stream);
                            // Must be set before AsDataSet so the first sheet row becomes the
                            // column names the switch matches. The rows after it are the data
                            // rows, so islem 1 refers to the second row of the sheet.
                            excelReader.IsFirstRowAsColumnNames = true;
                            DataSet result = excelReader.AsDataSet();
                            // Tables is indexed by sheet name. If the workbook has no sheet named
                            // Sayfa1 this is null, table.Rows throws, and the inner catch shows
                            // the exception text.
                            DataTable table = result.Tables["Sayfa1"];
                            int islem = 0;
                            // Nothing appends to mesaj in this method, so the completion message
                            // below carries only the fixed text.
                            string mesaj = "";
                            //Tüm verileri okuyoruz..
                            foreach (DataRow row in table.Rows)
                            {
                                islem++;

                                // Per-row defaults: every field starts empty except the two
                                // balance fields, which start as "0" so that a sheet without those
                                // columns records no opening balance.
                                string cariKod = "",
                                        cariAd = "",
                                        cariUnvan = "",
                                        cariAdres = "",
                                        cariSehir = "",
                                        cariIlce = "",
                                        cariVD = "",
                                        cariVN = "",
                                        cariTelefon = "",
                                        cariBorc = "0",
                                        cariAlacak = "0";

                                foreach (DataColumn col in table.Columns)
                                {
                                    string text = "";
                                    // DBNull and empty cells give an empty string from ToString,
                                    // so text stays "". A present but empty cell still overwrites
                                    // the defaults above with "", which is why the balance checks
                                    // below test for "" as well as "0".
                                    if (!string.IsNullOrEmpty(row[col].ToString()))
                                    {
                                        text = row[col].ToString().Trim();
                                    }

                                    // The header match is exact and case-sensitive: a header typed
                                    // as "kod" or "Kod " is not read, and columns with other names
                                    // are ignored.
                                    switch (col.ColumnName)
                                    {
                                        case "Kod":
                                            cariKod = text;
                                            break;
                                        case "cariAd":
                                            cariAd = text;
                                            break;
                                        case "cariUnvan":
                                            cariUnvan = text;
                                            break;
                                        case "cariAdres":
                                            cariAdres = text;
                                            break;
                                        case "cariSehir":
                                            cariSehir = text;
                                            break;
                                        case "cariIlce":
                                            cariIlce = text;
                                            break;
                                        case "vd":
                                            cariVD = text;
                                            break;
                                        case "vn":
                                            cariVN = text;
                                            break;
                                        case "tel":
                                            cariTelefon = text;
                                            break;
                                        case "acilisBorc":
                                            cariBorc = text;
                                            break;
                                        case "acilisAlacak":
                                            cariAlacak = text;
                                            break;
                                    }
                                }

                                // A row without a name is skipped entirely, so blank trailing rows
                                // in the sheet insert nothing and show no message.
                                if (cariAd != "")
                                {

                                    // Both amounts parse with the current culture. A value
                                    // TryParse rejects leaves its amount at 0 and the import goes
                                    // on. Example: acilisBorc 150 with acilisAlacak empty gives
                                    // dBorc 150 and dAlacak 0.
                                    decimal dBorc = 0, dAlacak = 0;
                                    if (cariBorc != "")
                                    {
                                        if (cariBorc != "0")
                                            decimal.TryParse(cariBorc, out dBorc);
                                    }

                                    if (cariAlacak != "")
                                    {
                                        if (cariAlacak != "0")
                                            decimal.TryParse(cariAlacak, out dAlacak);
                                    }
                                    // ekleme..
                                    frCari c = new frCari
                                    {
                                        Ad = cariAd,
                                        Kod = cariKod,
                                        Unvan = cariUnvan,
                                        Adres = cariAdres,
                                        IrsaliyeAdresi = cariAdres,
                                        FaturaAdresi = cariAdres,
                                        Il = cariSehir,
                                        Ilce = cariIlce,
                                        Tip = tip,
                                        VD = cariVD,
                                        VN = cariVN,
                                        Aktif = true,
                                        Gsm1 = cariTelefon,
                                        SubeId = Ayar.SubeId
                                    };

                                    // A row is skipped silently when VT.MevcutMu returns true for
                                    // the frCari table, Ad column and this name. The check runs
                                    // before any insert, so a skipped row adds neither the record
                                    // nor a balance.
                                    bool mevcutmu = VT.MevcutMu(db.con(), "frCari", "Ad", cariAd);
                                    if (mevcutmu)
                                    {
                                        continue;
                                    }
                                    // A positive return is used as the new record's id for the
                                    // opening balance call. Zero or less is reported for this row
                                    // by name, and the loop continues with the next row.
                                    int cikti = DB.EkleCari(db.con(), c);
                                    if (cikti > 0)
                                    {
                                        // The sum only decides whether the call is made; both
                                        // amounts are passed separately. Example: 150 and 0 give
                                        // 150 > 0, so EU.AcilisBakiye runs, while 0 and 0 skip it;
                                        // its return value is not used.
                                        if (dBorc + dAlacak > 0)
                                        {
                                            int eklendimi = EU.AcilisBakiye(db.con(), Ayar.SubeId, cikti, dBorc, dAlacak);
                                        }
                                    }
                                    else
                                    {
                                        Msj.BilgiGoster(cariAd + " " + Dil.EklenirkenBirHataOlustu);
                                    }
                                }
                            }

                            excelReader.Close();

                            // One summary after the loop; insert failures were already shown one
                            // by one as they happened.
                            Msj.BilgiGoster(Dil.AktarimTamamlandi + Environment.NewLine + mesaj);

                            // OpenForms is looked up by form Name. When the list form is open it
                            // is reloaded so the new records appear; when it is closed the lookup
                            // yields null and nothing happens.
                            frmListCari frm = (frmListCari)Application.OpenForms["frmListCari"];
                            if (frm != null)
                            {
                                frm.Listele();
                            }
                        }
                        catch (Exception ex)
                        {
                            // A substring test on the exception text. Messages containing
                            // "another", as in the .NET text for a file used by another process,
                            // get the localized file-in-use message; any other message, including
                            // localized framework text, is shown as it is.
                            if (ex.Message.Contains("another")) Msj.BilgiGoster(Dil.ExcelDosyanizKullanimdaLutfenKapatiniz);
                            else Msj.BilgiGoster(ex.Message);
                            return false;
                        }
                    }
                }

                return false;
            }
            catch (Exception ex)
            {

                // The class and method names come from reflection on the running method, so the
                // log entry names Aktar and ExcelCari.
                Log.Yzdb(db.con(), ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name,"");
                return false;
            }
        }

        /// <summary>
        /// Builds one frFatura for cariId, with Tip 1 and EvrakTipi 3, from sheet Sayfa1. Each row
        /// gives a product name, barcode, quantity and price. Products and barcodes not returned by
        /// the VT lookups are inserted, and rows with a positive quantity become frFaturaDetay
        /// lines. Returns the number of lines collected: 0 when the dialog is cancelled, when no
        /// row qualifies, or when an exception reaches the outer catch.
        /// </summary>
        public static int ExcelMst1(int cariId)
        {
            try
            {
                // Lines are collected across all rows and saved in a single EkleFatura call after
                // the loop. Products and barcodes are inserted row by row while the loop runs, so
                // they remain even if later rows fail.
                List<frFaturaDetay> liste = new List<frFaturaDetay>();
                using (OpenFileDialog ofd = new OpenFileDialog())
                {
                    ofd.Filter = "Excel|*.xls";
                    ofd.ValidateNames = true;

                    if (ofd.ShowDialog() == DialogResult.OK)
                    {
                        // This method has no inner catch around the file reading. A locked file or
                        // a missing Sayfa1 sheet goes to the outer catch, is logged, and returns
                        // 0, without the file-in-use message.
                        FileStream stream = File.Open(ofd.FileName, FileMode.Open, FileAccess.Read);
                        IExcelDataReader excelReader;
                        excelReader = ExcelReaderFactory.CreateBinaryReader(stream);
                        excelReader.IsFirstRowAsColumnNames = true;
                        DataSet result = excelReader.AsDataSet();
                        DataTable table = result.Tables["Sayfa1"];
                        int islem = 0;
                        // Opened before the loop and closed after it. Per-row exceptions are
                        // caught inside the loop, so they do not skip the Loader.Kapat call.
                        Loader.Ac("Aktarılıyor..", "Bekleyiniz..");
                        string mesaj = "";

                        //Tüm verileri okuyoruz..
                        foreach (DataRow row in table.Rows)
                        {

                            islem++;
                            // Each row is handled on its own: an exception is shown with its row
                            // number and the loop moves on. islem counts data rows from 1, so row
                            // 3 in the message is sheet row 4, because the header row is consumed
                            // as column names.
                            try
                            {

                                string urunKontrol = "",
                                        urunAdi = "",
                                        miktar = "0",
                                        fiyat = "0";
                                int kdv;
                                decimal d;
                                bool converted;


                                decimal converted2;
                                bool success;

                                int frurunid, frbirimid, frkategoriid, frkdvid;
                                frBirim frbirim;
                                frKategori frkategori;
                                frKdv frkdv;
                                frUrun frurun;
                                foreach (DataColumn col in table.Columns)
                                {
                                    string text = "";
                                    if (!string.IsNullOrEmpty(row[col].ToString()))
                                    {
                                        // The cell text is not trimmed here. Only the barcode and
                                        // name are trimmed after the switch. Quantity and price
                                        // keep any spaces, which decimal.TryParse accepts at
                                        // either end by default.
                                        text = row[col].ToString();
                                    }

                                    switch (col.ColumnName)
                                    {
                                        case "BARKOD":
                                            urunKontrol = text;
                                            break;
                                        case "ÜRÜN ADI":
                                            urunAdi = text;
                                            break;
                                        case "MİKTAR":
                                            miktar = text;
                                            break;
                                        case "ALIŞFİYATKDVHARİÇ":
                                            fiyat = text;
                                            break;
                                        case "TARİH":
                                            if (mesaj != "")
                                            {
                                                mesaj = text;
                                            }
                                            break;
                                    }
                                }

                                // Apostrophes are removed, then the value is trimmed and
                                // upper-cased. The name lookup and the records inserted below all
                                // use this normalized form. Example: " 'abc' 12 " becomes "ABC
                                // 12".
                                urunKontrol = urunKontrol.Replace("'", "").Trim().ToUpper();
                                urunAdi = urunAdi.Replace("'", "").Trim().ToUpper();
                                // No column sets the tax rate, so every row uses 18, both for the
                                // tax lookup and for KdvOran on the line.
                                kdv = 18;
                                d = 0;
                                // If TryParse rejects the price, d stays 0. The result flag is not
                                // read afterwards, so the row continues with price 0.
                                converted = decimal.TryParse(fiyat, out d);

                                // converted2 holds the quantity. It is 0 whenever parsing fails,
                                // which later keeps the row out of the invoice lines.
                                success = decimal.TryParse(miktar, out converted2);

                                // Fallback ids used when the lookups below return null: unit 1,
                                // category 1 and tax 2. The product id stays 0 until it is found
                                // or inserted.
                                frurunid = 0;
                                frbirimid = 1;
                                frkategoriid = 1;
                                frkdvid = 2;

                                // Looked up for every row with the constant arguments shown, so
                                // every product in the file gets the same unit id, and every new
                                // product gets the category returned for BARKODLU.
                                frbirim = VT.BirimBilgi(db.con(), "Ad");
                                if (frbirim != null) frbirimid = frbirim.Id;

                                frkategori = VT.KategoriBilgi(db.con(), "BARKODLU");
                                if (frkategori != null) frkategoriid = frkategori.Id;

                                // Looks up the tax record for the rate 18. When it returns null,
                                // the fallback id 2 is kept.
                                frkdv = VT.KdvBilgiWithOran(db.con(), kdv);
                                if (frkdv != null) frkdvid = frkdv.Id;

                                // Products are matched only by the normalized name; the barcode
                                // plays no part in finding an existing product.
                                frurun = VT.UrunBilgi(db.con(), urunAdi);
                                if (frurun != null)
                                {
                                    frurunid = frurun.Id;
                                }
                                else
                                {
                                    // Only a newly inserted product gets the parsed price, stored
                                    // as OzelFiyat1. A product found by name keeps its stored
                                    // values.
                                    frurun = new frUrun
                                    {

                                        UrunAdi = urunAdi,
                                        KdvId = frkdvid,
                                        Aktif = true,
                                        OzelFiyat1 = d,
                                        Id = frurunid,
                                        BirimId = frbirimid,
                                        Tipi = 1,
                                        Pos = false,
                                        Tartim = false,
                                        Uretim = false,
                                        SatistanUretim = false,
                                        KategoriId = frkategoriid
                                    };
                                    // The return value of EkleUrun becomes the product id used for
                                    // the barcode record and the invoice line.
                                    frurunid = DB.EkleUrun(db.con(), frurun);
                                }


                                // A row must have a barcode to reach the invoice stage. With an
                                // empty BARKOD the row ends here, after its product may already
                                // have been inserted above.
                                if (!string.IsNullOrEmpty(urunKontrol))
                                {
                                    // A barcode that VT.BarkodBilgi returns stays as it is and is
                                    // not moved to this product. Only barcodes it does not return
                                    // are attached to frurunid.
                                    frBarkod c1 = VT.BarkodBilgi(db.con(), urunKontrol);
                                    if (c1 == null)
                                    {
                                        frBarkod barkod = new frBarkod
                                        {
                                            Barkod = urunKontrol,
                                            UrunId = frurunid
                                        };
                                        DB.EkleBarkod(db.con(), barkod);
                                    }
                                }
                                else
                                {
                                    continue;
                                }


                                // A line is added only when the quantity parsed above zero. kdv is
                                // 18 at this point, so the inner test passes. Example: MİKTAR 3
                                // and price 12,5 in a comma-decimal culture give Miktar 3, Fiyat
                                // 12.5, KdvOran 18.
                                if (converted2 > 0)
                                {
                                    if (kdv > 0)
                                    {

                                        frFaturaDetay det = new frFaturaDetay
                                        {
                                            UrunId = frurunid,
                                            Fiyat = d,
                                            BirimId = frbirimid,
                                            KdvOran = kdv,
                                            Miktar = converted2
                                        };
                                        liste.Add(det);
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                // Shows the row number and the exception message, then continues
                                // with the next row.
                                Msj.UyariGoster(islem.ToString() + ". satırda problem var; " + ex.Message.ToString());
                            }

                        }

                        // No frFatura is created when no row produced a line, for example when
                        // every quantity is 0. The product and barcode inserts made in the loop
                        // still stand.
                        if (liste.Count > 0)
                        {
                            // SiraNo is today's date formatted yyMMdd, six digits for year, month
                            // and day, paired with the fixed SeriNo EXC. KdvDahil is false, and
                            // the line prices are passed as they were read.
                            frFatura fatura = new frFatura
                            {
                                CariId = cariId,
                                Tip = 1,
                                Tarih = DateTime.Today,
                                SeriNo = "EXC",
                                SiraNo = DateTime.Today.ToString("yyMMdd"),
                                KdvDahil = false,
                                SubeId = Ayar.SubeId,
                                EvrakTipi = 3

                            };

                            // The header and all collected lines go to DB.EkleFatura in one call.
                            DB.EkleFatura(db.con(), fatura, liste);
                        }
                        Loader.Kapat();
                        // islem counts every data row visited, including skipped and failed ones,
                        // so it can be larger than the number of lines returned.
                        Msj.BilgiGoster(islem.ToString() + " satır işlendi!");


                    }
                }
                // Zero after a cancelled dialog, because liste is still empty.
                return liste.Count;
            }
            catch (Exception ex)
            {

                Log.Yzdb(db.con(), ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name,"");
                return 0;
            }
        }

        /// <summary>
        /// Runs the same per-row product and barcode steps as ExcelMst1 but builds no document. For
        /// each row of Sayfa1 it finds or inserts a product by URUNAD and attaches a BARKOD that
        /// the lookup does not return. FYT goes to TezgahFiyat of new products, with OzelFiyat1 set
        /// to 0. Returns 1 once the dialog closes, whether or not a file was chosen, and 0 only
        /// from the outer catch.
        /// </summary>
        public static int ExcelWeltatro()
        {
            try
            {
                using (OpenFileDialog ofd = new OpenFileDialog())
                {
                    ofd.Filter = "Excel|*.xls";
                    ofd.ValidateNames = true;

                    if (ofd.ShowDialog() == DialogResult.OK)
                    {

                        // As in ExcelMst1, there is no inner catch, so a locked file or a missing
                        // sheet goes straight to the outer catch and is logged.
                        FileStream stream = File.Open(ofd.FileName, FileMode.Open, FileAccess.Read);
                        IExcelDataReader excelReader;
                        excelReader = ExcelReaderFactory.CreateBinaryReader(stream);
                        excelReader.IsFirstRowAsColumnNames = true;
                        DataSet result = excelReader.AsDataSet();
                        DataTable table = result.Tables["Sayfa1"];
                        int islem = 0;
                        Loader.Ac("Aktarılıyor..", "Bekleyiniz..");
                        //Tüm verileri okuyoruz..
                        foreach (DataRow row in table.Rows)
                        {

                            islem++;
                            // A failure in one row is shown with its row number, and the loop
                            // continues with the next row.
                            try
                            {

                                string barkod = "",
                                        urunAdi = "",
                                        fiyat = "0";

                                int kdv;
                                decimal d;
                                bool converted;

                                int frurunid, frbirimid, frkategoriid, frkdvid;
                                frBirim frbirim;
                                frKategori frkategori;
                                frKdv frkdv;
                                frUrun frurun;
                                foreach (DataColumn col in table.Columns)
                                {
                                    string text = "";
                                    if (!string.IsNullOrEmpty(row[col].ToString()))
                                    {
                                        text = row[col].ToString();
                                    }

                                    switch (col.ColumnName)
                                    {
                                        case "URUNAD":
                                            urunAdi = text;
                                            break;
                                        case "FYT":
                                            fiyat = text;
                                            break;
                                        case "BARKOD":
                                            barkod = text;
                                            break;
                                    }
                                }

                                // The same normalization as ExcelMst1: apostrophes removed, then
                                // trimmed and upper-cased. Name lookup and inserts therefore see
                                // identical text.
                                barkod = barkod.Replace("'", "").Trim().ToUpper();
                                urunAdi = urunAdi.Replace("'", "").Trim().ToUpper();
                                kdv = 18;
                                d = 0;
                                // An FYT value TryParse rejects leaves d at 0, and that 0 becomes
                                // the new product's TezgahFiyat.
                                converted = decimal.TryParse(fiyat, out d);

                                frurunid = 0;
                                frbirimid = 1;
                                frkategoriid = 1;
                                frkdvid = 2;

                                // Same fallbacks as ExcelMst1: unit 1, category 1 and tax 2 stay
                                // in place when a lookup returns null.
                                frbirim = VT.BirimBilgi(db.con(), "Ad");
                                if (frbirim != null) frbirimid = frbirim.Id;

                                frkategori = VT.KategoriBilgi(db.con(), "BARKODLU");
                                if (frkategori != null) frkategoriid = frkategori.Id;

                                frkdv = VT.KdvBilgiWithOran(db.con(), kdv);
                                if (frkdv != null) frkdvid = frkdv.Id;

                                // A product found by name keeps its stored prices; only products
                                // inserted here receive d.
                                frurun = VT.UrunBilgi(db.con(), urunAdi);
                                if (frurun != null)
                                {
                                    frurunid = frurun.Id;
                                }
                                else
                                {
                                    frurun = new frUrun
                                    {

                                        UrunAdi = urunAdi,
                                        KdvId = frkdvid,
                                        Aktif = true,
                                        OzelFiyat1 = 0,
                                        TezgahFiyat = d,
                                        Id = frurunid,
                                        BirimId = frbirimid,
                                        Tipi = 1,
                                        Pos = false,
                                        Tartim = false,
                                        Uretim = false,
                                        SatistanUretim = false,
                                        KategoriId = frkategoriid
                                    };
                                    frurunid = DB.EkleUrun(db.con(), frurun);
                                }


                                // A row with no barcode contributes only its product insert.
                                if (!string.IsNullOrEmpty(barkod))
                                {
                                    frBarkod c1 = VT.BarkodBilgi(db.con(), barkod);
                                    if (c1 == null)
                                    {
                                        frBarkod frbarkod = new frBarkod
                                        {
                                            Barkod = barkod,
                                            UrunId = frurunid
                                        };
                                        DB.EkleBarkod(db.con(), frbarkod);
                                    }
                                }
                                else
                                {
                                    continue;
                                }

                            }
                            catch (Exception ex)
                            {
                                Msj.UyariGoster(islem.ToString() + ". satırda problem var; " + ex.Message.ToString());
                            }

                        }
                        // Runs after the loop. Row errors are caught inside it, so the loader is
                        // closed even when some rows failed.
                        Loader.Kapat();
                        Msj.BilgiGoster(islem.ToString() + " satır işlendi!");

                    }
                }
                return 1;
            }
            catch (Exception ex)
            {

                Log.Yzdb(db.con(), ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name,"");
                return 0;
            }
        }

        public static int ExcelBarkodSoftAktar()
        {
            return 0;
        }

        /// <summary>
        /// Imports product master data from Sayfa1. For each row it makes sure the category, the
        /// optional printer, the optional sub-category and the unit exist, and resolves or creates
        /// the tax rate. It then inserts a new frUrun with its prices and adds opening stock and up
        /// to four barcodes to it. Rows whose name VT.MevcutMu reports in frUrun are skipped, so
        /// the fields of existing products are not updated. Notes about skipped rows collect in
        /// mesaj and are shown once at the end.
        /// </summary>
        public static bool ExcelUrun()
        {
            try
            {
                using (OpenFileDialog ofd = new OpenFileDialog())
                {
                    ofd.Filter = "Excel|*.xls";
                    ofd.ValidateNames = true;

                    if (ofd.ShowDialog() == DialogResult.OK)
                    {
                        try
                        {
                            FileStream stream = File.Open(ofd.FileName, FileMode.Open, FileAccess.Read);
                            IExcelDataReader excelReader;
                            excelReader = ExcelReaderFactory.CreateBinaryReader(stream);
                            excelReader.IsFirstRowAsColumnNames = true;
                            DataSet result = excelReader.AsDataSet();
                            DataTable table = result.Tables["Sayfa1"];
                            int islem = 0;
                            string mesaj = "";

                            //Tüm verileri okuyoruz..
                            foreach (DataRow row in table.Rows)
                            {

                                islem++;

                                // Every cell starts as an empty string. Numeric fields are
                                // converted only when non-empty, so a missing price column gives
                                // 0.
                                string urunAdi = "",
                                        tipi = "",
                                        urunKodu = "",
                                        Kategori = "",
                                        altKategori = "",
                                        barkod1 = "",
                                        barkod2 = "",
                                        barkod3 = "",
                                        barkod4 = "",
                                        plu = "",
                                        tezgah = "",
                                        masa = "",
                                        paket = "",
                                        alis = "",
                                        yazici = "",
                                        pos = "",
                                        raf = "";

                                string strKdv = "";

                                // Ids stay 0 unless resolved below. KategoriId, BirimId, KdvId and
                                // YaziciId are written even when 0. AltKategoriId is set only when
                                // it is above 0.
                                int kategoriId = 0, kdvId = 0, altKategoriId = 0, birimId = 0, yaziciId = 0;

                                string birim = "";

                                string stok = "";

                                foreach (DataColumn col in table.Columns)
                                {
                                    string text = "";
                                    if (!string.IsNullOrEmpty(row[col].ToString()))
                                    {
                                        text = row[col].ToString();
                                    }

                                    switch (col.ColumnName)
                                    {
                                        case "UM":
                                            tipi = text;
                                            break;
                                        case "KOD":
                                            urunKodu = text;
                                            break;
                                        case "AD":
                                            // Name cleanup: asterisks become x, double quotes and
                                            // newlines are removed, and runs of spaces are
                                            // shortened. Example: " Su  *6 " trims to "Su  *6",
                                            // becomes "Su  x6", and the double-space replace gives
                                            // "Su x6", which is upper-cased later to "SU X6".
                                            urunAdi = text.Trim().Replace("*", "x").Replace("\"", "").Replace("\n", "").Trim().Replace("   "," ").Replace("  "," ").Trim();
                                            break;
                                        case "BIRIM":
                                            birim = text;
                                            break;
                                        case "KDV":
                                            strKdv = text;
                                            break;
                                        case "KATEGORI":
                                            Kategori = text;
                                            break;
                                        case "ALTKATEGORI":
                                            altKategori = text;
                                            break;
                                        case "BARKOD":
                                            barkod1 = text;
                                            break;
                                        case "BARKOD2":
                                            barkod2 = text;
                                            break;
                                        case "BARKOD3":
                                            barkod3 = text;
                                            break;
                                        case "BARKOD4":
                                            barkod4 = text;
                                            break;
                                        case "PLU":
                                            plu = text;
                                            break;
                                        case "TEZGAH":
                                            tezgah = text;
                                            break;
                                        case "MASA":
                                            masa = text;
                                            break;
                                        case "PAKET":
                                            paket = text;
                                            break;
                                        case "ALIS":
                                            alis = text;
                                            break;
                                        case "YAZICI":
                                            yazici = text;
                                            break;
                                        case "POS":
                                            pos = text;
                                            break;
                                        case "RAFOMRU":
                                            raf = text;
                                            break;
                                        case "STOK":
                                            stok = text;
                                            break;
                                    }
                                }

                                // A row is skipped only when name, category and unit are all
                                // blank; the skip is noted in mesaj with the row number. A row
                                // with a name but no unit or category still goes on to the steps
                                // below.
                                if (string.IsNullOrWhiteSpace(urunAdi) && string.IsNullOrWhiteSpace(Kategori) && string.IsNullOrWhiteSpace(birim))
                                {
                                    mesaj = mesaj + islem + ". satırda ürün adı / birim / kategori bilgisi eksik. İlgili satırı kontrol edin " + Environment.NewLine;
                                    continue;
                                }
                                else
                                {
                                    // Name, category, sub-category and printer are upper-cased,
                                    // and apostrophes are removed from the name. The lookups and
                                    // inserts below use this normalized text.
                                    urunAdi = urunAdi.Trim().ToUpper().Replace("'","");
                                    Kategori = Kategori.Trim().ToUpper();
                                    altKategori = altKategori.Trim().ToUpper();
                                    yazici = yazici.Trim().ToUpper();
                                }

                                // When VT.MevcutMu reports this name in frUrun, the whole row is
                                // skipped without a note, including its stock and barcodes.
                                bool mevcutmu = VT.MevcutMu(db.con(), "frUrun", "UrunAdi", urunAdi);
                                if (mevcutmu)
                                {
                                    continue;
                                }

                                // The category is checked and inserted if needed before its id is
                                // fetched, so the OgrenId call that follows always runs after any
                                // insert.
                                if (!VT.MevcutMu(db.con(), "frKategori", "Kategori", Kategori))
                                {
                                    frKategori frkategori = new frKategori
                                    {
                                        Kategori = Kategori.Trim().ToUpper(),
                                        Aktif = true
                                    };
                                    DB.EkleKategori(db.con(), frkategori);
                                }

                                kategoriId = VT.OgrenId(db.con(), "frKategori", "Kategori", Kategori.Trim().ToUpper());

                                // The printer is optional: with an empty YAZICI cell, yaziciId
                                // stays 0. The lookup and the insert both use the upper-cased
                                // name, because yazici was already upper-cased above.
                                if (yazici != "")
                                {
                                    if (!VT.MevcutMu(db.con(), "frYazici", "YaziciAdi", yazici.Trim().ToUpper()))
                                    {
                                        frYazici f = new frYazici
                                        {
                                            YaziciAdi = yazici.Trim(),
                                            Aktif = true
                                        };
                                        DB.EkleYazici(db.con(), f);
                                    }
                                    yaziciId = VT.OgrenId(db.con(), "frYazici", "YaziciAdi", yazici.Trim().ToUpper());
                                }

                                // A new sub-category is inserted only when a category id was
                                // found, since the new record carries that KategoriId. The id
                                // lookup after it runs in either case.
                                if (altKategori != "")
                                {
                                    if (!VT.MevcutMu(db.con(), "frAltKategori", "AltKategori", altKategori))
                                    {
                                        if (kategoriId > 0)
                                        {
                                            frAltKategori f = new frAltKategori
                                            {
                                                AltKategori = altKategori.Trim().ToUpper(),
                                                KategoriId = kategoriId,
                                                Aktif = true
                                            };
                                            DB.EkleAltKategori(db.con(), f);
                                        }
                                    }
                                    altKategoriId = VT.OgrenId(db.con(), "frAltKategori", "AltKategori", altKategori.Trim().ToUpper());
                                }

                                // The unit name is trimmed but not upper-cased, so it is looked up
                                // and stored with the casing used in the sheet.
                                if (!VT.MevcutMu(db.con(), "frBirim", "Birim", birim.Trim()))
                                {
                                    frBirim frbirim = new frBirim
                                    {
                                        Birim = birim.Trim(),
                                        Aktif = true
                                    };
                                    DB.EkleBirim(db.con(), frbirim);
                                }
                                birimId = VT.OgrenId(db.con(), "frBirim", "Birim", birim.Trim());

                                // The KDV cell is compared with the Oran of every record returned
                                // by VT.ListKdv, using Convert.ToInt32. A value that is not a
                                // whole number, such as 8,5, throws here. That is outside the
                                // price try, so the inner catch at the end of the file block ends
                                // the import with the exception message.
                                if (!string.IsNullOrEmpty(strKdv))
                                {
                                    frKdv kontrolKdv = VT.ListKdv(db.con()).Where(a => a.Oran == Convert.ToInt32(strKdv.Trim())).FirstOrDefault();
                                    if (kontrolKdv != null)
                                    {
                                        kdvId = kontrolKdv.Id;
                                    }
                                    else
                                    {
                                        // When no rate matches, a new frKdv with that Oran is
                                        // inserted.
                                        frKdv frkdv = new frKdv
                                        {
                                            Aktif = true,
                                            Oran = Convert.ToInt32(strKdv)
                                        };
                                        DB.EkleKdv(db.con(), frkdv);
                                    }
                                }

                                // UM value M gives Tipi 2, and any other text, including empty,
                                // gives 1. POS value 1 gives Pos true, and any other text gives
                                // false.
                                frUrun frurun = new frUrun
                                {

                                    UrunAdi = urunAdi,
                                    Aktif = true,
                                    KategoriId = kategoriId,
                                    BirimId = birimId,
                                    Tipi = tipi == "M" ? 2 : 1,
                                    Pos = pos == "1" ? true : false,
                                    KdvId = kdvId,
                                    UrunKodu = urunKodu,
                                    YaziciId = yaziciId
                                };

                                // A sub-category is linked only when an id above 0 was resolved.
                                if (altKategoriId > 0) frurun.AltKategoriId = altKategoriId;

                                // Dots are turned into commas before Convert.ToDecimal, which uses
                                // the current culture. Where the comma is the decimal separator,
                                // 12.50 and 12,50 both read as 12.5. Any conversion failure,
                                // including a RAFOMRU value that is not a whole number, skips the
                                // row with a note in mesaj before anything is inserted for the
                                // product.
                                try
                                {
                                    decimal dTezgah = !string.IsNullOrEmpty(tezgah) ? Convert.ToDecimal(tezgah.Replace(".", ",")) : 0;
                                    decimal dMasa = !string.IsNullOrEmpty(masa) ? Convert.ToDecimal(masa.Replace(".", ",")) : 0;
                                    decimal dPaket = !string.IsNullOrEmpty(paket) ? Convert.ToDecimal(paket.Replace(".", ",")) : 0;
                                    decimal dAlis = !string.IsNullOrEmpty(alis) ? Convert.ToDecimal(alis.Replace(".", ",")) : 0;
                                    int dRafOmru = !string.IsNullOrEmpty(raf) ? Convert.ToInt32(raf) : 0;

                                    // TEZGAH, MASA and PAKET fill the matching price fields, ALIS
                                    // goes to OzelFiyat1, and RAFOMRU goes to RafOmru.
                                    frurun.TezgahFiyat = dTezgah;
                                    frurun.MasaFiyat = dMasa;
                                    frurun.PaketFiyat = dPaket;
                                    frurun.OzelFiyat1 = dAlis;
                                    frurun.RafOmru = dRafOmru;
                                }
                                catch (Exception ex)
                                {
                                    Log.YazTxt("Aktar ExcelUrun - " + ex.Message.ToString());
                                    mesaj = mesaj + "Fiyatları kontrol ediniz!" + Environment.NewLine;
                                    continue;
                                }

                                // Stock and barcodes are added only when EkleUrun returns a
                                // positive value, which is then used as their UrunId.
                                int cikti = DB.EkleUrun(db.con(), frurun);
                                if (cikti > 0)
                                {
                                    if (!string.IsNullOrEmpty(stok))
                                    {
                                        decimal dStok = 0;
                                        // A STOK value above zero is recorded through VT.SayimGir,
                                        // dated Tarih.YilBasi(), for the current Ayar.SubeId.
                                        // Zero, negative and unparseable values add nothing.
                                        bool bStok = decimal.TryParse(stok, out dStok);
                                        if (dStok > 0)
                                        {
                                            bool sayim = VT.SayimGir(db.con(), Tarih.YilBasi(), 0, dStok, cikti, false, Ayar.SubeId);
                                        }
                                    }


                                    // The first barcode is taken over by the new product. If the
                                    // value already exists, the record that VT.BarkodBilgi returns
                                    // is deleted by its Id and inserted again with UrunId set to
                                    // cikti.
                                    if (barkod1 != "")
                                    {
                                        if (!VT.MevcutMu(db.con(), "frBarkod", "Barkod", barkod1.Trim()))
                                        {
                                            frBarkod barkod = new frBarkod
                                            {
                                                UrunId = cikti,
                                                Barkod = barkod1.Trim()
                                            };
                                            DB.EkleBarkod(db.con(), barkod);
                                        }
                                        else
                                        {
                                            frBarkod sonaAdam = VT.BarkodBilgi(db.con(), barkod1);
                                            if (sonaAdam != null)
                                            {
                                                string sql = string.Format("delete from frBarkod where Id = {0}", sonaAdam.Id);
                                                VT.Exec(db.con(), sql);

                                                frBarkod barkod = new frBarkod
                                                {
                                                    UrunId = cikti,
                                                    Barkod = barkod1.Trim()
                                                };
                                                DB.EkleBarkod(db.con(), barkod);
                                            }
                                        }
                                    }

                                    // Barcodes 2 to 4 are added only when absent. A value that
                                    // already exists stays with the product it belongs to.
                                    if (barkod2 != "")
                                    {
                                        if (!VT.MevcutMu(db.con(), "frBarkod", "Barkod", barkod2.Trim()))
                                        {
                                            frBarkod barkod = new frBarkod
                                            {
                                                UrunId = cikti,
                                                Barkod = barkod2.Trim()
                                            };
                                            DB.EkleBarkod(db.con(), barkod);
                                        }
                                    }

                                    if (barkod3 != "")
                                    {
                                        if (!VT.MevcutMu(db.con(), "frBarkod", "Barkod", barkod3.Trim()))
                                        {
                                            frBarkod barkod = new frBarkod
                                            {
                                                UrunId = cikti,
                                                Barkod = barkod3.Trim()
                                            };
                                            DB.EkleBarkod(db.con(), barkod);
                                        }
                                    }

                                    if (barkod4 != "")
                                    {
                                        if (!VT.MevcutMu(db.con(), "frBarkod", "Barkod", barkod4.Trim()))
                                        {
                                            frBarkod barkod = new frBarkod
                                            {
                                                UrunId = cikti,
                                                Barkod = barkod4.Trim()
                                            };
                                            DB.EkleBarkod(db.con(), barkod);
                                        }
                                    }
                                }
                                else
                                {
                                    // When the insert does not return a positive id, the loop
                                    // moves on without adding a note for this row.
                                    continue;
                                }
                            }

                            excelReader.Close();

                            // mesaj lists the rows skipped for missing data and the price problems
                            // gathered during the loop.
                            Msj.BilgiGoster(Dil.AktarimTamamlandi + Environment.NewLine + mesaj);

                            // Reloads the product list with the argument 0 when that form is open.
                            frmListUrun frm = (frmListUrun)Application.OpenForms["frmListUrun"];
                            if (frm != null)
                            {
                                frm.Listele(0);
                            }
                        }
                        catch (Exception ex)
                        {
                            // Same file-in-use test as ExcelCari; the message is also written to
                            // the text log.
                            if (ex.Message.Contains("another")) Msj.BilgiGoster(Dil.ExcelDosyanizKullanimdaLutfenKapatiniz);
                            else Msj.BilgiGoster(ex.Message);
                            Log.YazTxt("Aktar ExcelUrun - " + ex.Message.ToString());
                            return false;
                        }
                    }
                }

                return false;
            }
            catch (Exception ex)
            {

                Log.Yzdb(db.con(), ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name,"");
                return false;
            }
        }

        /// <summary>
        /// Records sales from a workbook and closes them with one payment, both dated from trh. It
        /// gets fisId from VT.YeniFis and reads the sheet named after the file. For each row whose
        /// Kod resolves through VT.UrunBilgiWithKod and whose Toplam Miktar is positive, it calls
        /// VT.SatWithTarih with that fisId. After the loop it totals the Tutar values that
        /// VT.SatisBilgi returns for fisId and passes the sum to VT.OdemeAlWithTarih.
        /// </summary>
        public static bool ExcelObnetix(DateTime trh)
        {
            try
            {
                using (OpenFileDialog ofd = new OpenFileDialog())
                {
                    ofd.Filter = "Excel|*.xls";
                    ofd.ValidateNames = true;

                    if (ofd.ShowDialog() == DialogResult.OK)
                    {
                        try
                        {
                            // The id is taken before the file is read, so it is obtained even when
                            // the sheet turns out to be missing.
                            int fisId = VT.YeniFis(db.con());

                            FileStream stream = File.Open(ofd.FileName, FileMode.Open, FileAccess.Read);
                            IExcelDataReader excelReader;
                            excelReader = ExcelReaderFactory.CreateBinaryReader(stream);
                            excelReader.IsFirstRowAsColumnNames = true;
                            DataSet result = excelReader.AsDataSet();
                            // The sheet must be named like the file without .xls: Satis.xls needs
                            // a sheet named Satis. SafeFileName carries no folder part. Replace
                            // removes every occurrence of ".xls" in the name, not only the one at
                            // the end.
                            DataTable table = result.Tables[ofd.SafeFileName.Replace(".xls", "")];
                            int islem = 0;
                            string mesaj = "";

                            //Tüm verileri okuyoruz..
                            foreach (DataRow row in table.Rows)
                            {
                                islem++;
                                // Only Kod and Toplam Miktar are read; the default branch ignores
                                // every other column.
                                string barkod1 = "",
                                       tutar = "";

                                foreach (DataColumn col in table.Columns)
                                {
                                    string text = "";
                                    if (!string.IsNullOrEmpty(row[col].ToString()))
                                    {
                                        text = row[col].ToString();
                                    }

                                    switch (col.ColumnName)
                                    {
                                        case "Kod":
                                            barkod1 = text;
                                            break;
                                        case "Toplam Miktar":
                                            tutar = text;
                                            break;
                                        default:
                                            break;
                                    }
                                }

                                decimal convertedTutar = 0;
                                try
                                {
                                    // Dots become commas before the culture-dependent
                                    // Convert.ToDecimal. A value that fails to convert is written
                                    // to the console and the row is skipped.
                                    convertedTutar = !string.IsNullOrEmpty(tutar) ? Convert.ToDecimal(tutar.Replace(".", ",")) : 0;
                                }
                                catch (Exception ex)
                                {
                                    Console.WriteLine(ex.Message.ToString());
                                    continue;
                                }

                                // A row needs a positive amount and a non-empty Kod. A Kod for
                                // which VT.UrunBilgiWithKod returns null is skipped without a
                                // message.
                                if (convertedTutar > 0)
                                {
                                    if (barkod1 != "")
                                    {
                                        frUrun urun = VT.UrunBilgiWithKod(db.con(), barkod1);
                                        if (urun != null)
                                        {
                                            // Passes ten values in the order shown: the product
                                            // id, its TezgahFiyat, fisId, 0, Login.KullaniciId,
                                            // false, the amount, a fixed note, Ayar.SubeId and
                                            // Tarih.Simdi(trh). The return value of
                                            // VT.SatWithTarih is not used.
                                            d<int, decimal, int, int, int, bool, decimal, string, int, DateTime> 
                                                f = new d<int, decimal, int, int, int, bool, decimal, string, int, DateTime>(urun.Id, urun.TezgahFiyat, fisId, 0, Login.KullaniciId, false, convertedTutar, "Obnetix Aktarım", Ayar.SubeId, Tarih.Simdi(trh));
                                            int i = VT.SatWithTarih(db.con(), f);
                                        }
                                    }
                                }



                            }

                            // The payment is made once for the whole fisId. Example: if SatisBilgi
                            // returns entries with Tutar 10, 20 and 5, the amount passed is 35. A
                            // null or empty list means no payment call.
                            List<frFis> liste = VT.SatisBilgi(db.con(), fisId, 0, Ayar.SubeId, false);
                            if (liste != null)
                            {
                                if (liste.Count > 0)
                                {
                                    bool odeme = VT.OdemeAlWithTarih(db.con(), fisId, 0, 1, 0, liste.Sum(u => u.Tutar), Tarih.Simdi(trh), 0, Ayar.SubeId);
                                }
                            }


                            excelReader.Close();

                            Msj.BilgiGoster(Dil.AktarimTamamlandi + Environment.NewLine + mesaj);

                            // Reloads the stock list for the same trh when that form is open.
                            frmListStokSay frm = (frmListStokSay)Application.OpenForms["frmListStokSay"];
                            if (frm != null)
                            {
                                frm.ListeyiCek(trh);
                            }
                        }
                        catch (Exception ex)
                        {
                            // Logs the message to the text log, then applies the same file-in-use
                            // test as the other importers.
                            Log.YazTxt("Aktar ExcelUrun - " + ex.Message.ToString());
                            if (ex.Message.Contains("another")) Msj.BilgiGoster(Dil.ExcelDosyanizKullanimdaLutfenKapatiniz);
                            else Msj.BilgiGoster(ex.Message);
                            return false;
                        }
                    }
                }

                return false;
            }
            catch (Exception ex)
            {

                Log.Yzdb(db.con(), ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name,"");
                return false;
            }
        }

        /// <summary>
        /// Inserts frCari records with Tip 2 from sheet Sayfa1, reading only TELEFON, ADSOYAD and
        /// ADRES. The phone is the key: rows without one are ignored, and rows for which
        /// VT.MevcutMu reports the phone in the Gsm1 column are skipped.
        /// </summary>
        public static bool ExcelPaketCari()
        {
            try
            {
                using (OpenFileDialog ofd = new OpenFileDialog())
                {
                    ofd.Filter = "Excel|*.xls";
                    ofd.ValidateNames = true;

                    if (ofd.ShowDialog() == DialogResult.OK)
                    {
                        try
                        {
                            FileStream stream = File.Open(ofd.FileName, FileMode.Open, FileAccess.Read);
                            IExcelDataReader excelReader;
                            excelReader = ExcelReaderFactory.CreateBinaryReader(stream);
                            excelReader.IsFirstRowAsColumnNames = true;
                            DataSet result = excelReader.AsDataSet();
                            DataTable table = result.Tables["Sayfa1"];
                            int islem = 0;
                            string mesaj = "";
                            //Tüm verileri okuyoruz..
                            foreach (DataRow row in table.Rows)
                            {

                                islem++;

                                string cariTelefon = "",
                                        cariAd = "",
                                        cariAdres = "";

                                foreach (DataColumn col in table.Columns)
                                {
                                    string text = "";
                                    if (!string.IsNullOrEmpty(row[col].ToString()))
                                    {
                                        // Cells are trimmed as they are read, so the phone used in
                                        // the duplicate check and in Gsm1 has no outer spaces.
                                        text = row[col].ToString().Trim();
                                    }

                                    switch (col.ColumnName)
                                    {
                                        case "TELEFON":
                                            cariTelefon = text;
                                            break;
                                        case "ADSOYAD":
                                            cariAd = text;
                                            break;
                                        case "ADRES":
                                            cariAdres = text;
                                            break;
                                    }
                                }

                                // Only a non-empty phone leads to an insert. Name and address are
                                // upper-cased with one pass of the double-space replace, so four
                                // spaces become two: "A    B" ends as "A  B".
                                if (cariTelefon != "")
                                {

                                    // ekleme..
                                    frCari c = new frCari
                                    {
                                        Ad = cariAd.Trim().ToUpper().Replace("  ", " ").Trim(),
                                        Adres = cariAdres.Trim().ToUpper().Replace("  ", " ").Trim(),
                                        Tip = 2,
                                        Aktif = true,
                                        Gsm1 = cariTelefon.Trim(),
                                        SubeId = Ayar.SubeId
                                    };

                                    // Runs before the insert, using the trimmed phone, so
                                    // re-importing a row with the same phone adds nothing and
                                    // shows no message.
                                    bool mevcutmu = VT.MevcutMu(db.con(), "frCari", "Gsm1", cariTelefon);
                                    if (mevcutmu)
                                    {
                                        continue;
                                    }

                                    // A return of zero or less is reported by name, and the import
                                    // continues with the next row.
                                    int cikti = DB.EkleCari(db.con(), c);
                                    if (cikti > 0)
                                    {
                                    }
                                    else
                                    {
                                        Msj.BilgiGoster(cariAd + " " + Dil.EklenirkenBirHataOlustu);
                                    }
                                }
                                else
                                {
                                }
                            }

                            excelReader.Close();

                            // Nothing appends to mesaj here, so only the completion text is shown.
                            Msj.BilgiGoster(Dil.AktarimTamamlandi + Environment.NewLine + mesaj);

                            frmListCari frm = (frmListCari)Application.OpenForms["frmListCari"];
                            if (frm != null)
                            {
                                frm.Listele();
                            }
                        }
                        catch (Exception ex)
                        {
                            if (ex.Message.Contains("another")) Msj.BilgiGoster(Dil.ExcelDosyanizKullanimdaLutfenKapatiniz);
                            else Msj.BilgiGoster(ex.Message);
                            return false;
                        }
                    }
                }

                return false;
            }
            catch (Exception ex)
            {

                // Logs exceptions raised outside the inner block, such as dialog errors, under
                // Aktar and ExcelPaketCari, and returns false.
                Log.Yzdb(db.con(), ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name,"");
                return false;
            }
        }
    }
}
