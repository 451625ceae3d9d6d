/*
 * Adds three strings to Entity; Fiyat is text, not a number.
 */
using Dapper;

namespace Lib
{
    public class frBarkodBas:Entity
    {
        public string Barkod { get; set; }
        public string UrunAdi { get; set; }
        public string Fiyat { get; set; }
    }
}
