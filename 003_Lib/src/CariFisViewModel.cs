/*
 * Bundles one frCari with its CariHareket list and a Musteri flag; the list stays null until
 * assigned.
 */
using System.Collections.Generic;
using Dapper;

namespace Lib
{
    public class CariFisViewModel
    {
        public frCari Cari { get; set; }
        public List<CariHareket> Hareketler { get; set; }
        public bool Musteri { get; set; }

    }
}
