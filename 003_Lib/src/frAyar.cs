/*
 * Entity-derived name and value pair, both strings, so any typed setting must be parsed from
 * Cevap.
 */
namespace Lib
{
    public class frAyar:Entity
    {
        public string AyarAdi { get; set; }
        public string Cevap { get; set; }
    }
}
