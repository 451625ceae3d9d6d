/*
 * Entity-derived record holding Masa, MasaId and FisNo together with Tutar and Odenen, two
 * decimals stored independently of each other.
 */
namespace Lib
{
    public class MukerrerMasaKontrol:Entity
    {
        public string Masa { get; set; }
        public int FisNo { get; set; }
        public int MasaId { get; set; }
        public decimal Tutar { get; set; }
        public decimal Odenen { get; set; }
    }
}
