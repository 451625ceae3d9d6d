/*
 * Builds a roll-paper delivery report of three sections (take-away, delivery and combined) and
 * fetches its one model from the database inside the constructor. The sections read their rows
 * from lists of that model, in the order set by levels 0, 1 and 2.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using static DalvoLin.RaporParca;
using static Lib.FisParca;

namespace DalvoLin
{
    /// <summary>
    /// Delivery report on roll paper: the products of the unpaid take-away and delivery receipts
    /// sent between bas and bit, each kind apart and then both together.
    /// </summary>
    public class rprPaketGonderimRaporu : XtraReport
    {
        public rprPaketGonderimRaporu(DateTime bas, DateTime bit)
        {
            Rulo(this);
            var ust = new ReportHeaderBand { Name = "reportHeaderBand1", HeightF = 80F };
            // When no branch is set, or the branch has no name, the third header line prints
            // blank.
            ust.Controls.AddRange(new XRControl[] {
                Etiket("lblBaslik", 10F, 0F, 265F, 26F, TextAlignment.MiddleCenter, "PAKET GÖNDERİM RAPORU", 12F, FontStyle.Bold),
                Etiket("lblTarih", 10F, 30F, 265F, 20F, TextAlignment.MiddleCenter, bas.ToString("dd.MM.yyyy HH:mm") + " - " + bit.ToString("dd.MM.yyyy HH:mm")),
                Etiket("lblSube", 10F, 50F, 265F, 20F, TextAlignment.MiddleCenter, Lib.Ayar.Subem?.Ad ?? "") });
            // Widths 60 and 205 fill the 265 width of the header labels, and all three sections
            // share these same two columns.
            var sutunlar = new[] { S("Miktar", "MiktarStr", 60F), S("Ürün", "UrunAdi", 205F) };
            Bands.AddRange(new Band[] { new TopMarginBand { HeightF = 20F }, new BottomMarginBand { HeightF = 30F }, ust, new DetailBand { Name = "Detail", HeightF = 0F },
                Bolum("GelAl", "GelAlSatirlar", "GEL-AL", 10F, 9.75F, 0, sutunlar),
                Bolum("Paket", "PaketSatirlar", "PAKET", 10F, 9.75F, 1, sutunlar),
                Bolum("Toplam", "Toplamlar", "TOPLAM", 10F, 9.75F, 2, sutunlar) });

            var model = Lib.Liste.PaketGonderimRaporModel(new Lib.dbHelper().con(), bas, bit);
            // If the query yields null, the report is left without a data source; otherwise the
            // single model is wrapped in a one-item list so the sections can bind to its lists.
            if (model != null) DataSource = new List<Lib.PaketGonderimRaporModel> { model };
        }
    }
}
