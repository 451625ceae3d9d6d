/*
 * Declares CariSatisRaporuModel, a flat row of settable properties with no logic. It holds integer
 * keys, decimal amounts and string labels, and none is derived from another, so the code that
 * fills a row must set each amount itself.
 */
namespace Lib
{
    public class CariSatisRaporuModel
    {
        public int CariId { get; set; }
        public int Tip { get; set; }
        public string CariAdi { get; set; }
        public decimal SatisTutari { get; set; }
        public decimal AlisTutari { get; set; }
        public int IslemSayisi { get; set; }
        public decimal Gelir { get; set; }
        public decimal Gider { get; set; }
        public decimal Masraf { get; set; }
        public decimal PosNakit { get; set; }
        public string UstCari { get; set; }
        public string UstCariAdi { get; set; }
        public string CariTipi { get; set; }
    }
}
