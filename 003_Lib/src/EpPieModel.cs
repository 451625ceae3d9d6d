/*
 * A named int sayi with a color and a legendFontColor, as one chart entry.
 */
namespace Lib
{
    public class EpPieModel
    {
        public string name { get; set; }
        public int sayi { get; set; }
        public string color { get; set; }
        public string legendFontColor { get; set; }
    }
}
