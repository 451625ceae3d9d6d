/*
 * Three independent decimals; TutarIskonto and YuzdeIskonto are not derived from each other or
 * from SatisTutar.
 */
namespace Lib
{
   public class SatisIskontolu
    {
        public decimal SatisTutar { get; set; }
        public decimal TutarIskonto { get; set; }
        public decimal YuzdeIskonto { get; set; }
    }
}
