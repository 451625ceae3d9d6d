/*
 * Four int series, Hafta, Ay, Yil and Tumu, each paired with its own string label list, with Tumu
 * paired to TumLabels; nothing here keeps a pair the same length.
 */
using System.Collections.Generic;

namespace Lib
{
    public class SatisGrafikChartModel
    {
        public List<int> Hafta { get; set; }
        public List<int> Ay { get; set; }
        public List<int> Yil { get; set; }
        public List<int> Tumu { get; set; }

        public List<string> HaftaLabels { get; set; }
        public List<string> AyLabels { get; set; }
        public List<string> YilLabels { get; set; }
        public List<string> TumLabels { get; set; }
    }
}
