/*
 * Declares two bundles: one with an frSevkiyat list, an frCariFiyat list and an frCari, and one
 * with only an frUrun list.
 */
using System.Collections.Generic;
using Dapper;

namespace Lib
{
    public class UrunVerViewModel
    {
        public List<frSevkiyat> SevkUrunler { get; set; }
        public List<frCariFiyat> Urunler { get; set; }
        public frCari Cari { get; set; }

    }
    public class PosSatisViewModel
    {
        public List<frUrun> Urunler { get; set; }
    }
}
