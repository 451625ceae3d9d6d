/*
 * Holds one summary row per SubeId: decimal totals and integer counts, with no logic tying them
 * together.
 */
using Dapper;

namespace Lib
{
    public class SubelerZRaporu
    {
        public int SubeId { get; set; }
        public string SubeAdi { get; set; }
        public decimal Tezgah { get; set; }
        public decimal Masa { get; set; }
        public decimal Paket { get; set; }
        public decimal Nakit { get; set; }
        public decimal Pos { get; set; }
        /// <summary>
        /// Counts are int and amounts decimal; for example Iptaller and IptalTutari are separate
        /// values and both default to zero.
        /// </summary>
        public int Masalar { get; set; }
        public int Paketler { get; set; }
        public int Ikramlar { get; set; }
        public decimal IkramTutari { get; set; }
        public int Iptaller { get; set; }
        public decimal IptalTutari { get; set; }
        public int AcikMasa { get; set; }
        public decimal AcikMasaTutar { get; set; }
        public decimal AcikHesap { get; set; }
        public decimal Masraf { get; set; }
        public decimal YuzdeIsk { get; set; }
        public decimal TutarIsk { get; set; }
        /// <summary>
        /// Gelir, Gider and Toplam are independent properties; Toplam is not derived from the
        /// others in this class, so whoever fills the row must set it.
        /// </summary>
        public decimal Gelir { get; set; }
        public decimal Gider { get; set; }
        public decimal Toplam { get; set; }
    }
}
