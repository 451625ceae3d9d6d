using DevExpress.XtraReports.UI;

namespace DalvoLin
{
    /// <summary>
    /// Nutrition table label (100 x 60 mm), bound to an rprBesinOgeTablosuModel: under the title
    /// baslik, each item with its value per amount (per) and its daily share (gdaPer).
    /// </summary>
    public class rprBesinOgeTablosu : XtraReport
    {
        public rprBesinOgeTablosu(string per, string gdaPer, string baslik)
        {
            RaporParca.Sayfa(this, 394, 236);
            Bands.AddRange(new Band[] { new TopMarginBand { HeightF = 0F }, new BottomMarginBand { HeightF = 0F }, new DetailBand { Name = "Detail", HeightF = 0F },
                RaporParca.BesinTablosu(per, gdaPer, baslik, 6F, 382F, 0) });
        }
    }
}
