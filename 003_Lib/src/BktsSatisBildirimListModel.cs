/*
 * A flat record of one product item: UrunId, UrunAdi and Miktar, the DetayId, SeriNo, PartiNo and
 * UrunGtin codes, the UretimTarihi and SKT dates, its UrunKarekod text, and PaletNo and KoliNo.
 */
using System;

namespace Lib
{
    public class BktsSatisBildirimListModel
    {
        public int UrunId { get; set; }
        public string UrunAdi { get; set; }
        public int Miktar { get; set; }
        public string DetayId { get; set; }
        public string SeriNo { get; set; }
        public string PartiNo { get; set; }
        public string UrunGtin { get; set; }
        public DateTime UretimTarihi { get; set; }
        public DateTime SKT { get; set; }
        public string UrunKarekod { get; set; }
        public string PaletNo { get; set; }
        public string KoliNo { get; set; }
    }
}
