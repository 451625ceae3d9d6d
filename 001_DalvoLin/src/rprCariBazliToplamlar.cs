using System;
using DevExpress.XtraReports.UI;
using static DalvoLin.RaporParca;

namespace DalvoLin
{
    /// <summary>
    /// Totals per customer (or per branch) on A4, bound to a CariBazliToplamlarRaporModel: sales,
    /// purchases, income, expense, costs and POS takings of each row of Liste, and their sums.
    /// </summary>
    public class rprCariBazliToplamlar : XtraReport
    {
        public rprCariBazliToplamlar(DateTime bas, DateTime bit)
        {
            A4(this);
            Bands.AddRange(new Band[] { new TopMarginBand { HeightF = 40F }, new BottomMarginBand { HeightF = 40F },
                A4Baslik("CARİ BAZLI TOPLAMLAR", Aralik(bas, bit)), new DetailBand { Name = "Detail", HeightF = 0F },
                Bolum("Liste", "Liste", "Cariler", 0F, 8F, 0, S("Cari", "CariAdi", 187F), S("Satış", "SatisTutari", 90F, "{0:n2}", true),
                    S("Alış", "AlisTutari", 90F, "{0:n2}", true), S("Gelir", "Gelir", 95F, "{0:n2}", true), S("Gider", "Gider", 95F, "{0:n2}", true),
                    S("Masraf", "Masraf", 95F, "{0:n2}", true), S("Pos / Nakit", "PosNakit", 95F, "{0:n2}", true)) });
        }
    }
}
