using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using DevExpress.Utils;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using static Lib.FisParca;

namespace DalvoLin
{
    /// <summary>
    /// What DalvoLin's reports share: the paper they are laid out on, and sections that list one of
    /// the model's sub-lists under a title, with column captions, a row per item and the sums of
    /// the amount columns.
    /// </summary>
    internal static class RaporParca
    {
        internal class Sutun
        {
            public string Baslik, Alan, Bicim;
            public float Genislik;
            public bool Toplam;
        }

        /// <summary>A column; a format makes it a right-aligned number, toplam sums it under the rows.</summary>
        internal static Sutun S(string baslik, string alan, float genislik, string bicim = null, bool toplam = false)
        {
            return new Sutun { Baslik = baslik, Alan = alan, Genislik = genislik, Bicim = bicim, Toplam = toplam };
        }

        /// <summary>80 mm receipt roll: 265 wide from x 10, as long as its content.</summary>
        internal static void Rulo(XtraReport r)
        {
            r.RollPaper = true;
            r.Margins = new Margins(1, 0, 20, 30);
            r.PageWidth = 285;
            r.PageHeight = 11700;
            r.PaperKind = PaperKind.Custom;
            r.PaperName = "ROLL_PAPER_80X3276";
            Ortak(r);
        }

        /// <summary>A4 portrait: 747 wide from x 0.</summary>
        internal static void A4(XtraReport r)
        {
            r.Margins = new Margins(40, 40, 40, 40);
            r.PaperKind = PaperKind.A4;
            r.PageWidth = 827;
            r.PageHeight = 1169;
            Ortak(r);
        }

        /// <summary>A label of the given size (1/100 inch) with no margins.</summary>
        internal static void Sayfa(XtraReport r, int genislik, int yukseklik)
        {
            r.Margins = new Margins(0, 0, 0, 0);
            r.PaperKind = PaperKind.Custom;
            r.PageWidth = genislik;
            r.PageHeight = yukseklik;
            Ortak(r);
        }

        static void Ortak(XtraReport r)
        {
            r.Font = new Font("Trebuchet MS", 9.75F, FontStyle.Regular, GraphicsUnit.Point, (byte)162);
            r.ShowPreviewMarginLines = false;
            r.ShowPrintMarginsWarning = false;
            r.ShowPrintStatusDialog = false;
            r.Version = "15.2";
        }

        internal static float Yukseklik(float punto) => punto * 2.05F;

        /// <summary>One label per column from x: the captions (alan null), the bound values of a row, or the sums.</summary>
        static XRControl[] Hucreler(string ad, float x, float y, float punto, Sutun[] s, int tur)
        {
            var l = new XRControl[s.Length];
            for (int i = 0; i < s.Length; i++)
            {
                var c = s[i];
                // The sums' caption takes the room of the columns before the first sum.
                bool toplamYazi = tur == 2 && i == 0 && !c.Toplam;
                var hiza = c.Bicim != null && !c.Bicim.Contains("dd") && !toplamYazi ? TextAlignment.TopRight : TextAlignment.TopLeft;
                float g = toplamYazi ? s.TakeWhile(t => !t.Toplam).Sum(t => t.Genislik) : c.Genislik;
                var e = Etiket(ad + c.Alan, x, y, g, Yukseklik(punto), hiza, tur == 0 ? c.Baslik : toplamYazi ? "TOPLAM" : "", punto, tur == 1 ? FontStyle.Regular : FontStyle.Bold);
                if (tur == 1 || tur == 2 && c.Toplam) Bagli(e, c.Alan, c.Bicim);
                if (tur == 2 && c.Toplam) e.Summary = new XRSummary(SummaryRunning.Report, SummaryFunc.Sum, c.Bicim);
                l[i] = e;
                x += c.Genislik;
            }
            return l;
        }

