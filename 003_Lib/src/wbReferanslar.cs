/*
 * Holds one row with its own Id, an Aktif flag, a SiraNo and text fields; unlike many types here
 * it does not derive from Entity.
 */
using Dapper;

namespace Lib
{
    public class wbReferanslar 
    {
        public int Id { get; set; }
        public bool Aktif { get; set; }
        public int SiraNo { get; set; }
        public string Logo { get; set; }
        public string Aciklama { get; set; }
        public string Sektor { get; set; }
        public string Sehir { get; set; }
        public string Ilce { get; set; }
        public string FirmaAdi { get; set; }
    }
}
