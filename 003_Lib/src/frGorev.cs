/*
 * Entity-derived record with DateTime fields and separate string fields; strTarih,
 * strYapilisTarihi, strYapilisTarihiFark and strTip are not derived from Tarih, YapilisTarihi or
 * Tip, so they must be set alongside them.
 */
using System;

namespace Lib
{
    public class frGorev:Entity
    {
        public bool Yapildi { get; set; }
        public DateTime Tarih { get; set; }
        public DateTime YapilisTarihi { get; set; }
        public string Tip { get; set; }
        public string Aciklama { get; set; }
        public bool Surekli { get; set; }
        public int FirmaId { get; set; }

        public string DataAdi { get; set; }
        public string strTarih { get; set; }
        public string strYapilisTarihi { get; set; }
        public string strYapilisTarihiFark { get; set; }
        public string strTip { get; set; }
    }
}