        internal static XRControl[] Basliklar(string ad, float x, float y, float punto, params Sutun[] s) => Hucreler("lbl" + ad + "Baslik", x, y, punto, s, 0);
        internal static XRControl[] Satir(string ad, float x, float y, float punto, params Sutun[] s) => Hucreler("lbl" + ad, x, y, punto, s, 1);
        internal static XRControl[] Toplamlar(string ad, float x, float y, float punto, params Sutun[] s) => Hucreler("lbl" + ad + "Toplam", x, y, punto, s, 2);

        /// <summary>
        /// A section over the sub-list alan of each row: the title and the column captions, a row
        /// per item, and a line with the sums of the columns that have them.
        /// </summary>
        internal static DetailReportBand Bolum(string ad, string alan, string baslik, float x, float punto, int level, params Sutun[] s)
        {
            float h = Yukseklik(punto), w = s.Sum(c => c.Genislik);
            var ust = new ReportHeaderBand { Name = "rh" + ad, HeightF = 2 * h + 12F };
            ust.Controls.AddRange(new XRControl[] { Etiket("lbl" + ad + "Bolum", x, 4F, w, h, TextAlignment.MiddleLeft, baslik, punto + 1F, FontStyle.Bold) });
            ust.Controls.AddRange(Basliklar(ad, x, h + 4F, punto, s));
            ust.Controls.Add(Cizgi("xrLine" + ad, 2 * h + 4F, System.Drawing.Drawing2D.DashStyle.Solid, x, w));
            var satir = new DetailBand { Name = "dt" + ad, HeightF = h };
            satir.Controls.AddRange(Satir(ad, x, 0F, punto, s));
            var d = new DetailReportBand { Name = "dr" + ad, DataMember = alan, Level = level };
            d.Bands.AddRange(new Band[] { ust, satir });
            if (s.Any(c => c.Toplam))
            {
                var alt = new ReportFooterBand { Name = "rf" + ad, HeightF = h + 8F };
                alt.Controls.Add(Cizgi("xrLine" + ad + "Toplam", 0F, System.Drawing.Drawing2D.DashStyle.Dot, x, w));
                alt.Controls.AddRange(Toplamlar(ad, x, 8F, punto, s));
                d.Bands.Add(alt);
            }
            return d;
        }

        /// <summary>A caption on the left and its value right-aligned on one line of width w.</summary>
        internal static XRControl[] Cift(string ad, float x, float y, float w, string baslik, string deger, float punto = 9.75F, FontStyle stil = FontStyle.Regular)
        {
            float h = Yukseklik(punto);
            return new XRControl[] {
                Etiket("lbl" + ad + "Baslik", x, y, w * 0.45F, h, TextAlignment.MiddleLeft, baslik, punto, stil),
                Etiket("lbl" + ad, x + w * 0.45F, y, w * 0.55F, h, TextAlignment.MiddleRight, deger, punto, stil) };
        }

        /// <summary>
        /// Caption and value lines one under another from y, given as name, caption, value triples;
        /// bagli makes each value the field it names ("Alan" or "Alan|{0:0}"), shown as an amount by
        /// default. Returns the y under the last line.
        /// </summary>
        internal static float Satirlar(Band b, float x, float y, float w, bool bagli, params string[] adBaslikDeger)
        {
            for (int i = 0; i + 2 < adBaslikDeger.Length; i += 3, y += 20F)
            {
                var c = Cift(adBaslikDeger[i], x, y, w, adBaslikDeger[i + 1], bagli ? "" : adBaslikDeger[i + 2]);
                if (bagli)
                {
                    var a = adBaslikDeger[i + 2].Split('|');
                    Bagli((XRLabel)c[1], a[0], a.Length > 1 ? a[1] : "{0:n2}");
                }
                b.Controls.AddRange(c);
            }
            return y;
        }

        internal static string Aralik(DateTime bas, DateTime bit) => bas.ToString("dd.MM.yyyy") + " - " + bit.ToString("dd.MM.yyyy");

