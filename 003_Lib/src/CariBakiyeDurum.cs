/*
 * Holds two text values, Durum and Bakiye, both null until assigned.
 */
using Dapper;

namespace Lib
{
    public class CariBakiyeDurum
    {
        public string Durum { get; set; }
        public string Bakiye { get; set; }
    }
}
