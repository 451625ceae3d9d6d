/*
 * Pairs an original quantity, unit and product with a used quantity, unit and product, plus a text
 * field named icin.
 */
using Dapper;
namespace Lib
{
    public class ListRecete
    {
        public decimal OrjinalMiktar { get; set; }
        public string OrjinalBirim { get; set; }
        public string OrjinalUrun { get; set; }
        public string icin { get; set; }
        public decimal KullanilanMiktar { get; set; }
        public string KullanilanBirim { get; set; }
        public string KullanilanUrun { get; set; }
    }
}
