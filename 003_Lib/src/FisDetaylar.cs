/*
 * Extends frFis with five more string fields, each null until set.
 */
namespace Lib
{
    public class FisDetaylar : frFis
    {
        public string Salon { get; set; }
        public string Garson { get; set; }
        public string Kasiyer { get; set; }
        public string Sube { get; set; }
        public string Kategori { get; set; }
    }
}
