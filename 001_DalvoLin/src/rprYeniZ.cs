/*
 * Builds a Z report on roll paper and fills it within the constructor. The period is settled first
 * and printed in the header, then a summary band binds the model's totals and counts, followed by
 * ten list sections. The model is fetched with ZCek for that period and branch, and each section
 * is shown only when its list has entries. Header text comes from settings and the period;
 * everything below it comes from bindings.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using static DalvoLin.RaporParca;
using static Lib.FisParca;

namespace DalvoLin
{
    /// <summary>
    /// The Z report on roll paper from Z.ZCek (sp_Z and its detail lists): sales by place, the
    /// totals and counts, then a section per non-empty list. sahte asks ZCek for the scaled figures.
    /// As in rprZ, outside tarihArasi mode both ends go through RaporZamanHesapla first.
    /// </summary>
    public class rprYeniZ : XtraReport
    {
        public rprYeniZ(DateTime bas, DateTime bit, bool tarihArasi, bool sahte)
        {
            Rulo(this);
            // This runs before the header text and the ZCek call, so the printed period and the
            // queried period are the same adjusted values.
            if (!tarihArasi)
            {
                bas = Lib.Genel.RaporZamanHesapla(bas, false);
                bit = Lib.Genel.RaporZamanHesapla(bit, true);
            }
            var ust = new ReportHeaderBand { Name = "reportHeaderBand1", HeightF = 128F };
            ust.Controls.AddRange(new XRControl[] {
                Etiket("lblFirmaAdi", 10F, 0F, 265F, 24F, TextAlignment.MiddleCenter, Lib.Ayar.Firma, 12F, FontStyle.Bold),
                Etiket("lblBaslik", 10F, 26F, 265F, 26F, TextAlignment.MiddleCenter, "Z RAPORU", 14.25F, FontStyle.Bold) });
            // Each name, caption and value triple makes one row; in the header the values are
            // ready text.
            Satirlar(ust, 10F, 56F, 265F, false, "Sube", "Şube", Lib.Ayar.Subem?.Ad ?? "", "Bas", "Başlangıç", bas.ToString("dd.MM.yyyy HH:mm"),
                "Bit", "Bitiş", bit.ToString("dd.MM.yyyy HH:mm"));
            ust.Controls.Add(Cizgi("xrLine1", 118F));

            var ozet = new DetailBand { Name = "Detail" };
            // With true, the third string of each triple names a model field, optionally followed
            // by |format as in FisSay|{0:0}. The call returns the y below its last row, which is
            // used to place the next rows.
            float y = Satirlar(ozet, 10F, 0F, 265F, true, "Masa", "Masa", "Masa", "Paket", "Paket", "Paket", "Tezgah", "Tezgah", "Tezgah");
            ozet.Controls.AddRange(Cift("Toplam", 10F, y, 265F, "TOPLAM", "", 12F, FontStyle.Bold));
            // The last control that Cift added is taken as the value label and bound to Toplam, so
            // this depends on Cift adding the value after its caption.
            Bagli((XRLabel)ozet.Controls[ozet.Controls.Count - 1], "Toplam", "{0:n2}");
            // The y + 28F offset leaves room for the bold TOPLAM row before the next block of
            // rows.
            y = Satirlar(ozet, 10F, y + 28F, 265F, true, "Iskonto", "İskonto", "Iskonto", "IkramToplam", "İkram", "IkramToplam",
                "FisSay", "Fiş Sayısı", "FisSay|{0:0}", "AcikFisSayisi", "Açık Fiş Sayısı", "AcikFisSayisi|{0:0}", "AcikFisTutari", "Açık Fiş Tutarı", "AcikFisTutari",
                "NakitGider", "Nakit Gider", "tplNakitGider", "NakitMasraf", "Nakit Masraf", "tplNakitMasraf", "NakitKalan", "Nakit Kalan", "tplNakitKalan");
            // The band's height follows its content: the last returned y plus 4 of spacing.
            ozet.HeightF = y + 4F;

            // A single amount column definition, passed to all ten sections.
            var tutar = S("Tutar", "Tutar", 80F, "{0:n2}", true);
            // Levels 0 to 9 set the order in which the sections print. Each DataMember must also
            // be a ZModel property name, because the visibility check below looks it up by
            // reflection.
            var bolumler = new[] {
                Bolum("Gelirler", "Gelirler", "Ödeme Tipleri", 10F, 8F, 0, S("Tip", "Tip", 135F), S("Oran", "strOran", 50F, ""), tutar),
                Bolum("Garsonlar", "GarsonCirolar", "Garsonlar", 10F, 8F, 1, S("Garson", "Garson", 135F), S("Oran", "strOran", 50F, ""), tutar),
                Bolum("Kategoriler", "KategoriCirolar", "Kategoriler", 10F, 8F, 2, S("Kategori", "Kategori", 135F), S("Miktar", "Miktar", 50F, "{0:0.##}"), tutar),
                Bolum("Urunler", "UrunSatislari", "Ürün Satışları", 10F, 8F, 3, S("Miktar", "strMiktar", 40F), S("Ürün", "UrunAdi", 145F), tutar),
                Bolum("Masalar", "MasaBazliSatislar", "Masalar", 10F, 8F, 4, S("Masa", "Masa", 135F), S("Sayı", "Sayi", 50F, "{0:0}"), tutar),
                Bolum("Masraflar", "Masraflar", "Masraflar", 10F, 8F, 5, S("Tip", "Tip", 70F), S("Açıklama", "Aciklama", 115F), tutar),
                Bolum("CariGelirler", "CariGelirler", "Cari Gelirler", 10F, 8F, 6, S("Cari", "CariAdi", 115F), S("Tip", "Tip", 70F), tutar),
                Bolum("CariGiderler", "CariGiderler", "Cari Giderler", 10F, 8F, 7, S("Cari", "CariAdi", 115F), S("Tip", "Tip", 70F), tutar),
                Bolum("Ikramlar", "Ikramlar", "İkramlar", 10F, 8F, 8, S("Ürün", "UrunAdi", 135F), S("Miktar", "Miktar", 50F, "{0:0.##}"), tutar),
                Bolum("Iptaller", "Iptaller", "İptaller", 10F, 8F, 9, S("Ürün", "UrunAdi", 135F), S("Miktar", "Miktar", 50F, "{0:0.##}"), tutar) };
            var alt = new ReportFooterBand { Name = "reportFooterBand1", HeightF = 30F };
            // The footer prints the time at which the report object was built.
            alt.Controls.AddRange(new XRControl[] { Cizgi("xrLine2", 0F), Etiket("lblAlinanTarih", 10F, 8F, 265F, 20F, TextAlignment.MiddleRight, DateTime.Now.ToString("dd.MM.yyyy HH:mm"), 8F) });
            Bands.AddRange(new Band[] { new TopMarginBand { HeightF = 20F }, new BottomMarginBand { HeightF = 30F }, ust, ozet, alt });
            Bands.AddRange(bolumler);

            var model = Lib.Z.ZCek(new Lib.dbHelper().con(), bas, bit, Lib.Ayar.SubeId, sahte);
            // When ZCek returns null, no data source is set and visibility stays as Bolum left it.
            // Otherwise reflection reads the ZModel property named by each section's DataMember,
            // and a null value, a non-collection or a count of 0 hides that section; for example,
            // an empty Iptaller list drops the İptaller section. A DataMember with no matching
            // property makes GetProperty return null, and the call then throws.
            if (model != null)
            {
                // Sections whose list is empty are left out.
                foreach (var b in bolumler)
                    b.Visible = typeof(Lib.ZModel).GetProperty(b.DataMember).GetValue(model) is ICollection c && c.Count > 0;
                // The single model goes into a one-item list, so the summary binds to its fields
                // and the sections bind to its lists.
                DataSource = new List<Lib.ZModel> { model };
            }
        }
    }
}
