/*
 * Holds a product id, name and decimal quantity, each set independently.
 */
using Dapper;

namespace Lib
{
    public class UretimEmriModel
    {
        public int UrunId { get; set; }
        public decimal Miktar { get; set; }
        public string UrunAdi { get; set; }
    }
}