        /// <summary>The head of an A4 report: the firm, the title, the period and, if given, the bound customer name.</summary>
        internal static ReportHeaderBand A4Baslik(string baslik, string tarih, string cariAlan = null)
        {
            var b = new ReportHeaderBand { Name = "reportHeaderBand1", HeightF = cariAlan == null ? 76F : 100F };
            b.Controls.AddRange(new XRControl[] {
                Etiket("lblFirmaAdi", 0F, 0F, 447F, 24F, TextAlignment.MiddleLeft, Lib.Ayar.Firma, 11F, FontStyle.Bold),
                Etiket("lblAlinanTarih", 447F, 0F, 300F, 24F, TextAlignment.MiddleRight, DateTime.Now.ToString("dd.MM.yyyy HH:mm"), 8F),
                Etiket("lblBaslik", 0F, 26F, 747F, 28F, TextAlignment.MiddleCenter, baslik, 14.25F, FontStyle.Bold),
                Etiket("lblTarih", 0F, 54F, 747F, 20F, TextAlignment.MiddleCenter, tarih) });
            if (cariAlan != null) b.Controls.Add(Bagli(Etiket("lblCariAdi", 0F, 76F, 747F, 24F, TextAlignment.MiddleLeft, "", 12F, FontStyle.Bold), cariAlan));
            return b;
        }

        /// <summary>
        /// A shelf label w x h (1/100 inch): the product, its price and unit, and the barcode; a
        /// campaign label adds the old price struck through and, when asked, the campaign's last day.
        /// </summary>
        internal static void RafEtiketi(XtraReport r, Lib.RafEtiketBaski md, int w, int h, bool kampanya)
        {
            Sayfa(r, w, h);
            float k = h / 157F, p = 6F;
            var d = new DetailBand { Name = "Detail", HeightF = h };
            d.Controls.AddRange(new XRControl[] {
                Etiket("lblUrunAdi", p, p, w - 2 * p, 36 * k, TextAlignment.TopLeft, md.UrunAdi, 10 * k, FontStyle.Bold),
                Etiket("lblFiyat", w * 0.45F, 44 * k, w * 0.55F - p, 40 * k, TextAlignment.MiddleRight, md.Fiyat.ToString("n2") + " TL", 20 * k, FontStyle.Bold),
                Etiket("lblBirim", w * 0.45F, 84 * k, w * 0.55F - p, 16 * k, TextAlignment.TopRight, md.Birim, 7 * k),
                new XRBarCode { Name = "xrBarkod", Text = md.Barkod ?? "", AutoModule = true, LocationFloat = new PointFloat(p, h - 56 * k), SizeF = new SizeF(w * 0.55F, 50 * k),
                    Font = new Font("Trebuchet MS", 7 * k, FontStyle.Regular, GraphicsUnit.Point, (byte)162) } });
            if (kampanya)
            {
                d.Controls.AddRange(new XRControl[] {
                    Etiket("lblEskiFiyat", p, 44 * k, w * 0.45F - p, 24 * k, TextAlignment.MiddleLeft, md.EskiFiyatString, 10 * k, FontStyle.Strikeout),
                    Etiket("lblKampanya", p, 68 * k, w * 0.45F - p, 18 * k, TextAlignment.MiddleLeft, "KAMPANYA", 8 * k, FontStyle.Bold) });
                if (md.KampanyaBitisTarihiGoster)
                    d.Controls.Add(Etiket("lblKampanyaBitis", w * 0.6F, h - 22 * k, w * 0.4F - p, 16 * k, TextAlignment.MiddleRight, "Son gün: " + md.KampanyaBitisTarihi.ToString("dd.MM.yyyy"), 6 * k));
            }
            r.Bands.AddRange(new Band[] { new TopMarginBand { HeightF = 0F }, new BottomMarginBand { HeightF = 0F }, d });
        }

