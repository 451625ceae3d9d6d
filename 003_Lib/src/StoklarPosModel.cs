/*
 * Holds a product name with three decimal quantities: Stok, Siparis and Kalan.
 */
using Dapper;

namespace Lib
{
    public class StoklarPosModel
    {
        public string UrunAdi { get; set; }
        public decimal Stok { get; set; }
        public decimal Siparis { get; set; }
        public decimal Kalan { get; set; }
    }
}
