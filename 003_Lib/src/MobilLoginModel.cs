/*
 * Bundles a list of frKullanici and a list of frCari named Sube; both stay null until assigned.
 */
using System.Collections.Generic;

namespace Lib
{
    public class MobilLoginModel
    {
        public List<frKullanici> Kullanici { get; set; }
        public List<frCari> Sube { get; set; }
    }
}
