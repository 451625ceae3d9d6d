/*
 * Entity-derived row holding one KategoriAdi and its KategoriSatis amount, tagged with KullaniciId
 * and Tarih.
 */
using System;

namespace Lib
{
    public class dashKategDetay:Entity
    {
        public int KullaniciId { get; set; }
        public DateTime Tarih { get; set; }
        public string KategoriAdi { get; set; }
        public decimal KategoriSatis { get; set; }
    }
}
