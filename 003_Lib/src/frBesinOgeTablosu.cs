/*
 * Adds a UrunId and three strings to Entity; Per100g and Yuzde hold text, not numbers.
 */
using Dapper;

namespace Lib
{
    public class frBesinOgeTablosu :Entity
    {
        public int UrunId { get; set; }
        public string Cinsi { get; set; }
        public string Per100g { get; set; }
        public string Yuzde { get; set; }
    }
}