        /// <summary>The nutrition table: a row per item of BesinOgeTablosu, with its value per amount (per) and its daily share (gdaPer).</summary>
        internal static DetailReportBand BesinTablosu(string per, string gdaPer, string baslik, float x, float w, int level)
        {
            return Bolum("Besin", "BesinOgeTablosu", baslik, x, 7F, level, S("", "Cinsi", w * 0.5F), S(per, "Per100g", w * 0.25F, ""), S(gdaPer, "Yuzde", w * 0.25F, ""));
        }

        /// <summary>
        /// An English tray label 100 mm wide: the product, net amount, ingredients, allergy, storage
        /// and serving notes, the production and best-before dates, the barcode and the firm's
        /// address; tablo adds the nutrition table of the report's rprBesinOgeTablosuModel.
        /// </summary>
        internal static void TepsiEtiketi(XtraReport r, Lib.TepsiBarkodModel md, bool tablo)
        {
            Sayfa(r, 394, tablo ? 394 : 236);
            string Tarih(DateTime t) => t == default(DateTime) ? "" : t.ToString("dd.MM.yyyy");
            string depolama = !string.IsNullOrEmpty(md.DepolamaKosullari) ? md.DepolamaKosullari : md.SaklamaKosulu != 0 ? "Store at " + md.SaklamaKosulu + " °C." : "";
            var ust = new ReportHeaderBand { Name = "reportHeaderBand1" };
            ust.Controls.AddRange(new XRControl[] {
                Etiket("lblUrunAdi", 6F, 4F, 382F, 22F, TextAlignment.MiddleLeft, string.IsNullOrEmpty(md.UrunAdiEng) ? md.UrunAdi : md.UrunAdiEng, 11F, FontStyle.Bold),
                Etiket("lblMiktarBirimli", 6F, 26F, 382F, 16F, TextAlignment.MiddleLeft, "Net: " + md.MiktarBirimli, 7F, FontStyle.Bold) });
            float y = 44F;
            foreach (var n in new[] { ("Icindekiler", "Ingredients: ", md.Icindekiler), ("AlerjiUyarisi", "Allergy advice: ", md.AlerjiUyarisi),
                ("Depolama", "Storage: ", depolama), ("TuketimOnerisi", "Serving: ", md.TuketimOnerisi) })
            {
                if (string.IsNullOrEmpty(n.Item3)) continue;
                ust.Controls.Add(Etiket("lbl" + n.Item1, 6F, y, 382F, 13F, TextAlignment.TopLeft, n.Item2 + n.Item3, 6F));
                y += 13F;
            }
            ust.Controls.AddRange(new XRControl[] {
                Etiket("lblUretimTarihi", 6F, y + 4F, 180F, 14F, TextAlignment.MiddleLeft, md.UretimSakla ? "" : "Production date: " + Tarih(md.UretimTarihi), 6.5F),
                Etiket("lblSKT", 6F, y + 18F, 180F, 14F, TextAlignment.MiddleLeft, "Best before: " + Tarih(md.SonKullanimTarihi), 6.5F, FontStyle.Bold),
                new XRBarCode { Name = "xrBarkodBas", Text = md.Barkod ?? "", AutoModule = true, LocationFloat = new PointFloat(200F, y + 2F), SizeF = new SizeF(188F, 50F),
                    Font = new Font("Trebuchet MS", 7F, FontStyle.Regular, GraphicsUnit.Point, (byte)162) },
                Etiket("lblAdres", 6F, y + 56F, 382F, 13F, TextAlignment.MiddleCenter, string.Join(" ", Lib.Ayar.Firma, Lib.Ayar.Adres1, Lib.Ayar.Adres2, Lib.Ayar.Telefon).Trim(), 5.5F) });
            ust.HeightF = y + 70F;
            r.Bands.AddRange(new Band[] { new TopMarginBand { HeightF = 0F }, new BottomMarginBand { HeightF = 0F }, ust, new DetailBand { Name = "Detail", HeightF = 0F } });
            if (tablo) r.Bands.Add(BesinTablosu(md.Per, md.GDAPer, md.BesinOgeBaslik, 6F, 382F, 0));
        }
    }
}
